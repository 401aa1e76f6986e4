/*
 * Supplies the site's general English captions as read-only static properties of the partial
 * Common class, read by name wherever a label is needed; each getter returns the same fixed
 * literal, so editing a text here changes it everywhere that property is read.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Common texts of the web site (English).
    /// </summary>
    public partial class Common
    {
        /// <summary>
        /// These captions are plain literals with no lookup by culture, so every caller gets
        /// English whatever the language of the request.
        /// </summary>
        public static string Account { get { return "Account"; } }
        public static string Address { get { return "Address"; } }
        public static string Admin { get { return "Admin"; } }
        public static string Back { get { return "Back"; } }
        public static string Basket { get { return "Basket"; } }
        public static string Configuration { get { return "Configuration"; } }
        public static string Confirm { get { return "Confirm"; } }
        public static string Content { get { return "Content"; } }
        public static string Created { get { return "Created"; } }
        public static string Date { get { return "Date"; } }
        public static string DefaultConfiguration { get { return "Default configuration"; } }
        public static string Delivery { get { return "Delivery"; } }
        public static string DocumentName { get { return "Document name"; } }
        public static string DocumentType { get { return "Document type"; } }
        public static string DownloadPdf { get { return "Download PDF"; } }
        public static string Downloads { get { return "Downloads"; } }
        public static string Edit { get { return "Edit"; } }
        public static string Error { get { return "Error"; } }
        public static string Expires { get { return "Expires"; } }
        public static string FileName { get { return "File name"; } }
        /// <summary>
        /// A composite format string with two placeholders, for string.Format: formatting it with 3
        /// and 10 gives "Page 3 of 10", and passing fewer than two arguments makes string.Format
        /// throw a FormatException.
        /// </summary>
        public static string GridPagerFormat { get { return "Page {0} of {1}"; } }
        public static string Management { get { return "Management"; } }
        public static string None { get { return "None"; } }
        public static string NoRecordsToDisplay { get { return "No records to display"; } }
        public static string NumberOfPages { get { return "Number of pages"; } }
        /// <summary>
        /// Shares its name with the Order data class in Zalrivex.Skyline.Objects, but returns only
        /// this caption.
        /// </summary>
        public static string Order { get { return "Order"; } }
        public static string Orders { get { return "Orders"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Pages { get { return "Pages"; } }
        public static string Payment { get { return "Payment"; } }
        public static string Portal { get { return "Portal"; } }
        public static string PortalName { get { return "Portal name"; } }
        /// <summary>
        /// Shares its name with the Portals data class in Zalrivex.Skyline.Objects, but returns
        /// only this caption.
        /// </summary>
        public static string Portals { get { return "Portals"; } }
        public static string PortalURL { get { return "Portal URL"; } }
        public static string Position { get { return "Position"; } }
        public static string Preferences { get { return "Preferences"; } }
        public static string PreviewDocument { get { return "Preview document"; } }
        public static string Priority { get { return "Priority"; } }
        public static string Proceed { get { return "Proceed"; } }
        public static string ProductOptions { get { return "Product options"; } }
        public static string Products { get { return "Products"; } }
        public static string Roles { get { return "Roles"; } }
        public static string Save { get { return "Save"; } }
        public static string Search { get { return "Search"; } }
        public static string Select { get { return "Select"; } }
        public static string SelectAll { get { return "Select all"; } }
        public static string Shipping { get { return "Shipping"; } }
        public static string Size { get { return "Size"; } }
        public static string Submit { get { return "Submit"; } }
        public static string SupportedFileFormats { get { return "Supported file formats"; } }
        public static string Users { get { return "Users"; } }
        /// <summary>
        /// Callers reference this property by its exact name, so renaming it breaks each one of
        /// them at compile time.
        /// </summary>
        public static string VewBasket { get { return "View Basket"; } }
        public static string Websites { get { return "Websites"; } }
    }
}
