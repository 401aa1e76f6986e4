using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The emails a portal's administrator can word themselves (CustomEmail rows, one per portal and
    /// EmailType). A portal without its own wording gets the default text.
    /// </summary>
    public class CustomEmailManager
    {
        /// <summary>
        /// The kinds of custom email; the number is stored in CustomEmail.EmailType.
        /// </summary>
        public enum EmailType
        {
            /// <summary>Tells the customer that the quote they asked for is ready.</summary>
            CustomerNewQuote = 1,
            /// <summary>Carries the link that sets a new password ({ChangePasswordLink}).</summary>
            ResetPassword = 11,
            /// <summary>The same e-mail as sent from the forgotten-password page.</summary>
            RecoverPassword = ResetPassword,
            /// <summary>Tells the user that an approver approved their order line ({OrderId}).</summary>
            Approve = 3,
            /// <summary>Tells the user that an approver declined their order line ({OrderId}).</summary>
            Reject = 4,
            /// <summary>Tells approvers that orders await their approval ({AwaitingApprovalLink}).</summary>
            Level2Notification = 7,
            /// <summary>Tells the managers that an order waits for a quote ({QuoteLink}).</summary>
            WaitingForQuote = 8,
            /// <summary>Tells the managers that a product was ordered without a price ({0} order, {1} product, {2} user).</summary>
            NoPriceSet = 9
        }

        /// <summary>
        /// The names of the placeholders, written in braces in an e-mail's text.
        /// </summary>
        public static class Placeholder
        {
            /// <summary>The link to the approval page.</summary>
            public const string LinkToApproval = "AwaitingApprovalLink";
            /// <summary>The link to the approval page, as the approver-allocation page names it.</summary>
            public const string Link = LinkToApproval;
            /// <summary>The order number of the approved or declined line.</summary>
            public const string OrderId = "OrderId";
            /// <summary>The link to the managers' quote requests page.</summary>
            public const string QUOTE_LINK = "QuoteLink";
            /// <summary>The link to the approval page in the new-orders-awaiting-approval e-mail.</summary>
            public const string APPROVAL_LINK = LinkToApproval;
        }

        /// <summary>
        /// Puts the order number into an approval e-mail's text.
        /// </summary>
        public static string ReplaceApprovalPlaceHolders(string content, string orderNumber)
        {
            return (content ?? string.Empty).Replace("{" + Placeholder.OrderId + "}", orderNumber);
        }


        public static string GetEmailContent(Guid portalId, EmailType type)
        {
            string content;
            using (var context = new SkylineEntities())
            {
                content = context.CustomEmails
                    .Where(ce => ce.PortalId == portalId && ce.EmailType == (int)type)
                    .Select(ce => ce.EmailContent)
                    .FirstOrDefault();
            }

            return string.IsNullOrEmpty(content) ? DefaultContent(type) : content;
        }

        public static string GetEmailSubject(Guid portalId, EmailType type)
        {
            string subject;
            using (var context = new SkylineEntities())
            {
                subject = context.CustomEmails
                    .Where(ce => ce.PortalId == portalId && ce.EmailType == (int)type)
                    .Select(ce => ce.EmailSubject)
                    .FirstOrDefault();
            }

            return string.IsNullOrEmpty(subject) ? DefaultSubject(type) : subject;
        }

        private static string DefaultSubject(EmailType type)
        {
            switch (type)
            {
                case EmailType.CustomerNewQuote:
                    return "Your quote is ready";
                case EmailType.ResetPassword:
                    return "Reset your password";
                case EmailType.Approve:
                    return "Your order has been approved";
                case EmailType.Reject:
                    return "Your order has been declined";
                case EmailType.Level2Notification:
                    return "Orders are awaiting your approval";
                case EmailType.WaitingForQuote:
                    return "An order is waiting for a quote";
                default:
                    return string.Empty;
            }
        }

        private static string DefaultContent(EmailType type)
        {
            switch (type)
            {
                case EmailType.CustomerNewQuote:
                    return "<p>The quote you requested has been completed. Please sign in to view your quote and place your order.</p>";
                case EmailType.ResetPassword:
                    return "<p>Please follow this link to set a new password:</p>{ChangePasswordLink}";
                case EmailType.Approve:
                    return "<p>Your order {OrderId} has been approved.</p>";
                case EmailType.Reject:
                    return "<p>Your order {OrderId} has been declined.</p>";
                case EmailType.Level2Notification:
                    return "<p>Order {OrderId} is awaiting your approval:</p>{AwaitingApprovalLink}";
                case EmailType.WaitingForQuote:
                    return "<p>An order is waiting for a quote:</p>{QuoteLink}";
                case EmailType.NoPriceSet:
                    return "<p>Order {0} holds the product {1}, which has no price, ordered by {2}.</p>";
                default:
                    return string.Empty;
            }
        }
    }
}
