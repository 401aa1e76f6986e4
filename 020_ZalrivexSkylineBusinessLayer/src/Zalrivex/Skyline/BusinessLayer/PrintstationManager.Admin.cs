using System;
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The print station admin page: the portals a print station serves (PrintStationPortal rows),
    /// and deleting a print station.
    /// </summary>
    public partial class PrintstationManager
    {
        /// <summary>
        /// Links the portal to the print station (once).
        /// </summary>
        public static void AddPortalToPrintStation(Guid printStationId, Guid portalId)
        {
            PrintStation.PrintstationManager.AddPortalToPrintStation(printStationId, portalId);
        }

        /// <summary>
        /// Removes the portal from the print station.
        /// </summary>
        public static void RemovePortalFromPrintStation(Guid printStationId, Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PrintStationPortalFields.PrintStationId == printStationId);
            bucket.PredicateExpression.Add(PrintStationPortalFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("PrintStationPortalEntity", bucket);
            }
        }

        /// <summary>
        /// Deletes the print station with its links to portals.
        /// </summary>
        public static void DeletePrintStation(Guid printStationId)
        {
            IRelationPredicateBucket links = new RelationPredicateBucket();
            links.PredicateExpression.Add(PrintStationPortalFields.PrintStationId == printStationId);
            IRelationPredicateBucket station = new RelationPredicateBucket();
            station.PredicateExpression.Add(PrintstationFields.PrintstationId == printStationId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("PrintStationPortalEntity", links);
                adapter.DeleteEntitiesDirectly("PrintstationEntity", station);
            }
        }

        /// <summary>
        /// The names of the portals the print station serves, comma separated.
        /// </summary>
        public static string GetPrintStationPortalsAsString(Guid printStationId)
        {
            var names = new List<string>();
            foreach (Guid portalId in PrintStation.PrintstationManager.GetPortalIds(printStationId))
            {
                PortalEntity portal = PortalManager.GetPortal(portalId);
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
