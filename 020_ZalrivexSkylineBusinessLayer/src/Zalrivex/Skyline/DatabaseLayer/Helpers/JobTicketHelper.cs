using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The job ticket of an order line (the print station's job ticket page).
    /// </summary>
    public class JobTicketHelper
    {
        /// <summary>
        /// Gets the order line with what its ticket shows, or null when there is no such line. The
        /// quantity, required date and first price come from the line's tracking row, the document
        /// name from the tracking row or else the document's file name.
        /// </summary>
        public static ViewJobTicket GetOrderDetails(Guid orderDetailId, SkylineEntities context)
        {
            OrderDetail line = context.OrderDetails.FirstOrDefault(od => od.OrderDetailId == orderDetailId);
            if (line == null)
            {
                return null;
            }

            Order order = context.Orders.FirstOrDefault(o => o.OrderId == line.OrderId);
            Document document = line.DocumentId == null ? null : context.Documents.FirstOrDefault(d => d.DocumentId == line.DocumentId);
            Product product = line.ProductID == null ? null : context.Products.FirstOrDefault(p => p.ProductId == line.ProductID);
            OrderDetailStatus status = context.OrderDetailStatus.FirstOrDefault(s => s.OrderDetailStatusId == line.OrderDetailStatusId);
            JobTicketTracking tracking = context.JobTicketTrackings.FirstOrDefault(t => t.OrderDetailId == orderDetailId);
            User user = order == null ? null : context.Users.FirstOrDefault(u => u.UserId == order.UserId);

            return new ViewJobTicket
            {
                OrderDetailId = line.OrderDetailId,
                OrderNumber = order == null ? null : order.ShortOrderId,
                OrderDate = order == null ? DateTime.MinValue : order.OrderDate,
                DocumentId = line.DocumentId,
                DocumentName = tracking != null && tracking.DocumentName != null ? tracking.DocumentName : document == null ? null : document.FileName,
                NumberOfPages = document != null ? document.NumberOfPages : tracking == null ? null : tracking.NumberOfPages,
                DocumentQuantity = tracking == null ? null : tracking.DocumentQuantity,
                PaperOriginal = line.PaperCopies,
                ProductId = line.ProductID,
                ProductName = product == null ? null : product.Name,
                UserName = user == null ? null : user.UserName,
                StatusName = status == null ? null : status.StatusName,
                BillingCode = line.BillingCode,
                BillingCodeName = line.BillingCodeName,
                BillingCodeDescription = line.BillingCodeDescription,
                DateRequired = tracking == null ? null : tracking.DateRequired,
                Price = line.Price,
                OriginalPrice = tracking == null ? null : tracking.Price
            };
        }
    }
}
