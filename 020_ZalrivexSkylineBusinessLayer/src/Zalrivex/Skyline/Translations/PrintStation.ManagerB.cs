namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the live orders, approval, pricing, quote and report pages of the manager (English).
    /// </summary>
    public partial class PrintStation
    {
        public static string StatusRecordAsPrinted { get { return "Status record as printed"; } }
    }
}
