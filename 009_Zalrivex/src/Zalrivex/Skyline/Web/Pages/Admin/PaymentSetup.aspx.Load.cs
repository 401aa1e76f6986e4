using System;
using Telerik.Web.UI;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the payment setup page: the first request fills the provider and pricing-mode
    /// lists, selects the stored pricing mode and builds the panels from the stored settings; a
    /// postback puts the provider's settings control back.
    /// </summary>
    public partial class Admin_PaymentSetup
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            TranslateUi();

            if (!IsPostBack)
            {
                bindPaymentProvidersDropDown();
                bindpricingmode();
                string mode = ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", PortalId);
                foreach (RadComboBoxItem item in pricingmodeDropDown.Items)
                {
                    if (string.Equals(item.Value, mode, StringComparison.OrdinalIgnoreCase))
                    {
                        pricingmodeDropDown.SelectedValue = item.Value;
                    }
                }
                createview();
            }
            else
            {
                ReloadProvider();
            }
        }
    }
}
