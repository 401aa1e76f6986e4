using System;
using System.Linq;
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
        /// Gets the registered name with the given id (a page's PageID), or null.
        /// </summary>
        public static string GetNamespaceName(int namespaceId)
        {
            NamespaceEntity entity = new NamespaceEntity(namespaceId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                if (!adapter.FetchEntity(entity))
                    return null;
            }
            return entity.Name;
        }

        /// <summary>
        /// Gets the registered names that are pages (not user controls) as NamespaceEntity items:
        /// the texts a setting "for all pages" is saved under.
        /// </summary>
        public static EntityCollection GetPageNamespaces()
        {
            EntityCollection pages = new EntityCollection(new NamespaceEntityFactory());
            foreach (NamespaceEntity entity in GetNamespaces())
            {
                Type type = entity.Name == null ? null : typeof(NamespaceManager).Assembly.GetType(entity.Name, false);
                if (type != null && typeof(System.Web.UI.Page).IsAssignableFrom(type))
                    pages.Add(entity);
            }
            return pages;
        }

        /// <summary>
        /// Gets the registered names as one typed collection: only the pages (as GetPageNamespaces())
        /// when <paramref name="pagesOnly"/>, else all of them.
        /// </summary>
        public static NamespaceCollection GetPageNamespaces(bool pagesOnly)
        {
            EntityCollection namespaces = pagesOnly ? GetPageNamespaces() : GetNamespaces();
            return new NamespaceCollection(namespaces.Cast<NamespaceEntity>());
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
