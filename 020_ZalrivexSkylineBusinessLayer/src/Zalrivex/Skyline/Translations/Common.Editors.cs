namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Common texts of the Chili publisher pages (English).
    /// </summary>
    public partial class Common
    {
        public static string Title { get { return "Title"; } }
        public static string Preview { get { return "Preview"; } }
    }
}
