using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The registered page and control class names (Namespace rows). A page registers its class
    /// name the first time it is shown; the id is the page's PageID and the name is the namespace
    /// its translated texts are stored under.
    /// </summary>
    public class NamespaceManager
    {
        /// <summary>
        /// Gets all registered names as NamespaceEntity items.
        /// </summary>
        public static EntityCollection GetNamespaces()
        {
            EntityCollection namespaces = new EntityCollection(new NamespaceEntityFactory());

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(namespaces, null);
            }

            return namespaces;
        }

        /// <summary>
        /// Registers a class name, unless it is registered already.
        /// </summary>
        public static void SaveNamespace(string name)
        {
            EntityCollection namespaces = new EntityCollection(new NamespaceEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(NamespaceFields.Name == name);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(namespaces, bucket);
                if (namespaces.Count > 0)
                    return;

                NamespaceEntity entity = new NamespaceEntity();
                entity.Name = name;
                adapter.SaveEntity(entity);
            }
        }
    }
}
