/*
 * Lets a signed-in user replace their password, checking the new one against limits read per
 * portal from configuration. Page_Load sends anonymous visitors to the login page, makes Enter in
 * the three password boxes press the submit button, and calls Translate to fill the labels and the
 * list of password rules. The click handler stops if the page validators failed, rejects a new
 * password equal to the current one, and verifies the current password through the membership
 * provider. It then either matches the new password against a configured regular expression or
 * applies length, digit, special-character and uppercase counts before asking the provider to
 * change it. The handler and Translate both read these limits through GetConfigValue, so the rules
 * checked and the rules listed come from the same settings.
 */
namespace Zalrivex.Skyline.Web.Pages
{
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Code behind for the UserAdmin/ChangePassword page
    /// </summary>
    public partial class UserAdmin_ChangePassword : BasePage
    {
        #region Event Handlers

        #region Custom Properties
        /// <summary>
        /// Returns the current Profile
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        /// <summary>
        /// Returns the current Application Instance
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Returns the current Master page
        /// </summary>
        public new MasterPage Master
        {
            // Hides the base Master with the site's MasterPage type so LanguageHasChanged can be
            // reached; the cast throws if the page runs under a master of another type.
            get { return (MasterPage)base.Master; }
        }
        #endregion

        /// <summary>
        /// The Page_Load event handler on this User Control is used to
        /// Make the default button the changePasswordSubmitButton</summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The button's UniqueID loses the master's UniqueID and the separator after it,
                // e.g. master "ctl00" and button "ctl00$Main$submit" give "Main$submit".
                this.Page.Form.DefaultButton = changePasswordSubmitButton.UniqueID.Substring(this.Master.UniqueID.Length + 1);
                // Each box calls the client-side doButtonClick with the button's ClientID on a key
                // press; the attributes are added only on the first request.
                currentPasswordTextbox.Attributes.Add("onKeyPress", "doButtonClick('" + changePasswordSubmitButton.ClientID + "',event)");
                NewPasswordTextbox.Attributes.Add("onKeyPress", "doButtonClick('" + changePasswordSubmitButton.ClientID + "',event)");
                confirmPasswordTextbox.Attributes.Add("onKeyPress", "doButtonClick('" + changePasswordSubmitButton.ClientID + "',event)");
            }

            // This check runs on every request, postbacks included; Response.Redirect with one
            // argument ends the request, so no later code runs for an anonymous visitor.
            if (!this.Page.User.Identity.IsAuthenticated)
            {
                Response.Redirect("~/login.aspx?ReturnURL=~/UserAdmin/ChangePassword.aspx");
            }

            base.Page_Load(sender, e);

