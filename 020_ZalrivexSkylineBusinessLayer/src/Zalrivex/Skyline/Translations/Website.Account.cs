namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the storefront's forgotten-password and reset-password pages (English).
    /// </summary>
    public partial class Website
    {
        public static string forgottenPasswordTitle { get { return "Forgotten password"; } }
        public static string UserNameNotFound { get { return "The username could not be found."; } }
        public static string PasswordRequestEmailSentLabel { get { return "An e-mail with a link to reset your password has been sent."; } }
        public static string RecoverPassword { get { return "Recover password"; } }
        public static string ForgottenPasswordEmailNotSent { get { return "The e-mail could not be sent."; } }
        public static string PasswordCouldNotBeChanged { get { return "The password could not be changed."; } }
    }

    /// <summary>
    /// Texts shared by the account pages (English).
    /// </summary>
    public partial class Common
    {
        public static string Required { get { return "Required"; } }
    }
}
