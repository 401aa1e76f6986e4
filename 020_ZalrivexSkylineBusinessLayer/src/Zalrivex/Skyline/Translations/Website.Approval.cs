/*
 * Holds most of the storefront wording for the approval pages, plus field labels for customer and
 * finishing details and the texts of the register page, all as static properties of the partial
 * Website class that return fixed English literals. Several texts are fragments meant to be joined
 * to a number or a list, and some carry named tokens in braces that are replaced by name. Each
 * name must stay unique across every Website file; FrontCover and BackCover here do not clash with
 * the same names in Reports, which is a separate class.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the storefront's approval, register and account pages (English).
    /// </summary>
    public partial class Website
    {
        public static string AccountCodeDescription { get { return "Account description"; } }
        public static string AccountCodeName { get { return "Account name"; } }
        public static string AllocatedToApprover { get { return "Allocated to approver"; } }
        public static string AllocatedUsers { get { return "Allocated users"; } }
        public static string AppovalEmailNotSent { get { return "The e-mail to the user could not be sent."; } }
        public static string ApprovalEmptyText { get { return "Please enter a reason for your decision"; } }
        public static string ApprovalExemptUsers { get { return "Users exempt from approval"; } }
        public static string ApprovalStatus { get { return "Approval status"; } }
        public static string Approvers { get { return "Approvers"; } }
        /// <summary>
        /// Ends with a colon, so the names of the approvers concerned are meant to be listed after
        /// it.
        /// </summary>
        public static string ApproversCannotApproveThemselves { get { return "Approvers cannot approve their own orders:"; } }
        public static string AssignUsersToApprovers { get { return "Assign users to approvers"; } }
        /// <summary>
        /// Has the same text as Reports.BackCover, but the two are separate properties, so changing
        /// one leaves the other as it was.
        /// </summary>
        public static string BackCover { get { return "Back cover"; } }
        public static string Binding { get { return "Binding"; } }
        public static string ChangeNotes { get { return "Change notes"; } }
        public static string City { get { return "City"; } }
        public static string CustomerDetails { get { return "Customer details"; } }
        public static string DeliveryMethod { get { return "Delivery method"; } }
        public static string Details { get { return "Details"; } }
        /// <summary>
        /// Singular and plural fragments in lower case and without a number, meant to follow a
        /// count: "1 document ordered", "3 documents ordered".
        /// </summary>
        public static string DocumentOrdered { get { return "document ordered"; } }
        public static string DocumentsOrdered { get { return "documents ordered"; } }
        public static string DownloadInstallPM { get { return "Download and install the Product Manager"; } }
        public static string DownloadInstallPS { get { return "Download and install the PrintStation"; } }
        public static string DownloadInstallSkylineDriver { get { return "Download and install the printer driver"; } }
        public static string EmailAddress { get { return "E-mail address"; } }
        public static string Error { get { return "Error"; } }
        public static string FamilyName { get { return "Family name"; } }
        public static string FirstName { get { return "First name"; } }
        public static string Folding { get { return "Folding"; } }
        public static string FrontCover { get { return "Front cover"; } }
        public static string HideAllocatedUsers { get { return "Hide allocated users"; } }
        public static string History { get { return "History"; } }
        public static string HolePunchin { get { return "Hole punching"; } }
        public static string NamePrefix { get { return "Title"; } }
        public static string NoOrdersApproval { get { return "There are no orders waiting for your approval"; } }
        /// <summary>
        /// Also a lower-case fragment that follows a number, as in "4 orders need your approval";
        /// NoOrdersApproval covers the zero case as a whole sentence.
        /// </summary>
        public static string OrdersNeedApproval { get { return "orders need your approval"; } }
        public static string OrdersNeedingApproval { get { return "Orders needing approval"; } }
        public static string OrganisationName { get { return "Organisation"; } }
        public static string Overview { get { return "Overview"; } }
        public static string PhoneNumber { get { return "Phone number"; } }
        public static string PleaseEnterReasonForApprovalOrRejection { get { return "Please enter a reason for approving or rejecting this order"; } }
        public static string PostCode { get { return "Post code"; } }
        public static string Price { get { return "Price"; } }
        /// <summary>
        /// Shown when an order cannot be locked for the current approver; ApprovalRecordLocked
        /// below names who holds the lock and since when.
        /// </summary>
        public static string ProblemExclusiveAccess { get { return "This order could not be locked for you; another approver may be working on it"; } }
        public static string ProductName { get { return "Product"; } }
        public static string Region { get { return "Region"; } }
        public static string Save { get { return "Save"; } }
        public static string Scaling { get { return "Scaling"; } }
        public static string SelectMoreThanOneDocToConcat { get { return "Please select more than one document to merge"; } }
        public static string SelectNextApprover { get { return "Select the next approver"; } }
        public static string SelectUsers { get { return "Select users"; } }
        public static string SelectedJobAlreadyProcessed { get { return "The selected order has already been processed"; } }
        public static string Stapling { get { return "Stapling"; } }
        public static string Street { get { return "Street"; } }
        public static string UserNotes { get { return "User notes"; } }
        /// <summary>
        /// Covers a single order, while UsersOrdersNeedApprover carries the count itself through
        /// {number}, for example "5 orders are waiting for approval but their users have no
        /// approver".
        /// </summary>
        public static string UserOrderNeedsApprover { get { return "An order is waiting for approval but its user has no approver"; } }
        public static string UsersCannotBeAllocatedToLevel2Approver { get { return "Users cannot be allocated to a level 2 approver"; } }
        public static string UsersNotAllocatedToApprover { get { return "Users not allocated to this approver"; } }
        public static string UsersOrdersNeedApprover { get { return "{number} orders are waiting for approval but their users have no approver"; } }
        public static string YouMustSelectAtLeastOneApprover { get { return "You must select at least one approver"; } }
        /// <summary>
        /// Holds four named tokens, and each must be replaced by name; any token left unreplaced
        /// shows its braces to the user, and string.Format would throw FormatException because
        /// these are not numbered slots.
        /// </summary>
        public static string RefundOrder { get { return "Orders with the status {OrderPlaced} or {AwaitingPaperOriginals} can be refunded, except the {delivery} and {priority} charges."; } }
        public static string PaperCopiesMissingDetails { get { return "Please enter the document name and the number of pages"; } }
        public static string PaperCopiesNoPermission { get { return "You are not permitted to order from paper originals"; } }
        public static string NewDocumentName { get { return "New document name"; } }
        public static string Cancel { get { return "Cancel"; } }
        /// <summary>
        /// {username} and {lockDateTime} are filled by name; the date's display format is set by
        /// whatever code does the substitution, not here.
        /// </summary>
        public static string ApprovalRecordLocked { get { return "This order is locked by {username} since {lockDateTime}"; } }

        // the register page (007 Register.aspx)
        public static string ReadTermsOfUse { get { return "I have read and accept the terms of use"; } }
        /// <summary>
        /// Labels and validation messages of the register page; the three Required messages and
        /// EmailNotValid each match one field check, and TermsOfUseNotAccepted matches the
        /// ReadTermsOfUse checkbox.
        /// </summary>
        public static string CreateUser { get { return "Create user"; } }
        public static string ConfirmPasswordCompareErrorMessage { get { return "The password and confirmation password must match."; } }
        public static string DuplicateUserNameErrorMessage { get { return "Please enter a different user name."; } }
        public static string UsernameRequired { get { return "User name is required."; } }
        public static string PasswordRequired { get { return "Password is required."; } }
        public static string EmailRequired { get { return "E-mail is required."; } }
        public static string EmailNotValid { get { return "Please enter a valid e-mail address."; } }
        public static string TermsOfUseNotAccepted { get { return "You must accept the terms of use."; } }
    }
}
