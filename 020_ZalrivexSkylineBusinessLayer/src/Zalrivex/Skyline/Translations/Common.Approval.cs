namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Common texts of the storefront's approval, register and account pages (English).
    /// </summary>
    public partial class Common
    {
        public static string DownloadDriver { get { return "Download the printer driver"; } }
        public static string Merge { get { return "Merge"; } }
        public static string Cancel { get { return "Cancel"; } }
        public static string Username { get { return "User name"; } }
        public static string Register { get { return "Register"; } }
    }
}
