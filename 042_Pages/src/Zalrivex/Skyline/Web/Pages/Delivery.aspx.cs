/*
 * Collects the delivery details for the current checkout and stores them in the basket before
 * moving on to the next checkout step. On the first request Page_Init fills the delivery parts
 * control from the user's saved address or from the portal's selected delivery template. Page_Load
 * runs on every request: it wires the language and header events, sets the checkbox text and
 * visibility, and picks the next URL from portal config. Each way forward (header Next link,
 * hyperlink click, image button) goes through DoSubmit. DoSubmit writes the delivery part into the
 * basket JDF and can then save the address to the user.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using Zalrivex.Skyline.PdfHelper;
using Telerik.Web.UI;
using LicenseHelper;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.Jdf.Parts;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using App_Code;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Delivery : BasePage
    {
        protected RadAjaxPanel pnl;
        protected CheckoutHeader checkoutHeader;
        protected Zalrivex.Skyline.Jdf.WebControls.Parts deliveryPart;
        protected CheckBox chkSave;
        protected RadButton nextButton;
        protected Panel nextHyperLink;
        protected Panel wrapper;

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon) this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax) this.Context.ApplicationInstance; }
        }

        public new MasterPage Master
        {
            get { return (MasterPage) base.Master; }
        }

        /// <summary>
        /// Event subscriptions are not kept between requests, so they are wired again here on every
        /// load, postbacks included.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            nextButton.Text = Translations.Common.Next;

            // add event handler for when the language changes
            Master.LanguageHasChanged += MasterPage_LanguageChanged;
            checkoutHeader.hyperLinkClicked += new CheckoutHeader.OnHyperLinkClicked(checkoutHeader_hyperLinkClicked);

            chkSave.Text = Translations.Website.SaveDeliveryAddress;
            // The save-address option is offered only when the portal's
            // CheckOut.SaveDeliveryAddress config parses as true. SaveAddress checks this same
            // visibility.
            chkSave.Visible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.SaveDeliveryAddress", this.PortalId));

            //if the delivery person can choose, then they should see the page from this page,
            //also if the account information is required, then they should see that page
            //otherwise, use the page after that.
            if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.ShowDeliveryTypePage", this.PortalId)))
                checkoutHeader.NextURL = "~/DeliveryType.aspx";
            else
            {
                // Default when the delivery-type page is off. If Accounts.showAccountsScreen is
                // false, the account step is skipped as well and the next step is Confirmation.
                checkoutHeader.NextURL = "~/Account.aspx";
                if (!Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Accounts.showAccountsScreen", this.PortalId)))
                    checkoutHeader.NextURL = "~/Confirmation.aspx";
            }
            checkoutHeader.BackURL = "~/basket.aspx";                      

        }

        /// <summary>
        /// Binding only on the first request leaves the values the user typed in the parts control
        /// alone on postback.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
                BindDeliveryAddress();
        }

        /// <summary>
        /// Returning false cancels the header's navigation, so Next only moves on after DoSubmit
        /// succeeds. Back and other links always pass.
        /// </summary>
        private bool checkoutHeader_hyperLinkClicked(object sender, CheckHeaderEventArgs e)
        {
            if (e.ActiveLink == LinkClicked.Next && !DoSubmit())
                return false;
            return true;
        }

        protected bool DoSubmit()
        {            
            // The Order XML comes from the parts control, so it reflects what the user entered on
            // this request.
            XmlDocument order = deliveryPart.Order;
            XmlNodeList nodes = XmlHelper.GetPartOfType(order, PartType.Delivery);
            // No delivery part in the order means there is nothing to store. Returning false stops
            // the move to the next step.
            if (nodes == null)
                return false;

            // The delivery nodes are handed over with the XPath that selects the basket's delivery
            // part, together with the portal's JDF template.
            BasketManager.RefreshBasketJdf(nodes, "//part[@type='delivery']", ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", this.PortalId), this.CurrentUserGuid);

            //now see if we save delivery to user
            SaveAddress();
                       
            return true;
        }

        private void SaveAddress() {
            // Both conditions are needed: a hidden checkbox can still hold a checked state.
            if (chkSave.Visible && chkSave.Checked) {
                UserEntity user = BusinessLayer.UserManager.GetUser(this.CurrentUserGuid);
                // The parts control's product XML is stored as the user's delivery XML, which
                // BindDeliveryAddress reads back first on later visits.
                BusinessLayer.UserManager.Update(this.CurrentUserGuid, user.ApplicationName, user.UserName,
                    deliveryPart.Product.InnerXml,
                    BusinessLayer.DeliveryTemplateManager.Selected(this.PortalId).DeliveryTemplateId);
            }
        }

        protected void BindDeliveryAddress()
        {            
            XmlDocument product = new XmlDocument();
            UserEntity user = BusinessLayer.UserManager.GetUser(this.CurrentUserGuid);
            // A saved address takes priority over the template. An empty string counts as no saved
            // address.
            if (user.DeliveryXml.Length > 0)
                product.LoadXml(user.DeliveryXml);
            else {
                DeliveryTemplateEntity template = Zalrivex.Skyline.BusinessLayer.DeliveryTemplateManager.Selected(this.PortalId);
                // When no template is selected (IsNew), the document stays empty and the control
                // is loaded with no product.
                if (!template.IsNew) {
                    string temp = BusinessLayer.ProductManager.GenerateProductXmlForPartsControl(template.ProductXml);
                    product.LoadXml(temp);
                }
            }

            // The culture is set before LoadXML so the loaded parts use the user's language.
            deliveryPart.Culture = PreferenceHelper.GetUserLanguage();
            deliveryPart.LoadXML(product);
        }

        protected void nextHyperLink_Click(object sender, EventArgs e)
        {
            // An empty basket shows an alert and does not submit, so no empty order goes forward.
            if (BusinessLayer.BasketManager.GetBasket(this.CurrentUserGuid).Count != 0)
            {
                if (DoSubmit())
                    checkoutHeader.doNextButtonClicked();
            }
            else
                pnl.Alert(Zalrivex.Skyline.Translations.Website.EmptyBasket);                       
        }

        /// <summary>
        /// Does the same as nextHyperLink_Click, for the image button.
        /// </summary>
        protected void NextImageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (BusinessLayer.BasketManager.GetBasket(this.CurrentUserGuid).Count != 0)
            {
                if (DoSubmit())
                    checkoutHeader.doNextButtonClicked();
            }
            else
                pnl.Alert(Zalrivex.Skyline.Translations.Website.EmptyBasket);            
        }

    }
}
