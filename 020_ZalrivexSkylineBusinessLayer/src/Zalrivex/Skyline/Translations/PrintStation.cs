/*
 * Holds fixed English password-change messages as static read-only properties, each returning a
 * constant string with no lookup or per-culture choice.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the print station and password rules (English).
    /// </summary>
    public partial class PrintStation
    {
        public static string PasswordsCannotBeTheSame { get { return "The new password cannot be the same as the current password."; } }
        public static string PasswordDoesNotMeetComplexity { get { return "The new password does not meet the complexity requirements."; } }
        /// <summary>
        /// The {0} here and in the four texts below is a composite format item, so a caller must
        /// pass the text through string.Format with a count, e.g. 8 gives "at least 8 characters";
        /// otherwise the braces show literally.
        /// </summary>
        public static string PasswordMinimumCharacters { get { return "The new password must contain at least {0} characters."; } }
        public static string PasswordMaximumCharacters { get { return "The new password must contain at most {0} characters."; } }
        public static string PasswordMustContainNumbers { get { return "The new password must contain at least {0} numbers."; } }
        public static string PasswordMustContainSpecialCharacters { get { return "The new password must contain at least {0} special characters."; } }
        public static string PasswordMustContainUppercase { get { return "The new password must contain at least {0} upper case characters."; } }
    }
}
