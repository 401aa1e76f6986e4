/*
 * Reads one order detail's status history through the LLBLGen adapter, fetching its
 * OrderStatusTracking rows.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class OrderStatusTrackingManager
    {
        /// <summary>
        /// Gets the order detail's status changes, oldest first.
        /// </summary>
        public static EntityCollection GetStatusChanges(Guid orderDetailId)
        {
            // The tracking factory makes the fetched rows OrderStatusTrackingEntity objects.
            EntityCollection changes = new EntityCollection(new OrderStatusTrackingEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(OrderStatusTrackingFields.OrderDetailId == orderDetailId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // A maximum of 0 fetches every matching row; sorting ascending on Date puts the
                // oldest change first, and an unknown id leaves the collection empty.
                adapter.FetchEntityCollection(changes, bucket, 0, new SortExpression(OrderStatusTrackingFields.Date | SortOperator.Ascending));
            }

            return changes;
        }
    }
}
