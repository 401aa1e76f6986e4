namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the e-mails the checkout pages send (English).
    /// </summary>
    public partial class Emails
    {
        public static string NoPriceSetSubject { get { return "A product without a price has been ordered"; } }
    }
}
