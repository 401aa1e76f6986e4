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
            RecoverPassword = ResetPassword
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
                default:
                    return string.Empty;
            }
        }
    }
}
