/*
 * Adds the storefront basket and checkout wording to the partial Website class: validation and
 * problem messages, button labels, payment outcome messages and confirmation texts, each a static
 * property that returns a fixed English literal.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the storefront's basket and checkout pages (English).
    /// </summary>
    public partial class Website
    {
        public static string EditProblem { get { return "There was a problem editing this item."; } }
        public static string PricingNotSet { get { return "Pricing has not been set up for this product."; } }
        /// <summary>
        /// Worded for the rule that a quantity of 0 or less is refused, so 1 is the smallest
        /// quantity this text allows.
        /// </summary>
        public static string BasketQuantityZeroError { get { return "The quantity must be more than 0."; } }
        /// <summary>
        /// A lower-case fragment with no subject, meant to follow the name of whatever has not been
        /// set up.
        /// </summary>
        public static string HasNotBeenSetUp { get { return "has not been set up"; } }
        public static string YourShoppingBasketIsEmpty { get { return "Your shopping basket is empty."; } }
        public static string RecalculatePrice { get { return "Recalculate price"; } }
        public static string Delete { get { return "Delete"; } }
        /// <summary>
        /// documentName stands here as a bare word, not in braces, so any substitution has to
        /// target exactly that text.
        /// </summary>
        public static string OrderingProblem { get { return "There was a problem ordering documentName. Please try ordering it again."; } }
        public static string EmptyBasket { get { return "Your basket is empty."; } }
        public static string SaveDeliveryAddress { get { return "Save this delivery address"; } }
        public static string RequiredDate { get { return "Please enter the date required."; } }
        public static string PaymentUnsuccessful { get { return "Your payment was not successful. The order has not been placed."; } }
        public static string ContinueShopping { get { return "Continue shopping"; } }
        public static string CheckOrderDetailsBeforeConfirm { get { return "Please check your order details before confirming."; } }
        public static string SuccessfulOrder { get { return "Your order has been placed."; } }
        public static string OrderNumberDesc { get { return "Your order number is:"; } }
        public static string ConfirmOrder { get { return "Confirm order"; } }
        public static string CancelOrder { get { return "Cancel order"; } }
        public static string Total { get { return "Total"; } }
        /// <summary>
        /// {0} is a composite-format slot that string.Format fills with the recipient's address;
        /// the text has no other braces, so none need escaping.
        /// </summary>
        public static string EmailUpdatesMessage { get { return "Updates on your order will be e-mailed to {0}."; } }
        public static string UnableToSendConfirmationEmail { get { return "The confirmation e-mail could not be sent."; } }
        /// <summary>
        /// PaymentPending, PaymentFailed and PaymentDenied word three separate outcomes, and only
        /// the pending one says that the order will still be processed.
        /// </summary>
        public static string PaymentPending { get { return "Your payment is pending. The order will be processed once the payment has cleared."; } }
        public static string PaymentFailed { get { return "Your payment failed."; } }
        public static string PaymentDenied { get { return "Your payment was denied."; } }
        public static string PrintOrderConfirmation { get { return "Print order confirmation"; } }
        public static string ConfirmationPrintPaperOriginals { get { return "Please print this confirmation and send it with your paper originals."; } }
    }
}
