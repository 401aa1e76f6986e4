namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the admin pages of parts 009/006 (English).
    /// </summary>
    public partial class Common
    {
        public static string Hidden { get { return "Hidden"; } }
    }
}
