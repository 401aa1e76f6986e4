namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the e-mails the admin pages send or offer as defaults (English).
    /// </summary>
    public partial class Emails
    {
        public static string TestEmailSubject { get { return "Test e-mail"; } }
        public static string TestEmailBody { get { return "<p>This is a test e-mail from {PortalURL}.</p>"; } }
        public static string OrderApprovedSubject { get { return "Your order has been approved"; } }
        public static string OrderApprovedEmail { get { return "<p>Your order {OrderId} has been approved.</p>"; } }
        public static string OrderDeclinedSubject { get { return "Your order has been declined"; } }
        public static string OrderDeclinedEmail { get { return "<p>Your order {OrderId} has been declined.</p>"; } }
    }
}
