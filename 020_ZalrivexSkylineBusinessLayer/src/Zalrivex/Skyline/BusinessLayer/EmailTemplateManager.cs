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

        private static string GetTemplate(Guid? portalId)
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

            return templates.Count > 0 ? ((EmailTemplateEntity)templates[0]).Template : null;
        }
    }
}
