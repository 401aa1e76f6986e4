namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the account codes page (Admin/Accounts.aspx) (English).
    /// </summary>
    public partial class Common
    {
        public static string AddNewRecord { get { return "Add new record"; } }
    }
}
