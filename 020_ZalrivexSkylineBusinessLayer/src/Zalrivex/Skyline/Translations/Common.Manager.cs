/*
 * Adds fixed English payment status captions to the partial Common class; each is a read-only
 * static property returning the same literal on every call, so nothing can change it at run time.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Payment status texts of the manager pages (English).
    /// </summary>
    public partial class Common
    {
        public static string PaymentNotRequired { get { return "Payment not required"; } }
        public static string Completed { get { return "Completed"; } }
        public static string AwaitingPayment { get { return "Awaiting payment"; } }
        public static string PaymentFailed { get { return "Payment failed"; } }
        public static string PaymentDenied { get { return "Payment denied"; } }
        public static string PaymentReversed { get { return "Payment reversed"; } }
        public static string PaymentPending { get { return "Payment pending"; } }
    }
}
