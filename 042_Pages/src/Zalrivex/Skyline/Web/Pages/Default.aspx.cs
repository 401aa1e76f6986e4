namespace Zalrivex.Skyline.Web.Pages
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.DatabaseLayer.Helpers;
    using Zalrivex.Skyline.EntityFramework;
    using Zalrivex.Skyline.Translations;

    using Debugging = Zalrivex.Skyline.Library.Debugging;

    public partial class Default : BasePage, IRequiresSessionState
    {
        // Web page controls that need to have custom code added that is triggered from the user inputs in the webpage
        protected Label UxHostMessage;
        protected HtmlGenericControl HostMessage;
        protected Label UxLoginMessage;
        protected HtmlGenericControl LoginMassage;

        /// <summary>
        /// Gets the Profile object for the current user. This property will return an instance of the
        /// ProfileCommon class which is dynamically generated and contains properties based on the
        /// anonymousProfile element in the Web.config file.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                return this.Context.Profile as ProfileCommon;
            }
        }

        /// <summary>
        /// Gets the ASP.NET application instance for the current request.
        /// The name of this property matches the text 'Inherits="..."' of global.asax file.
        /// </summary>
        /// <value>The ASP.NET application instance.</value>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance as ASP.global_asax;
            }
        }

        /// <summary>
        /// Gets the Master Page for this Page.
        /// </summary>
        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            this.Master.LanguageHasChanged += this.MasterPage_LanguageChanged;

            // redirect to default.aspx when the page name is missing from the link
            const string URL = "default.aspx";
            string requestedURL = this.Request.RawUrl;
            // The check covers the whole raw URL, query included, and ignores case.
            if (requestedURL.ToLower().IndexOf(URL) < 0)
            {
                string newLocation;
                if (requestedURL.IndexOf("?") >= 0)
                {
                    // Limiting the split to 2 parts keeps any further "?" inside the query part.
                    string[] urlAndQuery = requestedURL.Split("?".ToCharArray(), 2);
                    newLocation = urlAndQuery[0] + URL + "?" + urlAndQuery[1];
                }
                else
                {
                    // For example, "/portal/" becomes "/portal/default.aspx".
                    if (requestedURL.EndsWith("/"))
                    {
                        newLocation = requestedURL + URL;
                    }
                    else
                    {
                        // For example, "/portal" becomes "/portal/default.aspx".
                        newLocation = requestedURL + "/" + URL;
                    }
                }

                // Response.Redirect(url) ends the response by throwing ThreadAbortException, so
                // nothing below runs once a redirect is issued. Every later redirect in this
                // method relies on this too.
                this.Response.Redirect(newLocation);
            }

            // Default page is SignIn Page
            // Default.aspx is used as the page for forms authentication, however, we need to populate the user details
            // into the membership database. This is done in the SignIn.aspx page. 
            // Here we shall check the forms authentication (not membership) or directly go to SignIn.aspx
            if (this.UsingAzureAuthentication)
            {
                Debugging.Logging.DebugLog("Default.aspx", "Page_Load", "UsingAzureAuthentication = " + this.UsingAzureAuthentication);

                // Unauthenticated users are sent to SignIn.aspx only in Azure mode. Otherwise the
                // page goes on to the checks below.
                if (this.Page.User.Identity.IsAuthenticated)
                {
                    Debugging.Logging.DebugLog("Default.aspx", "Page_Load", "User is authenticaled");
                    string azureUserName = this.Page.User.Identity.Name;
                    Debugging.Logging.DebugLog("Default.aspx", "Page_Load", "azureUserName = " + azureUserName);

                    string azureEmailAddress = this.GetAzureEmail(azureUserName);
                    Debugging.Logging.DebugLog("Default.aspx", "Page_Load", "azureEmailAddress = " + azureEmailAddress);

                    // Building an instance to check that the claim selected is actually about the
                    // user name
                    var principal = this.User.Identity as System.Security.Claims.ClaimsIdentity;
                    // The claim is only logged here and does not affect any decision.
                    var claim = principal.FindFirst("name");
                    Debugging.Logging.DebugLog("Default.aspx", "Page_Load", "claim = " + claim);

                    // A false result from UserExists is treated as a failed user creation and sent
                    // back to SignIn.aspx.
                    if (!Zalrivex.Skyline.BusinessLayer.UserManager.IsUser(azureUserName, this.ApplicationName))
                    {
                        bool userCreated = Zalrivex.Skyline.BusinessLayer.UserManager.UserExists(azureUserName, this.ApplicationName, this.GetEfContext());

                        if (!userCreated)
                        {
                            string message = "Unable to create user " + azureUserName;
                            this.Response.Redirect("~/SignIn.aspx?errormessage=" + message);
                        }
                    }
                    // Inactive is a plain bool, so FirstOrDefault gives false when no row matches.
                    // A user without a row is not redirected here.
                    var user = this.GetEfContext().Users.Where(u => u.UserName == azureUserName && u.ApplicationName == this.ApplicationName).Select(u => u.Inactive).FirstOrDefault();
                    if (user)
                    {
                        string message = azureUserName + " - " + Website.UserIsInactive;

                        this.Response.Redirect("~/SignIn.aspx?errormessage=" + message);

                    }                  
                    
                }
                else
                {
                    Debugging.Logging.DebugLog("Default.aspx", "Page_Load", "User is NOT authenticaled. Redirecting to SignIn.aspx");
                    this.Response.Redirect("~/SignIn.aspx");
                }
            }


            // check for email address
            // Splunk 42213 find email problem
            bool hasEmail = this.DoesUserHaveEmailAddress(CurrentUserName);
            // This check runs for every authentication mode, after the Azure block.
            if (!hasEmail)
            {
                this.Response.Redirect("~/UserAdmin/changeEmail.aspx?action=no_email");
            }

            // remove OrderId session variable when Start Printing is pressed
            this.Session.Remove("OrderId");

            // Redirect to Error.aspx if we got an error message in querystring.
            var errormessage = this.Request.QueryString["errormessage"];
            // An errormessage in the query string always diverts to the error page before any
            // terms or message handling.
            if (!string.IsNullOrEmpty(errormessage))
            {
                this.Response.Redirect("~/Error/Error.aspx?error=" + errormessage);
            }

            // The setting is per portal and compared case-insensitively. A missing or empty value
            // turns the terms check off.
            string showTermsConfig = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.ShowTerms", this.PortalId);
            if (!string.IsNullOrEmpty(showTermsConfig) && showTermsConfig.ToLower() == "true")
            {
                // check whether the user is remembered
                HttpCookie rememberCookie = this.Request.Cookies["TermsAndConditions"];

                // if user doesn't remembered
                if (rememberCookie == null)
                {
                    // Only the presence of the TermsAndConditions cookie is tested, not its value.
                    this.Response.Redirect("~/Login.aspx");
                }
            }

            // Workaround for LANDI-941 Ensure login message toggles
            var showHostMessageConfig = Global.GlobalConfigs.Where(gc => gc.PortalId == null && (gc.Key == "Login.ShowHostMessage")).Select(gc => gc.Value).FirstOrDefault();

            // Check for Host Message Expiry
            var hostMessageExpiryRaw = Global.GlobalConfigs.Where(gc => gc.PortalId == null && (gc.Key == "Login.HostMesssageExpiry")).Select(gc => gc.Value).FirstOrDefault();

            // Both host settings are read only from rows with a null PortalId, so they apply to
            // all portals.
            DateTime hostMessageExpiry;

            // A missing or unparsable expiry leaves the show flag as configured. The parse uses
            // the current culture.
            if (DateTime.TryParse(hostMessageExpiryRaw, out hostMessageExpiry))
            {
                // We have a valid expiry date
                int dateResult = DateTime.Compare(DateTime.Now, hostMessageExpiry);

                // A result above zero means local now is later than the expiry. At the exact
                // expiry instant the message still shows.
                if (dateResult > 0)
                {
                    // hostMessageExpiry is in the past so ensure message does not show
                    showHostMessageConfig = "False";
                }
            }

            if (!string.IsNullOrEmpty(showHostMessageConfig) && showHostMessageConfig.ToLower() == "true")
            {
                HostMessage.Visible = true;
                // The host text is read with a null portal, matching the host-wide flags above.
                string hostMessageText = ConfigHelper.GetConfigString("Login.HostMessageText", null, this.GetEfContext());
                UxHostMessage.Text = hostMessageText;
            }
            
            // Unlike the host message, the login message flag and text are per portal.
            string showMessageConfig = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.ShowMessage", this.PortalId);
            if (!string.IsNullOrEmpty(showMessageConfig) && showMessageConfig.ToLower() == "true")
            {
                LoginMassage.Visible = true;
                string messageText = ConfigHelper.GetConfigString("Login.MessageText", this.PortalId, this.GetEfContext());
                UxLoginMessage.Text = messageText;
            }
        }
    }
}

public static class WebControlExtender
{
    /// <summary>
    /// This is a depth-first search that checks the root first and returns the first match in
    /// pre-order, or null. The ID comparison is case-sensitive, and a null id matches the first
    /// control without an ID.
    /// </summary>
    public static System.Web.UI.Control FindControlRecursive(this System.Web.UI.Control root, string id)
    {
        if (root.ID == id)
        {
            return root;
        }
        foreach (System.Web.UI.Control Ctl in root.Controls)
        {
            System.Web.UI.Control FoundCtl = Ctl.FindControlRecursive(id);
            if (FoundCtl != null)
                return FoundCtl;
        }

        return null;
    }
}
