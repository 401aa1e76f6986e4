/*
 * Builds the rows of an approver's approval lists for one portal. Each public query joins orders
 * with their lines and keeps confirmed orders of the portal whose lines require approval. The
 * first-level query also needs lines with no decision yet, placed by users linked to the approver
 * in ApproverUsers. The second-level query needs lines listed for the approver in
 * ApproverL2Orders. Both then pass each line through ApprovalOrder and sort the rows by order
 * date, oldest first. ApprovalOrder reads the line's newest job ticket tracking row and runs
 * lookups per line for user, document and product names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class OrderManager
    {
        /// <summary>
        /// The confirmed order lines of the portal that wait for a first approval (approval required,
        /// not yet approved or rejected) and whose users are allocated to the approver (ApproverUsers).
        /// </summary>
        public static List<ApprovalOrderFields> GetAllPendingApprovalOrders(Guid approverId, Guid portalId, SkylineEntities context)
        {
            // The approver's users in this portal; when there are none, no line passes the later
            // filter and the list is empty.
            var userIds = context.ApproverUsers.Where(au => au.ApproverId == approverId && au.PortalId == portalId).Select(au => au.UserId).ToList();
            // The join and the Where run in the database; after ToList the user check runs in
            // memory against the loaded id list.
            var lines = context.Orders.Join(context.OrderDetails, o => o.OrderId, od => od.OrderId, (o, od) => new { o, od })
                .Where(h => h.o.PortalId == portalId && h.o.PendingConfirmation == false && h.od.ApprovalRequired == true && h.od.Approved == null)
                .ToList()
                .Where(h => userIds.Contains(h.o.UserId));
            // Each line costs further queries inside ApprovalOrder, so long lists mean many round
            // trips.
            return lines.Select(h => ApprovalOrder(h.o, h.od, context)).OrderBy(f => f.SubmittedDate).ToList();
        }

        /// <summary>
        /// The order lines of the portal that a first-level approver passed on to this second-level
        /// approver (ApproverL2Orders) and that still wait for approval.
        /// </summary>
        public static List<ApprovalOrderFields> GetAllLevel2ApprovalOrders(Guid approverId, Guid portalId, SkylineEntities context)
        {
            // These rows are matched on approver only; the portal limit comes from the order's
            // PortalId in the next query.
            var orderDetailIds = context.ApproverL2Orders.Where(a => a.ApproverId == approverId).Select(a => a.OrderDetailId).ToList();
            // Unlike the first-level query, this filter does not test Approved, so it keeps every
            // listed line that requires approval.
            var lines = context.Orders.Join(context.OrderDetails, o => o.OrderId, od => od.OrderId, (o, od) => new { o, od })
                .Where(h => h.o.PortalId == portalId && h.o.PendingConfirmation == false && h.od.ApprovalRequired == true)
                .ToList()
                .Where(h => orderDetailIds.Contains(h.od.OrderDetailId));
            return lines.Select(h => ApprovalOrder(h.o, h.od, context)).OrderBy(f => f.SubmittedDate).ToList();
        }

        /// <summary>
        /// Fills one approval row from the order and its line, taking print figures from the latest
        /// job ticket tracking row when there is one.
        /// </summary>
        private static ApprovalOrderFields ApprovalOrder(Order order, OrderDetail line, SkylineEntities context)
        {
            // Newest tracking row by DateChanged; null when the line has none, and the
            // ticket-based fields then fall back to 0 or null.
            var ticket = context.JobTicketTrackings.Where(j => j.OrderDetailId == line.OrderDetailId).OrderByDescending(j => j.DateChanged).FirstOrDefault();
            // Example: 10 pages and 3 copies give TotalPages 30; a missing ticket or null counts
            // give 0, so TotalPages is 0.
            int pages = ticket != null ? ticket.NumberOfPages ?? 0 : 0;
            int copies = ticket != null ? ticket.DocumentQuantity ?? 0 : 0;
            // DocumentName prefers the ticket's name and otherwise uses the document's FileName;
            // UserName and Product stay null when no matching row exists.
            return new ApprovalOrderFields
            {
                OrderId = order.OrderId,
                OrderDetailId = line.OrderDetailId,
                UserId = order.UserId,
                UserName = context.Users.Where(u => u.UserId == order.UserId).Select(u => u.UserName).FirstOrDefault(),
                ShortOrderId = order.ShortOrderId,
                DocumentName = ticket != null && !string.IsNullOrEmpty(ticket.DocumentName) ? ticket.DocumentName
                    : context.Documents.Where(d => d.DocumentId == line.DocumentId).Select(d => d.FileName).FirstOrDefault(),
                Product = context.Products.Where(p => p.ProductId == line.ProductID).Select(p => p.Name).FirstOrDefault(),
                AccountCode = line.BillingCode,
                Pages = pages,
                Copies = copies,
                TotalPages = pages * copies,
                SubmittedDate = order.OrderDate,
                RequiredDate = ticket != null ? ticket.DateRequired : null,
                Priority = ticket != null ? ticket.ServiceLevel : null,
                DocumentId = line.DocumentId,
                ProductId = line.ProductID,
                TrackingId = ticket != null ? (Guid?)ticket.TrackingId : null,
                LockUserId = line.LockUserId
            };
        }
    }
}
