using System.Globalization;
using System.Reflection;

namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the report pages (English).
    /// </summary>
    public partial class Reports
    {
        public static string OrderDetails { get { return "Order details"; } }
        public static string Printing { get { return "Printing"; } }
        public static string DocumentFinishing { get { return "Document finishing"; } }
        public static string DocumentBody { get { return "Document body"; } }
        public static string FrontCover { get { return "Front cover"; } }
        public static string BackCover { get { return "Back cover"; } }
        public static string UserDetails { get { return "User details"; } }
        public static string ReportPeriodThisYear { get { return "This year"; } }
        public static string ReportPeriodLastYear { get { return "Last year"; } }
        public static string ReportPeriodLast3Months { get { return "Last 3 months"; } }
        public static string ReportPeriodThisMonth { get { return "This month"; } }
        public static string ReportPeriodLastMonth { get { return "Last month"; } }
        public static string ReportPeriodLastWeek { get { return "Last week"; } }
        public static string ReportPeriodThisWeek { get { return "This week"; } }
        public static string ReportPeriodToday { get { return "Today"; } }
        public static string ReportPeriodYesterday { get { return "Yesterday"; } }
        public static string ReportPeriodCustom { get { return "Custom"; } }

        static readonly System.Resources.ResourceManager resourceManager = new TextResourceManager();

        /// <summary>
        /// Looks a text up by its name (a report field name, or the name plus "Desc"); the report
        /// builder falls back to the name itself when GetString answers null.
        /// </summary>
        public static System.Resources.ResourceManager ResourceManager { get { return resourceManager; } }

        /// <summary>
        /// Answers from the texts of this class: the static string property of that name, or null.
        /// </summary>
        class TextResourceManager : System.Resources.ResourceManager
        {
            public override string GetString(string name)
            {
                return GetString(name, null);
            }

            public override string GetString(string name, CultureInfo culture)
            {
                if (name == null) return null;
                PropertyInfo property = typeof(Reports).GetProperty(name, BindingFlags.Public | BindingFlags.Static);
                if (property == null || property.PropertyType != typeof(string)) return null;
                return (string)property.GetValue(null, null);
            }
        }
    }
}
