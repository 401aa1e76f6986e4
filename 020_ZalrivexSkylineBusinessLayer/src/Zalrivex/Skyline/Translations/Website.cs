/*
 * English texts for the storefront, admin, conversion queue, colour analysis and license pages.
 * Each is a read-only static property whose getter returns a fixed literal, with no fields and no
 * shared state, so members can be read in any order. The class is partial, and all Website parts
 * compile into one type, so a name used here cannot be declared again in another part. A few texts
 * hold a {0} format item and need string.Format before display; the rest are shown as returned.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the web site (English).
    /// </summary>
    public partial class Website
    {
        public static string ClassicView { get { return "Classic view"; } }
        /// <summary>
        /// The text names PDF as the only editable type; it is a message only and makes no check of
        /// its own.
        /// </summary>
        public static string EditFileError { get { return "Only PDF documents can be edited"; } }
        public static string NoDocumentSelected { get { return "No document selected"; } }
        public static string NoDocumentsFound { get { return "No documents found"; } }
        public static string Proceed { get { return "Proceed"; } }
        public static string ReviewDocument { get { return "Please review your document before you place the order."; } }
        public static string PlaceOrder { get { return "Place order"; } }
        public static string DocumentPreview { get { return "Document preview"; } }
        public static string CloseThisWindow { get { return "Close this window"; } }
        public static string ContinueWithOrder { get { return "Continue with your order"; } }
        /// <summary>
        /// Close and CloseThisWindow are separate literals, so changing the wording of one leaves
        /// the other as it is.
        /// </summary>
        public static string Close { get { return "Close"; } }
        public static string MinorError { get { return "A minor error has occurred. Please try again."; } }
        public static string AddandRenewLicense { get { return "Add and renew the license"; } }
        public static string AddEditTabs { get { return "Add and edit the menu tabs"; } }
        public static string AddNewPortal { get { return "Add new portal"; } }
        public static string AddSelectedRoles { get { return "Add selected roles"; } }
        public static string AddSelectedUsers { get { return "Add selected users"; } }
        public static string AddToBasket { get { return "Add to basket"; } }
        /// <summary>
        /// Admin entries here mostly come as a short title paired with a longer sentence whose name
        /// ends in Des, such as AdminAccounts and AdminAccountsDes. Each of the two is its own
        /// literal. Some Des texts, for example AdminConfigurationDes and AdminPortalsDes, have no
        /// title property in Website.
        /// </summary>
        public static string AdminAccounts { get { return "Accounts"; } }
        public static string AdminAccountsDes { get { return "Add and edit account codes"; } }
        public static string AdminConfigurationDes { get { return "Edit the default configuration"; } }
        /// <summary>
        /// Same text as ConversionLegendHeader, held as a separate literal, so the two can drift
        /// apart if only one is edited.
        /// </summary>
        public static string AdminConversionQueue { get { return "Conversion queue"; } }
        public static string AdminConversionQueueDes { get { return "View the documents waiting for conversion"; } }
        public static string AdminCustomPages { get { return "Custom pages"; } }
        public static string AdminCustomPagesDes { get { return "Add and edit custom pages"; } }
        public static string AdminEmail { get { return "Admin e-mail"; } }
        public static string AdminEmailSettingsDes { get { return "Edit the e-mail settings"; } }
        public static string AdminExternalAccounts { get { return "External accounts"; } }
        public static string AdminExternalAccountsDes { get { return "Add and edit external account sources"; } }
        public static string AdminManagePrintStation { get { return "Manage PrintStations"; } }
        public static string AdminOrderNumbers { get { return "Order numbers"; } }
        public static string AdminOrderNumbersDes { get { return "Set the last order number"; } }
        public static string AdminOrderStatuses { get { return "Order statuses"; } }
        public static string AdminOrderStatusesDes { get { return "Add and edit order statuses"; } }
        public static string AdminPassword { get { return "Admin password"; } }
        public static string AdminPaymentProvider { get { return "Payment provider"; } }
        public static string AdminPaymentProviderDes { get { return "Choose the payment provider and pricing mode"; } }
        public static string AdminPortalConfiguration { get { return "Portal configuration"; } }
        public static string AdminPortalConfigurationDes { get { return "Edit the configuration of one portal"; } }
        public static string AdminPortalExternalAccounts { get { return "Portal external account"; } }
        public static string AdminPortalExternalAccountsDes { get { return "Choose the external account source of this portal"; } }
        public static string AdminPortalsDes { get { return "Add, edit and delete portals"; } }
        public static string AdminPortalThemes { get { return "Portal themes"; } }
        public static string AdminPortalThemesDes { get { return "Choose the theme of each portal"; } }
        public static string AdminRolesDes { get { return "Add and remove roles"; } }
        public static string AdminSelectAddressForm { get { return "Address form"; } }
        public static string AdminSelectAddressFormDes { get { return "Choose the delivery address form"; } }
        public static string AdminSelectedCustomPages { get { return "Selected custom pages"; } }
        public static string AdminSelectedCustomPagesDes { get { return "Choose the custom pages shown in the menu"; } }
        /// <summary>
        /// Both this title and AdminSelectPriorityFormDes speak of delivery types; the value, not
        /// the name, is what users read.
        /// </summary>
        public static string AdminSelectPriorityForm { get { return "Delivery types"; } }
        public static string AdminSelectPriorityFormDes { get { return "Choose the delivery types"; } }
        public static string AdminSelectProducts { get { return "Select products"; } }
        public static string AdminSelectProductsDes { get { return "Choose the products of this portal"; } }
        public static string AdminSkylineDriverSettings { get { return "Skyline driver settings"; } }
        public static string AdminSkylineDriverSettingsDes { get { return "Build the Skyline Cloud Printer driver package"; } }
        public static string AdminUserName { get { return "Admin user name"; } }
        public static string AdminUsersDes { get { return "Add, edit and remove users"; } }
        public static string AdminWebsitesDes { get { return "Add and delete the websites of a portal"; } }
        public static string AllocateAccountsToUsers { get { return "Allocate accounts to users"; } }
        /// <summary>
        /// AllPagesContainSomeColour, OnePageContainsColour and MonochromeDocument are complete
        /// statements of a colour analysis result, with a capital letter and no count to fill in.
        /// </summary>
        public static string AllPagesContainSomeColour { get { return "All pages contain some colour"; } }
        public static string Analyse { get { return "Analyse"; } }
        public static string ApplyLookAndFeelFrom { get { return "Apply look and feel from"; } }
        public static string ApprovalOptions { get { return "Approval options"; } }
        public static string ApprovalUsers { get { return "Approval users"; } }
        public static string ApprovalUsersDesc { get { return "Choose the users who approve orders"; } }
        public static string Approve { get { return "Approve"; } }
        public static string AprovalOptionsDesc { get { return "Choose how orders are approved"; } }
        public static string AutoDeleteDate { get { return "Auto delete date"; } }
        /// <summary>
        /// BookView, CatalogView, ClassicView, DetailsView, ListView and ThumbsView are separate
        /// labels; nothing in Website ties them to a list of view modes.
        /// </summary>
        public static string BookView { get { return "Book view"; } }
        public static string BrowseText { get { return "Browse"; } }
        public static string BusinessStationaryMustPreview { get { return "Business stationery must be previewed before it can be ordered."; } }
        public static string CatalogView { get { return "Catalogue view"; } }
        public static string Colours { get { return "Colours"; } }
        public static string ConfirmPassword { get { return "Confirm password"; } }
        public static string ConversionLegendDetails { get { return "Your documents are being converted; they appear in your library when the conversion is complete."; } }
        public static string ConversionLegendHeader { get { return "Conversion queue"; } }
        /// <summary>
        /// Same text as the ColourAnalysis label, held as an independent literal.
        /// </summary>
        public static string ConversionStageColourAnalysis { get { return "Colour analysis"; } }
        public static string ConversionStageComplete { get { return "Complete"; } }
        public static string ConversionStageCreatingPdf { get { return "Creating PDF"; } }
        public static string ConversionStageCreatingThumbnails { get { return "Creating thumbnails"; } }
        public static string ConversionStageError { get { return "Error"; } }
        public static string ConversionStageFinalizing { get { return "Finalizing"; } }
        public static string ConversionStageQueued { get { return "Queued"; } }
        /// <summary>
        /// A single fixed literal that lists Queued, Creating PDF, Creating thumbnails, Finalizing
        /// and Complete in that order. It omits the Colour analysis and Error stage texts, and
        /// because it is not built from the stage properties, editing any of them leaves this list
        /// unchanged.
        /// </summary>
        public static string ConversionStages { get { return "Queued, Creating PDF, Creating thumbnails, Finalizing, Complete"; } }
        public static string CopySelected { get { return "Copy selected"; } }
        public static string DeleteSelected { get { return "Delete selected"; } }
        public static string DetailsView { get { return "Details view"; } }
        /// <summary>
        /// The singular form writes the number 1 into its literal and has no placeholder. The
        /// plural form below takes the count through {0}: for example,
        /// string.Format(DocumentsInConversionQueue, 3) gives "3 documents in the conversion
        /// queue".
        /// </summary>
        public static string DocumentInConversionQueue { get { return "1 document in the conversion queue"; } }
        public static string DocumentsInConversionQueue { get { return "{0} documents in the conversion queue"; } }
        public static string Download { get { return "Download"; } }
        public static string EditHtml { get { return "Edit HTML"; } }
        public static string EditPDF { get { return "Edit PDF"; } }
        public static string EditUploadedDocumentTypes { get { return "Edit the document types users may upload"; } }
        public static string EditWebsiteLanguages { get { return "Edit the languages of the website"; } }
        public static string EmailSettings { get { return "E-mail settings"; } }
        public static string EnterAccountCode { get { return "Enter account code"; } }
        public static string ExpiryDate { get { return "Expiry date"; } }
        public static string Global { get { return "Global"; } }
        /// <summary>
        /// The message states that HTTPS cannot be activated for a portal with more than one
        /// website; the property only supplies the text.
        /// </summary>
        public static string HTTPScannotbeactivated { get { return "HTTPS cannot be activated for a portal with more than one website."; } }
        public static string IdentifyColour { get { return "Identify colour"; } }
        public static string InvalidSerialNumbers { get { return "The serial number is not valid."; } }
        public static string LibrariesAndCatalogues { get { return "Libraries and catalogues"; } }
        public static string LibraryName { get { return "Library"; } }
        public static string LicenseActivated { get { return "License activated"; } }
        /// <summary>
        /// The license texts carry no placeholders, so none of them names the date, file, IP
        /// address or number involved; any such detail must be shown beside the message.
        /// </summary>
        public static string LicenseActivationDate { get { return "The license activation date is not valid."; } }
        public static string LicenseFileDoesntExist { get { return "The license file does not exist."; } }
        public static string LicenseIpError { get { return "The license is not valid for the IP address of this server."; } }
        public static string LicenseNotActivated { get { return "The license has not been activated."; } }
        public static string LicenseNotValid { get { return "The license is not valid."; } }
        public static string LicenseNumberEmpty { get { return "The license number is empty."; } }
        public static string LicenseSettings { get { return "License settings"; } }
        public static string ListView { get { return "List view"; } }
        /// <summary>
        /// Has no trailing colon or space and no placeholder, so a user name shown after it needs
        /// its own separator, for example LoggedInAs + " " + name.
        /// </summary>
        public static string LoggedInAs { get { return "Logged in as"; } }
        public static string LogoutText { get { return "Log out"; } }
        public static string MonochromeDocument { get { return "Monochrome document"; } }
        public static string MoveSelected { get { return "Move selected"; } }
        /// <summary>
        /// MustChooseAutoDeleteDate and MustChooseExpiryDate are the required-field messages for
        /// the labels AutoDeleteDate and ExpiryDate. They are full sentences ending in a full stop,
        /// while the labels are not.
        /// </summary>
        public static string MustChooseAutoDeleteDate { get { return "You must choose an auto delete date."; } }
        public static string MustChooseExpiryDate { get { return "You must choose an expiry date."; } }
        public static string MyLibrary { get { return "My Library"; } }
        public static string NewDocumentsAvailable { get { return "New documents are available"; } }
        public static string NewThumbnailsAvailable { get { return "New thumbnails are available"; } }
        public static string NotLicenseActivated { get { return "License not activated"; } }
        public static string OnePageContainsColour { get { return "One page contains colour"; } }
        public static string OrderThisDocument { get { return "Order this document"; } }
        /// <summary>
        /// PageContainsSomeColour and PagesContainSomeColour start in lower case and hold no count
        /// or placeholder, so any number must be placed before them. For example, "3 " +
        /// PagesContainSomeColour gives "3 pages contain some colour".
        /// </summary>
        public static string PageContainsSomeColour { get { return "page contains some colour"; } }
        public static string PagesContainSomeColour { get { return "pages contain some colour"; } }
        public static string PasswordExpired { get { return "Your password has expired."; } }
        public static string PDFNotFound { get { return "The PDF file could not be found."; } }
        /// <summary>
        /// The limit of 20 is written into the literal, not taken from any setting, so the message
        /// keeps saying 20 even if the allowed length of portal names changes.
        /// </summary>
        public static string PortalNameTooLong { get { return "The portal name may have at most 20 characters."; } }
        public static string PortalOrURLAlreadyExists { get { return "The portal or URL already exists."; } }
        public static string PortalSelector { get { return "Portal"; } }
        public static string PortalSpecific { get { return "Portal specific"; } }
        /// <summary>
        /// The value ends with a space, so text appended directly, such as a count, follows after
        /// that space: "Portals used " + "4" gives "Portals used 4".
        /// </summary>
        public static string PortalsUsed { get { return "Portals used "; } }
        public static string Reject { get { return "Reject"; } }
        public static string Reset { get { return "Reset"; } }
        public static string ResetSkyline { get { return "Reset Skyline"; } }
        public static string Search { get { return "Search"; } }
        public static string SelectMoreDocuments { get { return "Please select one or more documents"; } }
        public static string SerialNumber { get { return "Serial number"; } }
        public static string Tabs { get { return "Tabs"; } }
        public static string Themes { get { return "Themes"; } }
        /// <summary>
        /// Takes the count through {0}; for example, string.Format with 12 gives "12 thumbnails in
        /// the conversion queue". No singular form of this text is defined in Website.
        /// </summary>
        public static string ThumbnailsInConversionQueue { get { return "{0} thumbnails in the conversion queue"; } }
        public static string ThumbsView { get { return "Thumbnails view"; } }
        public static string TrialActive { get { return "Your trial licence is active."; } }
        public static string TrialExpired { get { return "Your trial licence has expired."; } }
        public static string UploadedDocumentTypes { get { return "Uploaded document types"; } }
        public static string UserAccounts { get { return "User accounts"; } }
        public static string UserIsInactive { get { return "This user is inactive"; } }
        public static string Validate { get { return "Validate"; } }
        public static string WebsiteLanguages { get { return "Website languages"; } }
        /// <summary>
        /// The text names no expected format, so a page that needs a particular date form must show
        /// that form separately.
        /// </summary>
        public static string WrongDateFrmat { get { return "The date is not in a valid format."; } }
        public static string YourPaymentProviderhasbeenchanged { get { return "Your payment provider has been changed."; } }
    }
}
