/*
 * Loads and saves the WPM payment settings for one portal, keyed by PortalId, through ConfigHelper
 * and ConfigurationManager. Page_Load fills the form on every request, including postbacks, and
 * stops early with the panel disabled when the licence lacks WPM or the order-email setting is
 * unsuitable. UxButtonSave_Click validates every field in a fixed order and writes nothing until
 * all checks pass; it can also probe the callback and redirect URLs live through UrlIsValid. Most
 * WPM values are stored encrypted and decrypted on load. The secret and _customWpmModule fields
 * carry state from Page_Load into the later click and change handlers of the same request.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Telerik.Web.UI;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using LicenseHelper;
using ConfigurationManager = Zalrivex.Skyline.BusinessLayer.ConfigurationManager;

public partial class Admin_PaymentProviderControls_Wpm : Zalrivex.Skyline.Web.Controls.ControlBase
{
    #region Private Fields
    /// <summary>
    /// Decrypted stored shared secret; the page shows only a bullet mask of the same length, and
    /// the save handler compares against it to tell "unchanged" from "retyped".
    /// </summary>
    private string secret = string.Empty;
    /// <summary>
    /// Custom module code read from config in Page_Load, possibly replaced by
    /// UxTextBoxCustomWpmModule_TextChanged, and written back by the save handler in place of the
    /// text box value.
    /// </summary>
    private string _customWpmModule = string.Empty;
    #endregion Private Fields

    #region Protected Methods

    /// <summary>
    /// Runs before the postback event handlers, so on a Save click the secret and _customWpmModule
    /// fields are already refreshed from config when UxButtonSave_Click reads them.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // An empty or missing label setting falls back to the translated default text.
        var priority = ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
        UxTextBoxPriority.Text = string.IsNullOrEmpty(priority) ? Zalrivex.Skyline.Translations.Common.Priority : priority;
        var delivery = ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
        UxTextBoxDelivery.Text = string.IsNullOrEmpty(delivery) ? Zalrivex.Skyline.Translations.Common.Delivery : delivery;

        // The same per-request context is passed to most later ConfigHelper calls, and to the
        // licence lookup.
        var context = ContextFactory.GetEfContextPerRequest();

        // Only a value equal to "true" in any letter case checks the box; empty, missing or any
        // other text leaves it unchecked, so the "True" written by bool.ToString on save reads
        // back as checked.
        var sCheckCallback = ConfigHelper.GetConfigString("WPM.WaitForCallback", PortalId);
        UxCheckCallback.Checked = !String.IsNullOrEmpty(sCheckCallback) && sCheckCallback.ToLower() == "true";

        var sCheckAddMediaName = ConfigHelper.GetConfigString("WPM.AddMediaName", PortalId);
        UxCheckBoxAddMediaToName.Checked = !String.IsNullOrEmpty(sCheckAddMediaName) && sCheckAddMediaName.ToLower() == "true";

        // The licence is looked up for this machine's name; when none is found, the WPM licence
        // check is skipped entirely and loading continues.
        var licence = Zalrivex.Skyline.DatabaseLayer.Helpers.LicenseHelper.GetPortalLicense(context, Environment.MachineName);
        LicenseHelper.LicenseDetails license = null;

        if (licence != null)
        {
            license = LicenseHelper.License.GetLicense(licence);

            // An unlicensed portal gets a read-only panel and no save button, and returns before
            // any WPM values are read or decrypted.
            if (!license.Wpm)
            {
                UxPanelWpm.Enabled = false;
                UxButtonSave.Enabled = false;
                UxPanelError.Visible = true;
                UxLabelSettings.Text = "This portal is not licensed for WPM Education Payments. Please contact sales@vendor.example";
                UxOrderStatusLink.Visible = false;
                return;
            }
        }

        // WPM needs one Order Placed email per order, so an empty value or "false" (any case)
        // blocks the page; any other non-empty text lets loading continue.
        var strNoOfEmails = ConfigHelper.GetConfigString("email.OneOrderPlacedEmailPerOrder", PortalId, context);
        bool wrongOrderSetting = string.IsNullOrEmpty(strNoOfEmails) || strNoOfEmails.ToLower() == "false";

        if (wrongOrderSetting)
        {
            Panel.Alert("The Order Placed email must be set to send One Email Per Order.");
            UxPanelWpm.Enabled = false;
            UxButtonSave.Enabled = false;
            UxPanelError.Visible = true;
            return;
        }

        // Each WPM setting is stored encrypted; an empty or missing value leaves its text box
        // untouched rather than decrypting an empty string.
        var stringValue = ConfigHelper.GetConfigString("wpm.clientId", PortalId, context);
        if (!string.IsNullOrEmpty(stringValue))
        {
            UxClientId.Text = Encryption.Decrypt(stringValue);
        }

        stringValue = ConfigHelper.GetConfigString("wpm.pathwayId", PortalId, context);
        if (!string.IsNullOrEmpty(stringValue))
        {
            UxPathwayId.Text = Encryption.Decrypt(stringValue);
        }

        stringValue = ConfigHelper.GetConfigString("wpm.deptId", PortalId, context);
        if (!string.IsNullOrEmpty(stringValue))
        {
            UxDeptId.Text = Encryption.Decrypt(stringValue);
        }

        // The decrypted secret is kept in the field and never placed in the text box; for example,
        // a six-character secret is shown as six bullets.
        stringValue = ConfigHelper.GetConfigString("wpm.sharedSecret", PortalId, context);
        if (!string.IsNullOrEmpty(stringValue))
        {
            secret = Encryption.Decrypt(stringValue);
            UxSharedSecret.Text = new string('•', secret.Length);
        }

        stringValue = ConfigHelper.GetConfigString("wpm.paymentOption", PortalId, context);
        if (!string.IsNullOrEmpty(stringValue))
        {
            UxTextBoxPaymentOption.Text = Encryption.Decrypt(stringValue);
        }

        stringValue = ConfigHelper.GetConfigString("wpm.fromEmail", PortalId, context);
        if (!string.IsNullOrEmpty(stringValue))
        {
            UxTextBoxFromEmail.Text = Encryption.Decrypt(stringValue);
        }

        stringValue = ConfigHelper.GetConfigString("wpm.callbackUrl", PortalId, context);
        if (!string.IsNullOrEmpty(stringValue))
        {
            UxTextBoxCallbackUrl.Text = Encryption.Decrypt(stringValue);
        }

        stringValue = ConfigHelper.GetConfigString("wpm.redirectUrl", PortalId, context);
        if (!string.IsNullOrEmpty(stringValue))
        {
            UxTextBoxRedirectbackUrl.Text = Encryption.Decrypt(stringValue);
        }

        stringValue = ConfigHelper.GetConfigString("wpm.pathwayUrl", PortalId, context);
        if (!string.IsNullOrEmpty(stringValue))
        {
            UxTextBoxPathwayUrl.Text = Encryption.Decrypt(stringValue);
        }

        // The raw, unencrypted module code is held in the field so the save handler can write it
        // back unchanged.
        _customWpmModule = ConfigHelper.GetConfigString("wpm.CustomWPMModule", PortalId, context);
        if (!string.IsNullOrEmpty(_customWpmModule))
        {
            // Set through the "value" attribute rather than Text.
            UxTextBoxCustomWpmModule.Attributes.Add("value", _customWpmModule);

            // Only this exact module code shows the custom panel and budget category fields; any
            // other non-empty code hides them, and an empty code leaves their visibility as the
            // markup declares it.
            if (_customWpmModule == "CUSTOM_WPM_MODULE_CODE")
            {
                UxPanelCustomWpm.Visible = true;
                UxLabelBudgetCategory.Visible = true;
                UxTextBoxBudgetCategory.Visible = true;
            }
            else
            {
                UxPanelCustomWpm.Visible = false;
                UxLabelBudgetCategory.Visible = false;
                UxTextBoxBudgetCategory.Visible = false;
            }
        }

        stringValue = ConfigHelper.GetConfigString("wpm.BudgetCategory", PortalId, context);
        if (!string.IsNullOrEmpty(stringValue))
        {
            UxTextBoxBudgetCategory.Text = stringValue;
        }

        // The leading empty entry gives both drop-downs a blank choice, and the same list is bound
        // to each so their item texts match the stored codes.
        List<string> docOptionList = new List<string>
        {
            "",
            "Custom Document Option1",
            "Custom Document Option2",
            "Custom Document Option3",
            "Custom Document Option4",
            "Custom Document Option5",
            "Custom Document Option6"
        };

        UxDropDownCustomDoc1.DataSource = docOptionList;
        UxDropDownCustomDoc1.DataBind();

        UxDropDownCustomDoc2.DataSource = docOptionList;
        UxDropDownCustomDoc2.DataBind();

        // Stored account and project codes are matched by item text; a code not in the list leaves
        // the default selection in place.
        stringValue = ConfigHelper.GetConfigString("wpm.AccountCode", PortalId, context);
        if (!string.IsNullOrEmpty(stringValue))
        {
            DropDownListItem item = UxDropDownCustomDoc1.FindItemByText(stringValue);
            if (item != null)
            {
                item.Selected = true;
            }
        }

        stringValue = ConfigHelper.GetConfigString("wpm.ProjectCode", PortalId, context);
        if (!string.IsNullOrEmpty(stringValue))
        {
            DropDownListItem item = UxDropDownCustomDoc2.FindItemByText(stringValue);
            if (item != null)
            {
                item.Selected = true;
            }
        }
    }

    /// <summary>
    /// Each check shows one alert and returns at the first failure, so nothing is saved unless
    /// every field passes; the saves that follow all use one context.
    /// </summary>
    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        var stringValueClientId = UxClientId.Text.Trim();
        var stringValuePathwayId = UxPathwayId.Text.Trim();
        var stringValueDeptId = UxDeptId.Text.Trim();
        // Stays empty when the secret box is empty, which the shared secret check below then
        // rejects.
        var stringValueSharedSecret = string.Empty;
        // The payment option is stored uppercased, so "card" is saved as "CARD".
        var stringValuePaymentOption = UxTextBoxPaymentOption.Text.Trim().ToUpper();
        var stringValueFromEmail = UxTextBoxFromEmail.Text.Trim();
        var stringValueCallbackUrl = UxTextBoxCallbackUrl.Text.Trim();
        var stringValueRedirectUrl = UxTextBoxRedirectbackUrl.Text.Trim();
        var stringValuePathwayUrl = UxTextBoxPathwayUrl.Text.Trim();

        if (!string.IsNullOrEmpty(UxSharedSecret.Text))
        {
            // If the box still holds exactly the mask built in Page_Load, the stored secret is
            // kept; any other text is taken as a new secret. With no stored secret the mask is
            // empty, so any non-empty entry counts as new.
            stringValueSharedSecret = UxSharedSecret.Text.Trim() == new string('•', secret.Length) ? secret : UxSharedSecret.Text.Trim();
        }

        if (string.IsNullOrEmpty(stringValueClientId))
        {
            Panel.Alert("Empty WPM Client ID");
            return;
        }

        // The IDs must parse as int; "12a" or a value beyond int range fails here, though the
        // trimmed text, not the parsed number, is what gets saved.
        int wpmClientId;        
        if (!int.TryParse(stringValueClientId, out wpmClientId))
        {
            Panel.Alert("WPM Client ID needs to be a number");
            return;
        }

        if (string.IsNullOrEmpty(stringValuePathwayId))
        {
            Panel.Alert("Empty WPM Pathway ID");
            return;
        }

        int wpmPathwayId;   
        if (!int.TryParse(stringValuePathwayId, out wpmPathwayId))
        {
            Panel.Alert("WPM pathway ID needs to be a number");
            return;
        }

        if (string.IsNullOrEmpty(stringValueDeptId))
        {
            Panel.Alert("Empty WPM Department ID");
            return;
        }

        int wpmDepartmentId;
        if (!int.TryParse(stringValueDeptId, out wpmDepartmentId))
        {
            Panel.Alert("WPM Department ID needs to be a number");
            return;
        }

        if (string.IsNullOrEmpty(stringValueSharedSecret))
        {
            Panel.Alert("Empty WPM Shared Secret");
            return;
        }

        if (string.IsNullOrEmpty(stringValuePaymentOption))
        {
            Panel.Alert("Empty WPM Payment Option");
            return;
        }

        if (string.IsNullOrEmpty(stringValueFromEmail))
        {
            Panel.Alert("Empty WPM From Email Address");
            return;
        }

        if (string.IsNullOrEmpty(stringValueCallbackUrl))
        {
            Panel.Alert("Empty Callback URL");
            return;
        }

        // These are plain, case-sensitive string checks on the prefix and suffix; they do not
        // check that the address is well formed or reachable.
        if (!stringValueCallbackUrl.StartsWith("https://"))
        {
            Panel.Alert("The Callback URL must start with https://");
            return;
        }

        if (!stringValueCallbackUrl.EndsWith("/wpm/wpmdata.aspx"))
        {
            Panel.Alert("The Callback URL must end with /wpm/wpmdata.aspx");
            return;
        }       
       
        if (string.IsNullOrEmpty(stringValueRedirectUrl))
        {
            Panel.Alert("Empty Redirect URL");
            return;
        }
        
        if (!stringValueRedirectUrl.StartsWith("https://"))
        {
            Panel.Alert("The Redirect URL must start with https://");
            return;
        }

        if (!stringValueRedirectUrl.EndsWith("/wpmresult.aspx"))
        {
            Panel.Alert("The Redirect URL must end with /wpmresult.aspx");
            return;
        }

        if (string.IsNullOrEmpty(stringValuePathwayUrl))
        {
            Panel.Alert("Empty Pathway URL");
            return;
        }

        if (!stringValuePathwayUrl.StartsWith("https://"))
        {
            Panel.Alert("The Pathway URL must start with https://");
            return;
        }

        // The live checks run only when this box is ticked, and only after the format checks pass,
        // so UrlIsValid always receives an https address here.
        if (UxCheckRedirect.Checked)
        {
            var messageCallback = UrlIsValid(stringValueCallbackUrl);
            if (!string.IsNullOrEmpty(messageCallback))
            {
                Panel.Alert(messageCallback);
                return;
            }

            var messageRedirect = UrlIsValid(stringValueRedirectUrl);
            if (!string.IsNullOrEmpty(messageRedirect))
            {
                Panel.Alert(messageRedirect);
                return;
            }
        }

        var context = ContextFactory.GetEfContextPerRequest();
        
        // Booleans are saved as "True" or "False", which Page_Load's case-insensitive comparison
        // with "true" reads back correctly.
        var checkCallback = UxCheckCallback.Checked.ToString();
        ConfigHelper.SaveConfigString("WPM.WaitForCallback", checkCallback, PortalId, context);

        var checkAddMediaName = UxCheckBoxAddMediaToName.Checked.ToString();
        ConfigHelper.SaveConfigString("WPM.AddMediaName", checkAddMediaName, PortalId, context);

        // Every value that Page_Load decrypts is encrypted here under the same key, keeping the
        // two methods symmetric.
        string encryptedValue = LicenseHelper.Encryption.Encrypt(stringValueClientId);
        ConfigHelper.SaveConfigString("wpm.clientId", encryptedValue, PortalId, context);

        encryptedValue = LicenseHelper.Encryption.Encrypt(stringValuePathwayId);
        ConfigHelper.SaveConfigString("wpm.pathwayId", encryptedValue, PortalId, context);

        encryptedValue = LicenseHelper.Encryption.Encrypt(stringValueDeptId);
        ConfigHelper.SaveConfigString("wpm.deptId", encryptedValue, PortalId, context);

        encryptedValue = LicenseHelper.Encryption.Encrypt(stringValueSharedSecret);
        ConfigHelper.SaveConfigString("wpm.sharedSecret", encryptedValue, PortalId, context);

        encryptedValue = LicenseHelper.Encryption.Encrypt(stringValuePaymentOption);
        ConfigHelper.SaveConfigString("wpm.paymentOption", encryptedValue, PortalId, context);
         
        encryptedValue = LicenseHelper.Encryption.Encrypt(stringValueFromEmail);
        ConfigHelper.SaveConfigString("wpm.fromEmail", encryptedValue, PortalId, context);
      
        encryptedValue = LicenseHelper.Encryption.Encrypt(stringValueCallbackUrl);
        ConfigHelper.SaveConfigString("wpm.callbackUrl", encryptedValue, PortalId, context);
     
        encryptedValue = LicenseHelper.Encryption.Encrypt(stringValueRedirectUrl);
        ConfigHelper.SaveConfigString("wpm.redirectUrl", encryptedValue, PortalId, context);

        encryptedValue = LicenseHelper.Encryption.Encrypt(stringValuePathwayUrl);
        ConfigHelper.SaveConfigString("wpm.pathwayUrl", encryptedValue, PortalId, context);
        
        // Saving WPM settings also makes payment mandatory, selects wpm as the checkout payment
        // and hides the accounts screen.
        ConfigHelper.SaveConfigString("checkout.paymentrequired", "true", PortalId, context);
        ConfigHelper.SaveConfigString("checkout.payment", "wpm", PortalId, context);
        ConfigHelper.SaveConfigString("Accounts.showAccountsScreen", "false", PortalId, context); 

        ConfigHelper.SaveConfigString("accounts.PriorityLabel", UxTextBoxPriority.Text, PortalId, context); 
        ConfigHelper.SaveConfigString("accounts.DeliveryLabel", UxTextBoxDelivery.Text, PortalId, context);

        // The text box only decides which branch runs; the value saved is the _customWpmModule
        // field, not this local.
        string customWpmModule = UxTextBoxCustomWpmModule.Text;
        if (!string.IsNullOrEmpty(customWpmModule))
        {
            // Budget category and both codes are stored unencrypted, matching how Page_Load reads
            // them back without decrypting.
            ConfigHelper.SaveConfigString("wpm.CustomWPMModule", _customWpmModule, PortalId, context);
            ConfigHelper.SaveConfigString("wpm.BudgetCategory", UxTextBoxBudgetCategory.Text, PortalId, context);
            ConfigHelper.SaveConfigString("wpm.AccountCode", UxDropDownCustomDoc1.SelectedItem.Text, PortalId, context);
            ConfigHelper.SaveConfigString("wpm.ProjectCode", UxDropDownCustomDoc2.SelectedItem.Text, PortalId, context);
        }
        else
        {
            // An empty module box clears the module code but leaves the budget category, account
            // and project codes as they were.
            ConfigHelper.SaveConfigString("wpm.CustomWPMModule", string.Empty, PortalId, context);
        }

        // Reached only after all saves; the user returns to the admin home page.
        Response.Redirect("~/Admin/Default.aspx");
    }

    /// <summary>
    /// Leaves without saving anything.
    /// </summary>
    protected void UxButtonBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Admin/Default.aspx");
    }

    /// <summary>
    /// Checks that the URL is valid.
    /// </summary>
    /// <param name="url">The URL to check.</param>
    public string UrlIsValid(string url)
    {
        // Returns an empty string when the URL answers with a status from 100 to 399; every other
        // outcome yields a message naming the URL.
        try
        {
            // A non-HTTP scheme makes this cast yield null, and the resulting failure is turned
            // into a message by the general catch below.
            var request = WebRequest.Create(url) as HttpWebRequest;
            // A 5000 ms timeout stops an unreachable host from holding the save request for long;
            // a timeout surfaces as a WebException.
            request.Timeout = 5000;
            // HEAD asks only for the status and headers, so no response body is downloaded.
            request.Method = "HEAD";

            // Disposing the response releases the underlying connection.
            using (var response = request.GetResponse() as HttpWebResponse)
            {
                var codeResponse = (int)response.StatusCode;
                // For example, 200 or 302 counts as valid and returns an empty string.
                if (codeResponse >= 100 && codeResponse < 400)
                {                    
                    return string.Empty;
                }
                // A status from 500 to 510 gives the internal-error message; any code outside both
                // ranges falls through to the final "Unable to test" message.
                if (codeResponse >= 500 && codeResponse <= 510)
                {
                    return string.Format("The remote server has thrown an internal error. Url is not valid: {0}", url);                    
                }
            }
        }
        catch (WebException webEx)
        {
            // GetResponse raises a WebException with ProtocolError status when the server returns
            // an error code, so error statuses are reported here.
            if (webEx.Status == WebExceptionStatus.ProtocolError)
            {            
                return string.Format("The remote server has thrown an internal error. Protocol error for url: {0}", url);
            }

            // Other failures, such as DNS, connection or timeout errors, report the WebException
            // status.
            return string.Format("Unhandled status returned for ur: {0}.", url) + " Status: " + webEx.Status;
        }
        catch (Exception ex)
        {
            // Any other exception is reported with its message rather than thrown back into the
            // save handler.
            return string.Format("Could not test url {0}.", url) + " Error message: " + ex.Message;
        }         
      
        // Reached only when a response arrived with a status in neither handled range.
        return string.Format("Unable to test url {0}.", url);
    }

    /// <summary>
    /// Fires on postback after Page_Load has reloaded the field, so the typed module code replaces
    /// the stored one before the save handler writes it.
    /// </summary>
    protected void UxTextBoxCustomWpmModule_TextChanged(object sender, EventArgs e)
    {
        _customWpmModule = UxTextBoxCustomWpmModule.Text;
    }
    #endregion Protected Methods
}
