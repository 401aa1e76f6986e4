namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Common texts of the storefront's log-in, library and account pages (English).
    /// </summary>
    public partial class Common
    {
        public static string RememberMeNextTime { get { return "Remember me next time."; } }
        public static string RegisterAsNewUser { get { return "Register as a new user"; } }
        public static string Help { get { return "Help"; } }
        public static string IForgotMyPassword { get { return "I forgot my password"; } }
        public static string Password { get { return "Password"; } }
        public static string Email { get { return "Email"; } }
    }
}
