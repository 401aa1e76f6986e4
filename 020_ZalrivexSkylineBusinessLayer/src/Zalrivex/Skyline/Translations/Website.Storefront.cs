/*
 * English texts for the storefront's log-in, password, e-mail, default library and personal
 * library pages, served as static read-only properties that return fixed literals. This part
 * merges into the partial Website class with no shared state, so callers may read any member at
 * any time. Only the password rule texts containing {0} need a value filled in before display.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the storefront's log-in, library and account pages (English).
    /// </summary>
    public partial class Website
    {
        /// <summary>
        /// The user name and password labels end in a colon while the button text does not, so a
        /// page showing a label before its input adds no colon of its own.
        /// </summary>
        public static string LogInUserNameLabel { get { return "User name:"; } }
        public static string LogInPasswordLabel { get { return "Password:"; } }
        public static string LoginButtonText { get { return "Log in"; } }
        public static string LoginFailureText { get { return "Your login attempt was not successful. Please try again."; } }
        public static string LoginWithCompanyUsernamePassword { get { return "Log in with your company user name and password"; } }
        public static string UsernameOrPasswordBlank { get { return "The user name or password is blank."; } }
        public static string PasswordNotCorrect { get { return "The current password is not correct."; } }
        public static string ChangeYourPassword { get { return "Change your password"; } }
        public static string ChangePasswordFailed { get { return "Your password could not be changed."; } }
        public static string ChangePasswordSuccess { get { return "Your password has been changed."; } }
        /// <summary>
        /// CurrentPassword, NewPassword, CurrentEmail, NewEmail, ConfirmEmail,
        /// CurrentDefaultLibrary and NewDefaultLibrary all end in a colon, whereas ConfirmPassword
        /// among the general Website texts does not.
        /// </summary>
        public static string CurrentPassword { get { return "Current password:"; } }
        public static string CurrentPasswordRequired { get { return "The current password is required."; } }
        public static string NewPassword { get { return "New password:"; } }
        public static string NewPasswordRequired { get { return "The new password is required."; } }
        /// <summary>
        /// PasswordsDontMatch and EmailsDontMatch are only mismatch messages; these properties
        /// compare no entries and just return text.
        /// </summary>
        public static string PasswordsDontMatch { get { return "The passwords do not match."; } }
        public static string ConfirmPasswordRequired { get { return "Please confirm the new password."; } }
        public static string UpdatePassword { get { return "Update password"; } }
        public static string PasswordRequirements { get { return "Your password must meet these requirements:"; } }
        /// <summary>
        /// Holds the composite format item {0} for the number of days. For example,
        /// string.Format(PasswordExpiryDays, 90) gives "Passwords expire after 90 days". Shown
        /// without formatting, it displays the braces.
        /// </summary>
        public static string PasswordExpiryDays { get { return "Passwords expire after {0} days"; } }
        /// <summary>
        /// PasswordMinLength and PasswordMaxLength take the length through {0}. With 8 and 64 they
        /// read "At least 8 characters" and "At most 64 characters".
        /// </summary>
        public static string PasswordMinLength { get { return "At least {0} characters"; } }
        public static string PasswordMaxLength { get { return "At most {0} characters"; } }
        /// <summary>
        /// The number, special-character and upper-case rules have no placeholder. Each comes as a
        /// fixed singular text for one and a plural text for two, so these texts can show only the
        /// counts 1 and 2.
        /// </summary>
        public static string PasswordNumber { get { return "At least 1 number"; } }
        public static string PasswordNumbers { get { return "At least 2 numbers"; } }
        public static string PasswordSpecialCharcter { get { return "At least 1 special character"; } }
        public static string PasswordSpecialCharcters { get { return "At least 2 special characters"; } }
        public static string PasswordUppercase { get { return "At least 1 upper case character"; } }
        public static string PasswordUppercases { get { return "At least 2 upper case characters"; } }
        /// <summary>
        /// ChangeYourEmailHeader and ChangeEmailAddress hold the same text as two independent
        /// literals, so a wording change in one does not reach the other.
        /// </summary>
        public static string ChangeYourEmailHeader { get { return "Change your email address"; } }
        public static string ChangeEmailFailed { get { return "Your email address could not be changed"; } }
        public static string ChangeEmailSuccess { get { return "Your email address has been changed."; } }
        public static string CurrentEmail { get { return "Current email address:"; } }
        public static string NewEmail { get { return "New email address:"; } }
        public static string ConfirmEmail { get { return "Confirm email address:"; } }
        public static string EmailsDontMatch { get { return "The email addresses do not match."; } }
        public static string ConfirmEmailRequired { get { return "Please confirm the email address."; } }
        public static string UpdateEmail { get { return "Update email address"; } }
        public static string ChooseDefaultLibraryForDriverUpload { get { return "Choose the default library for documents printed through the driver"; } }
        public static string CurrentDefaultLibrary { get { return "Current default library:"; } }
        public static string NewDefaultLibrary { get { return "New default library:"; } }
        public static string CreateEditDeleteYourPersonalLibrariesAndCatalogues { get { return "Create, edit and delete your personal libraries and catalogues"; } }
        public static string ChangeYourAddressDetails { get { return "Change your delivery address details"; } }
        public static string ChangeEmailAddress { get { return "Change your email address"; } }
        public static string MyPersonalLibraries { get { return "My personal libraries"; } }
        public static string ManagePersonalLibrariesandCatalogues { get { return "Manage your personal libraries and catalogues"; } }
        public static string AddNewLibrary { get { return "Add a new library"; } }
        public static string Add { get { return "Add"; } }
        public static string MyCatalogues { get { return "My catalogues"; } }
        public static string Default { get { return "Default"; } }
        /// <summary>
        /// MustHaveDefaultLibrary and CannotDeleteDefaultLibraryError state the rule that a default
        /// library must remain; the properties hold the wording only.
        /// </summary>
        public static string MustHaveDefaultLibrary { get { return "You must have a default library."; } }
        public static string CannotDeleteDefaultLibraryError { get { return "You cannot delete your default library."; } }
        /// <summary>
        /// Returns the single word "Catalogue", just as LibraryName returns "Library" among the
        /// general Website texts.
        /// </summary>
        public static string CatalogueName { get { return "Catalogue"; } }
        public static string AllUsersHaveFullControl { get { return "All users have full control"; } }
    }
}
