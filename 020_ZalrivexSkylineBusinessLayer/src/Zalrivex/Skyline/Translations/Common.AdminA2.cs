namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the print station and portal products pages.
    /// </summary>
    public partial class Common
    {
        public static string Remove { get { return "Remove"; } }
        public static string Refresh { get { return "Refresh"; } }
    }
}
