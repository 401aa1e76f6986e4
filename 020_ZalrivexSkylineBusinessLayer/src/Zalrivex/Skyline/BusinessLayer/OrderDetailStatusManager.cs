/*
 * Looks up a portal's special statuses, seeds a new portal with its ten system statuses and
 * deletes a portal's statuses. The lookups by flag run through Entity Framework and return
 * Guid.Empty when no row matches, while the single-entity fetch and the bulk delete go through the
 * LLBLGen adapter. AddAllSystemStatusesToPortal stages each row with AddSystemStatus on one shared
 * context and writes them all with a single SaveChanges.
 */
using System;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The statuses an ordered item goes through, per portal (OrderDetailStatus). Every portal has
    /// the system statuses, each marked by its flag (InitialStatus, Downloaded, ...), and may add
    /// custom ones.
    /// </summary>
    public partial class OrderDetailStatusManager
    {
        /// <summary>
        /// Gets the status a new order detail of the portal starts with, or Guid.Empty.
        /// </summary>
        public static Guid GetOrderDetailInitialStatus(Guid portalId)
        {
            using (var context = new SkylineEntities())
            {
                // A portal may have more than one initial status, since AddCustomStatus can mark a
                // custom one initial; sorting by DisplayOrder makes the choice repeatable, and
                // FirstOrDefault gives Guid.Empty when there is none.
                return context.OrderDetailStatus
                    .Where(ods => ods.PortalId == portalId && ods.InitialStatus)
                    .OrderBy(ods => ods.DisplayOrder)
                    .Select(ods => ods.OrderDetailStatusId)
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the portal's status for items that wait for their paper originals, or Guid.Empty.
        /// </summary>
        public static Guid GetAwaitingOriginalsStatus(Guid portalId)
        {
            using (var context = new SkylineEntities())
            {
                // Unlike the initial-status lookup there is no ordering, so when several rows
                // carry the flag, whichever one the database returns first is used.
                return context.OrderDetailStatus
                    .Where(ods => ods.PortalId == portalId && ods.AwaitingPaperOriginals)
                    .Select(ods => ods.OrderDetailStatusId)
                    .FirstOrDefault();
            }
        }

        public static OrderDetailStatusEntity GetStatusEntity(Guid orderDetailStatusId)
        {
            OrderDetailStatusEntity status = new OrderDetailStatusEntity(orderDetailStatusId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The fetch result is not checked, so for an unknown id the entity comes back
                // holding only the id it was constructed with.
                adapter.FetchEntity(status);
            }

            return status;
        }

        /// <summary>
        /// Gives a new portal the system statuses, in the order an item goes through them.
        /// </summary>
        public static void AddAllSystemStatusesToPortal(Guid portalId)
        {
            using (var context = new SkylineEntities())
            {
                // Display orders 1 to 10 give the system sequence, and each lambda sets the one
                // flag the other methods search by; for example, order 9 sets
                // AwaitingPaperOriginals, which GetAwaitingOriginalsStatus looks up. Only Placed
                // e-mails the user by default.
                AddSystemStatus(context, portalId, 1, "Placed", "Order placed", true, s => s.InitialStatus = true);
                AddSystemStatus(context, portalId, 2, "Downloaded", "In progress", false, s => s.Downloaded = true);
                AddSystemStatus(context, portalId, 3, "In Production", "In production", false, s => s.InProduction = true);
                AddSystemStatus(context, portalId, 4, "Query Outstanding", "Query outstanding", false, s => s.QueryOutstanding = true);
                AddSystemStatus(context, portalId, 5, "Printed", "Printed", false, s => s.Printed = true);
                AddSystemStatus(context, portalId, 6, "Completed", "Completed", false, s => s.Complete = true);
                AddSystemStatus(context, portalId, 7, "Archived", "Archived", false, s => s.Archived = true);
                AddSystemStatus(context, portalId, 8, "Deleted", "Deleted", false, s => s.Deleted = true);
                AddSystemStatus(context, portalId, 9, "Awaiting Paper Originals", "Awaiting paper originals", false, s => s.AwaitingPaperOriginals = true);
                AddSystemStatus(context, portalId, 10, "Paper Originals Received", "Paper originals received", false, s => s.PaperOriginalsRecieved = true);
                // Nothing reaches the database until this call, so the ten rows are written
                // together, or none at all if the save fails.
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Fills one status with the system defaults (not deletable, shown on the PrintStation and
        /// to the user) and adds it to the context without saving.
        /// </summary>
        private static void AddSystemStatus(SkylineEntities context, Guid portalId, int displayOrder, string name, string endUserDisplay, bool emailUser, Action<OrderDetailStatus> setKind)
        {
            OrderDetailStatus status = new OrderDetailStatus();
            status.OrderDetailStatusId = Guid.NewGuid();
            status.PortalId = portalId;
            status.StatusName = name;
            status.EndUserDisplay = endUserDisplay;
            status.DisplayOrder = displayOrder;
            status.EmailUser = emailUser;
            status.EmailSubject = string.Empty;
            status.EmailContent = string.Empty;
            status.AllowDelete = false;
            status.ShowPrintStation = true;
            status.ShowUser = true;
            // setKind runs after the defaults are set, so a caller's lambda can also override any
            // of them.
            setKind(status);
            context.OrderDetailStatus.Add(status);
        }

        /// <summary>
        /// Deletes all the portal's statuses.
        /// </summary>
        public static void DeleteAllPortalStatuses(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(OrderDetailStatusFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The rows are deleted by one direct statement without first being loaded into
                // entities.
                adapter.DeleteEntitiesDirectly("OrderDetailStatusEntity", bucket);
            }
        }
    }
}
