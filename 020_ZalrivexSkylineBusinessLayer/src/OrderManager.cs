/*
 * Provides static order operations: a page-based sheet count read from a JDF ticket, finders and
 * deletes that run through LLBLGen `DataAccessAdapter` queries, and record locking, approval
 * checks and approve/reject actions that work on an Entity Framework `SkylineEntities` context
 * passed in by the caller. Many finders leave out orders still pending confirmation, and several
 * prefetch related document, product, status, order and user entities so callers can navigate them
 * without further queries. The approval flow uses fields on each order detail:
 * `LockUserId`/`LockDateTime` mark who is working on it, `Approval` records a first-level decision
 * and may queue emails to second-level approvers, and `Level2Approve` clears the
 * `ApproverL2Orders` rows and closes the approval. `DeleteOrder` deletes each detail through
 * `DeleteOrderDetail`, which in turn calls `DeleteOrder` once an order has no details left. The
 * only shared state is the static `QueuedOrder` list.
 */
using System;
using System.Linq;
using System.Data;
using System.Xml;
using System.Net.Mail;
using System.Collections;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.Translations;

using System.Web.Configuration;
using System.Web.SessionState;
using System.Web.ApplicationServices;
using System.Transactions;
using System.Transactions.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using Zalrivex.Skyline.PdfHelper;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// Manager class for Orders entity. Provides additional finder methods
    /// </summary>
    public partial class OrderManager
    {
        /// <summary>
        /// Exposes the static `QueuedOrder` list, so every caller in the process sees the same
        /// instance; the setter swaps in a new list rather than changing the existing one.
        /// </summary>
        public static ArrayList QueuedOrders
        {
            get { return QueuedOrder; }
            set { QueuedOrder = value; }
        }

        private static ArrayList QueuedOrder = new ArrayList();

        private static string GetNodeAttribute(XmlDocument doc, string attrib) {
            XmlNode node = doc.SelectSingleNode(attrib);
            if(node != null) return node.Value;
            return string.Empty;
        }

        #region Page-Based Charging (PBC)

        // Uses the Media Intent Cover Front Intent/Back Intent fields.
        public static OrderSheets GetOrderSheets(string jdf) {
            // Works out sheet counts from a JDF ticket: cover sheets are subtracted from the
            // reader page count, the rest is divided by the body's number-up, and the result is
            // halved (rounded up) for duplex. `LoadXml` throws on malformed input; missing
            // attributes fall back to defaults instead.
            var result = new OrderSheets();
            int bodyNumUp = 1, numSides = 1;
            double bodySheets, totalSheets;

            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(jdf);

            int totalPages;
            // When the page count is absent or not numeric, `TryParse` leaves `totalPages` at 0,
            // which makes `bodySheets` 0 after the clamp below.
            Int32.TryParse(GetNodeAttribute(xmlDoc, "/JDF/ResourcePool/Component/@ReaderPageCount"), out totalPages);
            int totalSets;
            Int32.TryParse(GetNodeAttribute(xmlDoc, "/JDF/ResourceLinkPool/ComponentLink/@Amount"), out totalSets);

            // Calculate Front Cover Pages
            var frontCoverNumUp = 1;
            var frontCoverPages = 0;
            var frontCoverSheets = 0;
            // A front cover is counted only when this fixed-ID `MediaIntent` has a descriptive
            // name that is not the translated "None" text. Otherwise `frontCoverSheets` stays 0
            // and nothing is subtracted from the page count.
            var frontCoverMediaIntentName = GetNodeAttribute(xmlDoc, "//MediaIntent[@ID='id_215000']/@DescriptiveName");
            result.FrontCoverSheets = 0;
            if(!String.IsNullOrEmpty(frontCoverMediaIntentName) && frontCoverMediaIntentName != Translations.Common.None) {
                var frontSides = GetNodeAttribute(xmlDoc, "//LayoutIntent[@ID='id_213000']/@Sides");
                if(!string.IsNullOrEmpty(frontSides)) {
                    // The match is a case-insensitive substring test, so a value containing "one"
                    // gives 1 page and one containing "two" gives 2. Any other non-empty value
                    // gives 0, so the cover subtracts nothing.
                    if (frontSides.ToLower().Contains("one")) {
                        frontCoverPages = 1;
                    } else if(frontSides.ToLower().Contains("two")) {
                        frontCoverPages = 2;
                    } else {
                        frontCoverPages = 0;
                    }
                }

                var numUp = GetNodeAttribute(xmlDoc, "//LayoutIntent[@ID='id_213000']/@NumberUp");
                if(!string.IsNullOrEmpty(numUp)) {
                    // `NumberUp` is expected as exactly two space-separated integers, which are
                    // multiplied: "2 2" gives 4. Any other number of parts leaves the default of
                    // 1.
                    var nums = numUp.Split(' ');
                    if(nums.Length == 2) {
                        try {
                            // If either part fails to parse, the exception is swallowed before the
                            // assignment, so `frontCoverNumUp` stays 1. A product of 0 is also
                            // forced to 1 so that it can't zero the cover.
                            frontCoverNumUp = Convert.ToInt32(nums[0]) * Convert.ToInt32(nums[1]);
                            if(frontCoverNumUp == 0) {
                                frontCoverNumUp = 1;
                            }
                        } catch(Exception) {
                            
                        }
                    }
                }

                // For example, one-sided with "2 2" gives 4 × 1 = 4 pages to subtract from
                // `totalPages`. The result field only flags that a cover exists (1), whatever the
                // sides or number-up.
                frontCoverSheets = frontCoverNumUp * frontCoverPages;
                result.FrontCoverSheets = 1;
            }
            
            // Calculate Back Cover Pages
            var backCoverNumUp = 1;
            var backCoverPages = 0;
            var backCoverSheets = 0;
            // The back cover follows the same rules as the front cover, using its own fixed-ID
            // `MediaIntent` and `LayoutIntent`.
            var backCoverMediaIntentName = GetNodeAttribute(xmlDoc, "//MediaIntent[@ID='id_315000']/@DescriptiveName");
            result.BackCoverSheets = 0;
            if (!String.IsNullOrEmpty(backCoverMediaIntentName) && backCoverMediaIntentName != Translations.Common.None) {
                var backSides = GetNodeAttribute(xmlDoc, "//LayoutIntent[@ID='id_313000']/@Sides");
                if(!string.IsNullOrEmpty(backSides)) {
                    // Case-insensitive substring test: "one" gives 1 page, "two" gives 2, and
                    // anything else gives 0.
                    if(backSides.ToLower().Contains("one")) {
                        backCoverPages = 1;
                    } else if(backSides.ToLower().Contains("two")) {
                        backCoverPages = 2;
                    } else {
                        backCoverPages = 0;
                    }
                }

                var numUp = GetNodeAttribute(xmlDoc, "//LayoutIntent[@ID='id_313000']/@NumberUp");
                if(!string.IsNullOrEmpty(numUp)) {
                    var nums = numUp.Split(' ');
                    if(nums.Length == 2) {
                        try {
                            // A parse failure keeps the default of 1, and a zero product is forced
                            // to 1, exactly as for the front cover.
                            backCoverNumUp = Convert.ToInt32(nums[0]) * Convert.ToInt32(nums[1]);
                            if(backCoverNumUp == 0) {
                                backCoverNumUp = 1;
                            }
                        } catch(Exception) {
                            
                        }
                    }
                }

                // As with the front cover, the pages to subtract are number-up times sides, while
                // `BackCoverSheets` is only set to 1 as a presence flag.
                backCoverSheets = backCoverNumUp * backCoverPages;
                result.BackCoverSheets = 1;
            }

            // Calculate the body pages
            try {
                // Reads the number-up of the body's `LayoutIntent` with the same two-integer rule.
                // A parse exception is swallowed, leaving `bodyNumUp` at 1, which avoids a
                // division by zero below.
                var num = GetNodeAttribute(xmlDoc, "/JDF/JDF[@ID='id_100001']/ResourcePool/LayoutIntent/@NumberUp");
                if(!String.IsNullOrEmpty(num)) {
                    var nums = num.Split(' ');
                    if(nums.Length == 2) {
                        bodyNumUp = Convert.ToInt32(nums[0]) * Convert.ToInt32(nums[1]);
                        if(bodyNumUp == 0) {
                            bodyNumUp = 1;
                        }
                    }
                }
            }catch(Exception) {
            }

            // How many body sheets?
            // Do not allow negative pages here.
            bodySheets = Math.Ceiling((totalPages - frontCoverSheets - backCoverSheets) / Convert.ToDouble(bodyNumUp));
            // Covers can use more pages than the ticket reports; for example, 2 pages minus 4
            // cover pages gives a negative ceiling, which is clamped to 0.
            if (bodySheets < 0) {
                bodySheets = 0;
            }
            // Deal with sides - should show 2 if duplex
            var sides = GetNodeAttribute(xmlDoc, "//JDF[@ID='id_100001']/ResourcePool/LayoutIntent/@Sides");
            // Is two sided?
            var isTwoSided = false;
            // A missing `Sides` attribute comes back as an empty string, which is safe to
            // lower-case and leads to simplex with `numSides` 1.
            if(sides.ToLower().Contains("two")) {
                isTwoSided = true;
                numSides = 2;
            }

            // Worked example: 10 pages, no covers, body "2 1" gives `bodyNumUp` 2 and ceil(10 / 2)
            // = 5 body sheets; duplex then gives ceil(5 / 2) = 3 sheets.
            totalSheets = Math.Ceiling(bodySheets / numSides);

            result.BodySheets = (int)totalSheets;
            result.PrintedSides = isTwoSided ? "duplex" : "simplex";

            return result;
        }

        #endregion

        #region Finders
        /// <summary>
        /// Formats with the "d" short-date pattern of the current culture; a null date gives an
        /// empty string rather than a placeholder.
        /// </summary>
        private static string GetDateRequired(Nullable<DateTime> dateRequired)
        {
            if (dateRequired == null)
                return String.Empty;
            else
                return ((DateTime)dateRequired).ToString("d");
        }

        /// <summary>
        /// Fetches the detail lines of one order. The inner joins mean a line is returned only when
        /// its order, the order's user, its product and its status all exist; the left join keeps
        /// lines that have no document.
        /// </summary>
        public static EntityCollection GetAllOrderDetails(Guid orderId)
        {
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            filter.Relations.Add(OrderDetailEntity.Relations.OrderEntityUsingOrderId);
            filter.Relations.Add(OrderEntity.Relations.UserEntityUsingUserId);
            filter.Relations.Add(OrderDetailEntity.Relations.ProductEntityUsingProductId);
            filter.Relations.Add(OrderDetailEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId);
            filter.Relations.Add(OrderDetailEntity.Relations.DocumentEntityUsingDocumentId, JoinHint.Left);

            filter.PredicateExpression.Add(OrderFields.OrderId == orderId);
            EntityCollection coll = new EntityCollection(new OrderDetailEntityFactory());

            // The prefetch path loads each line's document, order (with that order's user), status
            // and product into the returned entities, so callers can navigate them without more
            // queries.
            PrefetchPath2 path = new PrefetchPath2((int)EntityType.OrderDetailEntity);
            path.Add(OrderDetailEntity.PrefetchPathDocument);
            IPrefetchPathElement2 p2 = path.Add(OrderDetailEntity.PrefetchPathOrder);
            p2.SubPath.Add(OrderEntity.PrefetchPathUser);
            path.Add(OrderDetailEntity.PrefetchPathOrderDetailStatus);
            path.Add(OrderDetailEntity.PrefetchPathProduct);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(coll, filter, path);
            }
            return coll;

        }
        /// <summary>
        /// Returns orders oldest first and always leaves out pending-confirmation orders. The
        /// `approvedOnly` flag adds the condition that approval is not required and that the
        /// awaiting-quote flag is false or null.
        /// </summary>
        public static EntityCollection GetAllOrders(bool approvedOnly)
        {
            EntityCollection coll = new EntityCollection(new OrderEntityFactory());
            SortExpression sort = new SortExpression(OrderFields.OrderDate | SortOperator.Ascending);
            // Do not display Awaiting Quote orders and Pending Confirmation records here
            using(DataAccessAdapter adapter = new DataAccessAdapter()) {
                IRelationPredicateBucket filter = new RelationPredicateBucket();
                IPredicateExpression exp = new PredicateExpression();
                IPredicateExpression aq = new PredicateExpression();
                // Null is accepted alongside false so that orders whose awaiting-quote flag was
                // never set still pass the filter.
                aq.Add(OrderFields.AwaitingQuote == false).AddWithOr(OrderFields.AwaitingQuote == DBNull.Value);
                if (approvedOnly) {
                    exp.Add(OrderFields.ApprovalRequired == false).AddWithAnd(aq);
                }
                filter.PredicateExpression.Add(exp);
                filter.PredicateExpression.AddWithAnd(OrderFields.PendingConfirmation == false);
                // The 0 means no limit on the number of rows returned.
                adapter.FetchEntityCollection(coll, filter, 0, sort);
            }
            return coll;
        }

        /// <summary>
        /// Matches on the detail's status id alone, with no joins, prefetch or sort, so
        /// pending-confirmation orders are included.
        /// </summary>
        public static EntityCollection GetAllOrdersAtStatus(Guid statusId)
        {
            var coll = new EntityCollection(new OrderDetailEntityFactory());
            var filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(OrderDetailFields.OrderDetailStatusId == statusId);
            using (var adapter = new DataAccessAdapter()) {
                adapter.FetchEntityCollection(coll, filter);
            }
            return coll;
        }
        /// <summary>
        /// Fetches all orders where the order status is the Initial Status, portal is optional
        /// </summary>
        /// <returns>Returns an EntityCollection of OrderDetailEntity</returns>
        public static EntityCollection GetAllOrdersInitialStatus(Guid? portalId)
        {
            // The inner joins require a user, product and status on each line; the document join
            // is a left join so lines without a document are kept.
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            filter.Relations.Add(OrderDetailEntity.Relations.OrderEntityUsingOrderId);
            filter.Relations.Add(OrderEntity.Relations.UserEntityUsingUserId);
            filter.Relations.Add(OrderDetailEntity.Relations.ProductEntityUsingProductId);
            filter.Relations.Add(OrderDetailEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId);
            filter.Relations.Add(OrderDetailEntity.Relations.DocumentEntityUsingDocumentId, JoinHint.Left);
            // Keeps only lines whose status is marked as the initial status, and excludes orders
            // awaiting confirmation.
            filter.PredicateExpression.Add(OrderDetailStatusFields.InitialStatus == true);
            filter.PredicateExpression.Add(OrderFields.PendingConfirmation == false);
            
            SortExpression sort = new SortExpression(OrderFields.OrderDate | SortOperator.Descending);
            // With no portal id the query spans all portals; results come newest first.
            if (portalId.HasValue) {
                filter.PredicateExpression.Add(OrderFields.PortalId == (Guid)portalId);
            }

            EntityCollection coll = new EntityCollection(new OrderDetailEntityFactory());

            PrefetchPath2 path = new PrefetchPath2((int)EntityType.OrderDetailEntity);
            path.Add(OrderDetailEntity.PrefetchPathDocument);
            IPrefetchPathElement2 p2 = path.Add(OrderDetailEntity.PrefetchPathOrder);
            p2.SubPath.Add(OrderEntity.PrefetchPathUser);
            path.Add(OrderDetailEntity.PrefetchPathOrderDetailStatus);
            path.Add(OrderDetailEntity.PrefetchPathProduct);

            using (DataAccessAdapter adapter = new DataAccessAdapter()) {
                adapter.FetchEntityCollection(coll, filter, 0, sort, path);
            }
            return coll;

        }
        
        /// <summary>
        /// Returns detail lines without prefetched relations, newest order first. The order join
        /// exists only so the pending-confirmation and portal filters can use order columns.
        /// </summary>
        public static EntityCollection GetAllOrdersDetails(Guid? portalId)
        {
            var coll = new EntityCollection(new OrderDetailEntityFactory());
            var filter = new RelationPredicateBucket();
            filter.Relations.Add(OrderDetailEntity.Relations.OrderEntityUsingOrderId);
            filter.PredicateExpression.Add(OrderFields.PendingConfirmation == false);
            var sort = new SortExpression(OrderFields.OrderDate | SortOperator.Descending);
            if (portalId.HasValue) {
                filter.PredicateExpression.Add(OrderFields.PortalId == (Guid)portalId);
            }
            using (var adapter = new DataAccessAdapter()) {
                adapter.FetchEntityCollection(coll, filter, 0, sort);
            }
            return coll;
        }
        #endregion

        #region Orders EMF

        /// <summary>
        /// Fetches the order details as a flat table
        /// </summary>
        /// <returns>A table filled with orders</returns>
        public static DataTable GetOrdersForTesting(Guid? portalId)
        {
            // Set the table name of the table to return
            var retTable = new DataTable("orders");
            // Create the instance of the LLBLGen adapter
            var adapter = new DataAccessAdapter();
            // Scheme for order details
            var fields = new ResultsetFields(8);
            // Each `DefineField` index must fall within the 8 slots allocated above. The alias
            // given becomes the column name in the returned `DataTable`, for example "Pages" for
            // the document page count.
            fields.DefineField(DocumentFields.FileName, 0, "Document");
            fields.DefineField(ProductFields.Name, 1, "Product");
            fields.DefineField(DocumentFields.NumberOfPages, 2, "Pages");
            fields.DefineField(OrderFields.ShortOrderId, 3, "ShortOrderId");
            fields.DefineField(OrderFields.OrderDate, 4, "OrderDate");
            fields.DefineField(OrderDetailFields.OrderId, 5, "OrderId");
            fields.DefineField(OrderDetailFields.Jdf, 6, "JDF");
            fields.DefineField(OrderDetailFields.OrderDetailId, 7, "OrderDetailId");

            var filter = new RelationPredicateBucket();
            // The document join is a left join, so lines without a document still appear with a
            // null "Document" and "Pages" value.
            filter.Relations.Add(OrderDetailEntity.Relations.DocumentEntityUsingDocumentId, JoinHint.Left);
            filter.Relations.Add(OrderDetailEntity.Relations.OrderEntityUsingOrderId);
            filter.Relations.Add(OrderDetailEntity.Relations.ProductEntityUsingProductId);
            if (portalId.HasValue) {
                filter.PredicateExpression.Add(OrderFields.PortalId == (Guid) portalId);
            }
            filter.PredicateExpression.Add(OrderFields.PendingConfirmation == false);
            // Fills the table directly with no row limit and no sort; the final `true` allows
            // duplicate rows.
            adapter.FetchTypedList(fields, retTable, filter, 0, null, true);

            return retTable;
        }
        #endregion

        #region TradeShop

        /// <summary>
        /// Claims the edit lock on a detail line for the given user, stamping the portal's local
        /// time. It returns false when the line doesn't exist or is already locked by anyone,
        /// including the same user, so a caller must unlock before re-locking.
        /// </summary>
        public static bool LockApprovalRecord(Guid orderDetailId, Guid userId, SkylineEntities context)
        {
            var od = context.OrderDetails.FirstOrDefault(o => o.OrderDetailId == orderDetailId);
            if (od != null && od.LockUserId == null)
            {
                var orderId = od.OrderId;
                // Looks up the owning order's portal so `LocalDateTime` can convert the time for
                // that portal.
                var portalId = context.Orders.Where(o => o.OrderId == orderId).Select(o => o.PortalId).FirstOrDefault();
                od.LockDateTime=DocumentManager.LocalDateTime(portalId, context);
                od.LockUserId = userId;
                context.SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Releases every lock held by the user across all detail lines, then saves all changes in
        /// one `SaveChanges` call.
        /// </summary>
        public static void UnlockMyApprovalRecords(Guid userId, SkylineEntities context)
        {
            foreach (var od in context.OrderDetails.Where(od => od.LockUserId == userId))
            {
                od.LockDateTime = null;
                od.LockUserId = null;
            }
            context.SaveChanges();
        }

        /// <summary>
        /// Clears the lock whatever user holds it; an unknown id does nothing and saves nothing.
        /// </summary>
        public static void UnlockApprovalRecord(Guid orderDetailId, SkylineEntities context)
        {
            var od = context.OrderDetails.FirstOrDefault(o => o.OrderDetailId == orderDetailId);
            if (od != null)
            {
                od.LockUserId = null;
                od.LockDateTime = null;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the locking user, or null when the line is unlocked or missing. `lockDateTime`
        /// is always assigned: the lock time in the "f" (long date, short time) format, the
        /// portal's current local time when no lock time is stored, or an empty string when the
        /// line is missing.
        /// </summary>
        public static Guid? GetApprovalRecordLockUserId(Guid orderDetailId, SkylineEntities context, out string lockDateTime)
        {
            var od = context.OrderDetails.FirstOrDefault(o => o.OrderDetailId == orderDetailId);
            if (od != null)
            {
                var orderId = od.OrderId;
                var portalId = context.Orders.Where(o => o.OrderId == orderId).Select(o => o.PortalId).FirstOrDefault();
                lockDateTime = (od.LockDateTime ?? DocumentManager.LocalDateTime(portalId, context)).ToString("f");
                return od.LockUserId;
            }
            lockDateTime = string.Empty;
            return null;
        }

        /// <summary>
        /// Decides whether a detail line is still waiting for this approver. The approver's level
        /// comes from the user record; a missing user or a null level counts as 1. Levels 0 and 1
        /// need the line to still require approval with no decision recorded; level 2 needs a
        /// queued `ApproverL2Orders` row for the line. Any other level returns false.
        /// </summary>
        public static bool JobIsStillValid(Guid orderDetailId, Guid approverId, Guid portalId, SkylineEntities context)
        {
            // fetch userdetails to make sure we have approver rights
            var approvalLevel = context.Users.Where(u => u.UserId == approverId).Select(u => u.ApprovalLevel).FirstOrDefault() ?? 1;
            //0= Default 1=L1 and 2 = L2 Approver. Assign to either default (0) or L1 (1) and implement it as 1 for default
            if (approvalLevel == 0 || approvalLevel == 1)
            {
                //default approvers - look at orders
                return context.OrderDetails.Any(od => od.OrderDetailId == orderDetailId && od.ApprovalRequired == true && od.Approved == null);
            }
            else if (approvalLevel == 2)
            {
                //L2 approvers - look at order detail approver_l2_orders
                return context.ApproverL2Orders.Any(al2o => al2o.OrderDetailId == orderDetailId);
            }
            return false;
        }

        public static bool UserIsDefaultApprover(Guid approverId, SkylineEntities context)
        {
            // `ApprovalLevel` is nullable, so a missing user or a null level compares unequal to 0
            // and the method returns false.
            var approvalLevel = context.Users.Where(u => u.UserId == approverId).Select(u => u.ApprovalLevel).FirstOrDefault();
            return approvalLevel == 0;
        }

        public static bool AreThereAnyDefaultApprovers(Guid portalId, SkylineEntities context)
        {
            // The portal must exist, because its name is lower-cased to build the membership
            // application name; a portal named "North", for example, gives "skyline:north".
            var portalname = context.Portals.Where(p => p.PortalId == portalId).Select(p => p.PortalName).FirstOrDefault();
            var applicationName = "skyline:" + portalname.ToLower();
            return context.Users.Any(u => u.ApplicationName == applicationName && u.ApprovalLevel == 0);
        }

        public static List<string> GetAllDefaultApproverEmails(Guid portalId, SkylineEntities context)
        {
            var portalname = context.Portals.Where(p => p.PortalId == portalId).Select(p => p.PortalName).FirstOrDefault();
            var applicationName = "skyline:" + portalname.ToLower();
            // Collects the users of the portal's membership application whose approval level is 0.
            var defaultApprovers = context.Users.Where(u => u.ApplicationName == applicationName && u.ApprovalLevel == 0);
            var defaultApproverEmails = new List<string>();
            foreach (var defaultApprover in defaultApprovers)
            {
                // The `true` argument marks the user as online in the membership provider. Users
                // the provider can't find are skipped rather than adding a null address.
                var user = Membership.Provider.GetUser(defaultApprover.UserName, true);
                if (user != null)
                {
                    defaultApproverEmails.Add(user.Email);
                }
            }
            return defaultApproverEmails;
        }

        public static int GetOrdersWithNoApprover(Guid portalId, SkylineEntities context)
        {
            // This remains an unexecuted query, so each `Contains` call below sends a separate
            // database query.
            var approversList = context.ApproverUsers.Where(au => au.PortalId == portalId).Select(au => au.UserId);
            // The join yields one row per matching detail line, so an order with two undecided
            // lines that require approval is counted twice below.
            var orders = context.Orders.Join(context.OrderDetails, o => o.OrderId, od => od.OrderId,
                    (o, od) => new { o, od }).Where(h => (h.o.PortalId == portalId && h.o.PendingConfirmation == false && h.od.ApprovalRequired == true && h.od.Approved == null)).Select(h => h.o).ToList();
            var count = 0;
            foreach (var order in orders)
            {
                // Counts a row when the order's owner is not among the portal's `ApproverUsers`.
                if (!approversList.Contains(order.UserId))
                {
                    count++;
                }
            }
            return count;
        }


        #endregion

        #region Order

        /// <summary>
        /// Returns the user's non-pending orders, oldest first, without related entities.
        /// </summary>
        public static EntityCollection GetOrders(Guid userid)
        {
            var orderCollection = new EntityCollection(new OrderEntityFactory());
            var sortOrders = new SortExpression(OrderFields.OrderDate | SortOperator.Ascending);
            var filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(OrderFields.PendingConfirmation == false);
            var predicate = new PredicateExpression();
            predicate.Add(OrderFields.UserId == userid);
            filter.PredicateExpression.Add(predicate);
            using (var adapter = new DataAccessAdapter()) {
                adapter.FetchEntityCollection(orderCollection, filter, 0, sortOrders);
            }
            // Returns collection of entities
            return orderCollection;
        }

        /// <summary>
        /// Prefetches the documents reached through each order's detail lines and the order's user.
        /// Pending-confirmation orders are dropped only when `includePendingConfirmation` is false.
        /// </summary>
        public static EntityCollection GetOrdersByPortal(Guid portalId, bool includePendingConfirmation)
        {
            var orderCollection = new EntityCollection(new OrderEntityFactory());
            var sortOrders = new SortExpression(OrderFields.OrderDate | SortOperator.Ascending);
            IPrefetchPath2 path = new PrefetchPath2((int)EntityType.OrderEntity);
            path.Add(OrderEntity.PrefetchPathDocumentCollectionViaOrderDetail);
            path.Add(OrderEntity.PrefetchPathUser);
            var filter = new RelationPredicateBucket();
            var predicate = new PredicateExpression();
            filter.PredicateExpression.Add(predicate);
            filter.PredicateExpression.Add(OrderFields.PortalId == portalId);
            if(!includePendingConfirmation) {
                filter.PredicateExpression.Add(OrderFields.PendingConfirmation == false);
            }
            using(DataAccessAdapter adapter = new DataAccessAdapter()) {
                adapter.FetchEntityCollection(orderCollection, filter, 0, sortOrders, path);
            }
            return orderCollection;                    
        }           

        /// <summary>
        /// Returns orders across all portals, newest first, with their detail lines and users
        /// prefetched. `approvedOnly` adds the condition that approval is not required.
        /// </summary>
        public static EntityCollection GetAllOrdersAndOrderDetails(bool approvedOnly) {
            EntityCollection coll = new EntityCollection(new OrderEntityFactory());
            SortExpression sort = new SortExpression(OrderFields.OrderDate | SortOperator.Descending);
            IPrefetchPath2 path = new PrefetchPath2((int)EntityType.OrderEntity);
            path.Add(OrderEntity.PrefetchPathOrderDetail);
            path.Add(OrderEntity.PrefetchPathUser);
            // Do not display Pending Confirmation records here
            using (DataAccessAdapter adapter = new DataAccessAdapter()) {
                IRelationPredicateBucket filter = new RelationPredicateBucket();
                IPredicateExpression exp = new PredicateExpression();
                if(approvedOnly) {
                    exp.Add(OrderFields.ApprovalRequired == false);
                }
                filter.PredicateExpression.Add(exp);
                filter.PredicateExpression.Add(OrderFields.PendingConfirmation == false);
                adapter.FetchEntityCollection(coll, filter, 0, sort, path);
            }
            return coll;
        }
        #endregion

        #region Orders

        /// <summary>
        ///  Fetches all Order entities which belong to a specific website 
        /// </summary>
        /// <param name="websiteId">Id of the website to which the order entities belong</param>
        /// <returns>Returns an EntityCollection filled with OrderEntity</returns>
        public static EntityCollection GetOrdersAndOrderDetailsByWebsite(Guid websiteId, bool approvedOnly)
        {
            // Reaches the website through the order's portal, so only orders whose portal is
            // linked to the website are returned. Detail lines and their documents are prefetched.
            var orders = new EntityCollection((new OrderEntityFactory()));
            IPrefetchPath2 path = new PrefetchPath2((int)EntityType.OrderEntity);
            path.Add(OrderEntity.PrefetchPathOrderDetail);
            path.Add(OrderEntity.PrefetchPathDocumentCollectionViaOrderDetail);
            var filter = new RelationPredicateBucket();
            filter.Relations.Add(OrderEntity.Relations.PortalEntityUsingPortalId);
            filter.Relations.Add(PortalEntity.Relations.WebsiteEntityUsingPortalId);
            var predicate = new PredicateExpression();
            predicate.Add(WebsiteFields.WebsiteId == websiteId);
            filter.PredicateExpression.Add(predicate);

            filter.PredicateExpression.Add(OrderFields.PendingConfirmation == false);
            if(approvedOnly) {
                var aorFalse = new PredicateExpression();
                aorFalse.Add(OrderFields.ApprovalRequired == false);
                filter.PredicateExpression.Add(aorFalse);
                filter.PredicateExpression.Add(aorFalse);
            }

            using(DataAccessAdapter adapter = new DataAccessAdapter()) {
                // Fetch the order entities which fulfill the filter criteria and are related to a certain website
                // No limit on the number of items (0) and no sort expression.
                adapter.FetchEntityCollection(orders, filter, 0, null, path);
            }
            // Return the fetched order entities
            return orders;
        }

        /// <summary>
        ///  Fetches all Order entities which belong to a specific portal 
        /// </summary>
        /// <returns>Returns an EntityCollection filled with OrderEntity</returns>
        public static EntityCollection GetOrdersAndOrderDetailsByPortal(Guid portalId, bool approvedOnly)
        {
            // The portal join lets the filter use `PortalFields.PortalId`; detail lines and
            // documents are prefetched, and the result is unsorted.
            var orders = new EntityCollection((new OrderEntityFactory()));
            IPrefetchPath2 path = new PrefetchPath2((int)EntityType.OrderEntity);
            path.Add(OrderEntity.PrefetchPathOrderDetail);
            path.Add(OrderEntity.PrefetchPathDocumentCollectionViaOrderDetail);
            var filter = new RelationPredicateBucket();
            filter.Relations.Add(OrderEntity.Relations.PortalEntityUsingPortalId);
            filter.PredicateExpression.Add(PortalFields.PortalId == portalId);
            filter.PredicateExpression.Add(OrderFields.PendingConfirmation == false);

            if(approvedOnly) {
                filter.PredicateExpression.Add(OrderFields.ApprovalRequired == false);
            }

            using(DataAccessAdapter adapter = new DataAccessAdapter()) {
                // Fetch the order entities which fulfill the filter criteria and are related to a certain portal 
                // No limit on the number of items (0) and no sort expression.
                adapter.FetchEntityCollection(orders, filter, 0, null, path);
            }
            // Return the fetched order entities
            return orders;
        }

        /// <summary>
        ///  Fetches all Order Details, which are related to an order 
        /// </summary>
        /// <returns>Returns an EntityCollection filled with OrderDetailEntity</returns>
        public static EntityCollection GetAllOrderDetailsWithStatusesByPortalForUpdate(Guid portalId)
        {
            // Unlike most finders here, this query does not filter on pending confirmation, so the
            // detail lines of every order in the portal come back, each with its status
            // prefetched.
            var orderDetails = new EntityCollection(new OrderDetailEntityFactory());
            //c.f. http://www.llblgen.com/defaultgeneric.aspx?Page=documentation2.1/HTML/group__querymanipulationmethods.htm
            //c.f. http://www.llblgen.com/documentation/2.0/LLBLGen%20Pro%20RTF/HTML/chapter.pocodriven.prefetchpath.html
            var path = new PrefetchPath2((int)EntityType.OrderDetailEntity);
            path.Add(OrderDetailEntity.PrefetchPathOrderDetailStatus);
            var filter = new RelationPredicateBucket();
            filter.Relations.Add(OrderDetailEntity.Relations.OrderEntityUsingOrderId);
            filter.PredicateExpression.Add(OrderFields.PortalId == portalId);
            using(DataAccessAdapter adapter = new DataAccessAdapter()) {
                adapter.FetchEntityCollection(orderDetails, filter, 0, null, path);
            }
            return orderDetails;
        }

        /// <summary>
        /// Returns null when no order has this id.
        /// </summary>
        public static EntityFramework.Order GetOrder(Guid orderId, SkylineEntities context)
        {
            return context.Orders.Where(o => o.OrderId == orderId).FirstOrDefault();
        }


        /// <summary>
        /// The order must exist. It is marked complete and stamped with the portal's local time,
        /// then saved immediately.
        /// </summary>
        public static void SetCompletedValue(Guid orderId, SkylineEntities context)
        {
            var order = GetOrder(orderId, context);
            var portalid = order.PortalId;
            order.OrderComplete = true;
            order.CompletedDate = DocumentManager.LocalDateTime(portalid, context);
            context.SaveChanges();
        }

        #endregion

        #region Orderdetails

        /// <summary>
        /// Loads every detail entity of the order and counts them in memory; `DeleteOrderDetail`
        /// uses this to decide whether the order is now empty.
        /// </summary>
        public static int GetNumberOfOrderDetailItems(Guid orderId)
        {
            var orderDetails = new EntityCollection(new OrderDetailEntityFactory());
            var filterOrders = new RelationPredicateBucket();
            filterOrders.PredicateExpression.Add(OrderDetailFields.OrderId == orderId);
            using(var adapter = new DataAccessAdapter()) {
                adapter.FetchEntityCollection(orderDetails, filterOrders);
            }
            return orderDetails.Count;
        }


        /// <summary>
        /// Fetches one detail line by primary key with its document prefetched.
        /// </summary>
        public static OrderDetailEntity GetOrderDetail(Guid orderDetailId)
        {
            var orderDetail = new OrderDetailEntity(orderDetailId);
            IPrefetchPath2 path = new PrefetchPath2((int)EntityType.OrderDetailEntity);
            path.Add(OrderDetailEntity.PrefetchPathDocument);
            using(DataAccessAdapter adapter = new DataAccessAdapter()) {
                adapter.FetchEntity(orderDetail, path);
            }
            return orderDetail;
        }

        /// <summary>
        /// Runs the same primary-key fetch with the document prefetched as `GetOrderDetail`.
        /// </summary>
        public static OrderDetailEntity GetOrderDetailDocument(Guid orderDetailId)
        {
            OrderDetailEntity orderDetail = new OrderDetailEntity(orderDetailId);
            IPrefetchPath2 path = new PrefetchPath2((int)EntityType.OrderDetailEntity);
            path.Add(OrderDetailEntity.PrefetchPathDocument);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(orderDetail, path);
            }
            return orderDetail;
        }

        public static EntityCollection GetOrderDetailsForQuote(Guid orderId)
        {
            // The user and product joins are inner joins, so a line is returned only if both
            // exist; the left document join keeps lines without a document.
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            filter.Relations.Add(OrderDetailEntity.Relations.OrderEntityUsingOrderId);
            filter.Relations.Add(OrderEntity.Relations.UserEntityUsingUserId);
            filter.Relations.Add(OrderDetailEntity.Relations.ProductEntityUsingProductId);
            filter.Relations.Add(OrderDetailEntity.Relations.DocumentEntityUsingDocumentId,
                                             JoinHint.Left);
            filter.PredicateExpression.Add(OrderFields.PendingConfirmation == false);
            EntityCollection coll = new EntityCollection(new OrderDetailEntityFactory());

            PrefetchPath2 path = new PrefetchPath2((int)EntityType.OrderDetailEntity);
            path.Add(OrderDetailEntity.PrefetchPathDocument);

            path.Add(OrderDetailEntity.PrefetchPathProduct);
            path.Add(OrderDetailEntity.PrefetchPathOrder);

            filter.PredicateExpression.AddWithAnd(OrderFields.OrderId == orderId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(coll, filter, 0, null, path);
            }
            return coll;

        }

        /// <summary>
        ///  Fetches all Order Details
        /// </summary>
        /// <returns>Returns an EntityCollection filled with OrderDetailEntity</returns>
        public static EntityCollection GetOrderDetailsWithoutOrderId(ConfigManager configuration)
        {
            // Despite taking a configuration object, this filters only on pending confirmation,
            // across all orders. The inner document join drops lines that have no document.
            var entityCol = new EntityCollection((new OrderDetailEntityFactory()));
            var filter = new RelationPredicateBucket();
            filter.Relations.Add(OrderDetailEntity.Relations.OrderEntityUsingOrderId);
            filter.Relations.Add(OrderDetailEntity.Relations.DocumentEntityUsingDocumentId);
            filter.PredicateExpression.Add(OrderFields.PendingConfirmation == false);
            IPrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.OrderDetailEntity);
            prefetch.Add(OrderDetailEntity.PrefetchPathOrder);
            prefetch.Add(OrderDetailEntity.PrefetchPathDocument);
            using(DataAccessAdapter adapter = new DataAccessAdapter()) {
                adapter.FetchEntityCollection(entityCol, filter, prefetch);
            }
            return entityCol;
        }

        /// <summary>
        /// Loads all the Order Details without their product Xml. This is used in the list of orders since 
        /// getting the Xml is an expensive operation. 
        /// </summary>
        /// <param name="orderId">Id of the currently selected order</param>
        /// <returns>Returns an EntityCollection filled with OrderDetailEntity</returns>
        public static EntityCollection GetOrderDetailsWithoutXml(Guid orderId)
        {
            // Leaves the product XML column out of the SELECT, so `ProductXml` is not loaded on
            // the returned entities; a caller that needs it must fetch the detail again.
            ExcludeIncludeFieldsList exclList = new ExcludeIncludeFieldsList();
            exclList.Add(OrderDetailFields.ProductXml);
            EntityCollection coll = new EntityCollection(new OrderDetailEntityFactory());
            // Sorting by document id groups lines of the same document together.
            var sort = new SortExpression(OrderDetailFields.DocumentId | SortOperator.Ascending);
            using(DataAccessAdapter adapter = new DataAccessAdapter()) {
                RelationPredicateBucket filter = new RelationPredicateBucket();
                filter.PredicateExpression.Add(OrderDetailFields.OrderId == orderId);
                adapter.FetchEntityCollection(coll, filter, 0, sort, null, exclList);
            }
            return coll;
        }



        #endregion

        #region deleting

        /// <summary>
        /// The quote and tracking rows of the line are removed before the line itself. The line is
        /// fetched before it is deleted only to learn its order id, which is needed afterwards.
        /// </summary>
        public static void DeleteOrderDetail(Guid orderDetailId) {
            var adapter = new DataAccessAdapter();
            var od = new OrderDetailEntity(orderDetailId);
            PricingManager.DeleteQuote(orderDetailId);
            TrackingManager.DeleteAllTrackingInfoForOrderDetail(orderDetailId);
            adapter.FetchEntity(od);
            var orderId = od.OrderId;
            adapter.DeleteEntity(od);
            // If there are no orderdetails left in the order, delete the order too
            if(GetNumberOfOrderDetailItems(orderId) == 0) {
                TrackingManager.DeleteAllTrackingInfoForOrder(orderId);
                DeleteOrder(orderId);
            }
        }

        public static void SetOrderStatusDeleted(Guid orderDetailId, Guid portalId, SkylineEntities context)
        {
            var od = context.OrderDetails.FirstOrDefault(o => o.OrderDetailId == orderDetailId);
            // Picks the first status of the portal that is flagged as deleted. When there is none,
            // `FirstOrDefault` gives `Guid.Empty` and the line is left unchanged.
            var odsid = context.OrderDetailStatus.Where(ods => ods.PortalId == portalId && ods.Deleted == true).Select(ods => ods.OrderDetailStatusId).FirstOrDefault();
            if (odsid != Guid.Empty)
            {
                // A missing detail line (null `od`) or a failed save is swallowed here, so the
                // caller gets no sign that the status was not changed.
                try
                {
                    od.OrderDetailStatusId = odsid;
                    context.SaveChanges();
                }
                catch (Exception)
                {

                }
            }
        }
        
        /// <summary>
        /// Loads the order with its detail lines, removes the order's tracking rows, deletes each
        /// line through `DeleteOrderDetail` (which also removes quotes and line tracking), and then
        /// deletes the order entity.
        /// </summary>
        public static void DeleteOrder(Guid orderId) {
            var adapter = new DataAccessAdapter();
            var order = new OrderEntity(orderId);
            IPrefetchPath2 path = new PrefetchPath2((int)EntityType.OrderEntity);
            path.Add(OrderEntity.PrefetchPathOrderDetail);
            adapter.FetchEntity(order, path);
            TrackingManager.DeleteAllTrackingInfoForOrder(orderId);
            foreach(OrderDetailEntity od in order.OrderDetail) {
                DeleteOrderDetail(od.OrderDetailId);
            }
            adapter.DeleteEntity(order);
        }




        /// <summary>
        /// This will delete all orders that belong to the specified portal. Note that orders from other portals
        /// may still contain documents that belong to them if the document was put in the main shopping basket.
        /// </summary>
        /// <param name="portalId"></param>
        public static void DeletePortalOrders(System.Guid portalId) {
            // Fetches every order of the portal, including ones pending confirmation, and deletes
            // each one with its lines through `DeleteOrder`.
            var oc = new EntityCollection(new Zalrivex.Skyline.FactoryClasses.OrderEntityFactory());
            var whereClause = new PredicateExpression();
            whereClause.Add(OrderFields.PortalId == portalId);
            var filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(whereClause);
            using (var adapter = new DataAccessAdapter()) {
                adapter.FetchEntityCollection(oc, filter);
                foreach (OrderEntity order in oc) {
                    OrderManager.DeleteOrder(order.OrderId);
                }
            }
        }
        #endregion

        #region Approve/Reject

        /// <summary>
        /// Thin wrapper that records an approval; `Reject` below records a rejection with the same
        /// parameters.
        /// </summary>
        public static bool Approve(SkylineEntities context, Guid orderDetailId, Guid userId, Guid approverId, string secondLevelApproversCsv, string notes, Guid userPortalId, string approvalEmail, string emailSubject)
        {
            return Approval(context, orderDetailId, userId, approverId, secondLevelApproversCsv, true, notes, userPortalId, approvalEmail, emailSubject);
        }

        public static bool Reject(SkylineEntities context, Guid orderDetailId, Guid userId, Guid approverId, string secondLevelApproversCsv, string notes, Guid userPortalId, string rejectionEmail, string emailSubject)
        {
            return Approval(context, orderDetailId, userId, approverId, secondLevelApproversCsv, false, notes, userPortalId, rejectionEmail, emailSubject);
        }

        /// <summary>
        /// Records a first-level decision according to the portal's "Approvers.ApprovalLevel"
        /// setting (default "1"), then emails the ordering user. Under level "2" with an approver
        /// who is not level 2, the user email is skipped. The approver and the detail line must
        /// exist. With any other setting value the line is not changed and only the email is
        /// attempted.
        /// </summary>
        private static bool Approval(SkylineEntities context, Guid orderDetailId, Guid userId, Guid approverId, string secondLevelApproversCsv, bool approved, string notes, Guid portalId, string approvalEmail, string emailSubject)
        {
            bool retVal = true; //Should we send an email to the user
            var action = approved ? "Approved" : "Rejected";
            var approver = context.Users.Where(u => u.UserId == approverId).FirstOrDefault();
            //What is our approval level? Assign to either default (0) or L1 (1) and implement it as 1 for default
            var approvalLevelStr = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("Approvers.ApprovalLevel", portalId, context) ?? "1";
            var od = context.OrderDetails.FirstOrDefault(o => o.OrderDetailId == orderDetailId);
            var dt = DocumentManager.LocalDateTime(portalId, context);
            if (approvalLevelStr == "1")
            {
                od.ApprovalDateTime1 = dt;
                od.Approver1 = approverId;
                od.Approved = approved;
                // For example: "Approved <date> by <user name>. Notes: <notes>". The decision is
                // final at this level, so `ApprovalRequired` is cleared.
                notes = action + " " + dt.ToString("f") + " by " + approver.UserName + ". Notes: " + notes;
                od.ApprovalNotes = notes;
                od.ApprovalRequired = false;
                context.SaveChanges();
            }
            if (approvalLevelStr == "2")
            {
                // Under two-level approval, a level-2 user acting here changes nothing on the line
                // and goes straight to the user email.
                if (approver.ApprovalLevel != 2)
                {
                    od.ApprovalDateTime1 = dt;
                    od.Approver1 = approverId;
                    od.Approved = approved;
                    notes = action + " " + dt.ToString("f") + " by " + approver.UserName + ". Level 1 Notes: " + notes;
                    od.ApprovalNotes = notes;
                    //only save L2 approval if approved and we have approvers else treat it as rejected
                    od.ApprovalRequired = approved;
                    context.SaveChanges();
                    if (approved && !string.IsNullOrEmpty(secondLevelApproversCsv))
                    {
                        // The list is split on commas, and entries that are not valid GUIDs are
                        // skipped silently. Each level-2 approver who has an email address gets
                        // the approval email body, and send errors are ignored.
                        var secondLevelApprovers = secondLevelApproversCsv.Split(',');
                        for (var i = 0; i < secondLevelApprovers.Length; i++)
                        {
                            Guid apId;
                            if (Guid.TryParse(secondLevelApprovers[i], out apId))
                            {
                                var user = Zalrivex.Skyline.BusinessLayer.UserManager.Get(apId);
                                var email = user.Email;
                                if (!string.IsNullOrEmpty(email))
                                {
                                    string errorMessage; //we don't care about errors here really.
                                    Email.SendEmail(context, email, emailSubject, approvalEmail, portalId, out errorMessage);
                                }
                            }
                        }
                    }
                    retVal = false;//do not send an email within this function we will send it in the calling function
                }
            }

            //Get the user details and setup email templates
            UserEntity user2 = UserManager.Get(userId);
            ConfigManager configuration = new ConfigManager(portalId);
            configuration.updateproperties();
            approvalEmail = EmailTemplateManager.ApplyTemplateToEmail(portalId, approvalEmail);
            var userEmail = user2.Email;
            var retErrorMessage = string.Empty;
            // Because `&&` short-circuits, nothing is sent when the user has no address or
            // `retVal` is false. The method returns true only when the email was actually sent.
            return !string.IsNullOrEmpty(userEmail) && (retVal && Email.SendEmail(context, userEmail, emailSubject, approvalEmail, portalId, out retErrorMessage));
        }

        public static Zalrivex.Skyline.DatabaseLayer.HelperClasses.ArchivedOrderFields GetArchivedJobs(Guid portal) {
            return null;
        }

        /// <summary>
        /// Completes a level-2 decision: every queued `ApproverL2Orders` row for the line is
        /// removed, which makes `JobIsStillValid` false for level-2 approvers. The line's decision
        /// is then recorded, and the ordering user is emailed.
        /// </summary>
        public static bool Level2Approve(SkylineEntities context, Guid orderDetailId, Guid userId, Guid approverId, bool approved,
            string notes, Guid portalId, string approvalEmail, string emailSubject) {
            var action = approved ? "Approved" : "Rejected";
            var approver = context.Users.Where(u => u.UserId == approverId).FirstOrDefault();
            foreach (var approver_l2_du in context.ApproverL2Orders.Where(al2o => al2o.OrderDetailId == orderDetailId)) {
                context.ApproverL2Orders.Remove(approver_l2_du);
            }
            var od = context.OrderDetails.FirstOrDefault(o => o.OrderDetailId == orderDetailId);
            if (od != null)
            {
                var dt = DocumentManager.LocalDateTime(portalId, context);
                var onotes = od.ApprovalNotes;
                od.Approved = approved;
                od.ApprovalDateTime2 = dt;
                od.Approver2 = approverId;
                od.ApprovalRequired = false;
                // The level-2 text is appended to the existing notes, for example "<level 1 notes>
                // | Level 2: Rejected <date> by <user name>. Level 2 notes: <notes>".
                notes = onotes + " | Level 2: " + action + " " + dt.ToString("f") + " by " + approver.UserName + ". Level 2 notes: " + notes;
                od.ApprovalNotes = notes;
            }
                // Saves even when the detail line was not found, so the queue rows are still
                // removed.
                context.SaveChanges();

            //Get the user details and setup email templates
            UserEntity user2 = UserManager.Get(userId);
            ConfigManager configuration = new ConfigManager(portalId);
            configuration.updateproperties();
            var userEmail = user2.Email;

            approvalEmail = EmailTemplateManager.ApplyTemplateToEmail(portalId, approvalEmail);
            var retErrorMessage = string.Empty;
            // Returns true only when the user has an email address and the send succeeded.
            return !string.IsNullOrEmpty(userEmail) && Email.SendEmail(context, userEmail, emailSubject, approvalEmail, portalId, out retErrorMessage);

        }
        
        #endregion

        /// <summary>
        /// Different rule options for the approval required flag
        /// </summary>
        public enum ApprovalRequiredStatus
        {
            Off = 0,
            On = 1,
            Rules = 2 //never save this value in the db it is only a template/business layer thing
        }

        /// <summary>
        /// Different pricing options
        /// </summary>
        public enum PricingStatus
        {
            /// <summary>
            /// The explicit values fix the integer behind each pricing option.
            /// </summary>
            Off = 0,
            PriceManager = 1,
            Manual = 2,
            CostManager = 3
        }
    }
}
