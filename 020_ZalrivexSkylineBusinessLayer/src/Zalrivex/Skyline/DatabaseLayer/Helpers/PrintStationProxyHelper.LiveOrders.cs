/*
 * Builds the live orders grids. Each list method narrows the job sequence from LiveJobs with its
 * own filter and passes it to Page. The search methods go through Search with the fields to match.
 * LiveJobs loads the portal's confirmed order items and their statuses into memory, then applies
 * the optional date range and the newest-first order, so every later filter, count and page step
 * runs in memory. PrintCounts turns the PrintedTrackings table into a print count per order item,
 * which feeds both the printed filters and each row's Printed column; SavePrintedTracking,
 * RemoveFromPrintedTracking and GetDateLastPrinted write, delete and read those tracking rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The job lists, searches and printing records of the Manager's live orders page: the items of
    /// a portal's confirmed orders, newest order first, one page of rows at a time (startRowIndex,
    /// maximumRows) with the total count in virtualItemCount.
    /// </summary>
    public partial class PrintStationProxyHelper
    {
        /// <summary>The latest orders: at most the 100 newest jobs that are not deleted.</summary>
        public static List<OrderFields> GetAllLiveJobs(Guid portalId, DateTime? fromDate, DateTime? toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            // The cap is taken after LiveJobs' newest-first sort, so paging only reaches the 100
            // newest items that are not deleted, and virtualItemCount is at most 100; e.g. 250
            // such items with startRowIndex 100 give an empty page.
            var jobs = LiveJobs(portalId, fromDate, toDate, context).Where(j => !j.Status.Deleted).Take(100);
            return Page(jobs, startRowIndex, maximumRows, context, out virtualItemCount);
        }

        /// <summary>The jobs that were printed at least once.</summary>
        public static List<OrderFields> GetPrinted(Guid portalId, DateTime? fromDate, DateTime? toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            var printed = PrintCounts(context);
            // A key in the counts means at least one tracking row exists for the item; this filter
            // does not leave out items at a deleted status.
            var jobs = LiveJobs(portalId, fromDate, toDate, context).Where(j => printed.ContainsKey(j.Detail.OrderDetailId));
            return Page(jobs, startRowIndex, maximumRows, context, out virtualItemCount);
        }

        /// <summary>The jobs that were printed more than once.</summary>
        public static List<OrderFields> GetDuplicatePrints(Guid portalId, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            var printed = PrintCounts(context);
            // ContainsKey is tested first so the indexer never throws for an item that was never
            // printed; a count of 2 or more passes. Both dates are null, so orders of any date are
            // included.
            var jobs = LiveJobs(portalId, null, null, context).Where(j => printed.ContainsKey(j.Detail.OrderDetailId) && printed[j.Detail.OrderDetailId] > 1);
            return Page(jobs, startRowIndex, maximumRows, context, out virtualItemCount);
        }

        /// <summary>
        /// The jobs missing from the print station: open jobs (not complete, archived or deleted)
        /// at a status that the print station does not show.
        /// </summary>
        public static List<OrderFields> GetMissingJobs(Guid portalId, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            // Only the status flags decide: an item whose status is hidden from the print station
            // and is not complete, archived or deleted counts as missing, whatever its order date.
            var jobs = LiveJobs(portalId, null, null, context).Where(j => !j.Status.ShowPrintStation && !j.Status.Complete && !j.Status.Archived && !j.Status.Deleted);
            return Page(jobs, startRowIndex, maximumRows, context, out virtualItemCount);
        }

        /// <summary>
        /// Both bounds are inclusive and compared with the order date and time, so a toDate at
        /// midnight leaves out orders placed later that day.
        /// </summary>
        public static List<OrderFields> GetAllPortalJobsBetweenDates(Guid portalId, DateTime fromDate, DateTime toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            var jobs = LiveJobs(portalId, fromDate, toDate, context).Where(j => !j.Status.Deleted);
            return Page(jobs, startRowIndex, maximumRows, context, out virtualItemCount);
        }

        /// <summary>
        /// The reverse of GetAllPortalJobsBetweenDates: only items whose status is a deleted one.
        /// </summary>
        public static List<OrderFields> GetDeletedPortalJobsBetweenDates(Guid portalId, DateTime fromDate, DateTime toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            var jobs = LiveJobs(portalId, fromDate, toDate, context).Where(j => j.Status.Deleted);
            return Page(jobs, startRowIndex, maximumRows, context, out virtualItemCount);
        }

        public static List<OrderFields> GetAllPrintedJobsBetweenDates(Guid portalId, DateTime fromDate, DateTime toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            var printed = PrintCounts(context);
            var jobs = LiveJobs(portalId, fromDate, toDate, context).Where(j => !j.Status.Deleted && printed.ContainsKey(j.Detail.OrderDetailId));
            return Page(jobs, startRowIndex, maximumRows, context, out virtualItemCount);
        }

        /// <summary>
        /// The counts are loaded once per call and captured by the filter; an item with no tracking
        /// row at all counts as not printed.
        /// </summary>
        public static List<OrderFields> GetAllJobsNotPrintedBetweenDates(Guid portalId, DateTime fromDate, DateTime toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            var printed = PrintCounts(context);
            var jobs = LiveJobs(portalId, fromDate, toDate, context).Where(j => !j.Status.Deleted && !printed.ContainsKey(j.Detail.OrderDetailId));
            return Page(jobs, startRowIndex, maximumRows, context, out virtualItemCount);
        }

        public static List<OrderFields> GetPortalJobsBetweenDatesAtGivenStatus(Guid portalId, Guid statusId, DateTime fromDate, DateTime toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            // Matches the item's status id directly with no deleted check, so items at a deleted
            // status are returned when that status is asked for.
            var jobs = LiveJobs(portalId, fromDate, toDate, context).Where(j => j.Detail.OrderDetailStatusId == statusId);
            return Page(jobs, startRowIndex, maximumRows, context, out virtualItemCount);
        }

        /// <summary>Jobs (not deleted) whose user name, order id, document, product or account code holds the text.</summary>
        public static List<OrderFields> SearchAll(Guid portalId, string searchText, DateTime? fromDate, DateTime? toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            // A row matches when any one of the five values contains the text, ignoring case; e.g.
            // "ab12" finds an item whose account code is "AB123" even if its user name does not
            // hold it.
            return Search(portalId, searchText, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount,
                f => new[] { f.UserName, f.ShortOrderId, f.DocumentName, f.Product, f.AccountCode });
        }

        public static List<OrderFields> SearchUsername(Guid portalId, string searchText, DateTime? fromDate, DateTime? toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            return Search(portalId, searchText, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount, f => new[] { f.UserName });
        }

        public static List<OrderFields> SearchOrder(Guid portalId, string searchText, DateTime? fromDate, DateTime? toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            return Search(portalId, searchText, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount, f => new[] { f.ShortOrderId });
        }

        public static List<OrderFields> SearchDocument(Guid portalId, string searchText, DateTime? fromDate, DateTime? toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            return Search(portalId, searchText, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount, f => new[] { f.DocumentName });
        }

        public static List<OrderFields> SearchProduct(Guid portalId, string searchText, DateTime? fromDate, DateTime? toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            return Search(portalId, searchText, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount, f => new[] { f.Product });
        }

        public static List<OrderFields> SearchAccount(Guid portalId, string searchText, DateTime? fromDate, DateTime? toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            return Search(portalId, searchText, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount, f => new[] { f.AccountCode });
        }

        /// <summary>
        /// Records one printing of the job. Returns an empty string when saved, otherwise the reason.
        /// </summary>
        public static string SavePrintedTracking(OrderDetailFields d, SkylineEntities context)
        {
            // The existence check runs before anything is added, so an unknown order detail id
            // leaves the context unchanged and returns the reason without saving.
            if (!context.OrderDetails.Any(od => od.OrderDetailId == d.OrderDetailId))
            {
                return "Order detail not found";
            }
            Guid portalId;
            // One new id fills both PrintedTrackingId and PrintedId, so the PrintedId that
            // RemoveFromPrintedTracking looks up is also the saved row's key. PortalId arrives as
            // a string, and a value Guid.TryParse rejects is stored as null instead of throwing.
            Guid id = Guid.NewGuid();
            context.PrintedTrackings.Add(new PrintedTracking
            {
                PrintedTrackingId = id,
                PrintedId = id,
                OrderDetailId = d.OrderDetailId,
                OrderId = d.OrderId,
                PortalId = Guid.TryParse(d.PortalId, out portalId) ? portalId : (Guid?)null,
                ShortOrderId = d.ShortOrderId,
                UserName = d.Username,
                ProductName = d.ProductName,
                DocumentName = d.DocumentName,
                PrinterName = d.PrinterName,
                PrinterType = d.PrinterType,
                DatePrinted = d.PrintedDate,
                DateRequired = d.DateRequired,
                DateSubmitted = d.DateSubmitted,
                RequestedCopies = d.RequestedCopies,
                PrintedCopies = d.PrintedCopies,
                TotalPages = d.TotalPages,
                PrintedPages = d.PrintedPages,
                PrintedSides = d.PrintedSides,
                Price = d.Price,
                AccountCode = d.AccountCode,
                AccountCodeName = d.AccountCodeName,
                AccountCodeDescription = d.AccountCodeDescription,
                BodyPaperName = d.BodyPaperName,
                FrontCoverPaperName = d.FrontCoverPaperName,
                BackCoverPaperName = d.BackCoverPaperName,
                BodySheets = d.BodySheets,
                FrontCoverSheets = d.FrontCoverSheets,
                BackCoverSheets = d.BackCoverSheets
            });
            // SaveChanges writes every pending change tracked by the shared context, not only this
            // record.
            context.SaveChanges();
            return string.Empty;
        }

        /// <summary>Removes one printing record; false when there is no such record.</summary>
        public static bool RemoveFromPrintedTracking(SkylineEntities context, Guid printedId)
        {
            // Only the first matching record is removed; since SavePrintedTracking sets PrintedId
            // equal to the row key, one match is expected.
            var printed = context.PrintedTrackings.FirstOrDefault(pt => pt.PrintedId == printedId);
            if (printed == null)
            {
                return false;
            }
            context.PrintedTrackings.Remove(printed);
            context.SaveChanges();
            return true;
        }

        /// <summary>The date the job was last printed; DateTime.MinValue when it never was.</summary>
        public static DateTime GetDateLastPrinted(Guid orderDetailId, SkylineEntities context)
        {
            // Only the dates are fetched. Rows without a date are dropped in memory, and
            // DefaultIfEmpty supplies MinValue when none remain, so Max never throws on an empty
            // sequence.
            var dates = context.PrintedTrackings.Where(pt => pt.OrderDetailId == orderDetailId).Select(pt => pt.DatePrinted).ToList();
            return dates.Where(dt => dt.HasValue).Select(dt => dt.Value).DefaultIfEmpty(DateTime.MinValue).Max();
        }

        /// <summary>
        /// The ticket values the live orders page records a printing with (GetJobTicketDetails):
        /// order, user, product, document, pages and copies of the last job ticket snapshot.
        /// </summary>
        private static void AddPrintingValues(OrderDetailFields fields, Guid orderDetailId, OrderDetail line, JobTicketTracking ticket, SkylineEntities context)
        {
            // The id is set even when line is null; with line and ticket both null, it is the only
            // value filled.
            fields.OrderDetailId = orderDetailId;
            if (line != null)
            {
                Guid orderId = line.OrderId;
                Guid productId = line.ProductID ?? Guid.Empty;
                Order order = context.Orders.FirstOrDefault(o => o.OrderId == orderId);
                fields.OrderId = orderId;
                fields.ProductName = context.Products.Where(p => p.ProductId == productId).Select(p => p.Name).FirstOrDefault();
                // A missing order leaves ShortOrderId, DateSubmitted and Username unset, while
                // OrderId and ProductName are still filled from the line.
                if (order != null)
                {
                    Guid userId = order.UserId;
                    fields.ShortOrderId = order.ShortOrderId;
                    fields.DateSubmitted = order.OrderDate;
                    fields.Username = context.Users.Where(u => u.UserId == userId).Select(u => u.UserName).FirstOrDefault();
                }
            }
            if (ticket != null)
            {
                fields.DocumentName = ticket.DocumentName;
                fields.PrintedPages = ticket.NumberOfPages;
                fields.RequestedCopies = ticket.DocumentQuantity;
                // PrintedCopies is set to the snapshot's requested quantity, so both copy fields
                // carry the same number.
                fields.PrintedCopies = ticket.DocumentQuantity;
                fields.Binding = ticket.BindingType;
                fields.Folding = ticket.Folding;
                fields.HolePunching = ticket.HolePunch;
                fields.Stapling = ticket.Stapling;
            }
        }

        /// <summary>
        /// One joined row of LiveJobs: an order, one of its items and that item's status, kept
        /// together so filters can test the status flags and Fields can read order and item values.
        /// </summary>
        private class LiveJob
        {
            public Order Order;
            public OrderDetail Detail;
            public OrderDetailStatus Status;
        }

        /// <summary>The items of the portal's confirmed orders placed between the dates, newest order first.</summary>
        private static IEnumerable<LiveJob> LiveJobs(Guid portalId, DateTime? fromDate, DateTime? toDate, SkylineEntities context)
        {
            // The query holds only the portal and confirmation conditions; ToList loads all of the
            // portal's confirmed items, and the date bounds and the sort below run in memory on
            // that list.
            var jobs = (from o in context.Orders
                        join od in context.OrderDetails on o.OrderId equals od.OrderId
                        join s in context.OrderDetailStatus on od.OrderDetailStatusId equals s.OrderDetailStatusId
                        where o.PortalId == portalId && !o.PendingConfirmation
                        select new { o, od, s }).ToList();
            // A null bound leaves that side open and both bounds are inclusive; e.g. fromDate set
            // and toDate null keeps every order at or after fromDate. The result is lazy, so each
            // caller's filter runs only when Page or Search enumerates it.
            return jobs
                .Where(j => (!fromDate.HasValue || j.o.OrderDate >= fromDate.Value) && (!toDate.HasValue || j.o.OrderDate <= toDate.Value))
                .OrderByDescending(j => j.o.OrderDate)
                .Select(j => new LiveJob { Order = j.o, Detail = j.od, Status = j.s });
        }

        private static Dictionary<Guid, int> PrintCounts(SkylineEntities context)
        {
            // Counts tracking rows per order item over the whole table, not per portal, skipping
            // rows with no item id; e.g. three rows for item A and one for B give {A: 3, B: 1}.
            return context.PrintedTrackings.Select(pt => pt.OrderDetailId).ToList()
                .Where(id => id.HasValue).GroupBy(id => id.Value).ToDictionary(g => g.Key, g => g.Count());
        }

        private static List<OrderFields> Search(Guid portalId, string searchText, DateTime? fromDate, DateTime? toDate, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount, Func<OrderFields, string[]> values)
        {
            // Fields is built for every matching job before paging, because the text is tested
            // against the built values such as the looked-up user, product and document names.
            // Null values are skipped, so IndexOf only runs on real strings.
            var rows = LiveJobs(portalId, fromDate, toDate, context).Where(j => !j.Status.Deleted).Select(j => Fields(j, context, null))
                .Where(f => values(f).Any(v => v != null && v.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0))
                .ToList();
            // The count is taken after the text filter, so the pager sees the number of matches,
            // not of all jobs.
            virtualItemCount = rows.Count;
            return rows.Skip(startRowIndex).Take(maximumRows).ToList();
        }

        private static List<OrderFields> Page(IEnumerable<LiveJob> jobs, int startRowIndex, int maximumRows, SkylineEntities context, out int virtualItemCount)
        {
            // The filtered sequence is materialised once, so the count and the page come from the
            // same list.
            var all = jobs.ToList();
            virtualItemCount = all.Count;
            // The counts are loaded once here and shared by all rows of the page, whereas Search
            // passes null and leaves Fields to load them.
            var printed = PrintCounts(context);
            // Skip and Take use zero-based positions: with 45 jobs, startRowIndex 20 and
            // maximumRows 10 give jobs 21 to 30 and virtualItemCount 45; a start past the end
            // gives an empty page.
            return all.Skip(startRowIndex).Take(maximumRows).Select(j => Fields(j, context, printed)).ToList();
        }

        /// <summary>A grid row: the order line with the values of its latest job ticket snapshot.</summary>
        private static OrderFields Fields(LiveJob job, SkylineEntities context, Dictionary<Guid, int> printed)
        {
            Guid orderDetailId = job.Detail.OrderDetailId;
            // The latest snapshot is the ticket with the newest DateChanged; an item with no
            // ticket keeps the default values of the ticket-based fields.
            JobTicketTracking ticket = context.JobTicketTrackings
                .Where(jtt => jtt.OrderDetailId == orderDetailId)
                .OrderByDescending(jtt => jtt.DateChanged)
                .FirstOrDefault();
            Guid userId = job.Order.UserId;
            Guid productId = job.Detail.ProductID ?? Guid.Empty;
            Guid documentId = job.Detail.DocumentId ?? Guid.Empty;
            // On the Search path the counts are null, so the whole PrintedTrackings table is
            // counted again for this single row.
            if (printed == null)
            {
                printed = PrintCounts(context);
            }
            int count;
            // TryGetValue leaves count at 0 when the item has no tracking row.
            printed.TryGetValue(orderDetailId, out count);

            OrderFields fields = new OrderFields();
            fields.OrderDetailId = orderDetailId;
            fields.OrderId = job.Order.OrderId;
            fields.ShortOrderId = job.Order.ShortOrderId;
            fields.SubmittedDate = job.Order.OrderDate;
            fields.Status = job.Status.StatusName;
            fields.OrderStatusId = job.Detail.OrderDetailStatusId;
            fields.DisplayOrder = job.Status.DisplayOrder;
            fields.UserName = context.Users.Where(u => u.UserId == userId).Select(u => u.UserName).FirstOrDefault();
            fields.ProductId = job.Detail.ProductID;
            fields.Product = context.Products.Where(p => p.ProductId == productId).Select(p => p.Name).FirstOrDefault();
            fields.DocumentId = job.Detail.DocumentId;
            // The ticket's document name is used when present; with no ticket, or a null name, the
            // file name of the item's document is looked up instead.
            fields.DocumentName = ticket != null && ticket.DocumentName != null ? ticket.DocumentName
                : context.Documents.Where(d => d.DocumentId == documentId).Select(d => d.FileName).FirstOrDefault();
            fields.DocumentPrice = job.Detail.Price ?? 0;
            fields.AccountCode = job.Detail.BillingCode;
            fields.AccountName = job.Detail.BillingCodeName;
            fields.AccountDescription = job.Detail.BillingCodeDescription;
            fields.Printed = count;
            if (ticket != null)
            {
                fields.TrackingId = ticket.TrackingId;
                fields.Pages = ticket.NumberOfPages ?? 0;
                fields.Copies = ticket.DocumentQuantity ?? 0;
                // Total pages fall back to pages times copies when the ticket has no total: 12
                // pages and 3 copies give 36, and a missing page or copy count gives 0.
                fields.TotalPages = ticket.TotalNumberOfPages ?? fields.Pages * fields.Copies;
                fields.RequiredDate = ticket.DateRequired;
                fields.Priority = ticket.ServiceLevel;
                fields.FirstName = ticket.CustomerFirstName;
                fields.SurName = ticket.CustomerFamilyName;
                fields.EmailAddress = ticket.CustomerEmail;
            }
            return fields;
        }
    }
}
