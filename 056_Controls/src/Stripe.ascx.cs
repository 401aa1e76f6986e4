/*
 * Lets a portal admin set up Stripe payments for the current portal. Page_Load first gates the
 * form on the portal licence and on the order-placed email setting, then fills the fields from
 * per-portal configuration, decrypting the stored keys. The save handler checks both keys and
 * encrypts them with the same LicenseHelper.Encryption used for reading. It then writes the keys
 * together with the checkout, label and checkbox settings, and returns to the admin home page.
 * Reads and writes both use the per-request EF context from ContextFactory.
 */
using System;
using System.Web;
using System.Web.UI;
using Telerik.Web.UI;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library.Utility;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Translations;

public partial class Admin_PaymentProviderControls_Stripe : Zalrivex.Skyline.Web.Controls.ControlBase
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        SkylineEntities db = ContextFactory.GetEfContextPerRequest();
        // == LICENSECHECK BELOW ==
        Licence licence = Zalrivex.Skyline.DatabaseLayer.Helpers.LicenseHelper.GetPortalLicense(db, System.Environment.MachineName);
        // licenseDetails stays null when no licence record is found for this machine; then the
        // Stripe flag is not checked and loading continues with the settings below.
        LicenseHelper.LicenseDetails licenseDetails = null;
        if (licence != null)
        {
            licenseDetails = LicenseHelper.License.GetLicense(licence);
            if (!licenseDetails.Stripe)
            {
                UxPanelStripe.Enabled = false;
                UxButtonSave.Enabled = false;
                UxPanelError.Visible = true;
                UxLabelSettings.Text = "This portal is not licensed for Stripe Payments. Please contact sales@vendor.example";
                UxOrderStatusLink.Visible = false;
                // Returning here leaves every field unfilled, so the disabled panel shows no
                // stored keys or labels.
                return;
            }
        }
        string orderPlaced = ConfigHelper.GetConfigString("email.OneOrderPlacedEmailPerOrder", PortalId, db);
        // Only a missing or empty value, or "false" in any case, blocks the form. For example
        // "FALSE" lowers to "false" and blocks, while "True" or "yes" lets loading continue.
        if (string.IsNullOrEmpty(orderPlaced) || orderPlaced.ToLower() == "false")
        {
            Panel.Alert("The Order Placed email must be set to send One Email Per Order.");
            UxPanelStripe.Enabled = false;
            UxButtonSave.Enabled = false;
            UxPanelError.Visible = true;
            return;
        }
        string key = ConfigHelper.GetConfigString("stripe.secretKey", PortalId, db);
        if (!string.IsNullOrEmpty(key))
        {
            // UxButtonSave_Click encrypts the keys before storing them, so they are decrypted here
            // for display; an empty stored value leaves the box unchanged.
            UxSecretKey.Text = LicenseHelper.Encryption.Decrypt(key);
        }
        key = ConfigHelper.GetConfigString("stripe.publicKey", PortalId, db);
        if (!string.IsNullOrEmpty(key))
        {
            UxPublicKey.Text = LicenseHelper.Encryption.Decrypt(key);
        }
        string config = ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
        // Falls back to the translated default label from Common when the portal has no saved
        // label.
        UxTextBoxPriority.Text = string.IsNullOrEmpty(config) ? Common.Priority : config;
        config = ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
        UxTextBoxDelivery.Text = string.IsNullOrEmpty(config) ? Common.Delivery : config;
        bool allowPromotionCodes = false;
        string configValue = ConfigurationManager.GetValue("Stripe.AllowPromotionCodes", PortalId);
        // TryParse leaves false for a missing or unparsable value, so the box is checked only when
        // the stored text parses as true, such as "True" or "true".
        bool.TryParse(configValue, out allowPromotionCodes);
        UxCheckBoxPromotion.Checked = allowPromotionCodes;
        bool hideDummy = false;
        string hideValue = ConfigurationManager.GetValue("Stripe.HideConfirmationPrices", PortalId);
        bool.TryParse(hideValue, out hideDummy);
        UxCheckBoxHidePrices.Checked = hideDummy;

    }
    protected void UxButtonBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Admin/Default.aspx");
    }
    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        // check secret key
        string secret = UxSecretKey.Text.Trim();
        string pk = UxPublicKey.Text.Trim();
        // The checks run in order and stop at the first failure, so only one alert shows and
        // nothing is saved.
        if (string.IsNullOrEmpty(secret))
        {
            Panel.Alert("Empty Stripe Secret Key");
            return;
        }
        if (string.IsNullOrEmpty(pk))
        {
            Panel.Alert("Empty Stripe Publishable Key");
            return;
        }
        // The prefix checks are case-sensitive, so "SK_abc" fails while "sk_abc" passes.
        if (!secret.StartsWith("sk_"))
        {
            Panel.Alert("Invalid Stripe Secret Key");
            return;
        }
        if (!pk.StartsWith("pk_"))
        {
            Panel.Alert("Invalid Stripe Publishable Key");
            return;
        }
        SkylineEntities db = ContextFactory.GetEfContextPerRequest();

        // need to encrypt the data.
        string key = LicenseHelper.Encryption.Encrypt(secret);
        ConfigHelper.SaveConfigString("stripe.secretKey", key, PortalId, db);
        key = LicenseHelper.Encryption.Encrypt(pk);
        ConfigHelper.SaveConfigString("stripe.publicKey", key, PortalId, db);
        // Stripe is selected so this is true. 
        ConfigHelper.SaveConfigString("checkout.paymentrequired", "true", PortalId, db);
        // Choosing Stripe also records it as the portal's payment method and turns off the
        // accounts screen.
        ConfigHelper.SaveConfigString("checkout.payment", "stripe", PortalId, db);
        ConfigHelper.SaveConfigString("Accounts.showAccountsScreen", "false", PortalId, db);
        // Priority & Delivery labels
        ConfigHelper.SaveConfigString("accounts.PriorityLabel", UxTextBoxPriority.Text, PortalId, db);
        ConfigHelper.SaveConfigString("accounts.DeliveryLabel", UxTextBoxDelivery.Text, PortalId, db);
        // Saved as "True" or "False", which bool.TryParse in Page_Load reads back.
        ConfigHelper.SaveConfigString("Stripe.AllowPromotionCodes", UxCheckBoxPromotion.Checked ? "True" : "False", PortalId, db);
        ConfigHelper.SaveConfigString("Stripe.HideConfirmationPrices", UxCheckBoxHidePrices.Checked ? "True" : "False", PortalId, db);
        Response.Redirect("~/Admin/Default.aspx");

    }
}
