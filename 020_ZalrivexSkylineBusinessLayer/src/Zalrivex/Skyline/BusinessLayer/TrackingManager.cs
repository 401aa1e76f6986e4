/*
 * Writes and deletes the tracking history of ordered items through two data paths: the
 * SkylineEntities context (Entity Framework) for job ticket snapshots and status rows, and LLBLGen
 * DataAccessAdapter calls for price and current-tracking rows. AddJobTicketTrackingInfo inserts
 * one snapshot with its body, front cover and back cover rows, all linked by one new TrackingId
 * and saved together. The lookups return the latest snapshot id and the order's price tracking id,
 * which AddAllCurrentTrackingValues then stores in the order detail's current-tracking row,
 * inserting or updating it. Each delete method runs its adapter deletions first, each executed at
 * once, and then saves the context's removals separately.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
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
    /// The tracking history of ordered items. Each job ticket snapshot is a JobTicketTracking row
    /// (keyed by TrackingId) with one DocumentBodyTracking, DocumentFrontCoverTracking and
    /// DocumentBackCoverTracking row for the media of the body and the covers. The prices are in
    /// OrderPriceTracking (per order) and OrderItemPriceTracking (per item), the status changes in
    /// OrderStatusTracking, and CurrentTrackedOrderDetails points at the current row of each.
    /// </summary>
    public partial class TrackingManager
    {
        /// <summary>
        /// Stores a snapshot of an ordered item's job ticket, as the order detail's JDF values give
        /// them, with the user, billing code and delivery address it was ordered with.
        /// </summary>
        public static void AddJobTicketTrackingInfo(Guid orderDetailId, Guid orderDetailStatusId, Guid userId, Guid portalId, Guid orderId,
            string pdfName, string documentName, string descriptiveName, string numberOfPages, string documentQuantity, string dateRequired,
            string documentBodyPrinterType, string documentBodyMediaName, string documentBodyFrontCoating, string documentBodyBackCoating,
            string documentBodyMediaType, string documentBodyMediaColour, string documentBodyMediaOpacity, string documentBodyMediaWeight,
            string documentBodyFinishedSize, string documentBodyNumUp, string documentBodyPrintedSides, string documentBodyProductionType,
            string documentBodyLaminated,
            string frontCoverMediaName, string frontCoverMediaType, string frontCoverMediaColour, string frontCoverMediaOpacity,
            string frontCoverMediaWeight, string frontCoverFinishedSize, string frontCoverNumUp, string frontCoverProductionType,
            string frontCoverLaminated, string frontCoverFrontCoating, string frontCoverBackCoating, string frontCoverPrintedSides,
            string frontCoverPrinterType,
            string backCoverFrontCoating, string backCoverBackCoating, string backCoverPrintedSides, string backCoverPrinterType,
            string backCoverMediaName, string backCoverMediaType, string backCoverMediaColour, string backCoverMediaOpacity,
            string backCoverMediaWeight, string backCoverFinishedSize, string backCoverNumUp, string backCoverProductionType,
            string backCoverLaminated,
            string holeType, string scaling, string folding, string stapling, string holePunch, string bindingType, string bindingSide,
            string bindingSaddleStitchStaples, string bindingSideStitchStaples, string priority, string deliveryMethod,
            string billingCode, string billingCodeName, string billingCodeDescription, string customerCompanyName, string documentUserNotes,
            decimal price, string changeNotes, string street, string city, string region, string postCode, string customerPrefix,
            string customerFirstName, string customerFamilyName, string customerPhone, string customerEmail,
            string documentBodyPrePunchedHoles, string frontCoverPrePunchedHoles, string backCoverPrePunchedHoles,
            string roleNames, string roleDescriptions, string totalNumberOfPages, string equitracFinishingType, string equitracPaperSize,
            SkylineEntities context)
        {
            // Properties that take free text are copied as given, while numbers and dates go
            // through ToInt and ToDate, so text that does not parse becomes null instead of an
            // exception.
            JobTicketTracking jobTicket = new JobTicketTracking();
            // The key is generated here rather than by the database, so the three child rows below
            // can reference it before anything is saved.
            jobTicket.TrackingId = Guid.NewGuid();
            jobTicket.OrderDetailId = orderDetailId;
            jobTicket.OrderDetailStatusId = orderDetailStatusId;
            jobTicket.UserId = userId;
            jobTicket.PortalId = portalId;
            jobTicket.OrderId = orderId;
            // GetLatestTrackingIdForOrderDetail picks the snapshot with the greatest DateChanged,
            // so this value decides which snapshot counts as latest.
            jobTicket.DateChanged = DocumentManager.LocalDateTime(portalId, context);
            jobTicket.PdfName = pdfName;
            jobTicket.DocumentName = documentName;
            jobTicket.DescriptiveName = descriptiveName;
            // For example, "12" gives 12, while "12 pages", "" or null all give null.
            jobTicket.NumberOfPages = ToInt(numberOfPages);
            jobTicket.DocumentQuantity = ToInt(documentQuantity);
            jobTicket.TotalNumberOfPages = ToInt(totalNumberOfPages);
            jobTicket.DateRequired = ToDate(dateRequired);
            jobTicket.HoleType = holeType;
            jobTicket.Scaling = scaling;
            jobTicket.Folding = folding;
            jobTicket.Stapling = stapling;
            jobTicket.HolePunch = holePunch;
            jobTicket.BindingType = bindingType;
            jobTicket.BindingSide = bindingSide;
            jobTicket.BindingSaddleStitchStaples = bindingSaddleStitchStaples;
            jobTicket.BindingSideStitchStaples = bindingSideStitchStaples;
            // the job ticket's priority is its service level
            jobTicket.ServiceLevel = priority;
            jobTicket.DeliveryMethod = deliveryMethod;
            jobTicket.BillingCode = billingCode;
            jobTicket.BillingCodeName = billingCodeName;
            jobTicket.BillingCodeDescription = billingCodeDescription;
            jobTicket.CustomerCompanyName = customerCompanyName;
            jobTicket.DocumentUserNotes = documentUserNotes;
            jobTicket.Price = price;
            jobTicket.ChangeNotes = changeNotes;
            jobTicket.Street = street;
            jobTicket.City = city;
            jobTicket.Region = region;
            jobTicket.PostCode = postCode;
            jobTicket.CustomerPrefix = customerPrefix;
            jobTicket.CustomerFirstName = customerFirstName;
            jobTicket.CustomerFamilyName = customerFamilyName;
            jobTicket.CustomerPhone = customerPhone;
            jobTicket.CustomerEmail = customerEmail;
            jobTicket.RoleNames = roleNames;
            jobTicket.RoleDescriptions = roleDescriptions;
            jobTicket.EquitracFinishingType = equitracFinishingType;
            jobTicket.EquitracPaperSize = equitracPaperSize;
            // Add only marks the row for insertion, and nothing reaches the database until
            // SaveChanges at the end.
            context.JobTicketTrackings.Add(jobTicket);

            // The body row names its key TrackingID, with a capital D, unlike the two cover rows.
            DocumentBodyTracking body = new DocumentBodyTracking();
            body.TrackingID = jobTicket.TrackingId;
            body.PrinterType = documentBodyPrinterType;
            body.MediaName = documentBodyMediaName;
            body.FrontCoating = documentBodyFrontCoating;
            body.BackCoating = documentBodyBackCoating;
            body.MediaType = documentBodyMediaType;
            body.MediaColour = documentBodyMediaColour;
            body.MediaOpacity = documentBodyMediaOpacity;
            body.MediaWeight = documentBodyMediaWeight;
            body.FinishedSize = documentBodyFinishedSize;
            body.NumUp = documentBodyNumUp;
            body.PrintedSides = documentBodyPrintedSides;
            body.ProductionType = documentBodyProductionType;
            body.Laminated = documentBodyLaminated;
            body.PrePunchedHoles = documentBodyPrePunchedHoles;
            context.DocumentBodyTrackings.Add(body);

            DocumentFrontCoverTracking frontCover = new DocumentFrontCoverTracking();
            frontCover.TrackingId = jobTicket.TrackingId;
            frontCover.PrinterType = frontCoverPrinterType;
            frontCover.MediaName = frontCoverMediaName;
            frontCover.FrontCoating = frontCoverFrontCoating;
            frontCover.BackCoating = frontCoverBackCoating;
            frontCover.MediaType = frontCoverMediaType;
            frontCover.MediaColour = frontCoverMediaColour;
            frontCover.MediaOpacity = frontCoverMediaOpacity;
            frontCover.MediaWeight = frontCoverMediaWeight;
            frontCover.FinishedSize = frontCoverFinishedSize;
            frontCover.NumUp = frontCoverNumUp;
            frontCover.PrintedSides = frontCoverPrintedSides;
            frontCover.ProductionType = frontCoverProductionType;
            frontCover.Laminated = frontCoverLaminated;
            frontCover.PrePunchedHoles = frontCoverPrePunchedHoles;
            context.DocumentFrontCoverTrackings.Add(frontCover);

            DocumentBackCoverTracking backCover = new DocumentBackCoverTracking();
            backCover.TrackingId = jobTicket.TrackingId;
            backCover.PrinterType = backCoverPrinterType;
            backCover.MediaName = backCoverMediaName;
            backCover.FrontCoating = backCoverFrontCoating;
            backCover.BackCoating = backCoverBackCoating;
            backCover.MediaType = backCoverMediaType;
            backCover.MediaColour = backCoverMediaColour;
            backCover.MediaOpacity = backCoverMediaOpacity;
            backCover.MediaWeight = backCoverMediaWeight;
            backCover.FinishedSize = backCoverFinishedSize;
            backCover.NumUp = backCoverNumUp;
            backCover.PrintedSides = backCoverPrintedSides;
            backCover.ProductionType = backCoverProductionType;
            backCover.Laminated = backCoverLaminated;
            backCover.PrePunchedHoles = backCoverPrePunchedHoles;
            context.DocumentBackCoverTrackings.Add(backCover);

            // One SaveChanges writes the job ticket and its three child rows together; because the
            // context belongs to the caller, any other changes pending in it are saved by the same
            // call.
            context.SaveChanges();
        }

        /// <summary>
        /// NumberStyles.Integer allows surrounding whitespace and a leading sign but no group
        /// separators, so "-3" gives -3 and "1,000" gives null; values outside the int range also
        /// give null.
        /// </summary>
        private static int? ToInt(string value)
        {
            int result;
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return result;
            return null;
        }

        /// <summary>
        /// The invariant culture is tried first and the current culture second, so a month-first
        /// string parses on the first try, while a day-first string whose day is above 12 fails
        /// there and is retried with the current culture. DateTimeStyles.None leaves the result's
        /// Kind unspecified, and null or empty input gives null.
        /// </summary>
        private static DateTime? ToDate(string value)
        {
            DateTime result;
            if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)
                || DateTime.TryParse(value, out result))
                return result;
            return null;
        }

        /// <summary>
        /// Gets the TrackingId of the order detail's latest job ticket snapshot, or Guid.Empty.
        /// </summary>
        public static Guid GetLatestTrackingIdForOrderDetail(Guid orderDetailId)
        {
            // Uses its own context, disposed after the query, so it does not share pending changes
            // with a caller's context.
            using (var context = new SkylineEntities())
            {
                // With no snapshot for the order detail, FirstOrDefault yields Guid.Empty; when
                // two snapshots have the same DateChanged, the query does not fix which one is
                // returned.
                return context.JobTicketTrackings
                    .Where(jtt => jtt.OrderDetailId == orderDetailId)
                    .OrderByDescending(jtt => jtt.DateChanged)
                    .Select(jtt => jtt.TrackingId)
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the id (OrderPriceId) of the order's price tracking, or null when the order's prices
        /// were not tracked.
        /// </summary>
        public static Guid? GetLatestOrderPriceTrackingIdForOrder(Guid orderId)
        {
            // No sort is set on the fetch, so which row is last depends on the order the database
            // returns them in.
            EntityCollection prices = new EntityCollection(new OrderPriceTrackingEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(OrderPriceTrackingFields.OrderId == orderId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(prices, bucket);
            }

            // Returning null rather than Guid.Empty lets AddAllCurrentTrackingValues store a null
            // price reference.
            if (prices.Count == 0)
                return null;

            // one price tracking row is written per priced order; the last one read is kept
            return ((OrderPriceTrackingEntity)prices[prices.Count - 1]).OrderPriceId;
        }

        /// <summary>
        /// Records which job ticket snapshot, order price and status change are the order detail's
        /// current ones.
        /// </summary>
        public static void AddAllCurrentTrackingValues(Guid orderDetailId, Guid orderId, Guid jobTicketTrackingId, Guid? orderPriceTrackingId, int orderStatusTrackingId)
        {
            // The entity is created with the order detail id as its key, so FetchEntity looks up
            // that one row.
            CurrentTrackedOrderDetailsEntity current = new CurrentTrackedOrderDetailsEntity(orderDetailId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // an existing row is updated, otherwise a new one is written
                adapter.FetchEntity(current);
                // All four values are overwritten on every call, so passing a null
                // orderPriceTrackingId clears a previously stored price reference.
                current.OrderId = orderId;
                current.CurrentJobTicketTrackingId = jobTicketTrackingId;
                current.CurrentOrderPriceTrackingId = orderPriceTrackingId;
                current.CurrentOrderDetailStatusTrackingId = orderStatusTrackingId;
                // SaveEntity inserts when the fetch found nothing and updates when it filled the
                // entity.
                adapter.SaveEntity(current);
            }
        }

        /// <summary>
        /// Deletes all tracking of an order detail: the current-tracking row, its item prices, its
        /// status changes and its job ticket snapshots.
        /// </summary>
        public static void DeleteAllTrackingInfoForOrderDetail(Guid orderDetailId)
        {
            // DeleteEntitiesDirectly runs a delete statement in the database without loading the
            // rows first, and each call takes effect immediately.
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                IRelationPredicateBucket current = new RelationPredicateBucket();
                current.PredicateExpression.Add(CurrentTrackedOrderDetailsFields.OrderDetailId == orderDetailId);
                // The entity name is passed as a string, so it must match the LLBLGen entity name
                // exactly for the delete to work.
                adapter.DeleteEntitiesDirectly("CurrentTrackedOrderDetailsEntity", current);

                IRelationPredicateBucket itemPrices = new RelationPredicateBucket();
                itemPrices.PredicateExpression.Add(OrderItemPriceTrackingFields.OrderDetailId == orderDetailId);
                adapter.DeleteEntitiesDirectly("OrderItemPriceTrackingEntity", itemPrices);
            }

            // These removals are saved in a separate step, after the adapter deletions above have
            // already been executed.
            using (var context = new SkylineEntities())
            {
                // ToList runs the query now, so RemoveRange gets loaded entities that the context
                // can mark as deleted.
                context.OrderStatusTrackings.RemoveRange(context.OrderStatusTrackings.Where(ost => ost.OrderDetailId == orderDetailId).ToList());
                // RemoveJobTickets only marks the snapshots and their child rows; the SaveChanges
                // below deletes them together with the status rows.
                RemoveJobTickets(context, context.JobTicketTrackings.Where(jtt => jtt.OrderDetailId == orderDetailId).ToList());
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes the order-level tracking of an order: its current-tracking rows, its price
        /// tracking with the item prices, and its job ticket snapshots.
        /// </summary>
        public static void DeleteAllTrackingInfoForOrder(Guid orderId)
        {
            // The price rows are fetched before deletion because their OrderPriceId values are
            // needed to find the item prices that reference them. OrderStatusTracking rows are not
            // deleted by this method.
            EntityCollection prices = new EntityCollection(new OrderPriceTrackingEntityFactory());
            IRelationPredicateBucket priceBucket = new RelationPredicateBucket();
            priceBucket.PredicateExpression.Add(OrderPriceTrackingFields.OrderId == orderId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                IRelationPredicateBucket current = new RelationPredicateBucket();
                current.PredicateExpression.Add(CurrentTrackedOrderDetailsFields.OrderId == orderId);
                // Filtering on OrderId clears the current-tracking rows of every order detail that
                // belongs to the order.
                adapter.DeleteEntitiesDirectly("CurrentTrackedOrderDetailsEntity", current);

                adapter.FetchEntityCollection(prices, priceBucket);
                // Item prices are deleted before the price rows they point to through
                // OrderPriceId; an order with no tracked prices skips this loop.
                foreach (OrderPriceTrackingEntity price in prices)
                {
                    IRelationPredicateBucket itemPrices = new RelationPredicateBucket();
                    itemPrices.PredicateExpression.Add(OrderItemPriceTrackingFields.OrderPriceId == price.OrderPriceId);
                    adapter.DeleteEntitiesDirectly("OrderItemPriceTrackingEntity", itemPrices);
                }
                // The same bucket used for the fetch now deletes the price rows themselves.
                adapter.DeleteEntitiesDirectly("OrderPriceTrackingEntity", priceBucket);
            }

            using (var context = new SkylineEntities())
            {
                // Job tickets are matched by OrderId, so the snapshots of all of the order's
                // details are removed, along with their body and cover rows.
                RemoveJobTickets(context, context.JobTicketTrackings.Where(jtt => jtt.OrderId == orderId).ToList());
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes the job ticket snapshots of all the portal's orders.
        /// </summary>
        public static void DeleteAllTrackingForPortal(Guid portalId)
        {
            // Only job ticket snapshots and their body and cover rows are removed here;
            // current-tracking, price and status rows stay in place.
            using (var context = new SkylineEntities())
            {
                RemoveJobTickets(context, context.JobTicketTrackings.Where(jtt => jtt.PortalId == portalId).ToList());
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Marks job ticket snapshots for deletion together with their body and cover rows.
        /// </summary>
        private static void RemoveJobTickets(SkylineEntities context, List<JobTicketTracking> jobTickets)
        {
            // Each ticket costs three queries for its child rows, each run at once by ToList, so
            // large lists mean many round trips before the caller saves.
            foreach (JobTicketTracking jobTicket in jobTickets)
            {
                // The key is copied to a local variable so each query below compares against a
                // plain Guid value instead of reading it from the entity inside the expression.
                Guid trackingId = jobTicket.TrackingId;
                context.DocumentBodyTrackings.RemoveRange(context.DocumentBodyTrackings.Where(dbt => dbt.TrackingID == trackingId).ToList());
                context.DocumentFrontCoverTrackings.RemoveRange(context.DocumentFrontCoverTrackings.Where(dfct => dfct.TrackingId == trackingId).ToList());
                context.DocumentBackCoverTrackings.RemoveRange(context.DocumentBackCoverTrackings.Where(dbct => dbct.TrackingId == trackingId).ToList());
                // Nothing is deleted until the caller calls SaveChanges on the same context, which
                // applies the child and ticket removals in a single save.
                context.JobTicketTrackings.Remove(jobTicket);
            }
        }
    }
}
