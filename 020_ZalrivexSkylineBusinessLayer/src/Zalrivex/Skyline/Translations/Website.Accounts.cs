namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the account codes page (Admin/Accounts.aspx) (English).
    /// </summary>
    public partial class Website
    {
        public static string PleaseFillIn { get { return "Please fill in the account"; } }
        public static string Pleaseenteranaccountcode { get { return "Please enter an account code"; } }
    }
}
