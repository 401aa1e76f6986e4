/*
 * Fetches statuses sorted by DisplayOrder through the LLBLGen adapter, either for every portal or
 * for one, and looks up a status's portal through Entity Framework. Both list methods build a
 * predicate bucket and hand it to FetchStatuses, which owns the adapter and the sort.
 */
using System;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class OrderDetailStatusManager
    {
        /// <summary>
        /// Gets the statuses of every portal, in display order.
        /// </summary>
        public static EntityCollection GetAllStatuses()
        {
            // An empty bucket carries no predicate, so the statuses of every portal come back in
            // one list.
            return FetchStatuses(new RelationPredicateBucket());
        }

        /// <summary>
        /// Gets the portal's statuses, in display order.
        /// </summary>
        public static EntityCollection GetStatusesByPortal(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(OrderDetailStatusFields.PortalId == portalId);
            return FetchStatuses(bucket);
        }

        /// <summary>
        /// Gets the portal of a status, or null for an unknown status.
        /// </summary>
        public static Guid? GetPortalIdFromOrderDetailStatusId(Guid orderDetailStatusId)
        {
            using (var context = new SkylineEntities())
            {
                // Casting to Guid? makes FirstOrDefault return null for an unknown id instead of
                // Guid.Empty.
                return context.OrderDetailStatus
                    .Where(ods => ods.OrderDetailStatusId == orderDetailStatusId)
                    .Select(ods => (Guid?)ods.PortalId)
                    .FirstOrDefault();
            }
        }

        private static EntityCollection FetchStatuses(IRelationPredicateBucket bucket)
        {
            EntityCollection statuses = new EntityCollection(new OrderDetailStatusEntityFactory());

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // An item limit of 0 means no limit, so every matching row is returned.
                adapter.FetchEntityCollection(statuses, bucket, 0, new SortExpression(OrderDetailStatusFields.DisplayOrder | SortOperator.Ascending));
            }

            return statuses;
        }
    }
}
