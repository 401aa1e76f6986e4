/*
 * English labels and messages for the order statuses admin page, each a static getter returning a
 * fixed literal. The members join the partial Website class and share no state.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the order statuses page (Admin/OrderStatuses.aspx) (English).
    /// </summary>
    public partial class Website
    {
        /// <summary>
        /// The text says that both a subject and a body are needed when the user is e-mailed; the
        /// property supplies only that wording.
        /// </summary>
        public static string StatusEmailBlankError { get { return "An e-mail subject and body are needed when the user is e-mailed"; } }
        public static string SystemStatuses { get { return "System statuses"; } }
        public static string Type { get { return "Type"; } }
        public static string EndUserDisplay { get { return "End user display"; } }
        public static string EmailUser { get { return "E-mail user"; } }
        public static string AllowOrderDelete { get { return "Allow order delete"; } }
        public static string ShowOnPs { get { return "Show on PrintStation"; } }
        public static string CustomStatuses { get { return "Custom statuses"; } }
        public static string NewStatus { get { return "New status"; } }
        public static string StatusName { get { return "Status name"; } }
        public static string CreateNewStatus { get { return "Create new status"; } }
        /// <summary>
        /// The semicolon named in the text is part of the wording only; this property splits no
        /// addresses.
        /// </summary>
        public static string CCListEmpty { get { return "E-mail addresses to copy, separated by ;"; } }
    }
}
