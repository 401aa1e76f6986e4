/*
 * Adds admin-page labels and messages to the partial Website class; each property name must be
 * unique across every file that makes up Website, or the build fails.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the admin pages (English).
    /// </summary>
    public partial class Website
    {
        public static string Addanewuser { get { return "Add a new user"; } }
        public static string CannotDeleteYourself { get { return "You cannot delete or disable your own account."; } }
        public static string CannotDeleteAHost { get { return "You cannot delete or disable a host."; } }
        public static string EmailError { get { return "The e-mail could not be sent."; } }
        public static string WatermarkText { get { return "Watermark text"; } }
    }
}
