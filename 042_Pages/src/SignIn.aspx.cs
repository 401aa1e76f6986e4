/*
 * Sign-in page that sends users to an OpenID Connect login through OWIN, with an optional
 * terms-and-conditions gate. OnPreInit adds a ScriptManager to the master page and applies the
 * portal's theme, which it looks up once per page instance. On the first request, Page_Load sets
 * the terms checkbox from portal config and an acceptance cookie, sets button texts and the
 * sign-out button's visibility from appSettings, and redirects to https when the portal requires
 * it. The login click records or clears the terms cookie, then issues an authentication challenge
 * for users who are not signed in. The logout click signs out of cookie authentication when Azure
 * authentication is on.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Web.Pages;
using Microsoft.Owin.Security;

using Telerik.Web.UI;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.Web.Objects;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.Jdf.Parts;
using ConfigurationManager = System.Configuration.ConfigurationManager;

public partial class SignIn : Page, IRequiresSessionState
{
    /// <summary>
    /// Cached theme name, filled on first read of CurrentTheme.
    /// </summary>
    private string currentTheme;
    /// <summary>
    /// Rebuilt on every load and only written to the debug log when login is clicked.
    /// </summary>
    private string redirectUri;

    #region Utility

    protected ProfileCommon Profile
    {
        get { return (ProfileCommon) Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax) Context.ApplicationInstance; }
    }

    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return (Zalrivex.Skyline.Web.Pages.MasterPage) base.Master; }
    }

    #endregion

    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {         
        // Only applies to the first time the page is loaded
        if (!Page.IsPostBack)
        {
            var showTerms = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.ShowTerms", PortalId);
            // Only the text "true", in any letter case, shows the terms box; null or empty hides
            // it.
            CheckBoxTerms.Visible = !string.IsNullOrEmpty(showTerms) && showTerms.ToLower() == "true" ;
            HyperLinkTerms.Visible = CheckBoxTerms.Visible;
            var context = ContextFactory.GetEfContextPerRequest();
            var terms = ConfigHelper.GetConfigString("Login.TermsText", PortalId, context);
            HyperLinkTerms.Text = string.IsNullOrEmpty(terms) ? "I have read and accept the Terms and Conditions" : terms;

            if (CheckBoxTerms.Visible)
            {
                var cookie = Request.Cookies["TermsAndConditions"];
                if (cookie != null)
                {
                    var checkedValue = cookie["Accepted"];
                    if (!string.IsNullOrEmpty(checkedValue))
                    {
                        CheckBoxTerms.Checked = checkedValue.ToLower() == "true";
                    }
                }

                // With terms shown, login is disabled until they are accepted, either by an
                // earlier cookie or by the CheckedChanged handler. With terms hidden, the button's
                // state is left alone.
                uxButtonLogin.Enabled = CheckBoxTerms.Checked;
            }

            //handle azure login and sign out buttons visibility and labels
            var azureLoginButtonText = ConfigurationManager.AppSettings["AzureLoginButtonText"];
            if (!string.IsNullOrEmpty(azureLoginButtonText))
            {
                uxButtonLogin.Text = azureLoginButtonText;
            }

            var azureSignOutButtonText = ConfigurationManager.AppSettings["AzureSignOutButtonText"];
            if (!string.IsNullOrEmpty(azureSignOutButtonText))
            {
                uxButtonLogout.Text = azureSignOutButtonText;
            }

            var azureSignOut = ConfigurationManager.AppSettings["AzureShowSignOutButton"];
            if (!string.IsNullOrEmpty(azureSignOut))
            {
                uxButtonLogout.Visible = azureSignOut == "true";  // no need to report an error, just use the default value
            }

            //redirect to https if secure is required
            if (!HttpContext.Current.Request.IsSecureConnection)
            {
                // Keeps the host, path and query but switches to https; Url.Host carries no port,
                // so a non-default port is dropped.
                string redirectUrl = "https://" + HttpContext.Current.Request.Url.Host + HttpContext.Current.Request.Url.PathAndQuery;
                // A null HTTPS flag, or no matching portal, gives false, so no redirect happens.
                var secure = context.Portals.Where(p => p.PortalId == this.PortalId).Select(p => p.HTTPS ?? false).FirstOrDefault();
                
                if (secure)
                {
                    Response.Redirect(redirectUrl, true);
                }
            }


        }

        //error on second attempt to login with Azure!
        if (Request.QueryString["errormessage"] != null)
        {
            var errorMessage = Request.QueryString["errormessage"];
            uxLabelErrorMessage.Text = HttpUtility.HtmlEncode(errorMessage);

            Logging.ErrorLog("SignIn.aspx", "Page_Load", $"Error message: {errorMessage}");

        }

        // Figure out redirect name...
        string rawUrl = HttpContext.Current.Request.Url.ToString();
        string prefix = rawUrl.StartsWith("https://") ? "https://" : "http://";
        string url = BasePage.GetRawUrl(rawUrl);
        redirectUri = $"{prefix}{url}";

    }

    /// <summary>
    /// The ScriptManager with page methods goes into the master's plSm placeholder. The theme has
    /// to be set here because ASP.NET accepts Page.Theme only up to PreInit.
    /// </summary>
    protected override void OnPreInit(EventArgs e)
    {     
        // Below needed for client side callback on this page.
        if (Master != null)
        {
            var plSm = (PlaceHolder) Master.FindControl("plSm");
            var sm = new ScriptManager();
            sm.EnablePageMethods = true;
            sm.ID = "ScriptManager";
            plSm.Controls.Add(sm);
        }

        Page.Theme = CurrentTheme;
    }

    #endregion

    #region Properties

    private string CurrentTheme
    {
        get { 
            if (string.IsNullOrEmpty(currentTheme))
            {
                currentTheme = ThemeManager.Selected(PortalId);
            }
            return currentTheme; 
        }
    }

    private Guid PortalId
    {
        // Resolved again through the per-request EF context on every read, with no caching.
        get { return ApplicationManager.PortalId(ContextFactory.GetEfContextPerRequest()); }
    }
     #endregion

    #region Control Events

    protected void uxButtonLogin_Click(object sender, EventArgs e)
    {
        if (CheckBoxTerms.Visible && CheckBoxTerms.Checked)
        {
            // The default is 8760 hours (365 × 24), so an unknown or missing expiry setting gives
            // one year. "A month" uses 730 hours, which is 8760 / 12.
            var cookieHours = 8760;
            var cookieExpiry = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.TermsCookieExpiry", PortalId);
            var forever = false;
            switch (cookieExpiry)
            {
                case "A day":
                    cookieHours = 24;
                    break;
                case "A week":
                    cookieHours = 168;
                    break;
                case "A month":
                    cookieHours = 730;
                    break;
                case "A year":
                    cookieHours = 8760;
                    break;
                case "Forever":
                    forever = true;
                    break;
            }

            var cookie = Request.Cookies["TermsAndConditions"];
            // An existing cookie is only sent back in the Forever case, with its expiry moved one
            // year ahead. For Forever with no cookie yet, cookieHours is still 8760, so the new
            // cookie also lasts a year.
            if (cookie != null)
            {
                cookie["Accepted"] = "True";
                if (forever)
                {
                    cookie.Expires = DateTime.Now.AddHours(8760);  // One year
                    HttpContext.Current.Response.SetCookie(cookie);
                }
            }
            else
            {
                var varTerms = DateTime.Now.AddHours(cookieHours);
                cookie = new HttpCookie("TermsAndConditions");
                cookie["Accepted"] = "True";
                cookie.Expires = varTerms;
                Response.Cookies.Add(cookie);
            }
        }
        else
        {
            // Reached when terms are unchecked or hidden. It drops any pending response cookie,
            // then sends the request's copy back empty with an expiry ten days in the past so the
            // browser deletes it.
            var userTermsCookie = HttpContext.Current.Request.Cookies["TermsAndConditions"];
            HttpContext.Current.Response.Cookies.Remove("TermsAndConditions");
            if (userTermsCookie != null)
            {
                userTermsCookie.Expires = DateTime.Now.AddDays(-10);
                userTermsCookie.Value = null;
                HttpContext.Current.Response.SetCookie(userTermsCookie);
            }
        }

        Logging.DebugLog("SignIn.aspx", "uxButtonLogin_Click", "redirectUri = " + redirectUri);

        if (!Request.IsAuthenticated)
        {
            Logging.DebugLog("SignIn.aspx", "uxButtonLogin_Click", "User has not been authenticated: ");

            // Check to make sure that "Azure.Authentication" has been set on Admin > Settings > Configuration Editor > Global Settings
            // If it is invalid, redirect the user to an error page

            try
            {

                IAuthenticationManager authenticationManager = HttpContext.Current.GetOwinContext().Authentication;
                AuthenticationProperties authenticationProperties = new AuthenticationProperties();
                authenticationProperties.RedirectUri = "/";
                string[] authenticationStrings = { "OpenIdConnect" };
                // Triggers the OpenIdConnect middleware to redirect to the identity provider;
                // after sign-in the user returns to the site root.
                authenticationManager.Challenge(authenticationProperties,  authenticationStrings);
            }
            catch (Exception ex)
            {
                string error = ex.Message;

                // When the OWIN environment is missing, the raw message gets a configuration hint
                // joined to it by "||".
                if (error.Contains("No owin.Environment item was found in the context"))
                {
                    error = "This portal has not been configured correcty for Azure Login" + "||" + error;
                }

                Response.Redirect("~/Error/Error.aspx?error=" + error);
            }
        }
        else
        {
            var name = HttpContext.Current.User.Identity.Name;
            Logging.DebugLog("SignIn.aspx", "uxButtonLogin_Click", "User '" + name + "' has been authenticated");
        }
            
    }

    protected void Terms_CheckedChanged(object sender, EventArgs e)
    {
        // Runs on postback, so the button's state follows each change of the checkbox.
        uxButtonLogin.Enabled = CheckBoxTerms.Checked;
    }

    protected void uxButtonLogout_Click(object sender, EventArgs e)
    {
        //Login (redirects) and Logout only supported in Integrated Mode.
        bool integratedPipeline = HttpRuntime.UsingIntegratedPipeline;

        // Signing out of the cookie middleware and the provider happens only with Azure
        // authentication on and the integrated pipeline; otherwise it goes straight to Login.aspx.
        if (Global.AzureAuthentication)
        {
            if (integratedPipeline)
            {
                HttpContext.Current.GetOwinContext().Authentication.SignOut("Cookies");

                // Response.Redirect without an endResponse argument ends the response, so the
                // Login.aspx redirect below is not reached after this.
                Response.Redirect("https://login.microsoftonline.com/logout.srf");
            }
        }
        Response.Redirect("~/Login.aspx");
    }

    #endregion

}
