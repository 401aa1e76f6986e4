/*
 * Reads and changes order price quotes, and the price parts and price sections that belong to a
 * portal, or to none. Price parts are looked up by name plus PortalId. A null PortalId marks the
 * shared rows that the Global and Default lookups read. Every LLBLGen call opens and disposes its
 * own DataAccessAdapter, so calls share no state. GetRemainingQuotesInOrder instead runs on the
 * caller's Entity Framework context. UpdatePricePart and UpdatePresetPricePart both fall back to
 * AddNewPricePart when no matching row can be overwritten, and preset updates first resolve a
 * section through GetPriceSectionForPresets.
 */
using System;
using System.Linq;
using System.Transactions;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class PricingManager
    {
        /// <summary>
        /// Get the remaining quotes in an order
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public static bool GetRemainingQuotesInOrder(Guid orderId, SkylineEntities context)
        {
            // Joins each order to its detail rows and keeps rows for this order that have
            // AwaitingQuote and ApprovalRequired false. The Select to PriceQuotes does not narrow
            // anything, so Any is true as soon as one joined row passes the filter. The query runs
            // on the given context, so the caller owns its lifetime.
            return context.Orders
                          .Join(context.OrderDetails,
                              o => o.OrderId,
                              od => od.OrderId,
                              (o, od) => new { o, od })
                          .Where(x => x.o.OrderId == orderId && x.o.AwaitingQuote == false && x.od.ApprovalRequired == false)
                          .Select(x => x.od.PriceQuotes).Any();
        }

        /// <summary>
        /// Get all the orderdetails of an order with an approved quote.
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public static EntityCollection GetApprovedQuotesInOrder(Guid orderId)
        {
            // Returns OrderDetail entities, not quotes; the matching PriceQuote and Order are
            // attached to each through the prefetch path below.
            var collection = new EntityCollection(new OrderDetailEntityFactory());

            // The sort and the predicates use Order and PriceQuote fields, which only resolve
            // because the two relations added below join those tables to the detail rows.
            var sortFields = new SortExpression(OrderFields.OrderDate | SortOperator.Ascending);

            var pre = new PrefetchPath2((int) EntityType.OrderDetailEntity);
            pre.Add(OrderDetailEntity.PrefetchPathPriceQuote);
            pre.Add(OrderDetailEntity.PrefetchPathOrder);

            var filter = new RelationPredicateBucket();
            filter.Relations.Add(OrderDetailEntity.Relations.PriceQuoteEntityUsingOrderDetailId);
            filter.Relations.Add(OrderDetailEntity.Relations.OrderEntityUsingOrderId);
            filter.PredicateExpression.AddWithAnd(OrderFields.AwaitingQuote == false);
            filter.PredicateExpression.AddWithAnd(PriceQuoteFields.Approved == true);
            // Add with no operator joins with AND, so all three conditions must hold.
            filter.PredicateExpression.Add(OrderFields.OrderId == orderId);

            using (var adapter = new DataAccessAdapter())
            {
                // A maximum of 0 fetches every matching row.
                adapter.FetchEntityCollection(collection, filter, 0, sortFields, pre);
            }

            return collection;
        }

        /// <summary>
        /// The customer accepts the quote of an order detail: it is marked approved, so it leaves the
        /// open quotes (GetQuotes) and counts among the order's approved ones.
        /// </summary>
        public static void ApproveAQuote(Guid priceQuote, Guid orderDetailId)
        {
            // Both keys must match, so a quote id paired with another detail's id updates nothing
            // and raises no error.
            var filter = new RelationPredicateBucket(PriceQuoteFields.PriceQuoteId == priceQuote);
            filter.PredicateExpression.AddWithAnd(PriceQuoteFields.OrderDetailId == orderDetailId);
            using (var adapter = new DataAccessAdapter())
            {
                // Only Approved is set on the template entity, so the direct UPDATE writes only
                // that column on the matching rows without loading them first.
                adapter.UpdateEntitiesDirectly(new PriceQuoteEntity { Approved = true }, filter);
            }
        }

        public static void UpdateOrderIfNeeded(Guid orderId)
        {
        }

        /// <summary>
        /// Removes every price quote of the order detail in one direct DELETE, not a single quote,
        /// and nothing is loaded before deletion.
        /// </summary>
        public static void DeleteQuote(Guid orderDetailId)
        {
            var filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(PriceQuoteFields.OrderDetailId == orderDetailId);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("PriceQuoteEntity", filter);
            }
        }

        /// <summary>
        /// Add a new price part.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="xmlQuery"></param>
        /// <param name="priceSectionId"></param>
        /// <param name="portalId"></param>
        /// <returns></returns>
        public static Guid AddNewPricePart(string name, string xmlQuery, Guid? priceSectionId, Guid? portalId)
        {
            var pricePart = new PricePartEntity();
            // The id is made here, not by the database, so it can be returned without re-reading
            // the saved row.
            Guid pricePartId = Guid.NewGuid();
            pricePart.PricePartId = pricePartId;
            pricePart.Name = name;
            // The query is stored lower-cased, and a null xmlQuery throws here before anything is
            // saved. No duplicate check is made; DoesPricePartAlreadyExist is the separate test
            // for that.
            pricePart.PricePartQuery = xmlQuery.ToLower();
            pricePart.PortalId = portalId;
            pricePart.PriceSectionId = priceSectionId;

            using (var adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(pricePart);
            }
            return pricePartId;
        }

        public static bool DoesPricePartAlreadyExist(string name, Guid? portalId)
        {
            var pricePartList = new EntityCollection(new PricePartEntityFactory());
            var filter = new RelationPredicateBucket();
            // Both name and portal must match, so the same name under another portal does not
            // count as existing.
            filter.PredicateExpression.Add(PricePartFields.Name == name).AddWithAnd(PricePartFields.PortalId == portalId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(pricePartList, filter);
            }
            if (pricePartList.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This method updates a price part in the priceparttable
        /// </summary>
        /// <param name="name"></param>
        /// <param name="xmlQuery"></param>
        public static void UpdatePricePart(Guid pricePartId, string name, string xmlQuery, Guid? priceSectionId, Guid? portalId)
        {
            // Loads the stored row so its PortalId can be compared with the one passed in.
            var pricePart = new PricePartEntity(pricePartId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(pricePart);
            }
            // Only a part already owned by the same portal is overwritten. Otherwise a new part
            // with a fresh id is added for the given portal and the fetched one is left as it is.
            // For example, editing a global part (PortalId null) for portal P adds a copy for P.
            if (pricePart.PortalId == portalId)
            {
                pricePart.Name = name;
                pricePart.PricePartQuery = xmlQuery.ToLower();
                pricePart.PortalId = portalId;
                pricePart.PriceSectionId = priceSectionId;
                using (var adapter = new DataAccessAdapter())
                {
                    adapter.SaveEntity(pricePart);
                }
            }
            else
            {
                AddNewPricePart(name, xmlQuery, priceSectionId, portalId);
            }
        }

        public static void UpdatePresetPricePart(string name, string xmlQuery, Guid? portalId)
        {
            // The section name is the portal's name, or "global" when no portal is given.
            // GetPriceSectionForPresets then finds or creates the section with that name.
            string portalName;
            if (portalId.HasValue)
            {
                portalName = PortalManager.GetPortal(portalId.Value).PortalName;
            }
            else
            {
                portalName = "global";
            }
            // This runs before the part lookup, so a missing presets section is created even when
            // the part already exists and is only updated.
            var presetsSectionId = GetPriceSectionForPresets(portalName);
            var pricePartList = new EntityCollection(new PricePartEntityFactory());
            var filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(PricePartFields.Name == name);
            filter.PredicateExpression.Add(PricePartFields.PortalId == portalId );
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(pricePartList, filter);
            }
            if (pricePartList.Count == 0)
            {
                // Only a new part is placed in the presets section. AddNewPricePart lower-cases
                // the query.
                AddNewPricePart(name, xmlQuery, presetsSectionId, portalId);
            }
            else
            {
                // With several matches, the first fetched row is updated. Only its query changes,
                // stored as given without lower-casing, and its section stays the same.
                var pricePart = pricePartList[0] as PricePartEntity;
                pricePart.PricePartQuery = xmlQuery;
                using (var adapter = new DataAccessAdapter())
                {
                    adapter.SaveEntity(pricePart);
                }
            }
        }

        public static EntityCollection GetPriceSections (Guid? portalId)
        {
            EntityCollection priceSections = new EntityCollection(new PriceSectionEntityFactory());
            var filter = new RelationPredicateBucket();
            // The portal test, the null-portal test and the ContainsPrices test are added in this
            // order to one flat predicate expression.
            filter.PredicateExpression.Add(PriceSectionFields.PortalId == portalId).AddWithOr(PriceSectionFields.PortalId == DBNull.Value);
            filter.PredicateExpression.AddWithAnd(PriceSectionFields.ContainsPrices == false);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(priceSections, filter);
            }
            return priceSections;
        }

        public static PriceSectionEntity GetPriceSection(Guid sectionId)
        {
            PriceSectionEntity priceSectionEntity = new PriceSectionEntity(sectionId);
            using (var adapter = new DataAccessAdapter())
            {
                // The result of FetchEntity is not checked, so for an unknown id the returned
                // entity just carries that id and no loaded data.
                adapter.FetchEntity(priceSectionEntity);
            }
            return priceSectionEntity;
        }

        public static Guid GetPriceSectionForPresets(string sectionName)
        {
            EntityCollection priceSections = new EntityCollection(new PriceSectionEntityFactory());
            var filter = new RelationPredicateBucket();
            // Sections are matched by name alone, without a portal filter.
            filter.PredicateExpression.Add(PriceSectionFields.Name == sectionName);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(priceSections, filter);
            }
            if (priceSections.Count == 0)
            {
                // With no match, a new section is created with this name and its id from
                // AddNewSection is returned. With several matches, the first fetched one is used.
                return AddNewSection(sectionName, false, null);
            }
            else
            {
                return (priceSections[0] as PriceSectionEntity).PriceSectionId;
            }
        }

        public static string GetPricePartQuery(string name, Guid? portalId)
        {
            EntityCollection priceParts = new EntityCollection(new PricePartEntityFactory());
            var filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(PricePartFields.Name == name);
            filter.PredicateExpression.AddWithAnd(PricePartFields.PortalId == portalId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(priceParts, filter);
            }
            // A query is returned only for exactly one match; none or duplicates both give an
            // empty string.
            if (priceParts.Count == 1)
            {
                return ((PricePartEntity)priceParts[0]).PricePartQuery;
            }
            return string.Empty;
        }

        public static EntityCollection GetDefaultPriceSections()
        {
            EntityCollection priceSections = new EntityCollection(new PriceSectionEntityFactory());
            var filter = new RelationPredicateBucket();
            // Reads only shared sections with no portal; GetPriceSections adds the portal's own to
            // these.
            filter.PredicateExpression.Add(PriceSectionFields.PortalId == DBNull.Value);
            filter.PredicateExpression.AddWithAnd(PriceSectionFields.ContainsPrices == false);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(priceSections, filter);
            }
            return priceSections;
        }

        /// <summary>
        /// Get the pricepart with a given name but with a null for the portalId
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static PricePartEntity GetGlobalPricePart (string name)
        {
            var pricePartList = new EntityCollection(new PricePartEntityFactory());
            var filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(PricePartFields.Name == name).AddWithAnd(PricePartFields.PortalId == DBNull.Value);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(pricePartList, filter);
            }
            // Exactly one match is required; zero or duplicate global parts with this name both
            // give null.
            if (pricePartList.Count == 1)
            {
                return pricePartList[0] as PricePartEntity;
            }
            return null;
        }
        /// <summary>
        /// Get all the priceparts that are global static.
        /// </summary>
        /// <returns></returns>
        public static EntityCollection GetGlobalStaticPriceParts()
        {
            var pricePartList = new EntityCollection(new PricePartEntityFactory());
            var filter = new RelationPredicateBucket();
            // No portal filter here, so static parts of every portal are returned.
            filter.PredicateExpression.Add(PricePartFields.GlobalStatic == true);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(pricePartList, filter);
            }
            return pricePartList;
        }

        /// <summary>
        /// Get all priceparts of a portal that are not global static
        /// </summary>
        /// <param name="portalId"></param>
        /// <returns></returns>
        public static EntityCollection GetAllNoneGlobalStaticPriceParts(Guid? portalId)
        {
            var pricePartList = new EntityCollection(new PricePartEntityFactory());
            var filter = new RelationPredicateBucket();
            // Both conditions must hold: not GlobalStatic and owned by the given portal.
            filter.PredicateExpression.Add(PricePartFields.GlobalStatic == false);
            filter.PredicateExpression.Add(PricePartFields.PortalId == portalId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(pricePartList, filter);
            }
            return pricePartList;
        }

        public static PricePartEntity GetPricePart(string name, Guid? portalId)
        {
            var pricePartList = new EntityCollection(new PricePartEntityFactory());
            var filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(PricePartFields.Name == name).AddWithAnd(PricePartFields.PortalId == portalId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(pricePartList, filter);
            }
            // Same single-match rule as GetGlobalPricePart, but for any given portal.
            if (pricePartList.Count == 1)
            {
                return pricePartList[0] as PricePartEntity;
            }
            return null;
        }

        public static PricePartEntity GetPricePartById (Guid pricePartId)
        {
            var pricePart = new PricePartEntity(pricePartId);
            using (var adapter = new DataAccessAdapter())
            {
                // As in GetPriceSection, an unknown id returns an entity holding only the id.
                adapter.FetchEntity(pricePart);
            }
            return pricePart;
        }

        public static EntityCollection GetDefaultPriceParts(bool constant)
        {
            EntityCollection priceParts = new EntityCollection(new PricePartEntityFactory());
            var filter = new RelationPredicateBucket();
            // Each returned part gets its PriceSection loaded through this prefetch path, and the
            // parts are ordered by name.
            var prefetchPath = new PrefetchPath2((int)EntityType.PricePartEntity);
            prefetchPath.Add(PricePartEntity.PrefetchPathPriceSection);
            var sort = new SortExpression(PricePartFields.Name | SortOperator.Ascending);
            filter.PredicateExpression.Add(PricePartFields.PortalId == DBNull.Value);
            // Keeps global parts whose Constant flag equals the argument, so true and false calls
            // return separate sets.
            filter.PredicateExpression.AddWithAnd(PricePartFields.Constant == constant);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(priceParts, filter,0,sort,prefetchPath);
            }
            return priceParts;
        }
    }
}
