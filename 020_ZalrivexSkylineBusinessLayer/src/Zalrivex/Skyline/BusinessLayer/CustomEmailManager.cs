using System;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The emails a portal's administrator can word themselves (CustomEmail rows, one per portal and
    /// EmailType). A portal without its own wording gets the default text.
    /// </summary>
    public class CustomEmailManager
    {
        /// <summary>
        /// The kinds of custom email; the number is stored in CustomEmail.EmailType. Names that
        /// share a number are the same e-mail.
        /// </summary>
        public enum EmailType
        {
            /// <summary>Tells the customer that the quote they asked for is ready.</summary>
            CustomerNewQuote = 1,
            QuoteSubmitted = CustomerNewQuote,
            /// <summary>Carries the link that sets a new password ({ChangePasswordLink}).</summary>
            ResetPassword = 2,
            RecoverPassword = ResetPassword,
            ChangePassword = ResetPassword,
            /// <summary>Tells the user that an approver approved their order line ({OrderId}).</summary>
            Approve = 3,
            OrderApproved = Approve,
            /// <summary>Tells the user that an approver declined their order line ({OrderId}).</summary>
            Reject = 4,
            OrderDeclined = Reject,
            /// <summary>Tells the user their new password ({username}, {password}).</summary>
            PasswordChanged = 5,
            /// <summary>Tells the managers that an order waits for a quote ({QuoteLink}).</summary>
            WaitingForQuote = 6,
            NewQuoteRequest = WaitingForQuote,
            /// <summary>Tells approvers that orders await their approval ({AwaitingApprovalLink}).</summary>
            Level2Notification = 7,
            NewOrders = Level2Notification,
            /// <summary>Tells the managers that a product was ordered without a price ({0} order, {1} product, {2} user).</summary>
            NoPriceSet = 8,
            NoPrice = NoPriceSet,
            /// <summary>Tells the user that their account was switched off ({username}).</summary>
            UserInactive = 9,
            /// <summary>Tells the user that their account was switched on again ({username}).</summary>
            UserActive = 10,
            /// <summary>Tells the administrators that a user registered ({username}).</summary>
            RegisterAdmin = 11,
            /// <summary>Welcomes a newly registered user.</summary>
            RegisterUser = 12,
            /// <summary>Carries the link that activates a new account ({activationUrl}).</summary>
            ValidateNewUser = 13
        }

        /// <summary>
        /// The names of the placeholders, written in braces in an e-mail's text.
        /// </summary>
        public static class Placeholder
        {
            /// <summary>The link to the approval page.</summary>
            public const string LinkToApproval = "AwaitingApprovalLink";
            public const string Link = LinkToApproval;
            /// <summary>The order number of the approved or declined line.</summary>
            public const string OrderId = "OrderId";
            /// <summary>The link to the managers' quote requests page.</summary>
            public const string QUOTE_LINK = "QuoteLink";
            /// <summary>The link to the approval page in the new-orders-awaiting-approval e-mail.</summary>
            public const string APPROVAL_LINK = LinkToApproval;
            /// <summary>The link that sets a new password.</summary>
            public const string change_password_link = "ChangePasswordLink";
            /// <summary>What an approved or declined e-mail must hold: the order number.</summary>
            public const string login_link = OrderId;
            /// <summary>The user's name.</summary>
            public const string username = "username";
            /// <summary>The user's new password.</summary>
            public const string new_password = "password";
            public const string link_login = QUOTE_LINK;
            public const string admin_login = APPROVAL_LINK;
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

        /// <summary>
        /// The portal's own e-mail of the type; a new (unsaved) one of that type when it has none.
        /// </summary>
        public static CustomEmailEntity GetEmailByType(Guid portalId, EmailType type)
        {
            EntityCollection emails = new EntityCollection(new CustomEmailEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(CustomEmailFields.PortalId == portalId);
            bucket.PredicateExpression.Add(CustomEmailFields.EmailType == (int)type);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(emails, bucket);
            }

            if (emails.Count > 0)
                return (CustomEmailEntity)emails[0];

            CustomEmailEntity email = new CustomEmailEntity();
            email.PortalId = portalId;
            email.EmailType = (int)type;
            return email;
        }

        /// <summary>
        /// Stores the portal's subject and text of the e-mail type, over the ones it had.
        /// </summary>
        public static void SetEmailDetails(Guid portalId, EmailType type, string subject, string content)
        {
            CustomEmailEntity email = GetEmailByType(portalId, type);
            if (email.IsNew)
                email.CustomEmailId = Guid.NewGuid();
            email.EmailSubject = subject;
            email.EmailContent = content;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(email);
            }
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
