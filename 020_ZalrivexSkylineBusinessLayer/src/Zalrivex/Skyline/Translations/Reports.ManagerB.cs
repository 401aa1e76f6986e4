/*
 * Adds manager report labels to the partial Reports class, so the reflection lookup behind
 * Reports.ResourceManager also finds them: GetString("Tab") returns "Tab", but GetString("tab")
 * returns null, because GetProperty is called without IgnoreCase and so matches names
 * case-sensitively. Renaming a property therefore changes the key that a report builder has to ask
 * for.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the live orders, approval, pricing, quote and report pages of the manager (English).
    /// </summary>
    public partial class Reports
    {
        public static string CSVSeparator { get { return "CSV separator"; } }
        /// <summary>
        /// Colon through VerticalBar name the separators in words; the separator characters
        /// themselves are not held here.
        /// </summary>
        public static string Colon { get { return "Colon"; } }
        public static string Comma { get { return "Comma"; } }
        public static string CreateReportErrorMessage { get { return "Create report error message"; } }
        public static string CriticalError { get { return "Critical error"; } }
        public static string EncloseData { get { return "Enclose data"; } }
        public static string Export { get { return "Export"; } }
        public static string MissingInformation { get { return "Missing information"; } }
        public static string NewLine { get { return "New line"; } }
        public static string NoFieldsSelected { get { return "No fields selected"; } }
        public static string RecordsFound { get { return "Records found"; } }
        public static string Report { get { return "Report"; } }
        public static string ReportDescription { get { return "Report description"; } }
        public static string ReportName { get { return "Report name"; } }
        public static string ReportsHelp { get { return "Reports help"; } }
        public static string RunReport { get { return "Run report"; } }
        public static string SaveReport { get { return "Save report"; } }
        public static string SelectDateRange { get { return "Select date range"; } }
        public static string SelectField { get { return "Select field"; } }
        public static string Semicolon { get { return "Semicolon"; } }
        public static string Tab { get { return "Tab"; } }
        public static string VerticalBar { get { return "Vertical bar"; } }
    }
}
