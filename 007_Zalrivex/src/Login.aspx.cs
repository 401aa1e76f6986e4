/*
 * Renders a sign-in page that hands authentication to an OpenID Connect provider through OWIN.
 * Before initialisation, OnPreInit adds a ScriptManager to the master page and applies the
 * portal's theme. On the first request, Page_Load sets up an optional terms-and-conditions
 * checkbox from portal configuration and a remembered cookie, applies button texts from app
 * settings, and may redirect to HTTPS. The login click writes or clears the terms cookie before
 * issuing the challenge. The logout click ends the cookie session and redirects.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Web.Pages;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Cookies;
using Microsoft.Owin.Security.OpenIdConnect;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Global = Zalrivex.Skyline.Web.Pages.Global;

public partial class SignIn : System.Web.UI.Page
{
    // current theme string
    private string currentTheme;

    /// <summary>
    /// Rebuilt in every Page_Load, including postbacks, so the click handler reads the value for
    /// the current request; it is only written to the debug log.
    /// </summary>
    string redirectUri;

    /// <summary>
    /// The theme is assigned here because ASP.NET accepts Page.Theme only up to the PreInit stage.
    /// </summary>
    protected override void OnPreInit(EventArgs e)
    {
        if (Master != null)
        {
            //get a reference to a PlaceHolder control on the MasterPage.master
            var placeHolder = (PlaceHolder)this.Master.FindControl("plSm");
            //add a new ScriptManager dynamically
            var sm = new ScriptManager();
            sm.EnablePageMethods = true; // this allows calling to a static page method directly
            sm.ID = "ScriptManager";
            //now add the ScriptManager to the PlaceHolder's Controls collection
            placeHolder.Controls.Add(sm);
        }

        // Get the theme folder name from configuration
        Page.Theme = CurrentTheme;
    }

    // get current theme to apply
    private string CurrentTheme
    {
        get
        {
            // Caches the theme for this page instance, so the theme is looked up once per request
            // unless the lookup returns an empty name, in which case it is retried on each read.
            if (string.IsNullOrEmpty(currentTheme))
            {
                currentTheme = ThemeManager.Selected(PortalId);
            }

            return currentTheme;
        }
    }

    /// <summary>
    /// Not cached: each read gets a fresh call to ApplicationManager using the per-request context.
    /// </summary>
    private Guid PortalId => ApplicationManager.PortalId(ContextFactory.GetEfContextPerRequest());

    protected void Page_Load(object sender, EventArgs e)
    {

        // Control setup runs only on the first request; on postbacks the controls keep their state
        // from view state.
        if (!Page.IsPostBack)
        {
            var showTerms = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.ShowTerms", PortalId);
            // The comparison ignores case, so "True" or "TRUE" shows the checkbox; a missing value
            // or any other value such as "yes" hides it.
            CheckBoxTerms.Visible = !string.IsNullOrEmpty(showTerms) && showTerms.ToLower() == "true";
            HyperLinkTerms.Visible = CheckBoxTerms.Visible;
            var context = ContextFactory.GetEfContextPerRequest();
            var termsText = ConfigHelper.GetConfigString("Login.TermsText", PortalId, context);
            if (string.IsNullOrEmpty(termsText))
            {
                // Fallback label used when the portal has no text configured.
                termsText = "I have read and accept the Terms and Conditions";
            }
            HyperLinkTerms.Text = termsText;
            // Get the terms and conditions cookie if it exists
            if (CheckBoxTerms.Visible)
            {
                // Restores an earlier acceptance: the click handler stores "True", which matches
                // here after ToLower.
                var cookie = Request.Cookies["TermsAndConditions"];
                if (cookie != null)
                {
                    var cookieValue = cookie["Accepted"];
                    if (!string.IsNullOrEmpty(cookieValue))
                    {
                        CheckBoxTerms.Checked = cookieValue.ToLower() == "true";
                    }
                }
                // The login button is disabled if the Terms checkbox is not checked
                uxButtonLogin.Enabled = CheckBoxTerms.Checked;
            }
            var loginText = WebConfigurationManager.AppSettings["AzureLoginButtonText"];
            if (!string.IsNullOrEmpty(loginText))
            {
                uxButtonLogin.Text = loginText;
            }

            var logoutText = WebConfigurationManager.AppSettings["AzureSignOutButtonText"];
            if (!string.IsNullOrEmpty(logoutText))
            {
                uxButtonLogout.Text = logoutText;
            }

            var showLogout = WebConfigurationManager.AppSettings["AzureShowSignOutButton"];
            if (!string.IsNullOrEmpty(showLogout))
            {
                // Only the exact lowercase "true" shows the button; any other non-empty value
                // hides it, and an empty setting keeps the markup default.
                uxButtonLogout.Visible = (showLogout == "true");
            }

            if (!Request.IsSecureConnection)
            {
                var serverURL = "https://" + Request.Url.Host + Request.Url.PathAndQuery;
                var portalDetails = context.Portals.Where(p => p.PortalId == PortalId).Select(p => p.HTTPS ?? false).FirstOrDefault();
                if (portalDetails)
                {
                    Response.Redirect(serverURL, true);
                }
            }
        }

        // get the error message from querystring QueryString
        if (Request.QueryString["errormessage"] != null)
        {
            var errorMessage = Request.QueryString["errormessage"];
            // The text is encoded before it reaches the label so query-string markup shows as
            // text; the log keeps the raw value.
            uxLabelErrorMessage.Text = HttpUtility.HtmlEncode(errorMessage);
            Logging.ErrorLog("SignIn.aspx", "Page_Load", "Error message: " + errorMessage);
        }

        var url = HttpContext.Current.Request.Url.ToString();
        // The scheme is taken from the URL prefix rather than from IsSecureConnection.
        var protocol = url.StartsWith("https://") ? "https://" : "http://";
        var rawUrl = Zalrivex.Skyline.Web.Pages.BasePage.GetRawUrl(url);
        redirectUri = protocol + rawUrl ;
    }

    protected void uxButtonLogin_Click(object sender, EventArgs e)
    {
        // When the checkbox is hidden or unchecked, the else branch runs and deletes any stored
        // acceptance.
        if (CheckBoxTerms.Visible && CheckBoxTerms.Checked)
        {
            // Store cookie to record that T&C has been accepted
            // Get the expiry time
            var expiry = 365 * 24;
            var expiryString = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.TermsCookieExpiry", PortalId);
            var keepForever = false;
            // Values are in hours. An empty or unknown setting keeps 8760 hours (one year), and "A
            // month" is 730 hours, about 30.4 days.
            switch (expiryString)
            {
                case "A day":
                    expiry = 24;
                    break;
                case "A week":
                    expiry = 24 * 7;
                    break;
                case "A month":
                    expiry = 730;
                    break;
                case "A year":
                    expiry = 24 * 365;
                    break;
                case "Forever":
                    keepForever = true;
                    break;
            }

            // First check whether the cookie already exists
            var termsCookie = Request.Cookies.Get("TermsAndConditions");
            // For an existing cookie, the updated value is sent to the browser only in the Forever
            // case, with an expiry of 8760 hours from now.
            if (termsCookie != null)
            {
                termsCookie["Accepted"] = "True";
                if (keepForever)
                {
                    termsCookie.Expires = DateTime.Now.AddHours(24 * 365);
                    System.Web.HttpContext.Current.Response.SetCookie(termsCookie);
                }
            }
            else
            {
                // A new cookie uses the hours chosen above; for Forever the expiry stays at the
                // default of 8760 hours.
                var expiryTime = DateTime.Now.AddHours(expiry);
                termsCookie = new HttpCookie("TermsAndConditions");
                termsCookie["Accepted"] = "True";
                termsCookie.Expires = expiryTime;
                Response.Cookies.Add(termsCookie);
            }
        }
        else
        {
            // remove the cookie if it exists
            var termsCookie = HttpContext.Current.Request.Cookies.Get("TermsAndConditions");
            // Any pending response cookie is dropped, and then the request cookie is sent back
            // with a past expiry and no value so the browser deletes it.
            HttpContext.Current.Response.Cookies.Remove("TermsAndConditions");
            if (termsCookie != null)
            {
                termsCookie.Expires = DateTime.Now.AddDays(-10);
                termsCookie.Value = null;
                HttpContext.Current.Response.SetCookie(termsCookie);
            }
        }

        Logging.DebugLog("SignIn.aspx", "uxButtonLogin_Click", "redirectUri = " + redirectUri);
        // For an unauthenticated user, Challenge marks the response for the OpenID Connect
        // middleware, which turns it into a redirect to the provider once the page finishes.
        // RedirectUri "/" sends the user to the site root afterwards.
        if (!Request.IsAuthenticated)
        {
            Logging.DebugLog("SignIn.aspx", "uxButtonLogin_Click", "User has not been authenticated: ");
            try
            {
                var props = new AuthenticationProperties
                {
                    RedirectUri = "/"
                };
                HttpContext.Current.GetOwinContext().Authentication.Challenge(props, OpenIdConnectAuthenticationDefaults.AuthenticationType);
            }
            catch (Exception ex)
            {
                var errorText = ex.Message;
                // The message text is matched to detect that the OWIN pipeline is not running for
                // this application, and a hint is put in front of it.
                if (errorText.Contains("No owin.Environment item was found in the context"))
                {
                    errorText = "This portal has not been configured correctly for Azure Login||" + errorText;
                }

                Response.Redirect("~/Error/Error.aspx?error=" + errorText);
            }
        }
        else
        {
            // A user who is already signed in gets no redirect; the event is only logged.
            var userId = HttpContext.Current.User.Identity.Name;
            Logging.DebugLog("SignIn.aspx", "uxButtonLogin_Click", "User '" + userId + "' has been authenticated");
        }
    }

    protected void Terms_CheckedChanged(object sender, EventArgs e)
    {
        // Applies on the server the same rule that Page_Load sets on the first request: login is
        // possible only after the terms are accepted.
        uxButtonLogin.Enabled = CheckBoxTerms.Checked;
    }

    protected void uxButtonLogout_Click(object sender, EventArgs e)
    {
        bool integratedPipeline = HttpRuntime.UsingIntegratedPipeline;
        // Single sign-out happens only in Azure mode under the integrated pipeline.
        // Response.Redirect ends the response, so after the Microsoft sign-out redirect the
        // redirect to Login.aspx is not reached; in all other cases the user goes back to
        // Login.aspx.
        if (Global.AzureAuthentication)
        {
            if (integratedPipeline)
            {
                Context.GetOwinContext().Authentication.SignOut(CookieAuthenticationDefaults.AuthenticationType);
                Response.Redirect("https://login.microsoftonline.com/logout.srf");
            }
        }

        Response.Redirect("~/Login.aspx");
    }
}
