/*
 * Every count and list starts from PortalLines, which loads the portal's confirmed orders joined
 * with their items into memory, and the level filters run on that list. Level1Lines drops each
 * item that has an ApproverL2Orders row, while Level2Rows pairs each such row with its item. Each
 * public call reloads the lines, and GetApprovalTotal runs both level queries. Job turns an order
 * and item into a grid row, and UserName resolves user and approver ids to names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// Approval counts and job lists of a portal for the manager's approval overview. A line waits
    /// at level 1 while it needs approval, is not yet decided and has no level 2 approvers; it waits
    /// at level 2 for each approver it was passed to (ApproverL2Orders); it is declined once
    /// Approved is false.
    /// </summary>
    public class StatusHelper
    {
        public static int GetApprovalTotal(Guid portalId, SkylineEntities context)
        {
            // An item passed to two level 2 approvers adds 2 here, while a level 1 item adds 1
            // however many approvers its user has.
            return GetTotalApprovalLevel1(portalId, context) + GetTotalApprovalLevel2(portalId, context);
        }

        public static int GetTotalApprovalLevel1(Guid portalId, SkylineEntities context)
        {
            return Level1Lines(portalId, context).Count;
        }

        public static int GetTotalApprovalLevel2(Guid portalId, SkylineEntities context)
        {
            return Level2Rows(portalId, context).Count;
        }

        public static int GetTotalApprovalDeclined(Guid portalId, SkylineEntities context)
        {
            // Approved is nullable, and only an explicit false counts; null (undecided) and true
            // do not.
            return PortalLines(portalId, context).Count(h => h.od.Approved == false);
        }

        public static int GetTotalOrders(Guid portalId, SkylineEntities context)
        {
            // Counts items, not orders: one order with three items adds 3.
            return PortalLines(portalId, context).Count;
        }

        /// <summary>Level 1 jobs, each under the approver of the user who placed it (" No Approver" when the user has none).</summary>
        public static List<ApprovalJobFields> GetLevel1ApproverJobs(Guid portalId, SkylineEntities context)
        {
            var approvers = context.ApproverUsers.Where(au => au.PortalId == portalId).ToList();
            var jobs = new List<ApprovalJobFields>();
            foreach (var h in Level1Lines(portalId, context))
            {
                var mine = approvers.Where(au => au.UserId == h.o.UserId).Select(au => au.ApproverId).ToList();
                // A user with two approvers yields two rows for the same item; a user with none
                // yields one row under " No Approver", leading space included.
                if (mine.Count == 0)
                    jobs.Add(Job(h.o, h.od, " No Approver", context));
                foreach (Guid approverId in mine)
                    jobs.Add(Job(h.o, h.od, UserName(approverId, context), context));
            }
            return jobs;
        }

        /// <summary>Level 2 jobs, one per level 2 approver the line was passed to, dated from when it was passed.</summary>
        public static List<ApprovalJobFields> GetLevel2ApproverJobs(Guid portalId, SkylineEntities context)
        {
            var jobs = new List<ApprovalJobFields>();
            foreach (var r in Level2Rows(portalId, context))
            {
                var job = Job(r.Item1.o, r.Item1.od, UserName(r.Item2.ApproverId, context), context);
                // Replaces the order date that Job set with the date this row carries for the pass
                // to this approver.
                job.DateSubmitted = r.Item2.date;
                jobs.Add(job);
            }
            return jobs;
        }

        public static List<ApprovalJobFields> GetDeclinedJobs(Guid portalId, SkylineEntities context)
        {
            // The approver shown is Approver2 when it is set, otherwise Approver1.
            return PortalLines(portalId, context)
                .Where(h => h.od.Approved == false)
                .Select(h => Job(h.o, h.od, UserName(h.od.Approver2 ?? h.od.Approver1, context), context))
                .ToList();
        }

        private class Line { public Order o; public OrderDetail od; }

        private static List<Line> PortalLines(Guid portalId, SkylineEntities context)
        {
            return context.Orders.Where(o => o.PortalId == portalId && o.PendingConfirmation == false)
                .Join(context.OrderDetails, o => o.OrderId, od => od.OrderId, (o, od) => new Line { o = o, od = od })
                .ToList();
        }

        private static List<Line> Level1Lines(Guid portalId, SkylineEntities context)
        {
            // The passed-on ids come from the whole ApproverL2Orders table, not just this
            // portal's, and are matched in memory.
            var passedOn = context.ApproverL2Orders.Select(a => a.OrderDetailId).ToList();
            return PortalLines(portalId, context)
                .Where(h => h.od.ApprovalRequired && h.od.Approved == null && !passedOn.Contains(h.od.OrderDetailId))
                .ToList();
        }

        private static List<Tuple<Line, ApproverL2Orders>> Level2Rows(Guid portalId, SkylineEntities context)
        {
            // Only ApprovalRequired is tested here, not Approved. ApproverL2Orders rows whose item
            // is not among this portal's lines find no match and are dropped.
            var waiting = PortalLines(portalId, context).Where(h => h.od.ApprovalRequired).ToList();
            var rows = new List<Tuple<Line, ApproverL2Orders>>();
            foreach (var l2 in context.ApproverL2Orders.ToList())
            {
                var line = waiting.FirstOrDefault(h => h.od.OrderDetailId == l2.OrderDetailId);
                if (line != null)
                    rows.Add(Tuple.Create(line, l2));
            }
            return rows;
        }

        private static ApprovalJobFields Job(Order o, OrderDetail od, string approver, SkylineEntities context)
        {
            return new ApprovalJobFields
            {
                OrderDetailId = od.OrderDetailId,
                ShortOrderId = o.ShortOrderId,
                UserName = UserName(o.UserId, context),
                Approver = approver,
                DateSubmitted = o.OrderDate,
                ApprovalNotes = od.ApprovalNotes
            };
        }

        private static string UserName(Guid? userId, SkylineEntities context)
        {
            // A user id with no matching user gives an empty string, so callers always get a
            // string, never null.
            return context.Users.Where(u => u.UserId == userId).Select(u => u.UserName).FirstOrDefault() ?? string.Empty;
        }
    }
}
