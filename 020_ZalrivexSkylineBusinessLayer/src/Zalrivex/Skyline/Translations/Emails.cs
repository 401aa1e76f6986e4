namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Default texts of the e-mails a portal has not worded itself (English).
    /// </summary>
    public partial class Emails
    {
        public static string NewOrdersAwaitingApproval { get { return "New orders are awaiting your approval"; } }
        public static string NewOrdersAwaitingApprovalEmail { get { return "<p>Orders of users allocated to you are awaiting your approval:</p>{AwaitingApprovalLink}"; } }
    }
}
