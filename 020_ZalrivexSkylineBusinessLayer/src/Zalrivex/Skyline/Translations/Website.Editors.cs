/*
 * English texts for the Chili publisher pages, the colour analysis and the address page. Each is a
 * read-only static property whose getter returns a fixed literal. The class is partial, so these
 * members join the other Website parts as one class. No state is shared, so the members may be
 * read in any order.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the Chili publisher pages, the colour analysis and the address page (English).
    /// </summary>
    public partial class Website
    {
        public static string LinkChilitoPortal { get { return "Link a Chili environment to each portal."; } }
        public static string ChiliSaveDocumentErrorMessage { get { return "Please save the document before continuing."; } }
        public static string Select { get { return "Select"; } }
        public static string SavedOk { get { return "Saved."; } }
        public static string SelectWorkspace { get { return "Please select a workspace."; } }
        public static string SelectViewSetting { get { return "Please select a view setting."; } }
        public static string SelectPdfSetting { get { return "Please select a PDF export setting."; } }
        public static string FolderSubTitle { get { return "Sub title"; } }
        public static string FolderSpecialOfferText { get { return "Special offer text"; } }
        public static string FolderSpecialOfferEnabled { get { return "Special offer"; } }
        public static string FolderRquiresTitle { get { return "The folder needs a title."; } }
        public static string Description { get { return "Description"; } }
        public static string BackgroundColour { get { return "Background colour"; } }
        /// <summary>
        /// Returns the same text as ConversionStageColourAnalysis, but the two are separate
        /// literals, so editing one leaves the other unchanged.
        /// </summary>
        public static string ColourAnalysis { get { return "Colour analysis"; } }
        public static string PagesWithColour { get { return "Pages with colour"; } }
        public static string MonochromePages { get { return "Monochrome pages"; } }
        public static string Monochrome { get { return "Monochrome"; } }
        /// <summary>
        /// Same value as SelectColour. The two properties share no source, so a wording change must
        /// be made in both if they are to keep matching.
        /// </summary>
        public static string Colour { get { return "Colour"; } }
        public static string Analysis { get { return "Analysis"; } }
        public static string NoDeliveryAddressAvailable { get { return "No delivery address is available."; } }
        public static string ValidationSummaryHeader { get { return "Please correct the following:"; } }
    }
}
