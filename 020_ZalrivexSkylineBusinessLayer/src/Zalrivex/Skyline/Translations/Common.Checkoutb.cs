namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the product choice for a document (English).
    /// </summary>
    public partial class Common
    {
        public static string NotValidNumberOfPages { get { return "Not a valid number of pages"; } }
    }
}
