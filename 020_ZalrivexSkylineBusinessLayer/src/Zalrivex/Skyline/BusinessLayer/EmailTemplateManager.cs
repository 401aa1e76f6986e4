using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The HTML frame that outgoing emails are put into (EmailTemplate): a portal's own template,
    /// else the global one (PortalId null). The template holds Email.BodyTextPlaceHolder where the
    /// message goes.
    /// </summary>
    public class EmailTemplateManager
    {
        /// <summary>
        /// Puts the message into the portal's email template. Without a template the message is
        /// returned as it is.
        /// </summary>
        public static string ApplyTemplateToEmail(Guid portalId, string emailBody)
        {
            string template = GetTemplate(portalId);
            if (string.IsNullOrEmpty(template))
                template = GetTemplate(null);

            if (string.IsNullOrEmpty(template) || !template.Contains(Email.BodyTextPlaceHolder))
                return emailBody;

            return template.Replace(Email.BodyTextPlaceHolder, emailBody);
        }

        /// <summary>
        /// As above, for a portal or (null) for the global template alone.
        /// </summary>
        public static string ApplyTemplateToEmail(Guid? portalId, string emailBody)
        {
            return portalId.HasValue ? ApplyTemplateToEmail(portalId.Value, emailBody) : ApplyTemplate(GetTemplate(null), emailBody);
        }

        /// <summary>
        /// The template a portal (or, for null, the global one) has of its own; empty when it has none.
        /// </summary>
        public static string GetEmailTemplateByPortal(Guid? portalId)
        {
            return GetTemplate(portalId) ?? string.Empty;
        }

        /// <summary>
        /// Stores the template of a portal (or, for null, the global one), over the one it had.
        /// </summary>
        public static void SaveEmailTemplate(string template, Guid? portalId)
        {
            EmailTemplateEntity entity = GetTemplateEntity(portalId);
            if (entity == null)
            {
                entity = new EmailTemplateEntity();
                entity.EmailTemplateId = Guid.NewGuid();
                entity.PortalId = portalId;
            }
            entity.Template = template;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(entity);
            }
        }

        private static string ApplyTemplate(string template, string emailBody)
        {
            if (string.IsNullOrEmpty(template) || !template.Contains(Email.BodyTextPlaceHolder))
                return emailBody;

            return template.Replace(Email.BodyTextPlaceHolder, emailBody);
        }

        private static string GetTemplate(Guid? portalId)
        {
            EmailTemplateEntity entity = GetTemplateEntity(portalId);
            return entity != null ? entity.Template : null;
        }

        private static EmailTemplateEntity GetTemplateEntity(Guid? portalId)
        {
            EntityCollection templates = new EntityCollection(new EmailTemplateEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            if (portalId.HasValue)
                bucket.PredicateExpression.Add(EmailTemplateFields.PortalId == portalId.Value);
            else
                bucket.PredicateExpression.Add(EmailTemplateFields.PortalId == DBNull.Value);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(templates, bucket);
            }

            return templates.Count > 0 ? (EmailTemplateEntity)templates[0] : null;
        }
    }
}
