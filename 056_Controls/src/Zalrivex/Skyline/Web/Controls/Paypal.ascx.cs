/*
 * Loads and saves a portal's PayPal Standard settings through PaymentProviderManager. Page_Load
 * fills the email box and currency list from the portal's provider record. SubmitButton_Click
 * writes the email and the chosen currency back for the same portal. ShowMessageBox queues a
 * browser alert on the current page.
 */
using System;
using System.Web;
using Telerik.Web.UI;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library.Enums;
using Zalrivex.Skyline.Library.Utility;
using Zalrivex.Skyline.Translations;


namespace Zalrivex.Skyline.Web.Controls
{
    public partial class Admin_PaymentProviderControls_Paypal : ControlBase
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            PortalPaymentProviderEntity ppPaypal = PaymentProviderManager.GetPortalPaymentProviderEntityByType(PortalId, PaymentProvider.PayPal_Standard);
            // Only an existing record is copied into the form; for a new one the controls keep
            // their markup defaults.
            if (!ppPaypal.IsNew)
            {
                PayPalEmailTextbox.Text = ppPaypal.PayPalEmail;
                CurrencyDropDown.SelectedValue = ppPaypal.TransactionCurrency;
            }
        }


        protected void SubmitButton_Click(object sender, EventArgs e)
        {
            if (PayPalEmailTextbox.Text != string.Empty)
            {
                // The currency is saved as the selected item's text but restored by SelectedValue,
                // so each list item's text and value must match for the round trip.
                PaymentProviderManager.AddPortalPaymentProvider((ushort)PaymentProvider.PayPal_Standard, PortalId, PayPalEmailTextbox.Text, CurrencyDropDown.SelectedItem.Text);
                RadAjaxPanel1.Alert(Website.YourPaymentProviderhasbeenchanged);

            }
            else
                this.errorMessage.Visible = true;
        }
        public void ShowMessageBox(string _message)
        {
            System.Web.UI.Page page = HttpContext.Current.Handler as System.Web.UI.Page;
            // JavaScriptStringEncode escapes quotes and line breaks so the message fits inside the
            // single-quoted alert argument.
            page.RegisterStartupScript("key2", "<script>alert('" + HttpUtility.JavaScriptStringEncode(_message) + "');</script>");
        }

        private void Translate()
        {
        }
    }
}
