namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the live orders, approval, pricing, quote and report pages of the manager (English).
    /// </summary>
    public partial class Common
    {
        public static string Description { get { return "Description"; } }
        public static string Notes { get { return "Notes"; } }
        public static string Printed { get { return "Printed"; } }
        public static string Printing { get { return "Printing"; } }
    }
}
