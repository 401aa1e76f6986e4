using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The print stations and the portals they serve: PrintStationPortal links a print station to
    /// a portal, PrintStationStaffPortal links a staff user to a portal.
    /// </summary>
    public partial class PrintstationManager
    {
        /// <summary>
        /// Removes the portal from all staff users.
        /// </summary>
        public static void DeletePortaFromStaff(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PrintStationStaffPortalFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("PrintStationStaffPortalEntity", bucket);
            }
        }

        /// <summary>
        /// Removes the portal from all print stations.
        /// </summary>
        public static void DeletePortalFromPrintStations(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PrintStationPortalFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("PrintStationPortalEntity", bucket);
            }
        }
    }
}
