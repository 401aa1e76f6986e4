/*
 * Runs the login page. On first load it sets up the terms-and-conditions box, the host and portal
 * messages and the submit-on-Enter handlers from portal configuration. On every request it first
 * checks for a single-sign-on link in the query string and then sets link visibility, translated
 * captions and the remembered user name. When the Login control raises Authenticate,
 * Login1_Authenticate checks the credentials and, under Windows authentication, syncs the account.
 * It then stores a SkylineUser in Session["SkylineUser"] and writes or expires the "Login" and
 * "TermsAndConditions" cookies that Page_Load reads on later visits.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web;

using Zalrivex.Skyline.Library.CommonHelper;
using LicenseHelper;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.BusinessLayer;

using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using System.Linq;


namespace Zalrivex.Skyline.Web.Pages
{

    /// <summary>
    /// Defines the availaible login formats (username/password or windows)
    /// </summary>
    public class Login : BasePage
    {
        /// <summary>
        /// Used as the password whenever the Login control posts an empty password. Nothing in this
        /// class assigns it after it is set to the empty string here.
        /// </summary>
        private string _password = string.Empty;
        /// <summary>
        /// Looked up from the Login template in Page_Load on every request. Login1_Authenticate
        /// runs later in the same request and shows this label when a valid account is inactive.
        /// </summary>
        private Label userInactiveLabel;
        #region Controls defined in the Login.aspx

        /// <summary>
        /// Label control for the host level message
        /// </summary>
        protected Label UxHostMessage;

        /// <summary>
        /// Host message container
        /// </summary>
        protected HtmlGenericControl HostMessage;

        /// <summary>
        /// Shows the portal-level login message. It is filled only when Login.ShowMessage is "true"
        /// for the current portal.
        /// </summary>
        protected Label UxLoginMessage;
        /// <summary>
        /// Container for UxLoginMessage. Page_Load makes it visible only when the portal message is
        /// switched on.
        /// </summary>
        protected HtmlGenericControl LoginMassage;

        /// <summary>
        /// Login container
        /// </summary>
        protected System.Web.UI.WebControls.Login Login1;

        /// <summary>
        /// Login box container which includes ID and/or Login container
        /// </summary>
        protected HtmlGenericControl LoginBox;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the current <see cref="Profile"/> object. This instance is strongly typed in the    
        /// ProfileCommon wrapper class which inherits from <see cref="ProfileBase"/>
        /// <seealso cref="BasePage.Profile"/>
        /// </summary>
        /// <value></value>
        protected new ProfileCommon Profile
        {
            get
            {
                // A direct cast, so it throws InvalidCastException if the base profile is not a
                // ProfileCommon.
                return (ProfileCommon)base.Profile;
            }
        }

        /// <summary>
        /// Gets the current <see cref="Global"/> instance.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                // A direct cast of the running application object to the compiled Global.asax
                // type.
                return
                    (ASP.global_asax)base.ApplicationInstance;
            }
        }

        /// <summary>
        /// Gets a reference to the <see cref="Skyline.MasterPage"/> instance created from the master page assigned to the current content page.
        /// </summary>
        /// <returns>
        /// A reference to the <see cref="Skyline.MasterPage"/> instance created from the master page assigned to the current content page.
        /// </returns>
        public new MasterPage Master
        {
            get
            {
                // Hides BasePage.Master with the typed master page so that Page_Load can subscribe
                // to its LanguageHasChanged event.
                return (MasterPage)base.Master;
            }
        }

        #endregion
        #region De-Facto Events

        /// <summary>
        /// Handles the Load event of the Page control
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">An <see cref="EventArgs"/> instance containing the event data</param>
        protected override void Page_Load(object sender, EventArgs e)
        {
            // The template wiring, terms box and messages are set only on the first GET. Their
            // state after that comes back from view state on postbacks.
            if (!Page.IsPostBack)
            {
                // Response.Redirect(string) ends the response, so no forms-login setup runs for
                // Azure-authenticated sites.
                if (base.UsingAzureAuthentication)
                    Response.Redirect("~/SignIn.aspx");

                // The Login template must contain a Button with ID LoginButton. A different type
                // makes the cast throw, and a missing control makes UniqueID throw. Making it the
                // form's DefaultButton means Enter submits the login.
                var submitButton = (Button)Login1.FindControl("LoginButton");
                Page.Form.DefaultButton = submitButton.UniqueID;
                var txtPassword = Login1.FindControl("Password") as TextBox;
                var txtUsername = Login1.FindControl("UserName") as TextBox;
                // Both text boxes call the client-side doButtonClick with the button's ClientID.
                // That script is expected from the page markup.
                txtPassword.Attributes.Add("onKeyPress", "doButtonClick('" + submitButton.ClientID + "',event)");
                txtUsername.Attributes.Add("onKeyPress", "doButtonClick('" + submitButton.ClientID + "',event)");


                // These as-casts are not null-checked below, so CheckBoxTerms, HyperLinkTerms and
                // LoginButton must exist in the template.
                var TermsCheckbox = Login1.FindControl("CheckBoxTerms") as CheckBox;
                var hyperLinkTerms = Login1.FindControl("HyperLinkTerms") as HyperLink;
                var loginbutton = Login1.FindControl("LoginButton") as Button;

                var config = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.ShowTerms", base.PortalId);
                // The terms box is shown only when the portal setting equals "true", in any letter
                // case. An empty or missing setting hides it.
                TermsCheckbox.Visible =  !string.IsNullOrEmpty(config) && config.ToLower() == "true";
                hyperLinkTerms.Visible = TermsCheckbox.Visible;

                var LinkText = ConfigHelper.GetConfigString("Login.TermsText", base.PortalId, base.GetEfContext());
                // Falls back to the built-in English wording when the portal has no
                // Login.TermsText.
                hyperLinkTerms.Text = (string.IsNullOrEmpty(LinkText) ? "I have read and accept the Terms and Conditions" : LinkText);

                if (TermsCheckbox.Visible)
                {
                    // A cookie with Accepted="True" is written by Login1_Authenticate after a
                    // login with the box ticked. The box is pre-ticked here so returning users
                    // need not tick it again.
                    var hcCookie = Request.Cookies["TermsAndConditions"];
                    if (hcCookie != null)
                    {
                        var value = hcCookie["Accepted"];
                        if (!string.IsNullOrEmpty(value))
                        {
                            TermsCheckbox.Checked = value.ToLower() == "true";
                        }
                    }
                    // The login button stays disabled until the box is ticked.
                    // Terms_CheckedChanged turns it on and off after that.
                    loginbutton.Enabled = TermsCheckbox.Checked;
                }




                    // The host message is read only from global entries (PortalId null), so every
                    // portal sees the same setting.
                    var showHostMessage = Global.GlobalConfigs
                                                 .Where(gc => gc.PortalId == null && gc.Key == "Login.ShowHostMessage")
                                                 .Select(gc => gc.Value)
                                                 .FirstOrDefault();

                // The key is matched exactly as spelled, with three s's in Messsage. An entry
                // stored under any other spelling is never found.
                string varExpiry = Global.GlobalConfigs
                                                  .Where(gc => gc.PortalId == null && gc.Key == "Login.HostMesssageExpiry")
                                                  .Select(gc => gc.Value)
                                                  .FirstOrDefault();

                DateTime expiry; ;
                // If the expiry is missing or does not parse, no expiry applies and the message
                // follows its show setting alone.
                if (DateTime.TryParse(varExpiry, out expiry))
                {
                    // A positive result means the current server-local time is past the expiry, so
                    // the message is hidden even when the setting says "true".
                    int result = DateTime.Compare(DateTime.Now, expiry);
                    if (result > 0)
                    {
                        showHostMessage = "False";
                    }
                }

                // Its text is read with a null portal id, matching the global scope of the show
                // setting.
                if (!string.IsNullOrEmpty(showHostMessage) && showHostMessage.ToLower() == "true")
                {
                    HostMessage.Visible = true;
                    var hostMessageText = ConfigHelper.GetConfigString("Login.HostMessageText",
                        null,
                        base.GetEfContext());
                    UxHostMessage.Text = hostMessageText;
                }

                // Unlike the host message, this message and its text are read for the current
                // portal.
                var displayMessage = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.ShowMessage", base.PortalId);
                if (!string.IsNullOrEmpty(displayMessage) && displayMessage.ToLower() == "true")
                {
                    LoginMassage.Visible = true;
                    var UxLoginMessageText = ConfigHelper.GetConfigString("Login.MessageText",
                        base.PortalId,
                        base.GetEfContext());
                    UxLoginMessage.Text = UxLoginMessageText;
                }
            }
            // Runs the base page's load logic after the first-load setup, on both GETs and
            // postbacks.
            base.Page_Load(sender, e);

            // A new page instance is created for each request, so the handler is subscribed on
            // every request, including postbacks.
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

            //check for single-sign on data and process if found.
            string ssoUserName = string.Empty;
            // Each value stays empty unless its query parameter is present.
            // LicenseHelper.Encryption.Decrypt turns the trimmed parameter into the plain text.
            string ssoPassword = string.Empty;
            if (Request.QueryString["qZ0G9CUX"] != null)
            {
                string userId = Request.QueryString["qZ0G9CUX"];
                // qZ0G9CUX carries the encrypted user name.
                ssoUserName = LicenseHelper.Encryption.Decrypt(userId.Trim());
            }
            if (Request.QueryString["Eo90dJku"] != null)
            {
                // Eo90dJku carries the encrypted password.
                ssoPassword = LicenseHelper.Encryption.Decrypt(Request.QueryString["Eo90dJku"].Trim());
            }

            //got auth details so redirect
            if (Request.QueryString["3Xw6Xbrs"] != null)
            {
                //ensure just for 1 day
                string tkEncrypt = LicenseHelper.Encryption.Decrypt(Request.QueryString["3Xw6Xbrs"].Trim());
                // The third parameter must decrypt to today's server-local date in yyyyMMdd form.
                // A link built on one calendar day stops working at the next local midnight.
                string tkToday = DateTime.Now.ToString("yyyyMMdd");
                if (tkEncrypt == tkToday)
                {
                    // Read before validation so it can be extended with did and pg below.
                    string returnURL = Request.QueryString["ReturnUrl"];

                    // Uses the default Membership provider, not CurrentMembershipProvider, and
                    // also requires the account to be active. If either check fails, execution
                    // falls through and the normal login form is shown.
                    if (System.Web.Security.Membership.ValidateUser(ssoUserName, ssoPassword) &&
                        UserManager.IsUserActive(UserManager.GetUserId(ssoUserName, base.ApplicationName)))
                    {
                        // The second argument, false, issues a session-only (non-persistent) forms
                        // cookie for single sign-on.
                        FormsAuthentication.SetAuthCookie(ssoUserName, false);

                        // Builds the same role flags and default library as Login1_Authenticate
                        // does for a form login. Keep the two in step when SkylineUser changes.
                        SkylineUser skyUser = new SkylineUser();
                        skyUser.UserId = UserManager.GetUserId(ssoUserName, base.ApplicationName);
                        skyUser.Host = UserManager.IsHost(ssoUserName, base.ApplicationName);
                        skyUser.Administrator = UserManager.IsAdministrator(ssoUserName, base.ApplicationName);
                        skyUser.Approver = UserManager.IsApprover(ssoUserName, base.ApplicationName);
                        skyUser.Editor = UserManager.IsEditor(ssoUserName, base.ApplicationName);
                        skyUser.Manager = UserManager.IsManager(ssoUserName, base.ApplicationName);
                        skyUser.Staff = UserManager.IsStaff(ssoUserName, base.ApplicationName);
                        skyUser.User = UserManager.IsUser(ssoUserName, base.ApplicationName);
                        skyUser.DefaultLibrary = UserManager.DefaultLibrary(skyUser.UserId).ToString();
                        skyUser.Authenticated = true;

                        Session["SkylineUser"] = skyUser;

                        //see if user clicked on a 'login area'. add the Guid to the redirectURL
                        string requestDID = Request.QueryString["did"];
                        // did is appended with "?", and pg only when did is present. For example,
                        // ReturnUrl "/a.aspx", did "x" and pg "y" give "/a.aspx?did=x&pg=y". If
                        // ReturnUrl already has a query string, the result has a second "?".
                        if (!string.IsNullOrEmpty(requestDID))
                        {
                            returnURL += "?did=" + requestDID;

                            //and also keep page context. ie if user has clicked a link in library to open admin
                            string requestPage = Request.QueryString["pg"];
                            if (!string.IsNullOrEmpty(requestPage))
                            {
                                returnURL += "&pg=" + requestPage;
                            }
                        }

                        // Ends the response, so nothing after this runs for a successful single
                        // sign-on.
                        Response.Redirect(returnURL);
                    }
                }
            }

            //double check ReturnURL
            if (Request.QueryString["ReturnUrl"] != null)
            {
                string returnUrl = Request.QueryString["ReturnUrl"];
                // The check is case-insensitive. Any ReturnUrl that mentions the forgot-password
                // or registration page sends the user to a plain login.aspx without the ReturnUrl.
                if (returnUrl.ToLower().Contains("forgotpassword.aspx") || returnUrl.ToLower().Contains("register.aspx"))
                {
                    Response.Redirect("login.aspx");
                }
            }

            //reset labels
            Label userNameLabel = (Login1.FindControl("UserNameLabel") as Label);
            Label passwordLabel = (Login1.FindControl("PasswordLabel") as Label);
            CheckBox rememberMe = (Login1.FindControl("RememberMe") as CheckBox);
            Button loginButton = (Login1.FindControl("LoginButton") as Button);
            HyperLink createUserLink = (Login1.FindControl("CreateUserLink") as HyperLink);
            HyperLink passwordRecoveryLink = (Login1.FindControl("PasswordRecoveryLink") as HyperLink);
            HyperLink helpLoginLink = (Login1.FindControl("LoginHelpLink") as HyperLink);
            userInactiveLabel = (Login1.FindControl("UserInactiveLabel") as Label);

            var registerDomain = Login1.FindControl("UxLabelRegisterDomain") as Label;

            //handle any control visibility here
            createUserLink.Visible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Registration.ShowRegisterNewUserlink", base.PortalId));
            passwordRecoveryLink.Visible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Forgottenpassword.Showlink", base.PortalId));

            //help text
            string helpURL = ConfigHelper.GetConfigString("help.login", base.PortalId, base.GetEfContext());
            // With no help URL configured for the portal, the help link is hidden instead of
            // pointing nowhere.
            if (string.IsNullOrEmpty(helpURL))
            {
                helpLoginLink.Visible = false;
            }
            else
            {
                helpLoginLink.NavigateUrl = helpURL;
            }
            var rememberVisible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Authentication.RememberMeVisible", base.PortalId));
            rememberMe.Visible = rememberVisible;
            // Read here, but nothing in this method uses the value.
            var rememberChecked = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Authentication.RememberMeChecked", base.PortalId));
            // Under Windows authentication, self-registration, password recovery and the
            // remember-me choice do not apply. Remember-me is forced on and its box hidden, and a
            // domain prompt is shown instead.
            if (UsingWindowsAuthentication)
            {
                createUserLink.Visible = false;
                passwordRecoveryLink.Visible = false;
                Login1.RememberMeSet = true;
                rememberMe.Visible = false;

                var text = ConfigHelper.GetConfigString("Login.Prompt", base.PortalId, base.GetEfContext());

                // Uses the portal's Login.Prompt when set, otherwise the translated default
                // prompt.
                registerDomain.Text = (string.IsNullOrEmpty(text)) ? Zalrivex.Skyline.Translations.Website.LoginWithCompanyUsernamePassword : text;
                registerDomain.Visible = true;
            }

            //set control labels to enable translation
            userNameLabel.Text = Zalrivex.Skyline.Translations.Website.LogInUserNameLabel;
            passwordLabel.Text = Zalrivex.Skyline.Translations.Website.LogInPasswordLabel;
            rememberMe.Text = Zalrivex.Skyline.Translations.Common.RememberMeNextTime;
            loginButton.Text = Zalrivex.Skyline.Translations.Website.LoginButtonText;
            createUserLink.Text = Zalrivex.Skyline.Translations.Common.RegisterAsNewUser;
            helpLoginLink.Text = Zalrivex.Skyline.Translations.Common.Help;
            passwordRecoveryLink.Text = Zalrivex.Skyline.Translations.Common.IForgotMyPassword;
            Login1.FailureText = Zalrivex.Skyline.Translations.Website.LoginFailureText;
            userInactiveLabel.Text = Zalrivex.Skyline.Translations.Website.UserIsInactive;

            //change 'please create an account...' message if necessary
            if (!(Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Registration.ShowRegisterNewUserlink", base.PortalId))))
            {
                Login1.CreateUserText = string.Empty;
            }

            //preset the username field for Remember Me
            HttpCookie hc = Request.Cookies["Login"];
            if (hc != null)
            {
                TextBox userName = (Login1.FindControl("UserName") as TextBox);

                var userNameDecrypted = LicenseHelper.Encryption.Decrypt(hc["Username"]);
                // The name is set through the Value attribute, not Text, so it pre-fills the
                // rendered box.
                userName.Attributes.Add("Value", userNameDecrypted);

                // The remember-me box is ticked only when the cookie holds a non-empty name. A
                // cookie expired by a later login has a null value, which leaves it unticked.
                Login1.RememberMeSet = !(string.IsNullOrEmpty(userNameDecrypted));
            }
        }

        /// <summary>
        /// Handles the Authenticate event of the Login1 control
        /// Handles the 'normal' login process
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The <see cref="AuthenticateEventArgs"/> instance containing the event data</param>
        protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
        {
            string dotNetPassword;
            // The Login control's Password property holds the posted value. An empty post falls
            // back to the _password field.
            if (Login1.Password == string.Empty)
                dotNetPassword = _password;
            else
                dotNetPassword = Login1.Password;

            // Call the ValidateUser method of the current MembershipProvider
            // object to validate the user
            e.Authenticated = false;
            // CurrentMembershipProvider comes from the base page and may differ from the default
            // Membership provider used for single sign-on.
            if (CurrentMembershipProvider.ValidateUser(Login1.UserName, dotNetPassword))
            {
                string username = Login1.UserName;

                //For log file
                string s = "UserName: " + username + ", PotalName: " + Request.Url.Host;
                // Logs the user name and request host, but never the password.
                Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", s);

                if (UsingWindowsAuthentication)
                {
                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Using Windows Authentication");
                    // Windows authenticated the user, but we must ensure the
                    // membership provider supplied user account is consistant and up
                    // to date.

                    // Get the user account of the underlying provider
                    MembershipUser user = CurrentMembershipProvider.GetUser(username, true);
                    if (user == null)
                    {
                        Logging.ErrorLog("Login.aspx.cs", "Login1_Authenticate", "networkProviderUser == null");
                        // the user account was not auto-created by the provider
                        e.Authenticated = false;
                        Session.Remove("SkylineUser");
                        return;
                    }
                    else
                    {
                        Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Calling UserManager.SetupWindowsUser. networkProviderUser: " + user + " Login1.UserName: " + Login1.UserName + " ApplicationName: " + base.ApplicationName + " PortalId: " + base.PortalId);
                        // Creates or updates the local account for the Windows user. Only Success
                        // goes on to the active check. Every other status sets its own failure
                        // text and leaves the user unauthenticated.
                        MembershipCreateStatus status = UserManager.SetupWindowsUser(user, Login1.UserName, base.ApplicationName, PortalId, GetEfContext());
                        Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Status = " + status);
                        switch (status)
                        {
                            case MembershipCreateStatus.Success:
                                // An active account authenticates. An inactive one shows the
                                // inactive label and clears FailureText, so only that message
                                // appears.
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
                                break;

                            case MembershipCreateStatus.DuplicateEmail:
                                {
                                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "DuplicateEmail");
                                    Login1.FailureText = "Log in failed. Duplicate Email";
                                    break;
                                }

                            case MembershipCreateStatus.DuplicateProviderUserKey:
                                {
                                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "DuplicateProviderUserKey");
                                    Login1.FailureText = "Log in failed. Duplicate Provider User Key";
                                    break;
                                }

                            case MembershipCreateStatus.DuplicateUserName:
                                {
                                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "DuplicateUserName");
                                    Login1.FailureText = "Log in failed. Duplicate User Name";
                                    break;
                                }
                            case MembershipCreateStatus.InvalidAnswer:
                                {
                                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "InvalidAnswer");
                                    Login1.FailureText = "Log in failed. Invalid Answer";
                                    break;
                                }
                            case MembershipCreateStatus.InvalidEmail:
                                {
                                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "InvalidEmail");
                                    Login1.FailureText = "Log in failed. Invalid Email";
                                    break;
                                }

                            case MembershipCreateStatus.InvalidPassword:
                                {
                                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "InvalidPassword");
                                    Login1.FailureText = "Log in failed. Invalid Password";
                                    break;
                                }

                            case MembershipCreateStatus.InvalidQuestion:
                                {
                                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "InvalidQuestion");
                                    Login1.FailureText = "Log in failed. Invalid Question";
                                    break;
                                }

                            case MembershipCreateStatus.InvalidUserName:
                                {
                                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "InvalidUserName");
                                    Login1.FailureText = "Log in failed. Invalid User Name";
                                    break;
                                }

                            // Deletes the local account found by GetUserId for this name. Any
                            // exception is logged and swallowed, so the login simply fails with
                            // the retry message.
                            case MembershipCreateStatus.InvalidProviderUserKey:
                                {
                                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "InvalidProviderUserKey");
                                    Login1.FailureText = "There was a problem authenticating your account. Please try again";

                                    string errorMessage = string.Empty;
                                    try
                                    {
                                        Guid userId = UserManager.GetUserId(Login1.UserName, base.ApplicationName);
                                        Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "userId = " + userId);

                                        Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Calling UserManager.DeleteUser");
                                        errorMessage = UserManager.DeleteUser(GetEfContext(), userId);
                                        Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "errorMessage = " + errorMessage);
                                    }
                                    catch (Exception e2)
                                    {
                                        Logging.ErrorLog("Error in Login.aspx.cs", "Login1_Authenticate", "errorMessage = " + errorMessage);
                                        Logging.ErrorLog("Error in Login.aspx.cs", "Login1_Authenticate", "exception = " + e2.Message);
                                    }

                                    break;
                                }

                            case MembershipCreateStatus.ProviderError:
                                {
                                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "ProviderError");
                                    Login1.FailureText = "There was a problem authenticating your account. Please try again";
                                    break;
                                }

                            default:
                                {
                                    Logging.ErrorLog("Login.aspx.cs", "Login1_Authenticate", "Unexpected status returned from UserManager.SetupWindowsUser");
                                    Login1.FailureText = "Log in failed. Unexpected status returned";
                                    break;
                                }
                        }
                        // Leaves authentication false for every non-success status, whichever
                        // branch of the switch ran.
                        if (status != MembershipCreateStatus.Success)
                            e.Authenticated = false;
                    }
                }
                else
                {
                    // Forms authentication skips account syncing, but still refuses inactive
                    // accounts and shows the inactive message.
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

            // Clears any SkylineUser left from an earlier login in this session, so a failed
            // attempt leaves no session identity.
            if (e.Authenticated == false)
            {
                Logging.ErrorLog("Login.aspx.cs", "Login1_Authenticate", "User NOT Authenticated");
                Session.Remove("SkylineUser");
                return;
            }

            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "User Authenticated");
            // The session object is built only after e.Authenticated is true. The Login control
            // then issues the forms cookie itself after this handler returns.
            SkylineUser skyUser = new SkylineUser();
            skyUser.UserId = UserManager.GetUserId(Login1.UserName, base.ApplicationName);
            skyUser.Host = UserManager.IsHost(Login1.UserName, base.ApplicationName);
            skyUser.Administrator = UserManager.IsAdministrator(Login1.UserName, base.ApplicationName);
            skyUser.Approver = UserManager.IsApprover(Login1.UserName, base.ApplicationName);
            skyUser.Editor = UserManager.IsEditor(Login1.UserName, base.ApplicationName);
            skyUser.Manager = UserManager.IsManager(Login1.UserName, base.ApplicationName);
            skyUser.Staff = UserManager.IsStaff(Login1.UserName, base.ApplicationName);
            skyUser.User = UserManager.IsUser(Login1.UserName, base.ApplicationName);
            // DefaultLibrary depends on the UserId set above, so it must be assigned after it.
            skyUser.DefaultLibrary = UserManager.DefaultLibrary(skyUser.UserId).ToString();
            skyUser.Authenticated = true;

            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "UserID: " + skyUser.UserId);
            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Host: " + skyUser.Host);
            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Administrator: " + skyUser.Administrator);
            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Approver: " + skyUser.Approver);
            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Editor: " + skyUser.Editor);
            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Manager: " + skyUser.Manager);
            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "User: " + skyUser.User);
            Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "DefaultLibrary: " + skyUser.DefaultLibrary);
            // Other pages read the user's roles from this session entry.
            Session["SkylineUser"] = skyUser;

            CheckBox RememberMeSetting = (Login1.FindControl("RememberMe") as CheckBox);
            // Remember-me is honoured only when the option is configured visible, even if the
            // posted box is ticked.
            var RememberMeAvailable = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Authentication.RememberMeVisible", base.PortalId));

            // int.TryParse sets expiry to 0 when parsing fails. Resetting it keeps the 168-hour
            // default, so "abc" or a missing setting gives 7 days and "24" gives one day.
            int expiry = 168;  //7 days in hours
            var expiryString = ConfigHelper.GetConfig(Global.GlobalConfigs, "Authentication.CookieExpiry", base.PortalId);
            if (!(int.TryParse(expiryString, out expiry)))
            {
                expiry = 168;
            }


            // A null checkbox, an unticked box or a hidden option all take the else branch and
            // expire any stored name.
            if (RememberMeSetting != null && RememberMeSetting.Checked && RememberMeAvailable != false)
            {
                //persist the login (encrypted) 
                HttpCookie hc = new HttpCookie("Login");
                // The name is encrypted with the same LicenseHelper routine that Page_Load uses to
                // decrypt it.
                hc["Username"] = LicenseHelper.Encryption.Encrypt(Login1.UserName);

                //hc.Expires gets reset when this page changes to search etc.
                //to reset must: HttpContext.Current.Response.SetCookie(hc);

                hc.Expires = System.DateTime.Now.AddHours(expiry);
                Response.Cookies.Add(hc);
            }
            else //not checked
            {
                // Expires the browser's cookie by sending it back with a past expiry and a null
                // value. Page_Load then reads an empty name on the next visit.
                HttpCookie hc = HttpContext.Current.Request.Cookies["Login"];
                if (hc != null)
                {
                    hc.Expires = System.DateTime.Now.AddDays(-10d);
                    hc.Value = null;
                    HttpContext.Current.Response.SetCookie(hc);
                }
            }

            //Terms and conditions cookie
            CheckBox TermsAndConditionsSetting = (Login1.FindControl("CheckBoxTerms") as CheckBox);

            // A hidden box counts as not accepted, so turning the terms setting off also removes
            // the cookie at the next login.
            if (TermsAndConditionsSetting != null && TermsAndConditionsSetting.Visible && TermsAndConditionsSetting.Checked)
            {
                //calculate cookie expiry
                int TermsCookieHours = 8760;
                string ExpiryPeriod = ConfigHelper.GetConfig(Global.GlobalConfigs, "Login.TermsCookieExpiry", base.PortalId);
                bool noExpiry = false;
                switch (ExpiryPeriod) {
                    case "A day":
                        TermsCookieHours = 24;
                        break;
                    case "A week":
                        TermsCookieHours = 24*7;
                        break;
                    case "A month":
                        TermsCookieHours = 730;
                        break;
                    case "A year":
                        TermsCookieHours = 24 * 365;
                        break;
                    case "Forever":
                        noExpiry = true;
                        break;
                    default:
                        TermsCookieHours = 8760;
                        break;
                }

                HttpCookie hc = Request.Cookies["TermsAndConditions"];
                // For an existing cookie under any period other than "Forever", nothing is written
                // to the response, so the browser keeps its cookie and its original expiry.
                if (hc != null)
                    {
                    //don't touch the cookie expiry
                    hc["Accepted"] = "True";

                    if (noExpiry)
                    {
                        // Only "Forever" renews an existing cookie. Each login moves its expiry
                        // 8760 hours ahead of now.
                        hc.Expires = System.DateTime.Now.AddHours(8760);
                            
                        //hc.Expires gets reset when this page changes to search etc.
                        //to reset must: HttpContext.Current.Response.SetCookie(hc);
                        HttpContext.Current.Response.SetCookie(hc);
                    }
                }
                else 
                {
                    //create persistant cookie till further notice...for Xx hours
                    hc = new HttpCookie("TermsAndConditions");
                    hc["Accepted"] = "True";
                    // A new cookie gets the hours chosen by Login.TermsCookieExpiry. For example,
                    // "A week" gives 168 hours.
                    hc.Expires = System.DateTime.Now.AddHours(TermsCookieHours);
                    Response.Cookies.Add(hc);
                }
            }
            else
            {
                //removed the cookie if different login has been checked
                HttpCookie hc = HttpContext.Current.Request.Cookies["TermsAndConditions"];
                // Drops any TermsAndConditions cookie already queued in this response before
                // sending the expired copy below.
                HttpContext.Current.Response.Cookies.Remove("TermsAndConditions");
                if (hc != null)
                {
                    // A past expiry and a null value make the browser delete the cookie, so the
                    // box starts unticked on the next visit.
                    hc.Expires = System.DateTime.Now.AddDays(-10d);
                    hc.Value = null;
                    HttpContext.Current.Response.SetCookie(hc);
                }
            }
        }

        private bool UserActive()
        {
            // Resolves the account by the posted user name within the application, then asks
            // UserManager whether that account is active.
            Guid sUserID = UserManager.GetUserId(Login1.UserName, base.ApplicationName);
            return (UserManager.IsUserActive(sUserID));
        }

        /// <summary>
        /// Runs when the terms box's checked state is posted back. It enables the login button only
        /// while the box is ticked, mirroring the check Page_Load makes on first load.
        /// </summary>
        protected void Terms_CheckedChanged(object sender, EventArgs e)
        {
            var loginbutton = Login1.FindControl("LoginButton") as Button;
            var TermsCheckBox = Login1.FindControl("CheckBoxTerms") as CheckBox;
            // Both controls must exist in the Login template. If either is missing, the button is
            // left as it is.
            if(loginbutton != null && TermsCheckBox != null )
            {
                loginbutton.Enabled = TermsCheckBox.Checked;
            }
                
        }
        #endregion
    }
}
