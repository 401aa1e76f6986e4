namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the account allocation page (Admin/UserAccounts.aspx) (English).
    /// </summary>
    public partial class Website
    {
        public static string EnableUserSpecificAccounts { get { return "Enable user specific accounts"; } }
    }
}
