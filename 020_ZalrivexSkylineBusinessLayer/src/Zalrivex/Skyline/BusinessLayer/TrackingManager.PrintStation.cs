/*
 * Reads and writes the print station's tracking, which consists of job ticket snapshots per
 * ordered item, a price row per pricing of an order, and item price rows under it. It also builds
 * report tables for a portal and date range. Price writes go through the LLBLGen adapter.
 * `AddNewOrderPriceToTracking` saves the order's price row and points each current tracked item at
 * it, and its returned id is what `AddNewOrderDetailPricesToTracking` files item prices under.
 * Reports mostly query `SkylineEntities`. Most tables are built by reflection in `ToTable`,
 * `AddColumns` and `FillRow`, which make one column per scalar property and map null to `DBNull`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The print station's side of the tracking: the prices it works out for an order and its
    /// items, the latest snapshots it shows, and its reports (tables over the tracking and the
    /// orders of a portal between two dates).
    /// </summary>
    public partial class TrackingManager
    {
        /// <summary>
        /// Gets the order detail's latest job ticket snapshot (none or one row).
        /// </summary>
        public static EntityCollection GetLatestJobTicketTrackingInformationForOrderDetail(Guid orderDetailId)
        {
            // The single id is wrapped in a one-element array, so the result has at most one row.
            return GetLatestJobTicketTrackingInformationForOrderDetailMultipleSelection(new[] { orderDetailId });
        }

        /// <summary>
        /// Gets the latest job ticket snapshot of each of the order details.
        /// </summary>
        public static EntityCollection GetLatestJobTicketTrackingInformationForOrderDetailMultipleSelection(Guid[] orderDetailIds)
        {
            EntityCollection latest = new EntityCollection(new JobTicketTrackingEntityFactory());

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // A null array is treated as empty and gives an empty collection.
                foreach (Guid orderDetailId in orderDetailIds ?? new Guid[0])
                {
                    // `Guid.Empty` stands for an item with no snapshot. The fetch is skipped for
                    // it, and the item is left out rather than added as a blank entity.
                    Guid trackingId = GetLatestTrackingIdForOrderDetail(orderDetailId);
                    JobTicketTrackingEntity jobTicket = new JobTicketTrackingEntity(trackingId);
                    if (trackingId != Guid.Empty && adapter.FetchEntity(jobTicket))
                    {
                        latest.Add(jobTicket);
                    }
                }
            }

            return latest;
        }

        /// <summary>
        /// Gets the current price tracking of the order detail's order (none or one row).
        /// </summary>
        public static EntityCollection GetLatestOrderPriceTrackingFromOrderDetailId(Guid orderDetailId)
        {
            EntityCollection prices = new EntityCollection(new OrderPriceTrackingEntityFactory());

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                OrderDetailEntity orderDetail = new OrderDetailEntity(orderDetailId);
                // An unknown order detail gives an empty collection, since there is no order id to
                // fall back on.
                if (!adapter.FetchEntity(orderDetail))
                {
                    return prices;
                }

                CurrentTrackedOrderDetailsEntity current = new CurrentTrackedOrderDetailsEntity(orderDetailId);
                // The item's own current price tracking id is used when its current-tracking row
                // exists and has one. Otherwise the order's latest price tracking is used. For
                // example, an item repriced under price row P keeps P here even if
                // `GetLatestOrderPriceTrackingIdForOrder` would choose another row.
                Guid? priceId = adapter.FetchEntity(current) && current.CurrentOrderPriceTrackingId.HasValue
                    ? current.CurrentOrderPriceTrackingId
                    : GetLatestOrderPriceTrackingIdForOrder(orderDetail.OrderId);

                // `Guid.Empty` is only a placeholder for the constructor. The fetch below runs
                // only when an id was found.
                OrderPriceTrackingEntity price = new OrderPriceTrackingEntity(priceId ?? Guid.Empty);
                if (priceId.HasValue && adapter.FetchEntity(price))
                {
                    prices.Add(price);
                }
            }

            return prices;
        }

        /// <summary>
        /// Records the prices the print station worked out for an order and makes them the
        /// current prices of the order's tracked items; gives back the new price tracking id.
        /// </summary>
        public static Guid AddNewOrderPriceToTracking(Guid orderId, decimal deliveryCost, decimal priorityCost, decimal deliveryTaxAmount, decimal fullOrderCost, Guid? userId)
        {
            OrderPriceTrackingEntity price = new OrderPriceTrackingEntity(Guid.NewGuid());
            price.OrderId = orderId;
            price.UserId = userId;
            price.Delivery = deliveryCost;
            price.Priority = priorityCost;
            price.DeliveryTax = deliveryTaxAmount;
            price.FullOrderCost = fullOrderCost;

            EntityCollection current = new EntityCollection(new CurrentTrackedOrderDetailsEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(CurrentTrackedOrderDetailsFields.OrderId == orderId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The price row is saved first so its id exists before any current-tracking row is
                // pointed at it.
                adapter.SaveEntity(price);

                adapter.FetchEntityCollection(current, bucket);
                // Every current-tracking row of the order is moved to this price. For example, an
                // order with three tracked items gets all three updated, while an item with no
                // current-tracking row is not affected.
                foreach (CurrentTrackedOrderDetailsEntity tracked in current)
                {
                    tracked.CurrentOrderPriceTrackingId = price.OrderPriceId;
                    adapter.SaveEntity(tracked);
                }
            }

            // The returned id is the key that `AddNewOrderDetailPricesToTracking` expects as
            // `orderPriceId` for the item rows of this pricing.
            return price.OrderPriceId;
        }

        /// <summary>
        /// The additional prices of an order are part of its full cost (AddNewOrderPriceToTracking);
        /// the tracking tables keep no separate rows for them, so nothing more is stored.
        /// </summary>
        public static void AddAdditionalPricesToTracking(Guid orderPriceId, ArrayList additionalPrices)
        {
        }

        /// <summary>
        /// Records the prices of one ordered item under the order's price tracking. The
        /// "additional" costs are the item's extras beyond the body and cover costs (not kept apart).
        /// </summary>
        public static void AddNewOrderDetailPricesToTracking(Guid orderPriceId, Guid orderDetailId, decimal bodyMediaCost, decimal bodyPrintingCost, decimal bodyLaminatingCost, decimal bodyLabourCost, decimal bodyAdditionalCost, decimal bodyTotalCost, decimal fCMediaCost, decimal fCPrintingCost, decimal fCLaminatingCost, decimal fCLabourCost, decimal fCAdditionalCost, decimal fCTotalCost, decimal bCMediaCost, decimal bCPrintingCost, decimal bCLaminatingCost, decimal bCLabourCost, decimal bCAdditionalCost, decimal bCTotalCost, decimal bindingCost, decimal additionalEach, decimal additional, decimal productMarkUp, decimal taxAmount, decimal totalItemCost, decimal productPrice, decimal scalingCost)
        {
            // Each call adds a new row with a fresh key and never updates an older one. Repricing
            // an item therefore leaves several rows for it, one per pricing.
            OrderItemPriceTrackingEntity item = new OrderItemPriceTrackingEntity(Guid.NewGuid());
            item.OrderPriceId = orderPriceId;
            item.OrderDetailId = orderDetailId;
            item.BodyMediaCost = bodyMediaCost;
            item.BodyPrintingCost = bodyPrintingCost;
            item.BodyLaminating = bodyLaminatingCost;
            item.BodyLabour = bodyLabourCost;
            item.AdditionalBodyCost = bodyAdditionalCost;
            item.TotalBodyCost = bodyTotalCost;
            item.FrontCoverMediaCost = fCMediaCost;
            item.FrontCoverPrintingCost = fCPrintingCost;
            item.FrontCoverLaminating = fCLaminatingCost;
            item.FrontCoverLabour = fCLabourCost;
            item.AdditionalFrontCoverCost = fCAdditionalCost;
            item.TotalFrontCoverCost = fCTotalCost;
            item.BackCoverMediaCost = bCMediaCost;
            item.BackCoverPrintingCost = bCPrintingCost;
            item.BackCoverLaminating = bCLaminatingCost;
            item.BackCoverLabour = bCLabourCost;
            item.AdditionalBackCoverCost = bCAdditionalCost;
            item.TotalBackCoverCost = bCTotalCost;
            item.Binding = bindingCost;
            item.ProductMarkUp = productMarkUp;
            item.ProductTax = taxAmount;
            item.TotalItemCost = totalItemCost;
            item.ProductPrice = productPrice;
            item.Scaling = scalingCost;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(item);
            }
        }

        /// <summary>
        /// The number of the portal's ordered items (orders placed between the dates) at each
        /// status they are at now.
        /// </summary>
        public static DataTable GetCurrentJobsByStatus(Guid portalId, DateTime fromDate, DateTime toDate)
        {
            using (var context = new SkylineEntities())
            {
                // Orders still pending confirmation are left out. Both date bounds are inclusive,
                // and items whose status id has no status row drop out of the inner join.
                var rows = (from o in context.Orders
                            join od in context.OrderDetails on o.OrderId equals od.OrderId
                            join s in context.OrderDetailStatus on od.OrderDetailStatusId equals s.OrderDetailStatusId
                            where o.PortalId == portalId && !o.PendingConfirmation && o.OrderDate >= fromDate && o.OrderDate <= toDate
                            select new { s.OrderDetailStatusId, s.StatusName, s.DisplayOrder }).ToList()
                           .GroupBy(r => r)
                           .OrderBy(g => g.Key.DisplayOrder)
                           .Select(g => new { g.Key.OrderDetailStatusId, g.Key.StatusName, Jobs = g.Count() });
                return ToTable("CurrentJobsByStatus", rows);
            }
        }

        /// <summary>
        /// The portal's items that were given a "printed" status between the dates, with when and
        /// by which print station.
        /// </summary>
        public static DataTable GetAllPrintedOrderDetails(Guid portalId, DateTime fromDate, DateTime toDate)
        {
            using (var context = new SkylineEntities())
            {
                // Only statuses flagged `Printed` count, and the range applies to the tracking
                // date, not the order date. An item given a printed status twice in the range
                // gives two rows.
                var rows = (from t in context.OrderStatusTrackings
                            join s in context.OrderDetailStatus on t.OrderDetailStatusId equals s.OrderDetailStatusId
                            join od in context.OrderDetails on t.OrderDetailId equals od.OrderDetailId
                            join o in context.Orders on od.OrderId equals o.OrderId
                            where s.Printed && o.PortalId == portalId && t.Date >= fromDate && t.Date <= toDate
                            orderby t.Date
                            select new { t.OrderDetailId, o.OrderId, o.ShortOrderId, od.ShortOrderDetailId, PrintedDate = t.Date, PrintstationId = t.PrinstationId, t.UserId }).ToList();
                return ToTable("PrintedOrderDetails", rows);
            }
        }

        /// <summary>
        /// The order detail's latest job ticket snapshot with its body and cover media, as one row.
        /// </summary>
        public static DataTable GetJobTicketDetailed(Guid orderDetailId)
        {
            using (var context = new SkylineEntities())
            {
                // Only the newest snapshot by `DateChanged` is taken, so the table has one row or
                // none. Its media rows are then looked up one query each by the snapshot's
                // tracking id.
                var rows = (from j in context.JobTicketTrackings
                            where j.OrderDetailId == orderDetailId
                            orderby j.DateChanged descending
                            select j).Take(1).ToList()
                           .Select(j => new
                           {
                               JobTicket = j,
                               Body = context.DocumentBodyTrackings.FirstOrDefault(b => b.TrackingID == j.TrackingId),
                               FrontCover = context.DocumentFrontCoverTrackings.FirstOrDefault(f => f.TrackingId == j.TrackingId),
                               BackCover = context.DocumentBackCoverTrackings.FirstOrDefault(b => b.TrackingId == j.TrackingId)
                           }).ToList();

                DataTable table = new DataTable("JobTicket");
                // Each table's columns get a prefix so the same property name in the body, front
                // cover and back cover stays apart. The snapshot's own columns have no prefix.
                AddColumns(table, typeof(JobTicketTracking), "");
                AddColumns(table, typeof(DocumentBodyTracking), "Body");
                AddColumns(table, typeof(DocumentFrontCoverTracking), "FrontCover");
                AddColumns(table, typeof(DocumentBackCoverTracking), "BackCover");
                foreach (var r in rows)
                {
                    DataRow row = table.NewRow();
                    FillRow(row, r.JobTicket, "");
                    // A missing media row passes null, and `FillRow` then leaves those columns as
                    // `DBNull`.
                    FillRow(row, r.Body, "Body");
                    FillRow(row, r.FrontCover, "FrontCover");
                    FillRow(row, r.BackCover, "BackCover");
                    table.Rows.Add(row);
                }
                return table;
            }
        }

        /// <summary>
        /// The portal's orders completed between the dates.
        /// </summary>
        public static DataTable GetCompletedOrders(Guid portalId, DateTime fromDate, DateTime toDate)
        {
            using (var context = new SkylineEntities())
            {
                // `CompletedOrders` returns a list, so this `Select` runs in memory, and the
                // `Jobs` count is one database query per order.
                var rows = CompletedOrders(context, portalId, fromDate, toDate)
                    .Select(o => new { o.OrderId, o.ShortOrderId, o.UserId, o.OrderDate, o.CompletedDate, o.Price, o.DeliveryPrice, o.PriorityPrice, Jobs = context.OrderDetails.Count(od => od.OrderId == o.OrderId) }).ToList();
                return ToTable("CompletedOrders", rows);
            }
        }

        /// <summary>
        /// The portal's orders completed between the dates with the prices the print station
        /// tracked for them (orders without tracked prices are left out).
        /// </summary>
        public static DataTable GetCompletedOrderPrices(Guid portalId, DateTime fromDate, DateTime toDate)
        {
            using (var context = new SkylineEntities())
            {
                DataTable table = new DataTable("CompletedOrderPrices");
                table.Columns.Add("OrderId", typeof(Guid));
                table.Columns.Add("ShortOrderId", typeof(string));
                table.Columns.Add("CompletedDate", typeof(DateTime));
                table.Columns.Add("Delivery", typeof(decimal));
                table.Columns.Add("DeliveryTax", typeof(decimal));
                table.Columns.Add("Priority", typeof(decimal));
                table.Columns.Add("FullOrderCost", typeof(decimal));

                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    foreach (Order order in CompletedOrders(context, portalId, fromDate, toDate))
                    {
                        // Each order's latest price tracking is looked up on its own. An order
                        // without one, or whose row fails to load, gives no row in the table.
                        Guid? priceId = GetLatestOrderPriceTrackingIdForOrder(order.OrderId);
                        OrderPriceTrackingEntity price = new OrderPriceTrackingEntity(priceId ?? Guid.Empty);
                        if (priceId.HasValue && adapter.FetchEntity(price))
                        {
                            // A null nullable boxes to null, so `?? DBNull.Value` stores an empty
                            // cell instead of failing.
                            table.Rows.Add(order.OrderId, order.ShortOrderId, (object)order.CompletedDate ?? DBNull.Value,
                                (object)price.Delivery ?? DBNull.Value, (object)price.DeliveryTax ?? DBNull.Value,
                                (object)price.Priority ?? DBNull.Value, (object)price.FullOrderCost ?? DBNull.Value);
                        }
                    }
                }

                return table;
            }
        }

        /// <summary>
        /// One row: how many of the portal's orders (and items) were completed between the dates,
        /// and their total price.
        /// </summary>
        public static DataTable GetCompletedOrdersSummary(Guid portalId, DateTime fromDate, DateTime toDate)
        {
            using (var context = new SkylineEntities())
            {
                List<Order> orders = CompletedOrders(context, portalId, fromDate, toDate);
                List<Guid> orderIds = orders.Select(o => o.OrderId).ToList();
                var summary = new[]
                {
                    new
                    {
                        // The summary is always one row, even with no orders, in which case it has
                        // zero orders and zero jobs.
                        Orders = orders.Count,
                        Jobs = context.OrderDetails.Count(od => orderIds.Contains(od.OrderId)),
                        TotalPrice = orders.Sum(o => o.Price + o.DeliveryPrice + o.PriorityPrice)
                    }
                };
                return ToTable("CompletedOrdersSummary", summary);
            }
        }

        /// <summary>
        /// The items of the portal's orders completed between the dates that the print station
        /// has not priced (no item price tracking).
        /// </summary>
        public static DataTable GetCompletedJobsWithoutPrice(Guid portalId, DateTime fromDate, DateTime toDate)
        {
            using (var context = new SkylineEntities())
            {
                DataTable table = new DataTable("CompletedJobsWithoutPrice");
                table.Columns.Add("OrderDetailId", typeof(Guid));
                table.Columns.Add("OrderId", typeof(Guid));
                table.Columns.Add("ShortOrderId", typeof(string));
                table.Columns.Add("CompletedDate", typeof(DateTime));

                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    foreach (Order order in CompletedOrders(context, portalId, fromDate, toDate))
                    {
                        foreach (OrderDetail orderDetail in context.OrderDetails.Where(od => od.OrderId == order.OrderId).ToList())
                        {
                            EntityCollection prices = new EntityCollection(new OrderItemPriceTrackingEntityFactory());
                            IRelationPredicateBucket bucket = new RelationPredicateBucket();
                            bucket.PredicateExpression.Add(OrderItemPriceTrackingFields.OrderDetailId == orderDetail.OrderDetailId);
                            // At most one row is fetched, since only whether any item price row
                            // exists matters. An item priced in any earlier pricing counts as
                            // priced.
                            adapter.FetchEntityCollection(prices, bucket, 1);
                            if (prices.Count == 0)
                            {
                                // Items are added in the order of their orders' completion dates,
                                // as `CompletedOrders` sorts them.
                                table.Rows.Add(orderDetail.OrderDetailId, order.OrderId, order.ShortOrderId, (object)order.CompletedDate ?? DBNull.Value);
                            }
                        }
                    }
                }

                return table;
            }
        }

        /// <summary>
        /// The order's items as its confirmation lists them: document, pages, status and price.
        /// </summary>
        public static DataTable GetOrderConfirmation(Guid orderId)
        {
            using (var context = new SkylineEntities())
            {
                // The inner joins drop items whose status id has no status row. The rest is
                // materialized before the document lookups.
                var rows = (from o in context.Orders
                            join od in context.OrderDetails on o.OrderId equals od.OrderId
                            join s in context.OrderDetailStatus on od.OrderDetailStatusId equals s.OrderDetailStatusId
                            where o.OrderId == orderId
                            select new { od, o, s }).ToList()
                           .Select(r =>
                           {
                               // Each row fetches its document with a separate query. A missing
                               // document leaves the name and page count null rather than dropping
                               // the item.
                               Document document = context.Documents.FirstOrDefault(d => d.DocumentId == r.od.DocumentId);
                               return new
                               {
                                   r.od.OrderDetailId,
                                   r.o.ShortOrderId,
                                   r.od.ShortOrderDetailId,
                                   r.o.OrderDate,
                                   DocumentName = document == null ? null : document.FileName,
                                   NumberOfPages = document == null ? null : document.NumberOfPages,
                                   r.s.StatusName,
                                   r.od.Price
                               };
                           }).OrderBy(r => r.ShortOrderDetailId).ToList();
                // Rows are sorted in memory by the item's short number within the order.
                return ToTable("OrderConfirmation", rows);
            }
        }

        /// <summary>
        /// The item prices of the order's current price tracking.
        /// </summary>
        public static DataTable GetOrderDetailsToPrintPrices(Guid orderId)
        {
            DataTable table = new DataTable("OrderDetailPrices");
            // The rows below are added by position, so this column order and `OrderDetailId`
            // placed last must match the values passed to `Rows.Add`.
            foreach (string column in new[] { "TotalBodyCost", "TotalFrontCoverCost", "TotalBackCoverCost", "Binding", "Scaling", "ProductMarkUp", "ProductTax", "ProductPrice", "TotalItemCost" })
            {
                table.Columns.Add(column, typeof(decimal));
            }
            table.Columns.Add("OrderDetailId", typeof(Guid));

            Guid? priceId = GetLatestOrderPriceTrackingIdForOrder(orderId);
            // An order never priced gives the empty table with its columns, not null.
            if (!priceId.HasValue)
            {
                return table;
            }

            EntityCollection items = new EntityCollection(new OrderItemPriceTrackingEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            // Only item rows filed under the order's latest price tracking are read. Item rows
            // from earlier pricings are ignored.
            bucket.PredicateExpression.Add(OrderItemPriceTrackingFields.OrderPriceId == priceId.Value);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(items, bucket);
            }

            foreach (OrderItemPriceTrackingEntity item in items)
            {
                table.Rows.Add(Value(item.TotalBodyCost), Value(item.TotalFrontCoverCost), Value(item.TotalBackCoverCost), Value(item.Binding),
                    Value(item.Scaling), Value(item.ProductMarkUp), Value(item.ProductTax), Value(item.ProductPrice), Value(item.TotalItemCost),
                    Value(item.OrderDetailId));
            }

            return table;
        }

        private static List<Order> CompletedOrders(SkylineEntities context, Guid portalId, DateTime fromDate, DateTime toDate)
        {
            // Only orders flagged complete count, and both date bounds are inclusive. An order
            // with no completion date fails the comparison and is left out.
            return context.Orders
                .Where(o => o.PortalId == portalId && o.OrderComplete && o.CompletedDate >= fromDate && o.CompletedDate <= toDate)
                .OrderBy(o => o.CompletedDate)
                .ToList();
        }

        private static object Value(object value)
        {
            // Turns a null into `DBNull.Value` for positional `Rows.Add` calls.
            return value ?? DBNull.Value;
        }

        /// <summary>
        /// A named table (ASMX sends only named tables) with a column per property of the rows.
        /// </summary>
        private static DataTable ToTable<T>(string name, IEnumerable<T> rows)
        {
            // Columns come from `T`'s properties, so each anonymous row type above defines its own
            // table layout.
            DataTable table = new DataTable(name);
            AddColumns(table, typeof(T), "");
            foreach (T item in rows)
            {
                DataRow row = table.NewRow();
                FillRow(row, item, "");
                table.Rows.Add(row);
            }
            return table;
        }

        private static void AddColumns(DataTable table, Type type, string prefix)
        {
            foreach (PropertyInfo property in type.GetProperties())
            {
                // A nullable property becomes a column of its underlying type, because a
                // `DataColumn` cannot hold `Nullable<T>`. For example, `int?` becomes an `int`
                // column whose empty cells are `DBNull`.
                Type columnType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                // Only value types and strings become columns, so navigation properties and other
                // reference types are skipped. A name already present is not added twice.
                if ((columnType.IsPrimitive || columnType.IsValueType || columnType == typeof(string)) && !table.Columns.Contains(prefix + property.Name))
                {
                    table.Columns.Add(prefix + property.Name, columnType);
                }
            }
        }

        private static void FillRow(DataRow row, object item, string prefix)
        {
            // A null item leaves the row as it is, so its columns stay `DBNull`.
            if (item == null)
            {
                return;
            }

            foreach (PropertyInfo property in item.GetType().GetProperties())
            {
                // Properties without a matching column, such as skipped reference types, are
                // ignored.
                if (row.Table.Columns.Contains(prefix + property.Name))
                {
                    // A null value, including a boxed empty nullable, is stored as `DBNull.Value`,
                    // since a `DataRow` cell cannot hold null.
                    row[prefix + property.Name] = property.GetValue(item, null) ?? DBNull.Value;
                }
            }
        }
    }
}
