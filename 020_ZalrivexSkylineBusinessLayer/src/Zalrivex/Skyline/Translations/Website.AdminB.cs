/*
 * Adds to the partial Website class the wording of the admin pages for new users, the e-mail
 * template, custom e-mail settings, order approval and template permissions. Most of these are
 * labels or status messages. A few are default e-mail subjects and HTML bodies with named tokens
 * in braces, which the sending code replaces before an e-mail goes out.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the admin pages of users, e-mails, approval and template permissions (English).
    /// </summary>
    public partial class Website
    {
        public static string EmailSentToNewUser { get { return "An e-mail with the sign-in details has been sent to the new user."; } }
        public static string EmailNotSentToNewUser { get { return "The e-mail to the new user could not be sent."; } }
        /// <summary>
        /// Reports a partial success: the quote is kept even though the e-mail step failed, so it
        /// is worded differently from a plain send failure.
        /// </summary>
        public static string QuoteEmailNotSent { get { return "The quote has been saved, but the e-mail to the customer could not be sent."; } }
        public static string EmailTemplate { get { return "E-mail template"; } }
        public static string ShowEmailTemplate { get { return "Show e-mail template"; } }
        public static string HideEmailTemplate { get { return "Hide e-mail template"; } }
        /// <summary>
        /// Describes the wrapping that the template page relies on: one frame, with each message
        /// inserted where the placeholder stands; EmailTemplatePlaceHolderMissingError is the
        /// message for the case where that placeholder is absent.
        /// </summary>
        public static string EmailTemplateDescription { get { return "The frame every e-mail is sent in; the message goes where the placeholder stands."; } }
        public static string Placeholder { get { return "Placeholder"; } }
        public static string EmailTemplatePlaceHolderMissingError { get { return "The e-mail template must contain the placeholder."; } }
        public static string SetupCustomEmails { get { return "Set up custom e-mails"; } }
        public static string SwitchToDefaultSetting { get { return "Use the default settings"; } }
        public static string SwitchToPortalSpecificSettings { get { return "Use settings of this portal"; } }
        public static string Emailsettingshasbeensaved { get { return "The e-mail settings have been saved."; } }
        public static string OrderApprovalSettings { get { return "Order approval settings"; } }
        /// <summary>
        /// The labels from here to ApproversHaveToFillNotes each word one thing that approvers may
        /// do or must do.
        /// </summary>
        public static string ApprovalRequired { get { return "Orders need approval"; } }
        public static string ApprovalSettings { get { return "Approval settings"; } }
        public static string ApproversSelectOwnUsers { get { return "Approvers select their own users"; } }
        public static string ApproversEditPrintingDetails { get { return "Approvers may edit printing details"; } }
        public static string ApproversEditAccount { get { return "Approvers may edit the account"; } }
        public static string ApproversRecalculatePrice { get { return "Approvers may recalculate the price"; } }
        public static string ApproversEditCustomerDetails { get { return "Approvers may edit customer details"; } }
        public static string ApproversDownloadPdf { get { return "Approvers may download the PDF"; } }
        public static string ApproversHaveToFillNotes { get { return "Approvers have to fill in approval notes"; } }
        public static string MessageAboveApprovalNotes { get { return "Message above the approval notes"; } }
        public static string Message { get { return "Message"; } }
        public static string ApprovalEmails { get { return "Approval e-mails"; } }
        public static string Subject { get { return "Subject"; } }
        public static string EmailToUsersApproved { get { return "E-mail to users when their order is approved"; } }
        public static string EmailToUsersDeclined { get { return "E-mail to users when their order is declined"; } }
        public static string EmailToApprovers { get { return "E-mail to approvers"; } }
        public static string ApprovalLink { get { return "Approval link"; } }
        public static string MessageToUsers { get { return "Message to users"; } }
        public static string MessageDisplayedToUsers { get { return "Message displayed to users when their order is sent for approval"; } }
        public static string OrderSentToApprovers { get { return "Your order has been sent for approval."; } }
        public static string NoApproverAllocatedSubject { get { return "No approver allocated"; } }
        /// <summary>
        /// Default body for an order whose user has no approver; {username} is a named token, so it
        /// must be replaced by name rather than through string.Format, which would throw on it.
        /// </summary>
        public static string NoApproverAllocatedMessage { get { return "<p>User {username} placed an order, but no approver is allocated to them.</p>"; } }
        public static string SystemEmailDefaultSubject13 { get { return "Please activate your account"; } }
        /// <summary>
        /// Pairs with SystemEmailDefaultSubject13 through the shared suffix, which callers must use
        /// exactly; {portalUrl} and {activateButton} are replaced by name, and the button token
        /// comes after the paragraph, so the button follows the text.
        /// </summary>
        public static string SystemEmailDefaultText13 { get { return "<p>Welcome to {portalUrl}. Please activate your account with the button below.</p>{activateButton}"; } }
        /// <summary>
        /// TemplatesMustBeAssigned and AllUsersSeeAllTemplates word the two opposite choices for
        /// who sees the templates.
        /// </summary>
        public static string TemplatesMustBeAssigned { get { return "Templates must be assigned to users or roles"; } }
        public static string AllUsersSeeAllTemplates { get { return "All users see all templates"; } }
        public static string TemplatePermissions { get { return "Template permissions"; } }
        public static string Templates { get { return "Templates"; } }
        public static string Folders { get { return "Folders"; } }
    }
}