            //Make sure to register the the Page_LanguageChanged event
            Master.LanguageHasChanged += MasterPage_LanguageChanged;
            // Translate runs on every request and so runs before the click handler, which leaves
            // the generic failure text on the failed label unless the handler sets its own.
            Translate();
        }
        #endregion

        /// <summary>
        /// Returns true only when the provider accepts the credentials; errorMessage stays empty
        /// for a plain rejection, holds a translated text for blank input, or holds the exception's
        /// message if the provider throws, which lets the caller tell a wrong password from a
        /// failure.
        /// </summary>
        private bool ValidatePassword(string username, string password, out string errorMessage)
        {
            if (string.IsNullOrEmpty(username)||string.IsNullOrEmpty(password)) 
            {
                errorMessage = Zalrivex.Skyline.Translations.Website.UsernameOrPasswordBlank;
                return false;
            }

            try 
            {
                if (!this.CurrentMembershipProvider.ValidateUser(username, password))
                {
                    errorMessage = string.Empty;
                    return false;
                }

                errorMessage = string.Empty;
                return true;
            }
            catch (Exception error)
            {
                errorMessage = error.Message;
                return false;
            }


        } 


        /// <summary>
        /// Changes the users password
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        protected void changePasswordSubmitButton_Click(object sender, EventArgs e)
        {
            // The handler goes on only if all the page's validators passed, such as the
            // required-field and compare validators whose messages Translate sets.
            if(!this.Page.IsValid)
            {
                return;
            }

            // Both labels are hidden first so that only the outcome of this attempt is shown.
            changePasswordFailedLabel.Visible = false;
            changePasswordSuccessLabel.Visible = false;

            string newPassword = this.NewPasswordTextbox.Text;
            string currentPassword = this.currentPasswordTextbox.Text;
            string errorMessage = string.Empty;

            // The == operator compares strings ordinally and is case-sensitive, so "Secret1" and
            // "secret1" count as different; this test runs before the current password is
            // verified.
            if (newPassword == currentPassword)
            {
                changePasswordFailedLabel.Visible = true;
                changePasswordFailedLabel.Text = Zalrivex.Skyline.Translations.PrintStation.PasswordsCannotBeTheSame;
                return;
            }

            // The label shows the generic not-correct text unless ValidatePassword passed back a
            // message for blank input or from an exception.
            if (!ValidatePassword(CurrentUserName, currentPassword, out errorMessage))
            {
                changePasswordSuccessLabel.Visible = false;
                changePasswordFailedLabel.Visible = true;
                changePasswordFailedLabel.Text = Zalrivex.Skyline.Translations.Website.PasswordNotCorrect;

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    changePasswordFailedLabel.Text = errorMessage;
                }

                return;
            }

            int expirydays = this.GetConfigValue("password_expiry_days");
            int minlength = this.GetConfigValue("password_minimum_charcters");
            // With maxlength at 0, the maximum-length check below never applies.
            int maxlength = 0;
            int numbers = this.GetConfigValue("password_numbers");
            int specials = this.GetConfigValue("password_special_characters");
            int uppercase = this.GetConfigValue("password_uppercase_characters");
            // The pattern is read as raw text, not through GetConfigValue; any value other than
            // the literal "not set" is used as the pattern.
            string regex = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("password_regular_expression", this.PortalId);
            
            if (regex != "not set")
            {
                // IsMatch looks for a match anywhere in the text unless the pattern is anchored,
                // e.g. the pattern "[0-9]" accepts "abc1".
                if (!Regex.IsMatch(newPassword, regex))
                {
                    changePasswordFailedLabel.Visible = true;
                    changePasswordFailedLabel.Text = Zalrivex.Skyline.Translations.PrintStation.PasswordDoesNotMeetComplexity;
                    return;
                }
                else
                {
                    // With a pattern set, a successful change keeps the user on the page with the
                    // success label. The return below means the count rules further down are never
                    // applied in that case.
                    if(this.ChangePassword(CurrentUserName, currentPassword, newPassword, out errorMessage))
                    {
                        changePasswordSuccessLabel.Visible = true;
                        changePasswordFailedLabel.Visible = false;
                    }
                    else
                    {
                        changePasswordSuccessLabel.Visible = false;
                        changePasswordFailedLabel.Visible = true;

                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            changePasswordFailedLabel.Text = errorMessage;
                        }
                    }

                    return;
                }                
            }


            // Each count rule applies only when its setting is above 0. The rules run in the order
            // length, digits, specials, uppercase, and the first one that fails sets the message
            // and returns.
            if (minlength > 0 && newPassword.Length < minlength)
            {
                changePasswordFailedLabel.Visible = true;
                // The translated messages carry a "{0}" marker replaced with string.Replace, e.g.
                // minlength 8 turns "at least {0}" into "at least 8".
                changePasswordFailedLabel.Text = Zalrivex.Skyline.Translations.PrintStation.PasswordMinimumCharacters.Replace("{0}", minlength.ToString());
                return;
            }
            

            if (maxlength > 0 && newPassword.Length > maxlength)
            {
                changePasswordFailedLabel.Visible = true;
                changePasswordFailedLabel.Text = Zalrivex.Skyline.Translations.PrintStation.PasswordMaximumCharacters.Replace("{0}", maxlength.ToString());
                return;
            }


            if (numbers > 0)
            {
                // char.IsNumber counts any Unicode numeric character, such as '½' or superscript
                // digits, not only 0 to 9; with numbers at 2, "ab12" passes.
                int numberCount = newPassword.Count(char.IsNumber);

                if (numberCount < numbers)
                {
                    // the new password must contain at least x numbers
                    changePasswordFailedLabel.Visible = true;
                    changePasswordFailedLabel.Text = Zalrivex.Skyline.Translations.PrintStation.PasswordMustContainNumbers.Replace("{0}", numbers.ToString());
                    return;
                }
            }

            if (specials > 0)
            {
                string allSpecialCharacters = "!$%^&*()_-+=@~#<,>.?";

                // Counts how many distinct characters from the list appear in the password, not
                // how often they appear: "a!!!" gives 1 and "a!@" gives 2, while a space or '/' is
                // not counted.
                int specialCharCount = allSpecialCharacters.Count(c => newPassword.Contains(c));

                if (specialCharCount < specials)
                {
                    // the new password must contain at least x special characters
                    changePasswordFailedLabel.Visible = true;
                    changePasswordFailedLabel.Text = Zalrivex.Skyline.Translations.PrintStation.PasswordMustContainSpecialCharacters.Replace("{0}", specials.ToString());
                    return;
                }
            }

            if (uppercase > 0)
            {
                // char.IsUpper also counts capitals outside ASCII, such as 'É'.
                int upperCaseCount = newPassword.Count(char.IsUpper);

                if (upperCaseCount < uppercase)
                {
                    // the new password must contain at least x upper case characters
                    changePasswordFailedLabel.Visible = true;
                    changePasswordFailedLabel.Text = Zalrivex.Skyline.Translations.PrintStation.PasswordMustContainUppercase.Replace("{0}", uppercase.ToString());
                    return;
                }
            }

            // On success the redirect ends the request, so the user lands on Default.aspx and
            // doesn't see the success label.
            if (this.ChangePassword(CurrentUserName, currentPassword, newPassword, out errorMessage))
            {
                changePasswordSuccessLabel.Visible = true;
                changePasswordFailedLabel.Visible = false;
                this.Response.Redirect("~/Default.aspx");
            }
            else
            {
                changePasswordSuccessLabel.Visible = false;
                changePasswordFailedLabel.Visible = true;

                // When the provider returns false without throwing, the label keeps the generic
                // failure text set by Translate.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    changePasswordFailedLabel.Text = errorMessage;
                }
            }
        }

        /// <summary>
        /// Wraps the provider's ChangePassword: a false result leaves errorMessage empty, and an
        /// exception is caught and its message passed back, so the caller shows it on the label.
        /// </summary>
        private bool ChangePassword(string CurrentUserName, string oldPassword, string newPassword, out string errorMessage)
        {
            try
            {
                if (this.CurrentMembershipProvider.ChangePassword(CurrentUserName, oldPassword, newPassword))
                {
                    errorMessage = string.Empty;
                    return true;
                }

                errorMessage = string.Empty;

                return false;
            }
            catch (Exception error)
            {
                errorMessage = error.Message;
                return false;
            }
        }

        /// <summary>
        /// Turns a setting into an int, with 0 meaning the rule is off: "8" gives 8, while an empty
        /// value, "eight" or "99999999999" (overflow) gives 0. "-3" gives -3, which also turns the
        /// rule off, since callers test for values above 0.
        /// </summary>
        private int GetConfigValue(string key)
        {
            string value = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue(key, this.PortalId);
            int value2 = 0;

            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            try
            {
                value2 = Convert.ToInt32(value);
                return value2;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Translates all the text in the page
        /// </summary>
        private void Translate()
        {
            this.BackButton.Text = Zalrivex.Skyline.Translations.Common.Back;
            this.changePasswordPageHeader.Text = Zalrivex.Skyline.Translations.Website.ChangeYourPassword;
            // The failed label keeps this generic text whenever the click handler shows it without
            // setting a text of its own.
            this.changePasswordFailedLabel.Text = Zalrivex.Skyline.Translations.Website.ChangePasswordFailed;
            this.changePasswordSuccessLabel.Text = Zalrivex.Skyline.Translations.Website.ChangePasswordSuccess;
            this.currentPasswordLabel.Text = Zalrivex.Skyline.Translations.Website.CurrentPassword;
            this.RFVCurrentPassword.ErrorMessage = Zalrivex.Skyline.Translations.Website.CurrentPasswordRequired;
            this.newPasswordLabel.Text = Zalrivex.Skyline.Translations.Website.NewPassword;
            this.RFVNewPassword.ErrorMessage = Zalrivex.Skyline.Translations.Website.NewPasswordRequired;
            this.confirmPasswordLabel.Text = Zalrivex.Skyline.Translations.Website.ConfirmPassword;
            this.CVConfirmPassword.ErrorMessage = Zalrivex.Skyline.Translations.Website.PasswordsDontMatch;
            this.RFVConfirm.ErrorMessage = Zalrivex.Skyline.Translations.Website.ConfirmPasswordRequired;
            this.changePasswordSubmitButton.Text = Zalrivex.Skyline.Translations.Website.UpdatePassword;
            
            // The reason from the query string is HTML-encoded before it goes into the label, so
            // any markup in it shows as text instead of being rendered.
            string reason = this.Request.QueryString["reason"];

            this.UxLabelPasswordRequirements.Text = !string.IsNullOrEmpty(reason) ? this.Server.HtmlEncode(reason) : Zalrivex.Skyline.Translations.Website.PasswordRequirements;

            int expirydays = this.GetConfigValue("password_expiry_days");
            this.UxLabelPasswordExpiryDays.Text = Zalrivex.Skyline.Translations.Website.PasswordExpiryDays.Replace("{0}", expirydays.ToString());
            // The expiry item and the requirements label are both hidden when the expiry days are
            // 0 or less, so a reason from the query string shows only when password_expiry_days is
            // positive.
            this.liLabelPasswordExpiryDays.Visible = (expirydays > 0);
            this.UxLabelPasswordRequirements.Visible = expirydays > 0;

            int minlength = this.GetConfigValue("password_minimum_charcters");
            this.UxLabelPasswordMinLength.Text = Zalrivex.Skyline.Translations.Website.PasswordMinLength.Replace("{0}", minlength.ToString());
            this.liLabelPasswordMinLength.Visible = (minlength > 0);

            int maxlength = 0;
            this.UxLabelPasswordMaxLength.Text = Zalrivex.Skyline.Translations.Website.PasswordMaxLength.Replace("{0}", maxlength.ToString());
            this.liLabelPasswordMaxLength.Visible = (maxlength > 0);

            int numbers = this.GetConfigValue("password_numbers");
            // A count of exactly 1 takes the singular text; otherwise every "2" in the plural text
            // is replaced, e.g. 3 turns "at least 2 numbers" into "at least 3 numbers". These
            // texts use "2" as their marker instead of "{0}".
            this.UxLabelPasswordNumbers.Text = numbers == 1 ? Zalrivex.Skyline.Translations.Website.PasswordNumber : Zalrivex.Skyline.Translations.Website.PasswordNumbers.Replace("2", numbers.ToString());
            this.liLabelPasswordNumbers.Visible = (numbers > 0);

            int specials = this.GetConfigValue("password_special_characters");            
            // specialsText is reused below for the uppercase text; again a count of exactly 1
            // picks the singular wording.
            string specialsText = Zalrivex.Skyline.Translations.Website.PasswordSpecialCharcters.Replace("2", specials.ToString());
            this.UxLabelPasswordSpecialCharcters.Text = specials == 1 ? Zalrivex.Skyline.Translations.Website.PasswordSpecialCharcter : specialsText;
            this.liLabelPasswordSpecialCharcters.Visible = (specials > 0);

            int uppercase = this.GetConfigValue("password_uppercase_characters");
            specialsText = Zalrivex.Skyline.Translations.Website.PasswordUppercases.Replace("2", uppercase.ToString());
            this.UxLabelPasswordUppercase.Text = uppercase == 1 ? Zalrivex.Skyline.Translations.Website.PasswordUppercase : specialsText;
            this.liLabelPasswordUppercase.Visible = (uppercase > 0);
        }
    }
}
