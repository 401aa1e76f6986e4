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
        /// Adds a custom page of the given name (Admin_UserPage); with a portal it is linked to that
        /// portal, without one it belongs to no portal (a global page).
        /// </summary>
        public static void Add(string name, Guid? portalId)
        {
            MenuEntity menu = new MenuEntity();
            menu.MenuId = Guid.NewGuid();
            menu.Name = name;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(menu);

                if (portalId.HasValue)
                {
                    PortalMenuEntity portalMenu = new PortalMenuEntity();
                    portalMenu.PortalMenuId = Guid.NewGuid();
                    portalMenu.PortalId = portalId.Value;
                    portalMenu.MenuId = menu.MenuId;
                    adapter.SaveEntity(portalMenu);
                }
            }
        }

        /// <summary>
        /// Gets the custom pages of the portal (the pages linked to it; with no portal, the pages
        /// linked to none), and with includeGlobal also the pages linked to no portal. Each page
        /// comes with its PortalMenu links (Admin_PortalUserPages reads them).
        /// </summary>
        public static EntityCollection Get(Guid? portalId, bool includeGlobal)
        {
            EntityCollection all = new EntityCollection(new MenuEntityFactory());
            EntityCollection links = new EntityCollection(new PortalMenuEntityFactory());
            IPrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.MenuEntity);
            prefetch.Add(MenuEntity.PrefetchPathPortalMenu);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(all, null, prefetch);
                adapter.FetchEntityCollection(links, null);
            }

            EntityCollection menus = new EntityCollection(new MenuEntityFactory());
            foreach (MenuEntity menu in all)
            {
                bool linked = false, ownPortal = false;
                foreach (PortalMenuEntity link in links)
                {
                    if (link.MenuId != menu.MenuId)
                        continue;
                    linked = true;
                    if (portalId.HasValue && link.PortalId == portalId.Value)
                        ownPortal = true;
                }

                if (ownPortal || (!linked && (includeGlobal || !portalId.HasValue)))
                    menus.Add(menu);
            }

            return menus;
        }

        /// <summary>
        /// Deletes the custom page with its portal links. False when it could not be deleted (the
        /// database refused, for instance because other rows still refer to it).
        /// </summary>
        public static bool Delete(Guid menuId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalMenuFields.MenuId == menuId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                try
                {
                    adapter.DeleteEntitiesDirectly("PortalMenuEntity", bucket);
                    adapter.DeleteEntity(new MenuEntity(menuId));
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Switches the custom page in or out of the portal's menu (Admin_PortalUserPages' checkbox):
        /// links it to the portal when it is not linked, else removes the link. No portal, no change.
        /// </summary>
        public static void Select(Guid menuId, Guid? portalId)
        {
            if (!portalId.HasValue)
                return;

            EntityCollection links = new EntityCollection(new PortalMenuEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalMenuFields.MenuId == menuId);
            bucket.PredicateExpression.Add(PortalMenuFields.PortalId == portalId.Value);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(links, bucket);
                if (links.Count > 0)
                {
                    adapter.DeleteEntitiesDirectly("PortalMenuEntity", bucket);
                    return;
                }

                PortalMenuEntity portalMenu = new PortalMenuEntity();
                portalMenu.PortalMenuId = Guid.NewGuid();
                portalMenu.PortalId = portalId.Value;
                portalMenu.MenuId = menuId;
                adapter.SaveEntity(portalMenu);
            }
        }

        /// <summary>
        /// Sets the sort order of the custom page in the portal's menu.
        /// </summary>
        public static void UpdateOrder(Guid menuId, Guid portalId, int order)
        {
            PortalMenuEntity newValues = new PortalMenuEntity();
            newValues.Order = order;
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalMenuFields.MenuId == menuId);
            bucket.PredicateExpression.Add(PortalMenuFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.UpdateEntitiesDirectly(newValues, bucket);
            }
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
