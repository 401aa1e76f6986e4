namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the product choice for a document and of its options page (English).
    /// </summary>
    public partial class Website
    {
        public static string NoCategory { get { return "No category"; } }
        public static string SaveOptionsToProduct { get { return "Save options to product"; } }
        public static string SaveJobticket { get { return "Save the job ticket with the document"; } }
        public static string ProductOptionsHaveChanged { get { return "The options of this product have changed. Please choose them again."; } }
    }
}
