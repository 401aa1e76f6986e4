using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System.Collections;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The custom pages (Menu rows) each portal shows as extra menu tabs (PortalMenu rows link a
    /// portal to a Menu).
    /// </summary>
    public class MenuManager
    {
        /// <summary>
        /// Gets the custom pages the portal shows in its menu, as MenuEntity items.
        /// </summary>
        public static EntityCollection GetForTabs(Guid portalId)
        {
            EntityCollection portalMenus = new EntityCollection(new PortalMenuEntityFactory());
            IRelationPredicateBucket portalBucket = new RelationPredicateBucket();
            portalBucket.PredicateExpression.Add(PortalMenuFields.PortalId == portalId);

            EntityCollection menus = new EntityCollection(new MenuEntityFactory());

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(portalMenus, portalBucket);
                if (portalMenus.Count == 0)
                    return menus;

                ArrayList menuIds = new ArrayList();
                foreach (PortalMenuEntity portalMenu in portalMenus)
                {
                    menuIds.Add(portalMenu.MenuId);
                }

                IRelationPredicateBucket menuBucket = new RelationPredicateBucket();
                menuBucket.PredicateExpression.Add(new FieldCompareRangePredicate(MenuFields.MenuId, null, menuIds));
                adapter.FetchEntityCollection(menus, menuBucket);
            }

            return menus;
        }

        /// <summary>
        /// Removes all menu entries from the portal.
        /// </summary>
        public static void DeleteFromPortal(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalMenuFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("PortalMenuEntity", bucket);
            }
        }
    }
}
