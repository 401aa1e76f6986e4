/*
 * English labels for the Manager's live orders page, each a static getter returning a fixed
 * literal with no placeholder and no state. The members merge into the partial Website class, so
 * none of these names can be declared again in another Website part.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the Manager's live orders page (English).
    /// </summary>
    public partial class Website
    {
        public static string Change { get { return "Change"; } }
        public static string ChangeSelectedJobToStatus { get { return "Change selected job to status"; } }
        public static string DateLastPrinted { get { return "Date last printed"; } }
        public static string DateRange { get { return "Date range"; } }
        public static string EndDate { get { return "End date"; } }
        public static string Load { get { return "Load"; } }
        public static string MarkAsNotPrinted { get { return "Mark as not printed"; } }
        public static string StartDate { get { return "Start date"; } }
        public static string Status { get { return "Status"; } }
    }
}
