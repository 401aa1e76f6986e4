/*
 * Supplies the English wording for e-mails tied to admin actions, as read-only static properties
 * that each return a fixed literal, so nothing here holds state. The texts come in groups: a bare
 * label naming the e-mail and its recipient, a Subject, and an HTML body. Bodies carry either
 * named tokens in braces or numbered {0}-style slots, and the code that sends the e-mail has to
 * fill them in, since these properties return them unchanged.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the e-mails the admin pages send or offer as defaults (English).
    /// </summary>
    public partial class Emails
    {
        public static string TestEmailSubject { get { return "Test e-mail"; } }
        /// <summary>
        /// {PortalURL} is a named token, not a composite-format slot, so string.Format would throw
        /// FormatException on this text; it has to be replaced by name.
        /// </summary>
        public static string TestEmailBody { get { return "<p>This is a test e-mail from {PortalURL}.</p>"; } }
        public static string OrderApprovedSubject { get { return "Your order has been approved"; } }
        public static string OrderApprovedEmail { get { return "<p>Your order {OrderId} has been approved.</p>"; } }
        public static string OrderDeclinedSubject { get { return "Your order has been declined"; } }
        public static string OrderDeclinedEmail { get { return "<p>Your order {OrderId} has been declined.</p>"; } }
        public static string CustomerNewQuote { get { return "Quote ready (to the customer)"; } }
        public static string CustomerNewQuoteSubject { get { return "Your quote is ready"; } }
        public static string CustomerNewQuoteEmail { get { return "<p>The quote you requested has been completed. Please sign in to view your quote and place your order.</p>"; } }
        public static string GoToPageToChangePassword { get { return "Change password link"; } }
        public static string GoToPageToChangePasswordSubject { get { return "Reset your password"; } }
        /// <summary>
        /// The link token follows the closing paragraph tag, so the link is placed after the
        /// sentence rather than inside it.
        /// </summary>
        public static string GoToPageToChangePasswordEmail { get { return "<p>Please follow this link to set a new password:</p>{ChangePasswordLink}"; } }
        public static string OrderApproved { get { return "Order approved"; } }
        public static string OrderDeclined { get { return "Order declined"; } }
        public static string PasswordChanged { get { return "Password changed"; } }
        public static string NewQuoteRequests { get { return "New quote request (to the managers)"; } }
        public static string NewQuoteRequestSubject { get { return "An order is waiting for a quote"; } }
        public static string NewQuoteRequestEmail { get { return "<p>An order is waiting for a quote:</p>{QuoteLink}"; } }
        public static string EmailWhenPriceisZero { get { return "Product without a price ordered (to the managers)"; } }
        /// <summary>
        /// These are numbered slots filled in argument order: string.Format(NoPriceSetEmail,
        /// "1001", "Flyer", "user1") reads order 1001, product Flyer, ordered by user1, so the
        /// arguments must stay in the order order, product, user.
        /// </summary>
        public static string NoPriceSetEmail { get { return "<p>Order {0} holds the product {1}, which has no price, ordered by {2}.</p>"; } }
        public static string EmailToUserWhenSetInactive { get { return "Account switched off (to the user)"; } }
        public static string EmailToUserWhenSetActive { get { return "Account switched on (to the user)"; } }
        public static string EmailToAdminWhenUserRegisters { get { return "New registration (to the administrators)"; } }
        public static string EmailToNewUsers { get { return "Welcome (to newly registered users)"; } }
        public static string ValidateNewUser { get { return "Account activation link (to new users)"; } }
        public static string NoContentOrSubjectError { get { return "Please enter a subject or a message."; } }
        /// <summary>
        /// Ends with a colon, so the list of required placeholders is meant to follow it.
        /// </summary>
        public static string EmailMustContainFollowingPlaceholders { get { return "The e-mail must contain the following placeholders:"; } }
    }
}
