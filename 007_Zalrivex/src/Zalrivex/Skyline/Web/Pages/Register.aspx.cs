/*
 * Registers a new user through an ASP.NET CreateUserWizard, with portal settings deciding who may
 * use the page and which rules apply. Page_Load turns visitors away when registration is closed to
 * them or when Windows or Azure sign-in is in use. It then translates the wizard step and sets up
 * terms, email pattern, remember-me and auto-login, and on the first load it expires the cookies
 * of ordinary visitors. The custom validators check terms acceptance and password rules;
 * GetConfigValue reads the rule settings, and Translate uses the same keys to list the
 * requirements, so the list and the checks agree. Once the wizard has created the account,
 * CreatedUser finishes setup and either emails the user and administrators while approval is
 * pending or signs the user in.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.XPath;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Debugging;
using System.Web.Security;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.EntityClasses.AdaptorClasses;
using Zalrivex.Skyline.EntityLayer.EntityClasses.CollectionClasses;
using Zalrivex.Skyline.EntityLayer.EntityClasses.TypedListClasses;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.DatabaseLayer.FactoryClasses;
using Zalrivex.Skyline.EntityLayer.EntityClasses.HelperClasses;
using Zalrivex.Skyline.EntityLayer.FactoryClasses;
using Zalrivex.Skyline.EntityLayer.CollectionClasses;
using Zalrivex.Skyline.EntityLayer.RelationClasses;
using Zalrivex.Skyline.EntityLayer.FactoryClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.Web;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Translations;
using Telerik.Web.UI;
using Website = Zalrivex.Skyline.Translations.Website;
using Email = Zalrivex.Skyline.BusinessLayer.Email;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Register : BasePage
    {
        /// <summary>
        /// Static, so one value is shared by every request and every instance of this page rather
        /// than held per page.
        /// </summary>
        public static string ValidationGroup = "Yes";

        /// <summary>
        /// Direct cast of the context profile to the generated type; a profile of another type
        /// raises InvalidCastException.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// Exposes the master as the Skyline MasterPage so its LanguageHasChanged event is
        /// reachable; the cast throws if the page runs under a different master type.
        /// </summary>
        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }

        /// <summary>
        /// Looked up afresh on each access inside the create-user step's template; it returns null
        /// if that template has no control with this ID, and every use below dereferences it
        /// directly.
        /// </summary>
        CheckBox RememberMeCheckBox
        {
            get
            {
                return (CheckBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("rememberMeCheckBox");
            }
        }

        #region CreateUserWizard1_PreRender

        protected void CreateUserWizard1_PreRender(object sender, EventArgs e)
        {
        }

        #endregion

        #region Page_Load

        /// <summary>
        /// Runs on every request, first load and postback alike; only the blocks guarded by
        /// IsPostBack are first-load only.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

            bool showRegisterLink = true;
            // Convert.ToBoolean treats a null setting as false and throws FormatException for text
            // other than true or false. When the flag is false, only admins and hosts may stay.
            // Example: flag "False" and an ordinary visitor gives showRegisterLink false, which
            // leads to the redirect.
            if (!Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Registration.ShowRegisterNewUserlink", PortalId)))
            {
                if (Global.IsAdmin() || Global.IsHost())
                {
                    showRegisterLink = true;
                }
                else
                {
                    showRegisterLink = false;
                }
            }
            else
            {
                showRegisterLink = true;
            }
            if (!showRegisterLink)
            {
                // The single-argument Redirect ends the response, so nothing after this runs for a
                // visitor who may not register.
                Response.Redirect("login.aspx");
            }

            // These controls live inside the wizard step's template, so they are found by ID
            // rather than used as page fields. The `as` casts give null for a missing or
            // differently typed control, and the assignments below would then throw
            // NullReferenceException.
            HyperLink termsLink = step1.ContentTemplateContainer.FindControl("termsLink") as HyperLink;
            Label TermsLinkLabel = step1.ContentTemplateContainer.FindControl("TermsLinkLabel") as Label;
            CheckBox TermsCheckBox = step1.ContentTemplateContainer.FindControl("TermsCheckBox") as CheckBox;
            Label UserNameLabel = step1.ContentTemplateContainer.FindControl("UserNameLabel") as Label;
            Label PasswordLabel = step1.ContentTemplateContainer.FindControl("PasswordLabel") as Label;
            Label ConfirmPasswordLabel = step1.ContentTemplateContainer.FindControl("ConfirmPasswordLabel") as Label;
            Label EmailLabel = step1.ContentTemplateContainer.FindControl("EmailLabel") as Label;

            RequiredFieldValidator UserNameRequired = step1.ContentTemplateContainer.FindControl("UserNameRequired") as RequiredFieldValidator;
            RequiredFieldValidator PasswordRequired = step1.ContentTemplateContainer.FindControl("PasswordRequired") as RequiredFieldValidator;
            RequiredFieldValidator ConfirmPasswordRequired = step1.ContentTemplateContainer.FindControl("ConfirmPasswordRequired") as RequiredFieldValidator;
            RequiredFieldValidator EmailRequired = step1.ContentTemplateContainer.FindControl("EmailRequired") as RequiredFieldValidator;
            RegularExpressionValidator EmailRegularExpressionValidator = step1.ContentTemplateContainer.FindControl("EmailRegularExpressionValidator") as RegularExpressionValidator;

            CustomValidator TermsValidator = step1.ContentTemplateContainer.FindControl("TermsValidator") as CustomValidator;
            CompareValidator PasswordCompare = step1.ContentTemplateContainer.FindControl("PasswordCompare") as CompareValidator;

            UserNameLabel.Text = Common.Username;
            PasswordLabel.Text = Common.Password;
            ConfirmPasswordLabel.Text = Website.ConfirmPassword;
            EmailLabel.Text = Common.Email;

            RememberMeCheckBox.Text = Common.RememberMeNextTime;
            TermsLinkLabel.Text = Website.ReadTermsOfUse;

            signUpLabel.Text = Common.Register;

            this.CreateUserWizard1.CreateUserButtonText = Website.CreateUser;
            this.CreateUserWizard1.CancelButtonText = Website.Cancel;
            CreateUserWizard1.ConfirmPasswordCompareErrorMessage = Website.ConfirmPasswordCompareErrorMessage;
            CreateUserWizard1.DuplicateUserNameErrorMessage = Website.DuplicateUserNameErrorMessage;

            // Each validator gets the same translated text as both its error message and its
            // tooltip.
            UserNameRequired.ErrorMessage = UserNameRequired.ToolTip = Website.UsernameRequired;
            PasswordRequired.ErrorMessage = PasswordRequired.ToolTip = Website.PasswordRequired;
            ConfirmPasswordRequired.ErrorMessage = ConfirmPasswordRequired.ToolTip = Website.ConfirmPasswordRequired;
            EmailRequired.ErrorMessage = EmailRequired.ToolTip = Website.EmailRequired;
            EmailRegularExpressionValidator.ErrorMessage = EmailRegularExpressionValidator.ToolTip = Website.EmailNotValid;

            TermsValidator.ErrorMessage = TermsValidator.ToolTip = Website.TermsOfUseNotAccepted;

            PasswordCompare.ErrorMessage = PasswordCompare.ToolTip = Website.PasswordsDontMatch;

            // When terms must be accepted, the link opens them through the client OpenTerms
            // function with the current UI culture name, for example "en-GB". Otherwise the link,
            // label and checkbox are hidden, and TermsValidator reads the same setting, so it then
            // passes.
            if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Registration.MustAcceptTerms", PortalId)))
            {
                termsLink.Attributes.Add("onClick", "OpenTerms('" + Thread.CurrentThread.CurrentUICulture.ToString() + "')");
            }
            else
            {
                termsLink.Visible = false;
                TermsLinkLabel.Visible = false;
                TermsCheckBox.Visible = false;
            }

            // Self-registration is not offered under Windows or Azure authentication; those
            // visitors are sent to the site root or to the sign-in page.
            if (UsingWindowsAuthentication)
            {
                Response.Redirect("~/");
            }
            if (UsingAzureAuthentication)
            {
                Response.Redirect("~/SignIn.aspx");
            }

            base.Page_Load(sender, e);
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

            AddRadWindows();

            if (!Page.IsPostBack)
            {
                // Remember-me visibility, its default state and whether an email is required come
                // from portal settings, and are set on the first load only.
                RememberMeCheckBox.Visible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Authentication.RememberMeVisible", PortalId));
                RememberMeCheckBox.Checked = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Authentication.RememberMeChecked", PortalId));

                this.CreateUserWizard1.RequireEmail = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Authentication.RequireEmail", PortalId));

                this.DataBind();

                string regEx = ConfigHelper.GetConfig(Global.GlobalConfigs, "Email.Regex", PortalId);
                // A non-empty Email.Regex setting replaces the expression the validator was
                // declared with.
                if (!string.IsNullOrEmpty(regEx))
                {
                    EmailRegularExpressionValidator.ValidationExpression = regEx;
                }
                else
                {
                    EmailRegularExpressionValidator.Enabled = false;// this will not validate the input;
                }

                // The requirements heading stays hidden unless password_expiry_days parses to a
                // positive integer. Empty, non-numeric (the FormatException is caught), zero and
                // negative values all leave it hidden; "90" makes it visible.
                UxLabelPasswordRequirements.Visible = false;
                string pw = ConfigHelper.GetConfig(Global.GlobalConfigs, "password_expiry_days", PortalId);
                if (!string.IsNullOrEmpty(pw))
                {
                    try
                    {
                        int i = Convert.ToInt32(pw);
                        if (i > 0)
                        {
                            UxLabelPasswordRequirements.Visible = true;
                        }
                    }
                    catch (Exception)
                    {
                        UxLabelPasswordRequirements.Visible = false;
                    }
                }

                // The value is lowered before comparing, so "True" or "TRUE" turn approval on and
                // anything else, "yes" included, leaves it off. While approval is required the
                // wizard does not sign the new user in.
                bool mustBeApproved = ConfigurationManager.GetValue("Registration.NewUsersMustBeApproved", PortalId).ToLower() == "true";

                CreateUserWizard1.LoginCreatedUser = !mustBeApproved;
            }


            if (!Page.IsPostBack && !(Global.IsAdmin() || Global.IsHost()))
            {
                // Runs only on the first load, and not for admins or hosts. Each cookie the browser sent is re-issued with an
                // expiry of yesterday, so the browser removes it.
                string[] r = Request.Cookies.AllKeys;
                foreach (string s in r)
                {
                    Response.Cookies[s].Expires = DateTime.Now.AddDays(-1);
                }
            }

            // Runs on every request, so the requirement list follows the current settings and
            // language on postbacks too.
            Translate();
        }

        #endregion

        #region AddRadWindows

        /// <summary>
        /// Registers a "Terms" RadWindow with the master page's window manager: 1100 by 800 pixels,
        /// closable and movable, showing terms.aspx. It is created only when the manager finds no
        /// control with that ID, so repeated loads add it once. Nothing happens if the master has
        /// no manager.
        /// </summary>
        private void AddRadWindows()
        {
            RadWindowManager rwm = (RadWindowManager)Page.Master.FindControl("MasterRadWindowManager1");
            if (rwm != null)
            {
                // Create the Terms window
                RadWindow rw = (RadWindow)rwm.FindControl("Terms");
                if (rw == null)
                {
                    rw = new RadWindow();
                    rw.ID = "Terms";
                    rw.Width = Unit.Pixel(1100);
                    rw.Height = Unit.Pixel(800);
                    rw.Behaviors = Telerik.Web.UI.WindowBehaviors.Close | Telerik.Web.UI.WindowBehaviors.Move;
                    rw.NavigateUrl = "~/terms.aspx";

                    rwm.Windows.Add(rw);
                }
            }
        }

        #endregion

        #region CreateUserWizard1_CreatedUser

        /// <summary>
        /// Runs after the wizard has created the membership user. The user is read back with
        /// userIsOnline set to true, and ProviderUserKey is cast to Guid, so the provider must key
        /// users by Guid.
        /// </summary>
        protected void CreateUserWizard1_CreatedUser(object sender, EventArgs e)
        {
            MembershipUser user = CurrentMembershipProvider.GetUser(CreateUserWizard1.UserName, true);
            Guid userId = (Guid)user.ProviderUserKey;
            DateTime loginTime;
            // Any exception while reading LastLoginDate counts as a failed creation. The user is
            // looked up again by name and deleted, and the outcome is logged. A red retry message
            // is then shown and the method returns before SetupNewUser runs.
            try
            {
                loginTime = user.LastLoginDate;
                Logging.DebugLog("AddNewUser.aspx.cs", "CreateUserWizard1_CreatedUser", "First Login Date = " + loginTime.ToString());
            }
            catch (Exception ex)
            {
                Logging.ErrorLog("AddNewUser.aspx.cs", "CreateUserWizard1_CreatedUser", "Unable to get login date for urserName " + CreateUserWizard1.UserName);
                Logging.ErrorLog("AddNewUser.aspx.cs", "CreateUserWizard1_CreatedUser", "Error message = " + ex.Message);
                // We have to delete this user and try again....
                string errorMessage = string.Empty;
                try
                {
                    Guid userId1 = UserManager.GetUserId(CreateUserWizard1.UserName, ApplicationName);

                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "userId = " + userId1);
                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "Calling UserManager.DeleteUser");
                    errorMessage = UserManager.DeleteUser(GetEfContext(), userId1);
                    Logging.DebugLog("Login.aspx.cs", "Login1_Authenticate", "errorMessage = " + errorMessage);
                }
                catch (Exception eeee)
                {
                    Logging.ErrorLog("Error in Login.aspx.cs", "Login1_Authenticate", "errorMessage = " + errorMessage);
                    Logging.ErrorLog("Error in Login.aspx.cs", "Login1_Authenticate", "exception = " + eeee.Message);
                }
                UxLabelMessage.Visible = true;
                UxLabelMessage.Text = "There was a problem creating this user. Please try again";
                UxLabelMessage.ForeColor = Color.Red;
                return;
            }

            // Application-level setup for the new account runs before any email is sent or the
            // user is signed in.
            UserManager.SetupNewUser(user.UserName, userId, ApplicationName);

            // Read again with the same comparison as in Page_Load; both reads must see the same
            // setting for LoginCreatedUser and this branch to agree.
            bool mustBeApproved = ConfigurationManager.GetValue("Registration.NewUsersMustBeApproved", PortalId).ToLower() == "true";
            if (mustBeApproved)
            {
                int customEmailTypeId = (int)CustomEmailType.NewUserWelcomeShortApproval;
                CustomEmail customEmailUser = ConfigHelper.GetCustomEmail(GetEfContext(), PortalId, customEmailTypeId);

                string returnMessage;
                // When sending succeeds, the welcome email's content doubles as the on-page
                // message; when it fails, the translated email error is shown instead.
                bool success = Email.SendEmail(GetEfContext(), user.Email, customEmailUser.EmailSubject, customEmailUser.EmailContent, PortalId, out returnMessage);

                if (success == true)
                {
                    UxLabelMessage.Text = customEmailUser.EmailContent;
                }
                else
                {
                    UxLabelMessage.Text = Website.EmailError;
                }

                // Send email to all users with Administrators role
                string[] adminUserNames = Roles.GetUsersInRole("Administrator");

                // The admin notice has {username} in its content replaced by the new user's name.
                // An administrator whose account can't be found or who has no email address is
                // skipped.
                customEmailTypeId = (int)CustomEmailType.NewUserWelcomeAdmin;
                customEmailUser = ConfigHelper.GetCustomEmail(GetEfContext(), PortalId, customEmailTypeId);

                foreach (string adminUserName in adminUserNames)
                {
                    if (CurrentMembershipProvider.GetUser(adminUserName, true) != null)
                    {
                        string email = CurrentMembershipProvider.GetUser(adminUserName, true).Email;
                        if (email != null)
                        {
                            Email.SendEmail(GetEfContext(), email, customEmailUser.EmailSubject, customEmailUser.EmailContent.Replace("{username}", user.UserName), PortalId, out returnMessage);
                        }
                    }
                }
                // With approval pending, the wizard's continue button leads to the login page.
                CreateUserWizard1.ContinueDestinationPageUrl = "~/login.aspx";
            }
            else
            {
                // Without approval the user is signed in with a forms ticket that persists when
                // remember-me is ticked, then redirected to the return URL or the default page.
                FormsAuthentication.RedirectFromLoginPage(user.UserName, RememberMeCheckBox.Checked);
            }
        }
        #endregion

        #region PasswordValidator_ServerValidate

        /// <summary>
        /// Checks the new password in a fixed order: pattern, minimum length, maximum length,
        /// numbers, special characters, uppercase. The first failed rule writes its message into
        /// the summary header, marks the args invalid and returns, so only one message shows. A
        /// rule whose setting is 0 (also when missing or non-numeric, via GetConfigValue) is
        /// skipped.
        /// </summary>
        protected void PasswordValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            ValidationSummary errorSummary = (ValidationSummary)step1.ContentTemplateContainer.FindControl("SummaryMessage");
            string newPassword = CreateUserWizard1.Password;
            int minCharacters = GetConfigValue("password_minimum_charcters");
            int maxCharacters = 0; // There is no setting for this. the 64 is limited in the database
            int numbers = GetConfigValue("password_numbers");
            int specialChars = GetConfigValue("password_special_characters");
            int uppercase = GetConfigValue("password_uppercase_characters");
            string regEx = ConfigurationManager.GetValue("password_regular_expression", PortalId);
            // The literal "not set" means no pattern is configured. Any other value goes to
            // Regex.IsMatch, which matches anywhere in the password unless the pattern is
            // anchored: "[0-9]" accepts "abc1def".
            if (regEx != "not set")
            {
                if (!Regex.IsMatch(newPassword, regEx))
                {
                    errorSummary.HeaderText = PrintStation.PasswordDoesNotMeetComplexity;
                    args.IsValid = false;
                    return;
                }
            }
            if (minCharacters > 0)
            {
                if (newPassword.Length < minCharacters)
                {
                    errorSummary.HeaderText = PrintStation.PasswordMinimumCharacters.Replace("{0}", minCharacters.ToString());
                    args.IsValid = false;
                    return;
                }
            }
            if (maxCharacters > 0)
            {
                if (newPassword.Length > maxCharacters)
                {
                    errorSummary.HeaderText = PrintStation.PasswordMaximumCharacters.Replace("{0}", maxCharacters.ToString());
                    args.IsValid = false;
                    return;
                }
            }
            if (numbers > 0)
            {
                // Char.IsNumber counts any Unicode numeric character, not just 0 to 9. Example: a
                // required count of 2 and the password "pass12" gives 2, which passes.
                int currentNumbers = newPassword.Count(c => Char.IsNumber(c));
                if (currentNumbers < numbers)
                {
                    errorSummary.HeaderText = PrintStation.PasswordMustContainNumbers.Replace("{0}", numbers.ToString());
                    args.IsValid = false;
                    return;
                }
            }
            if (specialChars > 0)
            {
                string specialCharString = "!$%^&*()_-+=@~#<,>.?";
                // Counts how many distinct characters of the set appear, not how often they
                // appear: "a!!b" counts 1 and "a!$b" counts 2. Characters outside the set, such as
                // a space or a slash, never count.
                int currentSpecialCharacters = specialCharString.Count(c => newPassword.Contains(c));

                if (currentSpecialCharacters < specialChars)
                {
                    errorSummary.HeaderText = PrintStation.PasswordMustContainSpecialCharacters.Replace("{0}", specialChars.ToString());
                    args.IsValid = false;
                    return;
                }
            }
            if (uppercase > 0)
            {
                // Example: "AbCd" has 2 uppercase letters, so a setting of 3 fails with the
                // uppercase message.
                int currentUpperCase = newPassword.Count(c => Char.IsUpper(c));
                if (currentUpperCase < uppercase)
                {
                    errorSummary.HeaderText = PrintStation.PasswordMustContainUppercase.Replace("{0}", uppercase.ToString());
                    args.IsValid = false;
                    return;
                }
            }
        }

        #endregion

        #region TermsValidator_ServerValidate

        /// <summary>
        /// Valid unless terms must be accepted and the checkbox is unticked; the direct cast throws
        /// if TermsCheckBox is missing or is not a CheckBox.
        /// </summary>
        protected void TermsValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            bool returnValue = true;
            if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Registration.MustAcceptTerms", PortalId)))
            {
                CheckBox cb = (CheckBox)step1.ContentTemplateContainer.FindControl("TermsCheckBox");
                returnValue = cb.Checked;
            }
            args.IsValid = returnValue;
        }

        #endregion

        #region GetConfigValue

        /// <summary>
        /// Reads a per-portal setting as an int, returning 0 for an empty, null or unparsable
        /// value, so callers can treat 0 as the rule being off. Example: "8" gives 8, while
        /// "eight", "" and an out-of-range "99999999999" (OverflowException, caught) give 0.
        /// </summary>
        private int GetConfigValue(string key)
        {
            string v = ConfigurationManager.GetValue(key, PortalId);

            int i = 0;
            if (string.IsNullOrEmpty(v))
            {
                return 0;
            }
            try
            {
                i = Convert.ToInt32(v);
            }
            catch (Exception)
            {
                return 0;
            }
            return i;
        }

        #endregion

        #region Translate

        /// <summary>
        /// Fills the requirement list from the same settings the password validator reads. Each
        /// item is shown only when its value is above 0, so the list shows exactly the rules that
        /// are checked; message templates have {0} replaced by the count.
        /// </summary>
        private void Translate()
        {
            UxLabelPasswordRequirements.Text = Website.PasswordRequirements;

            int v = GetConfigValue("password_expiry_days");
            UxLabelPasswordExpiryDays.Text = Website.PasswordExpiryDays.Replace("{0}", v.ToString());
            liLabelPasswordExpiryDays.Visible = (v > 0);

            v = GetConfigValue("password_minimum_charcters");
            UxLabelPasswordMinLength.Text = Website.PasswordMinLength.Replace("{0}", v.ToString());
            liLabelPasswordMinLength.Visible = (v > 0);

            v = 0; // There is not a current setting for this 64 is the max limit for characters
            UxLabelPasswordMaxLength.Text = Website.PasswordMaxLength.Replace("{0}", v.ToString());
            liLabelPasswordMaxLength.Visible = (v > 0);

            v = GetConfigValue("password_numbers");
            // A value of 1 picks the singular text. Other values replace every character "2" in
            // the plural text with the count, so 3 turns each "2" into "3".
            UxLabelPasswordNumbers.Text = (v == 1 ? Website.PasswordNumber : Website.PasswordNumbers.Replace("2", v.ToString()));
            liLabelPasswordNumbers.Visible = (v > 0);

            v = GetConfigValue("password_special_characters");
            string r = Website.PasswordSpecialCharcters.Replace("2", v.ToString());
            UxLabelPasswordSpecialCharcters.Text = (v == 1 ? Website.PasswordSpecialCharcter : r);
            liLabelPasswordSpecialCharcters.Visible = (v > 0);

            v = GetConfigValue("password_uppercase_characters");
            r = Website.PasswordUppercases.Replace("2", v.ToString());
            UxLabelPasswordUppercase.Text = (v == 1 ? Website.PasswordUppercase : r);
            liLabelPasswordUppercase.Visible = (v > 0);

            // Optional free text for new users; the panel is shown only when the text is
            // non-empty, and is not hidden here otherwise.
            string mg = ConfigurationManager.GetValue("Registration.NewUserInformation", PortalId);
            if (!string.IsNullOrEmpty(mg))
            {
                UxPanelNewUserInfo.Visible = true;
                UxLabelNewUserInfo.Text = mg;
            }
        }
        #endregion

        protected void Password_TextChanged(object sender, EventArgs e)
        {

        }

        protected void ContinueButton_Click(object sender, EventArgs e)
        {

        }

    }
}
