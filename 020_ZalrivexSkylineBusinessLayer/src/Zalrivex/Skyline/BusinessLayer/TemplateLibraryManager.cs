using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The folders the portals' stationery templates are kept in (TemplateLibrary rows;
    /// UserTemplateLibrary links a folder to the users who may use it).
    /// </summary>
    public class TemplateLibraryManager
    {
        /// <summary>
        /// Deletes the portal's template folders and their user links.
        /// </summary>
        public static void DeletePortalTemplateLibraries(Guid portalId)
        {
            EntityCollection libraries = new EntityCollection(new TemplateLibraryEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(TemplateLibraryFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(libraries, bucket);
                foreach (TemplateLibraryEntity library in libraries)
                {
                    IRelationPredicateBucket users = new RelationPredicateBucket();
                    users.PredicateExpression.Add(UserTemplateLibraryFields.TemplateLibraryId == library.TemplateLibraryId);
                    adapter.DeleteEntitiesDirectly("UserTemplateLibraryEntity", users);
                }

                adapter.DeleteEntitiesDirectly("TemplateLibraryEntity", bucket);
            }
        }
    }
}
