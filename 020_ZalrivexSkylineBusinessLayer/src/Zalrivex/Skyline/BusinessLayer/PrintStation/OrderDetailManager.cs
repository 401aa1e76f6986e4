using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer.PrintStation
{
    /// <summary>
    /// The print-station job queue: the ordered items (order details) of confirmed orders whose
    /// status is not a complete, archived or deleted one, newest order first. An item is
    /// "assigned" when a print station has taken it (OrderDetail.PrintstationId), "unassigned"
    /// while none has.
    /// </summary>
    public class OrderDetailManager
    {
        /// <summary>
        /// The queue of every portal: the items the station took (assigned) and/or the items no
        /// station took yet (unassigned).
        /// </summary>
        public static EntityCollection GetOrdersByPrintStation(int count, Guid printStationId, bool assigned, bool unassigned, ConfigManager configuration)
        {
            return GetQueue(count, null, StationFilter(printStationId, assigned, unassigned));
        }

        /// <summary>
        /// As GetOrdersByPrintStation, for the portals assigned to the station and the staff user.
        /// </summary>
        public static EntityCollection GetAssignedOrdersByPrintStation(int count, Guid printStationId, bool assigned, bool unassigned, ConfigManager configuration, Guid currentUserGuid)
        {
            return GetQueue(count, PrintstationManager.GetAssignedPortalIds(printStationId, currentUserGuid), StationFilter(printStationId, assigned, unassigned));
        }

        /// <summary>
        /// The queue of every portal; only the items no station took when unassigned is set.
        /// </summary>
        public static EntityCollection GetOrders(int count, bool unassigned, ConfigManager configuration)
        {
            return GetQueue(count, null, unassigned ? new PredicateExpression(OrderDetailFields.PrintstationId == DBNull.Value) : null);
        }

        /// <summary>
        /// As GetOrders, for the portals assigned to the station and the staff user.
        /// </summary>
        public static EntityCollection GetAssignedOrders(int count, bool unassigned, ConfigManager configuration, Guid currentUserGuid, Guid printStationId)
        {
            return GetQueue(count, PrintstationManager.GetAssignedPortalIds(printStationId, currentUserGuid), unassigned ? new PredicateExpression(OrderDetailFields.PrintstationId == DBNull.Value) : null);
        }

        /// <summary>
        /// The whole queue of the portals in the view's first table (column PortalId); a view
        /// without a table names no portal.
        /// </summary>
        public static EntityCollection GetAllPortalJobs(DataSet portalsView)
        {
            List<Guid> portalIds = new List<Guid>();
            if (portalsView != null && portalsView.Tables.Count > 0)
            {
                foreach (DataRow row in portalsView.Tables[0].Rows)
                {
                    portalIds.Add((Guid)row["PortalId"]);
                }
            }

            return GetQueue(0, portalIds, null);
        }

        /// <summary>
        /// Hands the item over to another print station.
        /// </summary>
        public static void MovePrintstation(Guid orderDetailId, Guid newPrintStationId)
        {
            OrderDetailEntity orderDetail = new OrderDetailEntity(orderDetailId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                if (adapter.FetchEntity(orderDetail))
                {
                    orderDetail.PrintstationId = newPrintStationId;
                    adapter.SaveEntity(orderDetail);
                }
            }
        }

        /// <summary>
        /// Gives the item a new status and records the change (with the station that holds the
        /// item) in its status history.
        /// </summary>
        public static void UpdateOrderDetailStatus(SkylineEntities context, Guid orderDetailId, Guid statusId)
        {
            OrderDetailEntity orderDetail = new OrderDetailEntity(orderDetailId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                if (!adapter.FetchEntity(orderDetail))
                {
                    return;
                }

                orderDetail.OrderDetailStatusId = statusId;
                adapter.SaveEntity(orderDetail);
            }

            Guid portalId = GetPortalIdFromOrderDetail(orderDetailId);
            OrderStatusTrackingManager.AddOrderStatusTracking(orderDetailId, statusId, orderDetail.PrintstationId, null, BusinessLayer.DocumentManager.LocalDateTime(portalId, context));
        }

        /// <summary>
        /// Stores the job ticket (JDF) the print station edited, with the item's product (when
        /// given) and price.
        /// </summary>
        public static void UpdateJdf(Guid orderDetailId, string jdfxml, Guid? productId, decimal price)
        {
            OrderDetailEntity orderDetail = new OrderDetailEntity(orderDetailId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                if (!adapter.FetchEntity(orderDetail))
                {
                    return;
                }

                orderDetail.Jdf = jdfxml;
                if (productId.HasValue)
                {
                    orderDetail.ProductId = productId;
                }
                orderDetail.Price = price;
                adapter.SaveEntity(orderDetail);
            }
        }

        /// <summary>
        /// Gets the portal of the item's order, or Guid.Empty for an unknown item.
        /// </summary>
        public static Guid GetPortalIdFromOrderDetail(Guid orderDetailId)
        {
            using (var context = new SkylineEntities())
            {
                return (from od in context.OrderDetails
                        join o in context.Orders on od.OrderId equals o.OrderId
                        where od.OrderDetailId == orderDetailId
                        select o.PortalId).FirstOrDefault();
            }
        }

        private static IPredicateExpression StationFilter(Guid printStationId, bool assigned, bool unassigned)
        {
            IPredicateExpression filter = new PredicateExpression();
            if (assigned)
            {
                filter.AddWithOr(OrderDetailFields.PrintstationId == printStationId);
            }
            if (unassigned)
            {
                filter.AddWithOr(OrderDetailFields.PrintstationId == DBNull.Value);
            }
            if (!assigned && !unassigned)
            {
                // neither the station's items nor the free ones: nothing
                filter.Add(OrderDetailFields.OrderDetailId == Guid.Empty);
            }
            return filter;
        }

        /// <summary>
        /// The queue, newest order first (count 0: all), of the given portals (null: every portal).
        /// </summary>
        private static EntityCollection GetQueue(int count, List<Guid> portalIds, IPredicateExpression stationFilter)
        {
            EntityCollection jobs = new EntityCollection(new OrderDetailEntityFactory());
            if (portalIds != null && portalIds.Count == 0)
            {
                return jobs;
            }

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.Relations.Add(OrderDetailEntity.Relations.OrderEntityUsingOrderId);
            bucket.Relations.Add(OrderDetailEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId);
            bucket.PredicateExpression.Add(OrderFields.PendingConfirmation == false);
            bucket.PredicateExpression.Add(OrderDetailStatusFields.Complete == false);
            bucket.PredicateExpression.Add(OrderDetailStatusFields.Archived == false);
            bucket.PredicateExpression.Add(OrderDetailStatusFields.Deleted == false);
            if (portalIds != null)
            {
                bucket.PredicateExpression.Add(new FieldCompareRangePredicate(OrderFields.PortalId, null, portalIds.Cast<object>().ToArray()));
            }
            if (stationFilter != null)
            {
                bucket.PredicateExpression.Add(stationFilter);
            }

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(jobs, bucket, count, new SortExpression(OrderFields.OrderDate | SortOperator.Descending));
            }

            return jobs;
        }
    }
}
