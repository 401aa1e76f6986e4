namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the admin pages (English).
    /// </summary>
    public partial class Common
    {
        public static string Angle { get { return "Angle"; } }
        public static string Colour { get { return "Colour"; } }
        public static string Opacity { get { return "Opacity"; } }
    }
}
