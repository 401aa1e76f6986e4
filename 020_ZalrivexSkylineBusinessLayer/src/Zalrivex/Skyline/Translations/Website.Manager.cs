/*
 * English titles of the manager pages as fixed static literals. They are part of the partial
 * Website class, so their names must stay unique across all Website parts, where a duplicate fails
 * to compile.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the manager pages (English).
    /// </summary>
    public partial class Website
    {
        public static string Reports { get { return "Reports"; } }
        public static string LiveOrders { get { return "Live orders"; } }
        public static string ViewOrders { get { return "View and process the orders"; } }
        public static string ArchivedOrders { get { return "Archived orders"; } }
        public static string TableReports { get { return "Table reports"; } }
        public static string LegacyTableReports { get { return "Legacy table reports"; } }
    }
}
