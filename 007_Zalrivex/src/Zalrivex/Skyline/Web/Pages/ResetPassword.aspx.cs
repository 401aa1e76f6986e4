/*
 * Lets a user who followed a password-reset link choose a new password. The link carries two
 * encrypted query values: one decrypts to a minute-precision timestamp, the other to a username.
 * The first request shows the password panel only if the timestamp is within the configured
 * timeout and the user exists; otherwise it shows an error. Translate runs on every request and
 * loads the portal's password rules into fields and labels. The validate handler checks the new
 * password against those fields, rechecks the link's age and the user's last password change, then
 * sets the password through the membership provider.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.Linq;

using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

using SD.LLBLGen.Pro.ORMSupportClasses;

using LicenseHelper;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class ResetPassword : BasePage
    {
        /// <summary>
        /// Rule values are filled by Translate on every load, including the postback that runs
        /// UxButtonValidate_Click; a value of 0 turns the rule off.
        /// </summary>
        private int passwordMinCharacters;
        private int passwordNumbers;
        private int passwordSpecialCharacters;
        /// <summary>
        /// Pattern from the portal setting; the literal "not set" disables both the regex check and
        /// that part of the requirements-heading test.
        /// </summary>
        private string regExValue;
        private int passwordUppercaseCharacters;

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // The handler is attached on every request because an event subscription lasts only as
            // long as this page instance.
            this.Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

            if (!IsPostBack)
            {
                PasswordCouldNotBeChanged.Text = Website.PasswordCouldNotBeChanged;

                //no QUERY params, then show error
                if (Request.QueryString["qZ0G9CUX"] == null && Request.QueryString["3Xw6Xbrs"] == null && Request.QueryString["US8DvhmX"] == null)
                {
                    PasswordCouldNotBeChanged.Visible = true;
                    return;
                }

                //has the password reset link has expired
                Guid portalId = PortalId;

                string timeout = ConfigHelper.GetConfigString("Password.ResetTokenTimeout", portalId) ?? "30"; //in minutes; defaults to 30 minutes if null.  null or empty can be returned
                // TryParse sets its out value to 0 when it fails, which is why the fallback below
                // assigns 30 again; "abc" gives 30, "45" gives 45.
                var resetTokenTimeout = 30D;

                // Since user-level configuration values are strings, in an exception case let's not fail, and keep default value.
                if (!double.TryParse(timeout, out resetTokenTimeout))
                    resetTokenTimeout = 30D;

                var encrytedDateToken = Request.QueryString["3Xw6Xbrs"].ToString();
                // The token is HTML-decoded before decryption, so entity-encoded characters in the
                // link are restored first.
                encrytedDateToken = HttpUtility.HtmlDecode(encrytedDateToken);

                var decryptedDateString = Encryption.Decrypt(encrytedDateToken);

                DateTime resetTokenCreatedTime;

                // The decrypted text must be exactly yyyyMMddHHmm, down to the minute; any other
                // text shows the generic error and leaves the password panel hidden.
                if (!DateTime.TryParseExact(decryptedDateString, "yyyyMMddHHmm", null, System.Globalization.DateTimeStyles.None, out resetTokenCreatedTime))
                {
                    // Something's wrong with the reset token.  Show an error user.
                    PasswordCouldNotBeChanged.Visible = true;
                    return;
                }

                // Elapsed time is measured against the server's local clock; with a token stamped
                // 12:00 and a 30-minute timeout, a visit at 12:31 gives 31 minutes and is
                // rejected, while 12:30 still passes.
                var timeElapsedSinceTokenCreation = DateTime.Now - resetTokenCreatedTime;

                if (timeElapsedSinceTokenCreation.TotalMinutes > resetTokenTimeout)
                {
                    // Too much time has passed since request for reset token.  Show an error user.
                    PasswordCouldNotBeChanged.Visible = true;
                    UxLabelError.Text = "The password reset link has expired";
                    UxLabelError.Visible = true;
                    return;
                }

                //does the username is on database, check the login token
                var encryptedUsernameToken = Request.QueryString["qZ0G9CUX"].ToString();
                encryptedUsernameToken = HttpUtility.HtmlDecode(encryptedUsernameToken);
                // The second token decrypts to the username, which is looked up in the membership
                // store; only a non-empty result reveals the password panel.
                var decryptedUsernameString = Encryption.Decrypt(encryptedUsernameToken);

                //find the user
                MembershipUserCollection myUsers = Membership.FindUsersByName(decryptedUsernameString);

                //no user found and show error
                if (myUsers.Count == 0)
                {
                    PasswordCouldNotBeChanged.Visible = true;
                    UxLabelError.Text = "The username could not be found";
                    UxLabelError.Visible = true;
                    return;
                }
                else
                {
                    UxPanelPassword.Visible = true;
                }

            }

            // Runs on postbacks too, which refills the rule fields before the click handler reads
            // them.
            Translate();
            UxTextBoxPassword1.Focus();
        }

        /// <summary>
        /// Reads an integer portal setting and returns 0 when it is missing, empty or not
        /// convertible, so a bad value turns the matching rule off instead of failing the page.
        /// </summary>
        private int GetConfigValue(string key)
        {
            string val = ConfigurationManager.GetValue(key, PortalId);
            int result = 0;

            if (String.IsNullOrEmpty(val))
                return 0;

            try
            {
                result = Convert.ToInt32(val);
            }
            catch (Exception)
            {
                return 0;
            }

            return result;
        }

        private void Translate()
        {
            UxLabelPasswordRequirements.Text = Zalrivex.Skyline.Translations.Website.PasswordRequirements;
            regExValue = ConfigurationManager.GetValue("password_regular_expression", PortalId);

            //Get expiry days, and replace label if needed.
            int passwordExipryDays = GetConfigValue("password_expiry_days");
            // The label's "{0}" takes the day count, and the list item is shown only for a
            // positive count.
            UxLabelPasswordExpiryDays.Text = Website.PasswordExpiryDays.Replace("{0}", passwordExipryDays.ToString());
            liLabelPasswordExpiryDays.Visible = (passwordExipryDays > 0);

            passwordMinCharacters = GetConfigValue("password_minimum_charcters");
            UxLabelPasswordMinLength.Text = Zalrivex.Skyline.Translations.Website.PasswordMinLength.Replace("{0}", passwordMinCharacters.ToString());
            liLabelPasswordMinLength.Visible = (passwordMinCharacters > 0);

            //Set the password strength setting to the minimum required
            if (passwordMinCharacters > 0)
                UxTextBoxPassword1.PasswordStrengthSettings.PreferredPasswordLength = passwordMinCharacters;


            // The maximum length is fixed at 0 here, so its item is always hidden.
            int passwordMaxCharcters = 0;
            UxLabelPasswordMaxLength.Text = Zalrivex.Skyline.Translations.Website.PasswordMaxLength.Replace("{0}", passwordMaxCharcters.ToString());
            liLabelPasswordMaxLength.Visible = (passwordMaxCharcters > 0);

            passwordNumbers = GetConfigValue("password_numbers");
            // A count of 1 uses the singular text; otherwise every "2" in the plural text is
            // replaced by the count, so 3 yields the plural message showing 3.
            UxLabelPasswordNumbers.Text = passwordNumbers == 1 ? Zalrivex.Skyline.Translations.Website.PasswordNumber : Zalrivex.Skyline.Translations.Website.PasswordNumbers.Replace("2", passwordNumbers.ToString());
            liLabelPasswordNumbers.Visible = (passwordNumbers > 0);

            if (passwordNumbers > 0)
                UxTextBoxPassword1.PasswordStrengthSettings.MinimumNumericCharacters = passwordNumbers;

            passwordSpecialCharacters = GetConfigValue("password_special_characters");
            string symbolNumberString = Zalrivex.Skyline.Translations.Website.PasswordSpecialCharcters.Replace("2", passwordSpecialCharacters.ToString());
            UxLabelPasswordSpecialCharcters.Text = passwordSpecialCharacters == 1 ? Zalrivex.Skyline.Translations.Website.PasswordSpecialCharcter : symbolNumberString;
            liLabelPasswordSpecialCharcters.Visible = (passwordSpecialCharacters > 0);

            if (passwordSpecialCharacters > 0)
                UxTextBoxPassword1.PasswordStrengthSettings.MinimumSymbolCharacters = passwordSpecialCharacters;

            passwordUppercaseCharacters = GetConfigValue("password_uppercase_characters");
            symbolNumberString = Zalrivex.Skyline.Translations.Website.PasswordUppercases.Replace("2", passwordUppercaseCharacters.ToString());
            UxLabelPasswordUppercase.Text = passwordUppercaseCharacters == 1 ? Zalrivex.Skyline.Translations.Website.PasswordUppercase : symbolNumberString;
            liLabelPasswordUppercase.Visible = (passwordUppercaseCharacters > 0);

            if (passwordUppercaseCharacters > 0)
                UxTextBoxPassword1.PasswordStrengthSettings.MinimumUpperCaseCharacters = passwordUppercaseCharacters;

            //Show password reqirements label if any requirement is present
            if (regExValue != "not set" || liLabelPasswordExpiryDays.Visible || liLabelPasswordMinLength.Visible || liLabelPasswordMaxLength.Visible
                || liLabelPasswordNumbers.Visible || liLabelPasswordSpecialCharcters.Visible || liLabelPasswordUppercase.Visible)
            {
                // Reached when a pattern other than "not set" is configured or any rule item is
                // visible.
                UxLabelPasswordRequirements.Visible = true;
            }
        }

        /// <summary>
        /// Checks run in order: regex, length, digits, symbols, uppercase, link age, then last
        /// password change. The first failure shows its message and stops, so only one problem is
        /// reported at a time.
        /// </summary>
        protected void UxButtonValidate_Click(object sender, EventArgs e)
        {
            changePasswordFailedLabel.Visible = false;
            if (Page.IsValid)
            {
                string newPassword = UxTextBoxPassword1.Text;

                if (String.IsNullOrEmpty(newPassword))
                    return;

                if (regExValue != "not set")
                {
                    if (!Regex.IsMatch(newPassword, regExValue))
                    {
                        // Regex.IsMatch succeeds if the pattern matches anywhere in the password,
                        // not necessarily all of it, unless the pattern itself is anchored.
                        changePasswordFailedLabel.Visible = true;
                        changePasswordFailedLabel.Text = PrintStation.PasswordDoesNotMeetComplexity;
                        return;
                    }
                }

                if (passwordMinCharacters > 0)
                {
                    if (newPassword.Length < passwordMinCharacters)
                    {
                        changePasswordFailedLabel.Visible = true;
                        changePasswordFailedLabel.Text = PrintStation.PasswordMinimumCharacters.Replace("{0}", passwordMinCharacters.ToString());
                        return;
                    }
                }

                if (passwordNumbers > 0)
                {
                    // char.IsNumber counts any Unicode numeric character, not only 0-9.
                    int containedNumbers = newPassword.Count(c => char.IsNumber(c));
                    if (containedNumbers < passwordNumbers)
                    {
                        changePasswordFailedLabel.Visible = true;
                        changePasswordFailedLabel.Text = PrintStation.PasswordMustContainNumbers.Replace("{0}", passwordNumbers.ToString());
                        return;
                    }
                }

                if (passwordSpecialCharacters > 0)
                {
                    char[] chars = "!$%^&*()_-+=@~#<,>.?".ToCharArray();
                    // Counts distinct listed symbols present, not occurrences: "a!!b" counts 1 and
                    // "a!$b" counts 2, so a rule of 2 needs two different symbols.
                    int containedSymbols = chars.Count(c => newPassword.Contains(c));
                    if (containedSymbols < passwordSpecialCharacters)
                    {
                        changePasswordFailedLabel.Visible = true;
                        changePasswordFailedLabel.Text = PrintStation.PasswordMustContainSpecialCharacters.Replace("{0}", passwordSpecialCharacters.ToString());
                        return;
                    }
                }

                if (passwordUppercaseCharacters > 0)
                {
                    int containedUppercase = newPassword.Count(c => char.IsUpper(c));
                    if (containedUppercase < passwordUppercaseCharacters)
                    {
                        changePasswordFailedLabel.Visible = true;
                        changePasswordFailedLabel.Text = PrintStation.PasswordMustContainUppercase.Replace("{0}", passwordUppercaseCharacters.ToString());
                        return;
                    }
                }


                // The link's age is checked again because the first-load checks don't run on
                // postback; a form left open past the timeout is refused here.
                string timeout = ConfigHelper.GetConfigString("Password.ResetTokenTimeout", PortalId) ?? "30";
                double resetTokenTimeout;
                if (!double.TryParse(timeout, out resetTokenTimeout))
                    resetTokenTimeout = 30D;

                var encrytedDateToken = Request.QueryString["3Xw6Xbrs"];
                DateTime resetTokenCreatedTime;
                // A missing date token, text not in yyyyMMddHHmm form, or an age beyond the
                // timeout all give the same expired message; short-circuiting means
                // resetTokenCreatedTime is read only after a successful parse.
                if (encrytedDateToken == null
                    || !DateTime.TryParseExact(Encryption.Decrypt(HttpUtility.HtmlDecode(encrytedDateToken)), "yyyyMMddHHmm", null, System.Globalization.DateTimeStyles.None, out resetTokenCreatedTime)
                    || (DateTime.Now - resetTokenCreatedTime).TotalMinutes > resetTokenTimeout)
                {
                    changePasswordFailedLabel.Visible = true;
                    changePasswordFailedLabel.Text = "The password reset link has expired";
                    return;
                }

                var encryptedUsernameToken = Request.QueryString["qZ0G9CUX"].ToString();
                encryptedUsernameToken = HttpUtility.HtmlDecode(encryptedUsernameToken);
                var decryptedUserName = Encryption.Decrypt(encryptedUsernameToken);

                try
                {

                    var memberShipUser = Membership.GetUser(decryptedUserName);

                    // the link is no longer valid once the password has been changed after the minute it was issued in
                    if (memberShipUser != null && memberShipUser.LastPasswordChangedDate >= resetTokenCreatedTime.AddMinutes(1))
                    {
                        changePasswordFailedLabel.Visible = true;
                        changePasswordFailedLabel.Text = "The password reset link has expired";
                        return;
                    }

                    // ResetPassword sets and returns a generated password, which then serves as
                    // the old password for ChangePassword to set the user's chosen one.
                    string resetPassword = memberShipUser.ResetPassword();

                    memberShipUser.ChangePassword(resetPassword, newPassword);
                }
                catch (Exception lae)
                {
                    // Provider errors, such as a password the membership rules reject, show the
                    // exception message when there is one; otherwise the label appears with the
                    // text it already had.
                    changePasswordFailedLabel.Visible = true;

                    string innerExceptionMessage = (lae.Message != null && !string.IsNullOrEmpty(lae.Message)) ? lae.Message : string.Empty;

                    if (!String.IsNullOrEmpty(innerExceptionMessage))
                    {
                        changePasswordFailedLabel.Text = innerExceptionMessage;
                    }

                    return;

                }

                //add, to return back
                Response.Redirect("~/Default.aspx");

            }
        }

    }
}
