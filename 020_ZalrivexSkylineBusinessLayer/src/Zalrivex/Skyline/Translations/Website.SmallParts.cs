/*
 * English texts for the smaller storefront pages, returned by static getters as fixed literals
 * that merge into the partial Website class. Most are plain sentences or labels.
 * ShowingFirstPagesOnly is the one text with a placeholder, and it needs a value filled in before
 * display.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the smaller storefront pages: CSS and column editors, job ticket, document preview,
    /// supported file types, driver download, account and delivery pages (English).
    /// </summary>
    public partial class Website
    {
        public static string Apply { get { return "Apply"; } }
        /// <summary>
        /// The sample colour value inside the text is shown to the user as written; the property
        /// parses nothing.
        /// </summary>
        public static string ApplyColour { get { return "Or enter a colour (e.g. #FF0000)"; } }
        public static string ApplyToAllPages { get { return "Apply to all pages"; } }
        public static string SelectColour { get { return "Colour"; } }
        public static string SelectColourMessage { get { return "Select the background colour of this block."; } }
        public static string ColumnChooser { get { return "Columns"; } }
        public static string HideLeftColumn { get { return "Hide the left column"; } }
        public static string HideRightColumn { get { return "Hide the right column"; } }
        public static string DocumentHasBeenArchived { get { return "The document of this order has been archived."; } }
        public static string PrintJobTicket { get { return "Print job ticket"; } }
        /// <summary>
        /// The placeholder is {number}, not an index, so string.Format rejects it with a
        /// FormatException. It must be filled by text replacement instead: for example,
        /// Replace("{number}", "10") gives "Showing the first 10 pages only".
        /// </summary>
        public static string ShowingFirstPagesOnly { get { return "Showing the first {number} pages only"; } }
        public static string SupportedDocumentTypes { get { return "Supported document types"; } }
        public static string ErrorCreatingDriver { get { return "The printer driver package could not be created."; } }
        public static string InvalidAccountCode { get { return "The account code is not valid."; } }
        public static string ConnectionString { get { return "Connection string"; } }
        public static string SelectQueryLabel { get { return "Select query"; } }
        public static string UnableToFindUserDetails { get { return "Unable to find your details."; } }
        public static string ClearJobticket { get { return "Clear job ticket"; } }
        public static string EditJobTicket { get { return "Edit job ticket"; } }
        public static string ErrorPlacingOrder { get { return "There was an error placing this order."; } }
    }
}
