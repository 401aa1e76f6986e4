/*
 * Runs the sign-in page: on each request it sets up the login form's labels, links, terms checkbox
 * and host or portal messages from configuration, and it can sign a user straight in from
 * encrypted query-string values. A normal form post goes through Login1_Authenticate, which checks
 * the credentials with the current membership provider. With Windows authentication it also sets
 * up the local user record, and it refuses inactive users. Both sign-in paths store a SkylineUser
 * under the "SkylineUser" session key. The form path also writes or clears the "Login" remember-me
 * cookie and the "TermsAndConditions" acceptance cookie, which Page_Load reads back on later
 * visits.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Zalrivex.Skyline.Web.CommonHelper;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Library.Helpers;
using Zalrivex.Skyline.Library.CommonHelper;
using Zalrivex.Skyline.Library.SkylineConfiguration;
using Zalrivex.Skyline.DatabaseLayer.LLBLGen;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using lcHelper = LicenseHelper;
using System.Data.Entity;
using Zalrivex.Skyline.EntityFramework;
using Website = Zalrivex.Skyline.Translations.Website;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Login : BasePage
    {
        #region Events

        /// <summary>
        /// Fallback password read by Login1_Authenticate when the control's Password comes back
        /// empty; it starts as the empty string.
        /// </summary>
        private string _password = String.Empty;

        #endregion
        #region Fields

        /// <summary>
        /// Hides the base Profile with the typed ProfileCommon by casting Context.Profile.
        /// </summary>
        protected new global::ProfileCommon Profile
        {
            get
            {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Typed access to the running application object; the cast throws if the application is
        /// not of type ASP.global_asax.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        //
        //  This property is a shortcut to the Site's master page.
        //
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                // The cast throws InvalidCastException if the page runs under another master type;
                // Page_Load needs this typed master for UniqueID and LanguageHasChanged.
                return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }

        /// <summary>
        /// Label and container for the host-wide message; the container is made visible only while
        /// that message is switched on and not expired.
        /// </summary>
        protected Label UxHostMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl HostMessage;
        /// <summary>
        /// Label and container for the portal-level login message, shown when Login.ShowMessage is
        /// "true".
        /// </summary>
        protected Label UxLoginMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LoginMassage;
        protected System.Web.UI.WebControls.Login Login1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LoginBox;
        /// <summary>
        /// Filled on every Page_Load from the Login template and used later by Login1_Authenticate,
        /// which runs after Load on a postback, so the field is set by then.
        /// </summary>
        private Label userInactiveLabel;

        #endregion

        #region Methods

        /// <summary>
        /// Setup of controls and messages that only needs doing once is done on the first GET. The
        /// encrypted-link sign-in and the text and visibility of the form's links are handled on
        /// every request, including postbacks.
        /// </summary>
        protected override void Page_Load(Object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (UsingAzureAuthentication)
                {
                    // Response.Redirect with one argument ends the response, so nothing below runs
                    // when Azure authentication is on.
                    Response.Redirect("~/SignIn.aspx");
                }

                // Allow user to hit Enter key to submit login
                var loginButton = (Button)Login1.FindControl("LoginButton");
                // DefaultButton wants the button's id relative to the form, so the master's id
                // prefix and one separator are cut off: a UniqueID of
                // "ctl00$Content$Login1$LoginButton" under master "ctl00" becomes
                // "Content$Login1$LoginButton".
                Page.Form.DefaultButton = loginButton.UniqueID.Substring(Master.UniqueID.Length + 1);
                // Assumes the Login template contains these text boxes; if one is missing, the
                // as-cast gives null and the Attributes call throws.
                var pass = Login1.FindControl("Password") as TextBox;
                var user = Login1.FindControl("UserName") as TextBox;
                // The client-side handler gets the button's rendered ClientID, not the UniqueID
                // used for DefaultButton above.
                pass.Attributes.Add("onKeyPress", "doButtonClick('" + loginButton.ClientID + "',event)");
                user.Attributes.Add("onKeyPress", "doButtonClick('" + loginButton.ClientID + "',event)");

                // Enable the Login button if the user already Accepted the site Terms & Conditions in the past
                var cbTerms = Login1.FindControl("CheckBoxTerms") as CheckBox;
                var hTerms = Login1.FindControl("HyperLinkTerms") as HyperLink;
                var lbLogin = Login1.FindControl("LoginButton") as Button;

                var showTerms = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.ShowTerms", PortalId);
                // Visible only when the config value equals "true" in any letter case: "True"
                // shows the checkbox, while "yes", empty or null hide it. The terms link follows
                // the same visibility.
                cbTerms.Visible = !string.IsNullOrEmpty(showTerms) && showTerms.ToLower() == "true";
                hTerms.Visible = cbTerms.Visible;

                var termsLabel = ConfigHelper.GetConfigString("Login.TermsText", PortalId, GetEfContext());

                // Falls back to fixed English text when no portal-specific terms text is
                // configured.
                hTerms.Text = String.IsNullOrEmpty(termsLabel) ? "I have read and accept the Terms and Conditions" : termsLabel;

                if (cbTerms.Visible)
                {
                    // The acceptance cookie written by Login1_Authenticate is read back here, so
                    // an earlier acceptance pre-ticks the box.
                    var termsCookie = Request.Cookies["TermsAndConditions"];
                    if (termsCookie != null)
                    {
                        var accepted = termsCookie["Accepted"];
                        if (!string.IsNullOrEmpty(accepted))
                        {
                            cbTerms.Checked = accepted.ToLower() == "true";
                        }
                    }
                    // Login button stays disabled until the box is ticked. When the terms are
                    // hidden the button is left as the markup defines it.
                    lbLogin.Enabled = cbTerms.Checked;
                }

                // Both host settings are read straight from GlobalConfigs with PortalId null, so
                // only host-wide entries count, not portal ones. FirstOrDefault gives null when
                // the key is absent.
                var showHostMessage = Global.GlobalConfigs.Where(gc => gc.PortalId == null && gc.Key == "Login.ShowHostMessage").Select(gc=>gc.Value).FirstOrDefault();
                var hostMessageExpiry = Global.GlobalConfigs.Where(gc => gc.PortalId == null && gc.Key == "Login.HostMesssageExpiry").Select(gc => gc.Value).FirstOrDefault();

                DateTime dtExpiry;
                // A missing or unparsable expiry leaves the message setting as it is. A valid one
                // is compared with the server's local time, and once now is strictly later the
                // message is forced off.
                if (DateTime.TryParse(hostMessageExpiry, out dtExpiry))
                {
                    var result = DateTime.Compare(DateTime.Now, dtExpiry);
                    if (result > 0)
                    {
                        //DateTime has passed
                        showHostMessage = "False";
                    }
                }

                if (!string.IsNullOrEmpty(showHostMessage) && showHostMessage.ToLower() == "true")
                {
                    HostMessage.Visible = true;

                    // Message text is fetched with a null portal to match the host-level switch
                    // above.
                    var message = ConfigHelper.GetConfigString("Login.HostMessageText", null, GetEfContext());

                    UxHostMessage.Text = message;
                }

                var show = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.ShowMessage", PortalId);
                if (!string.IsNullOrEmpty(show) && show.ToLower() == "true")
                {
                    LoginMassage.Visible = true;

                    // Per-portal message text, shown under the switch read with the current
                    // PortalId.
                    var message = ConfigHelper.GetConfigString("Login.MessageText", PortalId, GetEfContext());

                    UxLoginMessage.Text = message;
                }
            }
            // The base load runs after the first-request block on every request, postbacks
            // included.
            base.Page_Load(sender, e);

            // Subscribed on every request because each request gets a new page instance and the
            // handler does not carry over.
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

            var username = string.Empty;
            var password = string.Empty;

            // The query string can carry an encrypted username and password. Each is trimmed and
            // decrypted with lcHelper.Encryption and stays empty when absent.
            if (Request.QueryString["qZ0G9CUX"] != null)
            {
                var encryptedUsername = Request.QueryString["qZ0G9CUX"];
                username = lcHelper.Encryption.Decrypt(encryptedUsername.Trim());
            }

            if (Request.QueryString["Eo90dJku"] != null)
            {
                password = lcHelper.Encryption.Decrypt(Request.QueryString["Eo90dJku"].Trim());
            }

            if (Request.QueryString["3Xw6Xbrs"] != null)
            {
                // The link only signs in when its decrypted value equals today's local date
                // written as yyyyMMdd, so it works only on the day it was made.
                var encryptedDate = lcHelper.Encryption.Decrypt(Request.QueryString["3Xw6Xbrs"].Trim());
                var strCurrentDate = DateTime.Now.ToString("yyyyMMdd");

                if (encryptedDate == strCurrentDate)
                {
                    var returnUrl = Request.QueryString["ReturnUrl"];

                    // A non-local ReturnUrl is replaced by the forms default URL; an empty or
                    // missing one is left as it is.
                    if (!string.IsNullOrEmpty(returnUrl) && !IsLocalUrl(returnUrl))
                    {
                        returnUrl = FormsAuthentication.DefaultUrl;
                    }

                    // Both the default membership provider check and the active flag must pass.
                    // Otherwise execution falls through and the normal login form is shown.
                    if (Membership.ValidateUser(username, password) &&
                        UserManager.IsUserActive(UserManager.GetUserId(username, this.ApplicationName)))
                    {
                        // false makes the forms ticket a session cookie rather than a persistent
                        // one.
                        FormsAuthentication.SetAuthCookie(username, false);

                        // Each role is queried separately and stored in the same SkylineUser shape
                        // that Login1_Authenticate builds, under the same session key.
                        var skylineUser = new SkylineUser();
                        skylineUser.UserId = UserManager.GetUserId(username, this.ApplicationName);
                        skylineUser.Host = UserManager.IsHost(username, this.ApplicationName);
                        skylineUser.Administrator = UserManager.IsAdministrator(username, this.ApplicationName);
                        skylineUser.Approver = UserManager.IsApprover(username, this.ApplicationName);
                        skylineUser.Editor = UserManager.IsEditor(username, this.ApplicationName);
                        skylineUser.Manager = UserManager.IsManager(username, this.ApplicationName);
                        skylineUser.Staff = UserManager.IsStaff(username, this.ApplicationName);
                        skylineUser.User = UserManager.IsUser(username, this.ApplicationName);
                        skylineUser.DefaultLibrary = UserManager.InitDefaultLibrary(username, skylineUser.UserId, this.GetEfContext()).ToString();
                        skylineUser.Authenticated = true;

                        Session["SkylineUser"] = skylineUser;

                        var did = Request.QueryString["did"];
                        // did and pg are appended as received, and pg only when did is present:
                        // ReturnUrl "/Home.aspx" with did=5 and pg=2 gives
                        // "/Home.aspx?did=5&pg=2".
                        if (!string.IsNullOrEmpty(did))
                        {
                            returnUrl += "?did=" + did;

                            var pg = Request.QueryString["pg"];
                            if (!string.IsNullOrEmpty(pg))
                            {
                                returnUrl += "&pg=" + pg;
                            }
                        }

                        Response.Redirect(returnUrl);
                    }
                }
            }

            if (Request.QueryString["ReturnUrl"] != null)
            {
                var returnUrl = Request.QueryString["ReturnUrl"];

                // Case-insensitive substring match. A ReturnUrl aimed at the forgot-password or
                // register page is dropped by redirecting to a bare login.aspx, so signing in does
                // not lead back to those pages.
                if (returnUrl.ToLower().Contains("forgotpassword.aspx") ||
                    returnUrl.ToLower().Contains("register.aspx"))
                {
                    Response.Redirect("login.aspx");
                }
            }

            // Set the display text of the controls on the login form
            var userNameLabel = Login1.FindControl("UserNameLabel") as Label;
            var passwordLabel = Login1.FindControl("PasswordLabel") as Label;
            var rememberMeCheckBox = Login1.FindControl("RememberMe") as CheckBox;
            var loginButtonControl = Login1.FindControl("LoginButton") as Button;            
            var createUserLink = Login1.FindControl("CreateUserLink") as HyperLink;            
            var passwordRecoveryLink = Login1.FindControl("PasswordRecoveryLink") as HyperLink;
            var loginHelpLink = Login1.FindControl("LoginHelpLink") as HyperLink;
            userInactiveLabel = Login1.FindControl("UserInactiveLabel") as Label;
            var uxregdomain = Login1.FindControl("UxLabelRegisterDomain") as Label;

            // Convert.ToBoolean on a string treats null as false, accepts "true" or "false" in any
            // case, and throws FormatException for any other text, so these settings must hold one
            // of those values or be absent.
            createUserLink.Visible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Registration.ShowRegisterNewUserlink", PortalId));
            passwordRecoveryLink.Visible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Forgottenpassword.Showlink", PortalId));


            string loginHelpUrl = ConfigHelper.GetConfigString("help.login", PortalId, GetEfContext());
            // Help link is hidden unless a help URL is configured for the portal.
            if (string.IsNullOrEmpty(loginHelpUrl))
            {
                loginHelpLink.Visible = false;
            }
            else
            {
                loginHelpLink.NavigateUrl = loginHelpUrl;
            }

            var showRememberMe = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Authentication.RememberMeVisible", PortalId));
            rememberMeCheckBox.Visible = showRememberMe;

            var checkedRememberMe = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Authentication.RememberMeChecked", PortalId));

            // With Windows authentication, password recovery and registration are hidden.
            // Remember-me is forced on and its checkbox hidden, and the domain prompt falls back
            // to the translated default when Login.Prompt is empty.
            if (UsingWindowsAuthentication)
            {
                passwordRecoveryLink.Visible = false;
                createUserLink.Visible = false;
                this.Login1.RememberMeSet = true;
                rememberMeCheckBox.Visible = false;

                var prompt = ConfigHelper.GetConfigString("Login.Prompt", PortalId, GetEfContext());
                uxregdomain.Text = string.IsNullOrEmpty(prompt) ? Website.LoginWithCompanyUsernamePassword : prompt;
                uxregdomain.Visible = true;
            }

            // Texts come from the translation resources, so they follow the current UI language on
            // every request.
            userNameLabel.Text = Website.LogInUserNameLabel;
            passwordLabel.Text = Website.LogInPasswordLabel;
            rememberMeCheckBox.Text = Common.RememberMeNextTime;
            loginButtonControl.Text = Website.LoginButtonText;
            createUserLink.Text = Common.RegisterAsNewUser;
            loginHelpLink.Text = Common.Help;
            passwordRecoveryLink.Text = Common.IForgotMyPassword;
            Login1.FailureText = Website.LoginFailureText;
            userInactiveLabel.Text = Website.UserIsInactive;

            // The "Login" cookie is written by Login1_Authenticate when remember-me is ticked. Its
            // decrypted username pre-fills the box as a rendered value attribute, and remember-me
            // is ticked whenever that username is not empty.
            var cookie = Request.Cookies["Login"];
            if (cookie != null)
            {
                var usernameTextBox = Login1.FindControl("UserName") as TextBox;
                var cookieUsername = lcHelper.Encryption.Decrypt(cookie["Username"]);
                usernameTextBox.Attributes.Add("Value", cookieUsername);

                Login1.RememberMeSet = !string.IsNullOrEmpty(cookieUsername);
            }

            // Same setting as the register link above. When it is false the control's own
            // create-user text is cleared as well.
            var create = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Registration.ShowRegisterNewUserlink", PortalId));

            if (!create)
                Login1.CreateUserText = string.Empty;
        }

        #region "Login1_Control Events"

        /// <summary>
        /// Sets e.Authenticated for the Login control, which issues the forms ticket when it is
        /// true. On success the SkylineUser session entry and the remember-me and terms cookies are
        /// written; on any failure the session entry is removed.
        /// </summary>
        protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
        {
            // Use the last values entered if the Authenticate event is being called multiple times.
            var password = (Login1.Password == String.Empty) ? _password : Login1.Password;

            e.Authenticated = false;
            // Uses the page's current membership provider, unlike the encrypted-link path in
            // Page_Load, which calls the default Membership provider.
            if (CurrentMembershipProvider.ValidateUser(Login1.UserName, password))
            {
                var username = Login1.UserName;

                var sMessage = "UserName: " + username + ", PotalName: " + Request.Url.Host;
                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", sMessage);

                if (UsingWindowsAuthentication)
                {
                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Using Windows Authentication");

                    // Passing true marks the user as online in the provider. A null user ends the
                    // attempt at once, with the session entry removed.
                    var networkProviderUser = CurrentMembershipProvider.GetUser(Login1.UserName, true);

                    if (networkProviderUser == null)
                    {
                        Logging.ErrorLog("Login.aspx.cs", "Login1_Authenticate", "networkProviderUser == null");
                        e.Authenticated = false;
                        Session.Remove("SkylineUser");
                        return;
                    }

                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Calling UserManager.SetupWindowsUser. networkProviderUser: " + networkProviderUser + " Login1.UserName: " + Login1.UserName + " ApplicationName: " + ApplicationName + " PortalId: " + PortalId);

                    // Creates or updates the local record for the Windows account. Only Success
                    // goes on to the active check; every other status sets failure text and leaves
                    // the user unauthenticated.
                    MembershipCreateStatus status = UserManager.SetupWindowsUser(networkProviderUser, Login1.UserName, this.ApplicationName, this.PortalId, GetEfContext());

                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Status = " + status.ToString());

                    if (status == MembershipCreateStatus.Success)
                    {
                        if (UserActive())
                        {
                            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "User Active");
                            e.Authenticated = true;
                        }
                        else
                        {
                            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "User Inactive");
                            userInactiveLabel.Visible = true;
                            // Failure text is cleared so the control shows only the inactive
                            // label, not the generic failure message.
                            Login1.FailureText = string.Empty;
                        }
                    }
                    else
                    {
                        if (status == MembershipCreateStatus.DuplicateEmail)
                        {
                            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "DuplicateEmail");
                            Login1.FailureText = "Log in failed. Duplicate Email";
                        }
                        else if (status == MembershipCreateStatus.DuplicateProviderUserKey)
                        {
                            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "DuplicateProviderUserKey");
                            Login1.FailureText = "Log in failed. Duplicate Provider User Key";
                        }
                        else if (status == MembershipCreateStatus.DuplicateUserName)
                        {
                            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "DuplicateUserName");
                            Login1.FailureText = "Log in failed. Duplicate User Name";
                        }
                        else if (status == MembershipCreateStatus.InvalidAnswer)
                        {
                            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "InvalidAnswer");
                            Login1.FailureText = "Log in failed. Invalid Answer";
                        }
                        else if (status == MembershipCreateStatus.InvalidEmail)
                        {
                            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "InvalidEmail");
                            Login1.FailureText = "Log in failed. Invalid Email";
                        }
                        else if (status == MembershipCreateStatus.InvalidPassword)
                        {
                            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "InvalidPassword");
                            Login1.FailureText = "Log in failed. Invalid Password";
                        }
                        else if (status == MembershipCreateStatus.InvalidQuestion)
                        {
                            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "InvalidQuestion");
                            Login1.FailureText = "Log in failed. Invalid Question";
                        }
                        else if (status == MembershipCreateStatus.InvalidUserName)
                        {
                            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "InvalidUserName");
                            Login1.FailureText = "Log in failed. Invalid User Name";
                        }
                        else if (status == MembershipCreateStatus.InvalidProviderUserKey)
                        {
                            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "InvalidProviderUserKey");
                            // Besides the failure text, this status deletes the local user by id.
                            // Any exception is logged and swallowed, and errorMessage in the log
                            // stays empty if DeleteUser itself threw.
                            Login1.FailureText = "There was a problem authenticating your account. Please try again";

                            var errorMessage = string.Empty;

                            try
                            {
                                var userId = UserManager.GetUserId(Login1.UserName, ApplicationName);

                                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "userId = " + userId);

                                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Calling UserManager.DeleteUser");
                                errorMessage = UserManager.DeleteUser(GetEfContext(), userId);

                                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "errorMessage = " + errorMessage);
                            }
                            catch (Exception exception)
                            {
                                Logging.ErrorLog("Error in Login.aspx.cs", "Login1_Authenticate", "errorMessage = " + errorMessage);
                                Logging.ErrorLog("Error in Login.aspx.cs", "Login1_Authenticate", "exception = " + exception.Message);
                            }
                        }
                        else if (status == MembershipCreateStatus.ProviderError)
                        {
                            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "ProviderError");
                            Login1.FailureText = "There was a problem authenticating your account. Please try again";
                        }
                        else
                        {
                            Logging.ErrorLog("Login.aspx.cs", "Login1_Authenticate", "Unexpected status returned from UserManager.SetupWindowsUser");
                            Login1.FailureText = "Log in failed. Unexpected status returned";
                        }

                        // Repeated so that every non-Success status ends unauthenticated, whatever
                        // branch ran.
                        e.Authenticated = false;
                    }
                }
                else
                {
                    // Without Windows authentication, a valid password only needs an active local
                    // user.
                    if (UserActive())
                    {
                        Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "User Active");
                        e.Authenticated = true;
                    }
                    else
                    {
                        Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "User Inactive");
                        userInactiveLabel.Visible = true;
                        Login1.FailureText = string.Empty;
                    }
                }
            }
            if (!e.Authenticated)
            {
                Logging.ErrorLog("Login.aspx.cs", "Login1_Authenticate", "User NOT Authenticated");
                Session.Remove("SkylineUser");
            }
            else
            {
                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "User Authenticated");

                var skylineUser = new SkylineUser();
                skylineUser.UserId = UserManager.GetUserId(Login1.UserName, this.ApplicationName);
                skylineUser.Host = UserManager.IsHost(Login1.UserName, this.ApplicationName);
                skylineUser.Administrator = UserManager.IsAdministrator(Login1.UserName, this.ApplicationName);
                skylineUser.Approver = UserManager.IsApprover(Login1.UserName, this.ApplicationName);
                skylineUser.Editor = UserManager.IsEditor(Login1.UserName, this.ApplicationName);
                skylineUser.Manager = UserManager.IsManager(Login1.UserName, this.ApplicationName);
                skylineUser.Staff = UserManager.IsStaff(Login1.UserName, this.ApplicationName);
                skylineUser.User = UserManager.IsUser(Login1.UserName, this.ApplicationName);
                // Initialises the user's default library and stores its id as a string in the
                // session user.
                var defaultLibraryGuid = UserManager.InitDefaultLibrary(Login1.UserName, skylineUser.UserId, this.GetEfContext());
                skylineUser.DefaultLibrary = defaultLibraryGuid.ToString();
                skylineUser.Authenticated = true;

                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "UserID: " + skylineUser.UserId);
                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Host: " + skylineUser.Host);
                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Administrator: " + skylineUser.Administrator);
                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Approver: " + skylineUser.Approver);
                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Editor: " + skylineUser.Editor);
                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Manager: " + skylineUser.Manager);
                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "User: " + skylineUser.User);
                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "DefaultLibrary: " + skylineUser.DefaultLibrary);

                Session["SkylineUser"] = skylineUser;

                var rememberMeCheckBox = Login1.FindControl("RememberMe") as CheckBox;


                var showRememberMe = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Authentication.RememberMeVisible", PortalId));
                // int.TryParse sets the value to 0 when it fails, so the 168-hour default is
                // restored afterwards: "24" gives 24 hours, while a missing value or "abc" gives
                // 168.
                var cookieExpiryStr = 168;
                string hours = ConfigHelper.GetConfig(Global.GlobalConfigs, "Authentication.CookieExpiry", PortalId);

                if (!int.TryParse(hours, out cookieExpiryStr))
                {
                    cookieExpiryStr = 168;
                }

                // The remember-me cookie is written only when the checkbox exists, is ticked and
                // remember-me is configured visible; it stores the encrypted username.
                if (rememberMeCheckBox != null && rememberMeCheckBox.Checked && showRememberMe != false)
                {
                    var loginCookie = new HttpCookie("Login");
                    loginCookie["Username"] = lcHelper.Encryption.Encrypt(Login1.UserName);
                    loginCookie.Expires = DateTime.Now.AddHours(cookieExpiryStr);
                    Response.Cookies.Add(loginCookie);
                }
                else
                {
                    var cookie = HttpContext.Current.Request.Cookies["Login"];
                    if (cookie != null)
                    {
                        // A cookie sent back with an expiry in the past makes the browser delete
                        // it, which turns off username pre-fill on the next visit.
                        cookie.Expires = DateTime.Now.AddDays(-10);
                        cookie.Value = null;
                        HttpContext.Current.Response.SetCookie(cookie);
                    }
                }

                var cbTerms = Login1.FindControl("CheckBoxTerms") as CheckBox;
                if (cbTerms != null && cbTerms.Visible && cbTerms.Checked)
                {
                    // 8760 hours is a year. Any setting not listed below, including a missing one,
                    // keeps this default, and "A month" is a twelfth of it, 730 hours.
                    var termsCookieHours = 8760;

                    var termsCookieExpiryStr = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.TermsCookieExpiry", PortalId);
                    var forever = false;

                    switch (termsCookieExpiryStr)
                    {
                        case "A day":
                            termsCookieHours = 24;
                            break;
                        case "A week":
                            termsCookieHours = 168;
                            break;
                        case "A month":
                            termsCookieHours = 730;
                            break;
                        case "A year":
                            termsCookieHours = 8760;
                            break;
                        case "Forever":
                            forever = true;
                            break;
                    }

                    var termsCookie = Request.Cookies["TermsAndConditions"];
                    // An existing cookie is sent back only for "Forever", with its expiry moved
                    // 8760 hours ahead; otherwise the browser keeps its copy unchanged. A new
                    // cookie with "Forever" also gets the 8760-hour default.
                    if (termsCookie != null)
                    {
                        termsCookie["Accepted"] = "True";
                        if (forever)
                        {
                            termsCookie.Expires = DateTime.Now.AddHours(8760);
                            HttpContext.Current.Response.SetCookie(termsCookie);
                        }
                    }
                    else
                    {
                        var termsCookieExpiry = DateTime.Now.AddHours(termsCookieHours);
                        termsCookie = new HttpCookie("TermsAndConditions");
                        termsCookie["Accepted"] = "True";
                        termsCookie.Expires = termsCookieExpiry;
                        Response.Cookies.Add(termsCookie);
                    }

                }
                else
                {
                    //make sure we have a clean sheet, as user might be logging back in, after clicking logout
                    var termsCookie = HttpContext.Current.Request.Cookies["TermsAndConditions"];
                    // Any response cookie already queued under this name is dropped before the
                    // request's copy is expired, so the browser ends up without the acceptance.
                    HttpContext.Current.Response.Cookies.Remove("TermsAndConditions");
                    if (termsCookie != null)
                    {
                        termsCookie.Expires = DateTime.Now.AddDays(-10);
                        termsCookie.Value = null;
                        HttpContext.Current.Response.SetCookie(termsCookie);
                    }
                }
            }
        }

        #endregion
        private static bool IsLocalUrl(string url)
        {
            if (url.TrimStart() != url || url.Any(char.IsControl))
                return false;
            if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
                return false;
            Uri uri;
            return Uri.TryCreate(url, UriKind.Relative, out uri);
        }

        /// <summary>
        /// Looks up the user id for the name typed into the form, so it only means something during
        /// a form postback.
        /// </summary>
        private bool UserActive()
        {
            var id = UserManager.GetUserId(Login1.UserName, this.ApplicationName);
            return UserManager.IsUserActive(id);
        }

        #endregion
        /// <summary>
        /// Keeps the login button's enabled state in step with the terms checkbox; nothing happens
        /// if either control is missing from the template.
        /// </summary>
        protected void Terms_CheckedChanged(object sender, EventArgs e)
        {
            var lbLogin = Login1.FindControl("LoginButton") as Button;
            var cbTerms = Login1.FindControl("CheckBoxTerms") as CheckBox;
            if (lbLogin != null && cbTerms != null)
            {
                lbLogin.Enabled = cbTerms.Checked;
            }
        }
    }
}
