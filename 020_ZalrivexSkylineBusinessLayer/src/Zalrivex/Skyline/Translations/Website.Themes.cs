/*
 * English texts for the admin themes page, returned by read-only static properties as fixed
 * literals with no placeholders, so a message such as ThemeAlreadyExists cannot name the theme. As
 * a Website part, its members share one class with the other parts.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the admin themes page (English).
    /// </summary>
    public partial class Website
    {
        public static string ThemeAlreadyExists { get { return "A theme of that name already exists."; } }
        public static string ThemeInUse { get { return "The theme is in use by a portal and cannot be deleted."; } }
        public static string UploadANewTheme { get { return "Upload a new theme"; } }
        public static string CloneATheme { get { return "Clone a theme"; } }
        public static string ExistingThemes { get { return "Existing themes"; } }
        public static string Clone { get { return "Clone"; } }
        public static string NewThemeName { get { return "New theme name"; } }
        public static string YouMustEnterAThemeName { get { return "You must enter a theme name."; } }
    }
}
