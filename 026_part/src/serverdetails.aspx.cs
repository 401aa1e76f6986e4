/*
 * Admin page for viewing and editing the single stored Chili web service connection, held as the
 * first row of ChiliConfigs. On first load the row's values are copied into the form, except the
 * passwords. On save, blank password boxes are refilled from the stored row, then the fields are
 * checked in order and the handler stops at the first failure. A service client is then built,
 * with a proxy if one is chosen, and the credentials are tested by asking the server for an API
 * key. Only when that test succeeds is the row updated or created and the admin sent to the admin
 * home page.
 */
using System;
using System.Linq;
using System.Web;
using Telerik.Web.UI;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Chili;

public partial class Admin_Chili_ServerDetails : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
{
    protected override void OnInit(EventArgs e)
    {       

        base.OnInit(e);
        AllowHosts = true;

    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);   
                
        // Runs only on the first request; on a postback the boxes hold the admin's edits, and
        // refilling them here would overwrite those edits before UxButtonSave_Click reads them.
        if (!IsPostBack)
        {
            //Populate details:
            PopulateDetails();
        }
    }

    private void PopulateDetails()
    {
        using (var data = new SkylineEntities())
        {
            //Get current database item:
            var chiliConfig = data.ChiliConfigs.Select(cc => cc).FirstOrDefault();
            // With no stored row every box stays empty, and saving will create the row.
            if (chiliConfig != null)
            {
                UxTextBoxEnvironment.Text = chiliConfig.WsEnvironment;

                //Note - Url must be shortened:
                var fullUrl = chiliConfig.WsUrl;
                var truncateAfterIndex = fullUrl.LastIndexOf("/", StringComparison.Ordinal);

                UxTextBoxUrl.Text = fullUrl.Substring(0, truncateAfterIndex);
                // The untrimmed address stays visible as the tooltip.
                UxTextBoxUrl.ToolTip = fullUrl;

                UxTextBoxUsername.Text = chiliConfig.WsUser;

                UxTextBoxProxyAddress.Text = chiliConfig.ProxyUrl;
                // ProxyPort is nullable, so a missing port shows as an empty box rather than text.
                UxTextBoxProxyPort.Text = chiliConfig.ProxyPort == null ? string.Empty : chiliConfig.ProxyPort.ToString();
                UxTextBoxProxyUsername.Text = chiliConfig.ProxyUsername;

                // Nullable flags with no value show as unchecked.
                UxCheckBoxBypass.Checked = chiliConfig.ProxyBypass == null ? false : chiliConfig.ProxyBypass.Value;
                UxCheckBoxUseProxy.Checked = chiliConfig.UseProxy == null ? false : chiliConfig.UseProxy.Value;
                

            }
        }
    }

    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        //Validation::

        //Clear already set error messages:
        UrlRequired.Text = String.Empty;
        EnviroRequired.Text = String.Empty;
        UsernameRequired.Text = String.Empty;
        Password1Required.Text = String.Empty;
        Password2Required.Text = String.Empty;
        UxLabelProxyAddressError.Text = String.Empty;
        UxLabelProxyPortError.Text = String.Empty;

        //Passwords are not written into the page: boxes left empty keep the stored ones
        using (var data = new SkylineEntities())
        {
            var storedConfig = data.ChiliConfigs.Select(cc => cc).FirstOrDefault();
            // Refill only when both boxes are empty; if the admin typed into just one, the other
            // stays empty and the Required or mismatch check below reports it.
            if (storedConfig != null && String.IsNullOrEmpty(UxTextboxPassword.Text) && String.IsNullOrEmpty(UxTextboxConfirmPassword.Text))
            {
                UxTextboxPassword.Text = UxTextboxConfirmPassword.Text = storedConfig.WsPassword;
            }
            // The proxy password is refilled on its own, without a confirmation box.
            if (storedConfig != null && String.IsNullOrEmpty(UxTextBoxProxyPassword.Text))
            {
                UxTextBoxProxyPassword.Text = storedConfig.ProxyPassword;
            }
        }

        //Url:
        var newUrl = UxTextBoxUrl.Text;
        // Each check returns on failure, so only the first missing field gets a message per click.
        if (String.IsNullOrEmpty(newUrl))
        {
            UrlRequired.Text = Zalrivex.Skyline.Translations.Common.Required;
            return;
        }

        //Environment:
        if (String.IsNullOrEmpty(UxTextBoxEnvironment.Text))
        {
            EnviroRequired.Text = Zalrivex.Skyline.Translations.Common.Required;
            return;
        }

        //Username:
        if (String.IsNullOrEmpty(UxTextBoxUsername.Text))
        {
            UsernameRequired.Text = Zalrivex.Skyline.Translations.Common.Required;
            return;
        }

        //Password
        if (String.IsNullOrEmpty(UxTextboxPassword.Text))
        {
            Password1Required.Text = Zalrivex.Skyline.Translations.Common.Required;
            return;
        }

        //Confirm Password
        if (String.IsNullOrEmpty(UxTextboxConfirmPassword.Text))
        {
            Password2Required.Text = Zalrivex.Skyline.Translations.Common.Required;
            return;
        }

        //Validation - passwords don't match:
        if (UxTextboxPassword.Text != UxTextboxConfirmPassword.Text)
        {
            // A mismatch is reported on the first password's label, since the second has no
            // message of its own for it.
            Password1Required.Text = Zalrivex.Skyline.Translations.Website.PasswordsDontMatch;
            return;
        }

        //Check if a valid port number is given:
        int? portNumber = null;

        // Proxy fields are only checked when the proxy is used; otherwise portNumber stays null.
        if (UxCheckBoxUseProxy.Checked)
        {
            if (String.IsNullOrEmpty(UxTextBoxProxyAddress.Text))
            {
                MessagePanel.Alert("Please enter the Proxy Address");
                UxLabelProxyAddressError.Text = "*";

                return;
            }

            if (String.IsNullOrEmpty(UxTextBoxProxyPort.Text))
            {
                MessagePanel.Alert("Please enter the Proxy Port number");
                UxLabelProxyPortError.Text = "*";

                return;
            }

            int portValue;
            // Any text that parses as Int32 passes, e.g. "8080" gives 8080, while "80a" fails.
            var portCheck = Int32.TryParse(UxTextBoxProxyPort.Text, out portValue);
            if (!portCheck)
            {
                MessagePanel.Alert("The Proxy Port needs to be a number");
                UxLabelProxyPortError.Text = "*";

                return;
            }
            portNumber = portValue;
        }        

        //Create new instance of Chili Server:
        if (!newUrl.EndsWith("/main.asmx"))
        {
            newUrl = newUrl.TrimEnd('/') + "/main.asmx";
        }
        var chiliServer = new IxveNix.main();
        chiliServer.Url = newUrl;

        if (UxCheckBoxUseProxy.Checked)
        {
            var bypass = UxCheckBoxBypass.Checked;

            // The proxy address is "address:port" from the boxes; the second argument sets whether
            // local addresses skip the proxy.
            var proxyObject = new System.Net.WebProxy(UxTextBoxProxyAddress.Text + ":" + UxTextBoxProxyPort.Text, bypass);

            //Proxy Credentials:
            var proxyUsername = UxTextBoxProxyUsername.Text;
            // Proxy credentials are attached only when a username is given; the password may be
            // empty.
            if (!String.IsNullOrEmpty(proxyUsername))
            {
                var credentialCache = new System.Net.NetworkCredential();
                credentialCache.UserName = proxyUsername;
                credentialCache.Password = UxTextBoxProxyPassword.Text;
                proxyObject.Credentials = credentialCache;
            }

            chiliServer.Proxy = proxyObject;
        }

        //Test Connection to External Chili Server:
        string api;
        try
        {
            // The test call uses the entered environment, user and password; the reply text is
            // searched for "succeeded" values under "apiKey", and any "false" counts as a failed
            // login.
            api = chiliServer.GenerateApiKey(UxTextBoxEnvironment.Text, UxTextBoxUsername.Text, UxTextboxPassword.Text);
            var result = XmlHelper.GetValues(api, "apiKey", "succeeded");
            if (result.Any(val => val == "false"))
            {
                var errorMessage = XmlHelper.GetValues(api, "apiKey", "errorMessage");

                // Only the first error message value is shown.
                MessagePanel.Alert("Login details not correct - " + errorMessage[0]);
                UxLabelMessage.Visible = true;
                UxLabelMessage.Text = "Login details not correct - " + errorMessage[0];

                return;
            }

            // Session variables are cleared only after a successful test, before the new settings
            // are saved.
            Zalrivex.Skyline.Web.Pages.Global.ClearSessionVariables();
        }
        catch (System.Net.WebException webException)
        {
            //Display Error:
            MessagePanel.Alert("Error connecting to Chili server: " + webException.Message);
            UxLabelMessage.Visible = true;
            UxLabelMessage.Text = "Error connecting to Chili server: " + webException.Message;
            
            return;
        }
        catch (Exception ex)
        {
            //Display Error:
            MessagePanel.Alert("Unknown error: " + ex.Message);
            UxLabelMessage.Visible = true;
            UxLabelMessage.Text = "Unknown error: " + ex.Message;

            return;
        }

        // Reached only after a successful test, so settings that fail to connect are never stored.
        using (var data = new SkylineEntities())
        {
            var chiliConfigAdded = false;

            //Get current database item:
            var chiliConfigQuery = from cc in data.ChiliConfigs
                                   select cc;

            // Only the first row is read or written, so the table is treated as holding one
            // configuration.
            var chiliConfig = chiliConfigQuery.FirstOrDefault();

            //Create if not found:
            if (chiliConfig == null)
            {
                chiliConfig = new ChiliConfig();
                chiliConfigAdded = true;
            }

            // The saved URL is the normalised one ending in "/main.asmx", which is what
            // PopulateDetails later trims for display.
            chiliConfig.WsEnvironment = UxTextBoxEnvironment.Text;
            chiliConfig.WsUrl = newUrl;
            chiliConfig.WsUser = UxTextBoxUsername.Text;
            chiliConfig.WsPassword = UxTextboxPassword.Text;

            // The proxy address is saved even when the proxy is off, unlike the port, username and
            // password, which are stored as null.
            chiliConfig.ProxyUrl = UxTextBoxProxyAddress.Text;
            chiliConfig.ProxyPort = UxCheckBoxUseProxy.Checked ? portNumber : null;
            chiliConfig.ProxyUsername = UxCheckBoxUseProxy.Checked ? UxTextBoxProxyUsername.Text : null;
            chiliConfig.ProxyPassword = UxCheckBoxUseProxy.Checked ? UxTextBoxProxyPassword.Text : null;
            // Bypass is saved as false when the proxy is off, whatever the checkbox shows.
            chiliConfig.ProxyBypass = UxCheckBoxUseProxy.Checked ? UxCheckBoxBypass.Checked : false;

            chiliConfig.UseProxy = UxCheckBoxUseProxy.Checked;

            //Only add row if not an update
            if (chiliConfigAdded)
            {
                // A new row gets a fresh Guid key; an existing row keeps its key and is updated in
                // place by SaveChanges.
                chiliConfig.ChiliConfigId = Guid.NewGuid();
                data.ChiliConfigs.Add(chiliConfig);
            }

            // The redirect to the admin home follows only after this save; every earlier return
            // keeps the admin on the page with the messages shown.
            data.SaveChanges();


        }

        //Finally, redirect to the Admin Home
        Response.Redirect("~/Admin/Default.aspx");
    }
    
}
