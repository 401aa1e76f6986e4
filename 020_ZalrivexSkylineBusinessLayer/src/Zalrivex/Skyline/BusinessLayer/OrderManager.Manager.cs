/*
 * Lists order lines together with their order's payment state for the manager pages. Both public
 * methods choose a set of orders and a set of lines and pass them to OrderLines. OrderLines loads
 * all documents, products and line statuses into memory and joins lines to their orders there. It
 * then names each line's product, file and status. The rows are anonymous objects returned as a
 * non-generic IList, so callers can only reach them by property name.
 */
using System;
using System.Collections;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The order lists of the manager pages (order payment status, hidden statuses).
    /// </summary>
    public partial class OrderManager
    {
        /// <summary>
        /// The order lines with their order's payment state, newest order first. A null user or
        /// portal lists the lines of every user or portal.
        /// </summary>
        public static IList GetOrdersToDisplay(Guid? userId, Guid? portalId, SkylineEntities context)
        {
            // A null user or portal argument switches that condition off.
            var orders = context.Orders
                .Where(o => (userId == null || o.UserId == userId) && (portalId == null || o.PortalId == portalId))
                .ToList();
            // Every order detail is loaded; the in-memory join in OrderLines drops the lines whose
            // order was not selected.
            return OrderLines(orders, context.OrderDetails.ToList(), context);
        }

        /// <summary>
        /// The portal's order lines whose status is not shown on the PrintStation.
        /// </summary>
        public static IList GetAllOrdersWhenShowPrintStationIsFalse(Guid portalId, SkylineEntities context)
        {
            // Ids of this portal's statuses that have ShowPrintStation off.
            var hidden = context.OrderDetailStatus
                .Where(s => s.PortalId == portalId && !s.ShowPrintStation)
                .Select(s => s.OrderDetailStatusId)
                .ToList();
            var orders = context.Orders.Where(o => o.PortalId == portalId).ToList();
            // These details are not limited by portal here; joining them with the portal's orders
            // does that.
            var details = context.OrderDetails.Where(d => hidden.Contains(d.OrderDetailStatusId)).ToList();
            return OrderLines(orders, details, context);
        }

        /// <summary>
        /// Lines without a matching order are dropped by the join; the rows are sorted newest order
        /// date first.
        /// </summary>
        private static IList OrderLines(System.Collections.Generic.List<Order> orders, System.Collections.Generic.List<OrderDetail> details, SkylineEntities context)
        {
            var documents = context.Documents.ToList();
            var products = context.Products.ToList();
            var statuses = context.OrderDetailStatus.ToList();
            // A missing product or status gives an empty string and a missing document gives a
            // null FileName; DocumentName actually holds the product's name.
            return (from o in orders
                    join d in details on o.OrderId equals d.OrderId
                    let document = documents.FirstOrDefault(x => x.DocumentId == d.DocumentId)
                    let product = products.FirstOrDefault(x => x.ProductId == d.ProductID)
                    let status = statuses.FirstOrDefault(x => x.OrderDetailStatusId == d.OrderDetailStatusId)
                    orderby o.OrderDate descending
                    select new
                    {
                        // These property names are what data-bound callers read, so renaming one
                        // changes the IList's shape.
                        d.OrderDetailId,
                        o.OrderId,
                        o.ShortOrderId,
                        d.ShortOrderDetailId,
                        o.OrderDate,
                        o.AwaitingPayment,
                        o.PaymentStatus,
                        d.DocumentId,
                        DocumentName = product == null ? string.Empty : product.Name,
                        FileName = document == null ? null : document.FileName,
                        StatusName = status == null ? string.Empty : status.StatusName
                    }).ToList();
        }
    }
}
