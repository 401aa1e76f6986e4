/*
 * Landing page that first rewrites any request URL lacking default.aspx into one that names it.
 * Under Azure authentication it then sends unauthenticated, unconfirmed or inactive users to
 * SignIn.aspx. After that it requires an email address, clears the checkout OrderId from session,
 * forwards any errormessage query value to the error page, and enforces the terms cookie when
 * configured. Last, it shows the host and login messages from configuration. Each redirect ends
 * the response, so later checks run only when earlier ones pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Objects.StatusObjects;
using Zalrivex.Skyline.Translations;
using Stripe;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Default : BasePage
    {
        protected Label      UxHostMessage;
        protected HtmlGenericControl HostMessage;

        protected Label      UxLoginMessage;
        protected HtmlGenericControl LoginMassage;
        
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            // The handler is subscribed on every load, postbacks included, because a fresh page
            // object is built for each request.
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

            // Sometimes the URL will retrieve / or Home.aspx and not Default.aspx. We need to ensure it's default.aspx
            string negotiatedPage = "default.aspx";
            string url = Request.RawUrl;
            // The match ignores case. For example, "/app/?x=1" becomes "/app/default.aspx?x=1",
            // and "/app" with no query becomes "/app/default.aspx".
            if (url.ToLower().IndexOf(negotiatedPage) < 0)
            {
                if (url.IndexOf("?") >= 0)
                {
                    // A limit of 2 splits only at the first '?', so any later '?' stays inside the
                    // query part.
                    string[] parts = url.Split("?".ToArray(), 2);
                    string newurl = (parts[0].EndsWith("/") ? parts[0] : parts[0] + "/") + negotiatedPage + "?" + parts[1];
                    Response.Redirect(newurl);
                }
                else
                {
                    string newurl = url.EndsWith("/") ? url + negotiatedPage : url + "/" + negotiatedPage;
                    Response.Redirect(newurl);
                }
            }

            // Check the user is authenticated before trying to redirect

            if (UsingAzureAuthentication)
            {
                Logging.DebugLog("Default.aspx", "Page_Load", "UsingAzureAuthentication = " + UsingAzureAuthentication);

                if (Page.User.Identity.IsAuthenticated)
                {
                    Logging.DebugLog("Default.aspx", "Page_Load", "User is authenticaled");

                    // Check the user exists and is NOT inactive
                    string azureUserName = Page.User.Identity.Name;
                    Logging.DebugLog("Default.aspx", "Page_Load", "azureUserName = " + azureUserName);

                    string azureEmailAddress = GetAzureEmail(azureUserName);
                    Logging.DebugLog("Default.aspx", "Page_Load", "azureEmailAddress = " + azureEmailAddress);

                    System.Security.Claims.ClaimsIdentity claimsIdentity = User.Identity as System.Security.Claims.ClaimsIdentity;
                    var claim = claimsIdentity.FindFirst("name");
                    Logging.DebugLog("Default.aspx", "Page_Load", "claim = " + claim);

                    // For an unknown user, UserExists is called with the EF context, and a false
                    // result sends the user to sign-in with the message in the query string.
                    if (!UserManager.IsUser(azureUserName, ApplicationName))
                    {
                        // Automatically create the user
                        bool success = UserManager.UserExists(azureUserName, ApplicationName, GetEfContext());
                        if (!success)
                        {
                            // Unable to create user..?

                            string errorMessage = "Unable to create user " + azureUserName;
                            Response.Redirect("~/SignIn.aspx?errormessage=" + errorMessage);
                        }
                    }

                    // FirstOrDefault yields false when no row matches, so a user missing from
                    // Users is not treated as inactive.
                    var inactive = GetEfContext().Users.Where(u => u.UserName == azureUserName && u.ApplicationName == ApplicationName).Select(u => u.Inactive).FirstOrDefault();
                    if (inactive)
                    {
                        string errorMessage = azureUserName + " - " + Translations.Website.UserIsInactive;
                        Response.Redirect("~/SignIn.aspx?errormessage=" + errorMessage);
                    }
                }
                else
                {
                    Logging.DebugLog("Default.aspx", "Page_Load", "User is NOT authenticaled. Redirecting to SignIn.aspx");
                    // Under Azure authentication, an anonymous request never gets past this point.
                    Response.Redirect("~/SignIn.aspx");
                }
            }

            // This runs for every user, Azure or not: an account without an email address is sent
            // to the change-email page before anything else here.
            bool hasEmail = DoesUserHaveEmailAddress(CurrentUserName);
            if (!hasEmail)
            {
                Response.Redirect("~/UserAdmin/changeEmail.aspx?action=no_email");
            }

            //DEV-9215 Added so once an order has been placed the session will be remove. Just incase the order 
            //is not cancelled by the user we clear out the session value. It is only set and valid during checkout process.
            this.Session.Remove("OrderId");

            // Check for error message in query string

            string errormessage = Request.QueryString["errormessage"];
            // Any non-empty errormessage value is passed on unchanged to the error page.
            if (!string.IsNullOrEmpty(errormessage))
            {
                // There is an error so redirect to error page

                Response.Redirect("~/Error/Error.aspx?error=" + errormessage);
            }

            // Check if Terms and Conditions are enabled

            string ShowTerms = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.ShowTerms", PortalId);
            // Only the value "true", in any letter case, turns the check on, and then only the
            // presence of the TermsAndConditions cookie counts, not its value.
            if (!string.IsNullOrEmpty(ShowTerms) && ShowTerms.ToLower() == "true")
            {
                // Check if Terms and Conditions have already been accepted

                HttpCookie accepted = Request.Cookies["TermsAndConditions"];
                if (accepted == null)
                {
                    Response.Redirect("~/Login.aspx");
                }
            }


            //Checking if the HostMessage has expired

            string IsHostMessage = Global.GlobalConfigs
                .Where(gc => gc.PortalId == null && gc.Key == "Login.ShowHostMessage")
                .Select(gc => gc.Value).FirstOrDefault();

            // Both host-message settings come only from entries with a null PortalId, unlike the
            // portal-scoped login message below.
            string ExpiryDate = Global.GlobalConfigs
                .Where(gc =>gc.PortalId==null && gc.Key == "Login.HostMesssageExpiry")
                .Select(gc => gc.Value).FirstOrDefault();

            // An expiry that parses and has passed forces the flag off. With an expiry of noon
            // yesterday, Compare returns a positive value and the message stays hidden. A missing
            // or unparseable expiry leaves the flag as configured.
            if (DateTime.TryParse(ExpiryDate, out DateTime dtExpiryDate))
            {
                int result = DateTime.Compare(DateTime.Now, dtExpiryDate);
                if (result > 0)
                {
                    IsHostMessage = "False";
                }
            }

            if (!string.IsNullOrEmpty(IsHostMessage) && IsHostMessage.ToLower() == "true")
            {
                HostMessage.Visible = true;

                // The text is read with a null portal, matching the global flag above.
                string HostMessageText = ConfigHelper.GetConfigString("Login.HostMessageText", null, GetEfContext());
                UxHostMessage.Text = HostMessageText;

            }

            string ShowMessage = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.ShowMessage", PortalId);
            // Unlike the host message, this flag and its text are looked up for the current
            // PortalId.
            if (!string.IsNullOrEmpty(ShowMessage) && ShowMessage.ToLower() == "true")
            {
                LoginMassage.Visible = true;
                string LoginMessageText = ConfigHelper.GetConfigString("Login.MessageText", PortalId,GetEfContext());
                UxLoginMessage.Text = LoginMessageText;
            }
        }
    }
}
