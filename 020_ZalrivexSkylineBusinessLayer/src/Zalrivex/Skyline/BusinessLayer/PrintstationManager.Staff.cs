using System;
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The portals whose print jobs a staff user may handle at a print station
    /// (PrintStationStaffPortal rows, one per staff user and portal).
    /// </summary>
    public partial class PrintstationManager
    {
        /// <summary>
        /// Links the portal to the staff user.
        /// </summary>
        public static void AddPortalToUser(Guid userId, Guid portalId)
        {
            var link = new PrintStationStaffPortalEntity();
            link.PrintStationStaffPortalId = Guid.NewGuid();
            link.UserId = userId;
            link.PortalId = portalId;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(link);
            }
        }

        /// <summary>
        /// Removes the portal from the staff user.
        /// </summary>
        public static void RemovePortalFromUser(Guid userId, Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PrintStationStaffPortalFields.UserId == userId);
            bucket.PredicateExpression.Add(PrintStationStaffPortalFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("PrintStationStaffPortalEntity", bucket);
            }
        }

        /// <summary>
        /// The names of the staff user's portals, comma separated.
        /// </summary>
        public static string GetStaffPortalsAsString(Guid userId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PrintStationStaffPortalFields.UserId == userId);
            var links = new EntityCollection<PrintStationStaffPortalEntity>();

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(links, bucket);
            }

            var names = new List<string>();
            foreach (PrintStationStaffPortalEntity link in links)
            {
                PortalEntity portal = PortalManager.GetPortal(link.PortalId);
                if (portal != null)
                {
                    names.Add(portal.PortalName);
                }
            }
            names.Sort(StringComparer.OrdinalIgnoreCase);
            return string.Join(", ", names);
        }
    }
}
