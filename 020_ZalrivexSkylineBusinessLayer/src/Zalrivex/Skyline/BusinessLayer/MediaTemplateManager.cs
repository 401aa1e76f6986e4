using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The business-stationery templates of the portals (MediaTemplate rows; UserMediaTemplate
    /// links a template to the users it is given to).
    /// </summary>
    public class MediaTemplateManager
    {
        /// <summary>
        /// Deletes the portal's templates and their user links.
        /// </summary>
        public static void DeleteMediaTemplatesByPortal(Guid portalId)
        {
            EntityCollection templates = new EntityCollection(new MediaTemplateEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(MediaTemplateFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(templates, bucket);
                foreach (MediaTemplateEntity template in templates)
                {
                    IRelationPredicateBucket users = new RelationPredicateBucket();
                    users.PredicateExpression.Add(UserMediaTemplateFields.MediaTemplateId == template.MediaTemplateId);
                    adapter.DeleteEntitiesDirectly("UserMediaTemplateEntity", users);
                }

                adapter.DeleteEntitiesDirectly("MediaTemplateEntity", bucket);
            }
        }
    }
}
