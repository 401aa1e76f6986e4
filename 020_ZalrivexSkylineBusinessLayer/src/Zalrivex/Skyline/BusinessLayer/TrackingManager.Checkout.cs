using System;
using System.Collections;
using System.Data;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The tracked prices and lines of a placed order, as the confirmation and payment pages show them.
    /// </summary>
    public partial class TrackingManager
    {
        /// <summary>
        /// Gets the order's tracked prices (delivery, priority, full cost); a new, empty entity when
        /// the order's prices were not tracked.
        /// </summary>
        public static OrderPriceTrackingEntity GetOrderTotalPrices(Guid orderId)
        {
            Guid? priceId = GetLatestOrderPriceTrackingIdForOrder(orderId);
            if (priceId.HasValue)
            {
                OrderPriceTrackingEntity price = new OrderPriceTrackingEntity(priceId.Value);
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    if (adapter.FetchEntity(price))
                        return price;
                }
            }
            return new OrderPriceTrackingEntity();
        }

        /// <summary>
        /// Gets an ordered item's price: the price on the order line (the basket's line price), else
        /// its tracked total cost.
        /// </summary>
        public static decimal GetItemPrice(Guid orderDetailId)
        {
            using (var context = new SkylineEntities())
            {
                decimal? price = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.Price).FirstOrDefault();
                if (price.HasValue)
                    return price.Value;
            }
            EntityCollection prices = new EntityCollection(new OrderItemPriceTrackingEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(OrderItemPriceTrackingFields.OrderDetailId == orderDetailId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(prices, bucket);
            }
            if (prices.Count > 0 && ((OrderItemPriceTrackingEntity)prices[prices.Count - 1]).TotalItemCost.HasValue)
                return ((OrderItemPriceTrackingEntity)prices[prices.Count - 1]).TotalItemCost.Value;
            return 0m;
        }

        /// <summary>
        /// Gets the lines of an order for a grid: OrderDetailId, ShortOrderId, Document, Product,
        /// Pages, Quantity and Price (pages and quantity from the line's latest job ticket snapshot).
        /// </summary>
        public static IList GetOrderDetails(SkylineEntities context, Guid orderId)
        {
            string shortOrderId = context.Orders.Where(o => o.OrderId == orderId).Select(o => o.ShortOrderId).FirstOrDefault();
            var lines = context.OrderDetails.Where(od => od.OrderId == orderId).ToList();
            return lines.Select(od =>
            {
                JobTicketTracking ticket = context.JobTicketTrackings.Where(jtt => jtt.OrderDetailId == od.OrderDetailId)
                    .OrderByDescending(jtt => jtt.DateChanged).FirstOrDefault();
                return new
                {
                    od.OrderDetailId,
                    ShortOrderId = shortOrderId + (od.ShortOrderDetailId.HasValue ? "-" + od.ShortOrderDetailId : string.Empty),
                    Document = context.Documents.Where(d => d.DocumentId == od.DocumentId).Select(d => d.FileName).FirstOrDefault(),
                    Product = context.Products.Where(p => p.ProductId == od.ProductID).Select(p => p.Name).FirstOrDefault(),
                    Pages = ticket != null ? ticket.NumberOfPages : null,
                    Quantity = ticket != null ? ticket.DocumentQuantity : null,
                    od.Price
                };
            }).ToList();
        }

        /// <summary>
        /// The lines of an order as a table for the payment pages' grid: the columns of
        /// GetOrderDetails (OrderDetailId, ShortOrderId, Document, Product, Pages, Quantity, Price).
        /// </summary>
        public static DataTable GetOrderDetailsToPrint(Guid orderId)
        {
            DataTable table = new DataTable("OrderDetailsToPrint");
            table.Columns.Add("OrderDetailId", typeof(Guid));
            foreach (string column in new[] { "ShortOrderId", "Document", "Product" })
            {
                table.Columns.Add(column, typeof(string));
            }
            table.Columns.Add("Pages", typeof(int));
            table.Columns.Add("Quantity", typeof(int));
            table.Columns.Add("Price", typeof(decimal));

            using (var context = new SkylineEntities())
            {
                foreach (object line in GetOrderDetails(context, orderId))
                {
                    DataRow row = table.NewRow();
                    FillRow(row, line, "");
                    table.Rows.Add(row);
                }
            }
            return table;
        }
    }
}
