namespace Zalrivex.Skyline.Library.Enums
{
    /// <summary>
    /// How a portal takes payment. The number is the value of the payment setup's provider list
    /// and what the PaymentProvider table stores in ProviderType. PayPal Standard goes by three
    /// names in the code.
    /// </summary>
    public enum PaymentProvider
    {
        PayPal = 1,
        Payal = PayPal,
        PayPal_Standard = PayPal,
        Account = 2,
        Stripe = 4,
        Wpm = 5,
    }
}
