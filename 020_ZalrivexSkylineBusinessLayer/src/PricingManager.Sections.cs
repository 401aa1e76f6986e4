/*
 * Reads, creates, updates and deletes price parts, price sections and their per-portal assignments
 * through LLBLGen adapters, with each call opening and disposing its own adapter. Most read
 * methods follow the same shape: fetch the portal's own parts, then merge in the application
 * defaults (parts whose PortalId is null) for any name the portal has not already defined. The
 * order-move methods differ because they run three updates on one adapter inside one transaction,
 * so a failure in any step rolls back the whole swap.
 */
using System;

using Zalrivex.Skyline.Objects;

using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.EntityClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The pricing manager contains all business methods regarding price calculation and price settings.
    /// </summary>
    public partial class PricingManager
    {
        /// <summary>
        /// Gets all defined priceparts applicable for the given portalid.
        /// </summary>
        public static EntityCollection GetPortalPriceParts(Guid portalId, bool constant)
        {
            // The query result is copied into a second collection so that defaults can be appended
            // and sorted without touching the fetched collection.
            EntityCollection coll = new EntityCollection(
                new PricePartEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            // Only parts owned by this portal with the requested Constant flag are matched;
            // defaults come in separately below.
            bucket.PredicateExpression.Add(PricePartFields.PortalId == portalId);
            bucket.PredicateExpression.AddWithAnd(PricePartFields.Constant == constant);

            // we also prefetch the price sections
            PrefetchPath2 path = new PrefetchPath2((int)EntityType.PricePartEntity);
            // Each portal part arrives with its PriceSection already loaded, so callers can read
            // the section without another round trip.
            path.Add(PricePartEntity.PrefetchPathPriceSection);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(coll, bucket, path);
            }

            EntityCollection result = new EntityCollection();
            foreach (PricePartEntity p in coll)
            {
                result.Add(p);
            }
            // also add the parts that are defined as default
            foreach (PricePartEntity p in GetDefaultPriceParts(false))
            {
                // A default is skipped when any part already in the result has the same Name
                // (case-sensitive string compare), so a portal part overrides the default of that
                // name. For example, portal parts {Fuel} plus defaults {Fuel, Tax} give {Fuel
                // (portal), Tax (default)}. Because the check runs against the growing result, two
                // defaults with the same name also collapse to the first one.
                bool addCheck = false;
                foreach (PricePartEntity pp in result)
                {
                    if (pp.Name == p.Name)
                    {
                        addCheck = true;
                        break;
                    }
                }
                if (!addCheck)
                {
                    result.Add(p);
                }
            }

            // Sorting by name happens only in this method; the other merge methods return portal
            // parts first, then the added defaults, in fetch order.
            result.Sort((int)PricePartFieldIndex.Name, System.ComponentModel.ListSortDirection.Ascending);

            return result;
        }
        /// <summary>
        /// Gets all defined priceparts in the selected section
        /// </summary>
        public static EntityCollection GetPortalPricePartsInSection(Guid portalId, Guid sectionId)
        {
            EntityCollection coll = new EntityCollection(
                new PricePartEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            // The join to PriceSection is needed because the filter below tests ContainsPrices, a
            // column of the section rather than of the part.
            bucket.Relations.Add(PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId);
            bucket.PredicateExpression.Add(
                PricePartFields.PortalId == portalId).AddWithAnd(
                PricePartFields.PriceSectionId == sectionId);
            // Only sections that do not contain prices qualify, so a section flagged
            // ContainsPrices yields an empty result here even when it has parts.
            bucket.PredicateExpression.AddWithAnd(PriceSectionFields.ContainsPrices == false);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(coll, bucket);
            }

            EntityCollection result = new EntityCollection();
            foreach (PricePartEntity p in coll)
            {
                result.Add(p);
            }

            // The same name-based merge as above: a default is added only when no part in the
            // result already has that Name.
            foreach (PricePartEntity p in GetDefaultPricePartsInSection(sectionId))
            {
                bool addEntity = false;
                foreach (PricePartEntity pp in result)
                {
                    if (pp.Name == p.Name)
                    {
                        addEntity = true;
                        break;
                    }
                }
                if (!addEntity)
                {
                    result.Add(p);
                }
            }

            return result;
        }
        /// <summary>
        /// Gets all the application default priceparts in a section
        /// </summary>
        public static EntityCollection GetDefaultPricePartsInSection(
            Guid sectionId)
        {
            EntityCollection pricePartsInPortalSection = new EntityCollection(
                new PricePartEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.Relations.Add(PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId);
            // Comparing PortalId with DBNull.Value matches rows whose PortalId is null, which is
            // how application default parts are told apart from portal parts.
            bucket.PredicateExpression.Add(
                PricePartFields.PortalId == DBNull.Value).AddWithAnd(
                PricePartFields.PriceSectionId == sectionId);
            bucket.PredicateExpression.AddWithAnd(PriceSectionFields.ContainsPrices == false);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(pricePartsInPortalSection, bucket);
            }

            return pricePartsInPortalSection;
        }
        /// <summary>
        /// Gets all priceparts in the specified section
        /// </summary>
        public static EntityCollection GetAllPricePartsInSection(Guid sectionId)
        {
            EntityCollection pricePartInSection = new EntityCollection(
                new PricePartEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.Relations.Add(PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId);
            bucket.PredicateExpression.Add(PricePartFields.PriceSectionId == sectionId);
            // Adds a set predicate that requires the section's id to appear among the
            // PriceSectionId values of price parts. There is no portal or ContainsPrices filter,
            // so portal-owned and default parts of the section are both returned.
            bucket.PredicateExpression.Add(new FieldCompareSetPredicate(PriceSectionFields.PriceSectionId, null, PricePartFields.PriceSectionId, null, SetOperator.In, null));

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(pricePartInSection, bucket);
            }

            return pricePartInSection;
        }
        /// <summary>
        /// Gets all defined priceparts that contain prices
        /// </summary>
        public static EntityCollection GetPortalPartsContainingPrices(Guid portalId)
        {
            EntityCollection coll = new EntityCollection(
                new PricePartEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.Relations.Add(PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId);
            bucket.PredicateExpression.Add(PricePartFields.PortalId == portalId);
            // The join and this flag restrict the result to parts whose section is marked as
            // containing prices, across all sections rather than one.
            bucket.PredicateExpression.AddWithAnd(PriceSectionFields.ContainsPrices == true);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(coll, bucket);
            }

            EntityCollection result = new EntityCollection();
            foreach (PricePartEntity p in coll)
            {
                result.Add(p);
            }
            // also add the parts that are defined as default
            foreach (PricePartEntity p in GetDefaultPartsContainingPrices())
            {
                // A default part is added only if no portal part or earlier default already
                // carries the same Name.
                bool addPart = false;
                foreach (PricePartEntity pp in result)
                {
                    if (pp.Name == p.Name)
                    {
                        addPart = true;
                        break;
                    }
                }
                if (!addPart)
                {
                    result.Add(p);
                }
            }

            return result;
        }
        /// <summary>
        /// Gets all default parts whose section contains prices
        /// </summary>
        public static EntityCollection GetDefaultPartsContainingPrices()
        {
            EntityCollection defaultPartsInSection = new EntityCollection(
                new PricePartEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.Relations.Add(PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId);
            // Null PortalId selects the default parts; together with the next condition, only
            // defaults in price-containing sections remain.
            bucket.PredicateExpression.Add(
                PricePartFields.PortalId == DBNull.Value);
            bucket.PredicateExpression.AddWithAnd(PriceSectionFields.ContainsPrices == true);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(defaultPartsInSection, bucket);
            }

            return defaultPartsInSection;
        }

        /// <summary>
        /// Adds a new sectionentity
        /// </summary>
        public static Guid AddNewSection(
            string name,
            bool containsPrices, Guid? portalId)
        {
            PriceSectionEntity section = new PriceSectionEntity();
            // The key is generated here rather than by the database, so the new id can be returned
            // without reading the row back.
            section.PriceSectionId = Guid.NewGuid();
            section.Name = name;
            section.ContainsPrices = containsPrices;
            // PortalId is nullable; passing null stores the section without a portal.
            section.PortalId = portalId;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(section);
            }

            return section.PriceSectionId;
        }

        public static void UpdateSection(
            Guid sectionId, string name,
            bool containsPrices)
        {
            // The entity is built from the key only and then fetched, so the save below writes
            // just the changed Name and ContainsPrices and leaves PortalId as stored.
            PriceSectionEntity section = new PriceSectionEntity(sectionId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(section);
            }

            // The fields are set after the fetch; setting them before it would have the fetched
            // values overwrite them.
            section.Name = name;
            section.ContainsPrices = containsPrices;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(section);
            }
        }

        /// <summary>
        /// Reports whether any section with this exact name and portal id is stored; only the row
        /// count is used, and the collection holds PriceSection entities despite its variable name.
        /// </summary>
        public static bool DoesSectionAlreadyExist(string name, Guid? portalId)
        {
            EntityCollection pricePartEntityCollection = new EntityCollection(
                new PriceSectionEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PriceSectionFields.Name == name);
            bucket.PredicateExpression.AddWithAnd(PriceSectionFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(pricePartEntityCollection, bucket);
            }
            if (pricePartEntityCollection.Count == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Deletes a pricepart based on the given id.
        /// </summary>
        public static void DeletePart(Guid pricePartId)
        {
            // Deletion works from the primary key alone, with no fetch beforehand; what happens to
            // rows that reference the part is left to the database.
            PricePartEntity pricePart = new PricePartEntity(pricePartId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntity(pricePart);
            }
        }

        public static void DeletePriceSection(Guid priceSectionId)
        {
            // Deletes by key in the same way as DeletePart, without loading the section first.
            PriceSectionEntity pricesSection = new PriceSectionEntity(priceSectionId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntity(pricesSection);
            }
        }

        public static void AssignPricePartToPortal(
            Guid pricePartId, Guid portalId, int order)
        {
            // The constructor takes the composite key in the order portal id, then price part id,
            // the reverse of this method's parameter order.
            PortalPricePartEntity portalPricePart =
                new PortalPricePartEntity(portalId, pricePartId);

            portalPricePart.Order = order;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The entity is new, so the save writes a new assignment row carrying the given
                // Order value.
                adapter.SaveEntity(portalPricePart);
            }
        }

        public static EntityCollection GetAppliedPortalPriceParts(
            Guid portalId, out int count)
        {
            EntityCollection appliedPortalPriceParts =
                new EntityCollection(
                new PortalPricePartEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalPricePartFields.PortalId == portalId);

            PrefetchPath2 path = new PrefetchPath2((int)EntityType.PortalPricePartEntity);
            path.Add(PortalPricePartEntity.PrefetchPathPricePart);

            // Assignments come back in ascending Order, the position that the move methods below
            // change.
            SortExpression sortExpression = new SortExpression(PortalPricePartFields.Order | SortOperator.Ascending);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // A maximum of 0 means no row limit; the prefetch path loads each assignment's
                // PricePart alongside it.
                adapter.FetchEntityCollection(appliedPortalPriceParts,
                bucket, 0, sortExpression, path);
            }
            // The out count is just the number of fetched assignments, with no separate count
            // query.
            count = appliedPortalPriceParts.Count;
            return appliedPortalPriceParts;
        }

        public static EntityCollection GetPortalPricePartsThatReturnPrices(Guid portalId)
        {
            EntityCollection partsInSectionResult = new EntityCollection(
                new PricePartEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.Relations.Add(PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId);
            // The same filter as GetPortalPartsContainingPrices: this portal's parts in sections
            // flagged as containing prices.
            bucket.PredicateExpression.Add(
                PricePartFields.PortalId == portalId).AddWithAnd(
                PriceSectionFields.ContainsPrices == true);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(partsInSectionResult, bucket);
            }

            EntityCollection result = new EntityCollection();
            foreach (PricePartEntity p in partsInSectionResult)
            {
                result.Add(p);
            }
            // also add the parts that are defined as default
            foreach (PricePartEntity p in GetDefaultPricePartsInThatReturnPrices())
            {
                bool addCheck = false;
                foreach (PricePartEntity pp in result)
                {
                    if (pp.Name == p.Name)
                    {
                        addCheck = true;
                        break;
                    }
                }
                if (!addCheck)
                {
                    result.Add(p);
                }
            }

            return result;
        }
        /// <summary>
        /// Get all default parts that return prices
        /// </summary>
        public static EntityCollection GetDefaultPricePartsInThatReturnPrices()
        {
            EntityCollection partsInSectionResult = new EntityCollection(
                new PricePartEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.Relations.Add(PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId);
            bucket.PredicateExpression.Add(
                PricePartFields.PortalId == DBNull.Value).AddWithAnd(
                PriceSectionFields.ContainsPrices == true);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(partsInSectionResult, bucket);
            }

            return partsInSectionResult;

        }

        // Move the pricepart one position up
        public static void MovePricePartOrderUp(
            Guid pricePartId, int currentOrder, Guid portalId)
        {
            // One adapter is used for all three updates so that they share a single ReadCommitted
            // transaction.
            DataAccessAdapter adapter = new DataAccessAdapter();
            adapter.StartTransaction(System.Data.IsolationLevel.ReadCommitted, "ChangePriceOrder");

            try
            {
                // The part is first parked at order 0, the middle step then updates the
                // order-number row between currentOrder and currentOrder - 1, and the last step
                // puts the part at currentOrder - 1. For example, with currentOrder 3 the part
                // ends at 2. Nothing here checks the lower bound, so with currentOrder 1 the part
                // ends at 0.
                UpdatePortalPriceOrderByPriceIdAndPortal(adapter,
                    portalId, 0, pricePartId);

                UpdatePortalPriceOrderByOrderNumAndPortal(adapter,
                    portalId, currentOrder, currentOrder - 1);

                UpdatePortalPriceOrderByPriceIdAndPortal(adapter,
                    portalId, currentOrder - 1, pricePartId);

                // Commit happens only after all three updates succeed; any exception rolls back
                // every step and is rethrown unchanged.
                adapter.Commit();
            }
            catch
            {
                adapter.Rollback();
                throw;
            }
            finally
            {
                // The adapter is disposed explicitly in finally because it is not in a using
                // block, and this must run after the commit or rollback.
                adapter.Dispose();
            }
        }
        // Move the pricepart one position down
        public static void MovePricePartOrderDown(
            Guid pricePartId, int currentOrder, Guid portalId)
        {
            // The same three-step swap as MovePricePartOrderUp, but toward currentOrder + 1, again
            // on one adapter and one transaction.
            DataAccessAdapter adapter = new DataAccessAdapter();
            adapter.StartTransaction(System.Data.IsolationLevel.ReadCommitted, "ChangePricepartOrder");

            try
            {
                UpdatePortalPriceOrderByPriceIdAndPortal(adapter,
                    portalId, 0, pricePartId);

                UpdatePortalPriceOrderByOrderNumAndPortal(adapter,
                    portalId, currentOrder, currentOrder + 1);

                // With currentOrder 3 the part finishes at order 4; no upper bound is checked
                // against the number of assigned parts.
                UpdatePortalPriceOrderByPriceIdAndPortal(adapter,
                    portalId, currentOrder + 1, pricePartId);

                adapter.Commit();
            }
            catch
            {
                // On failure the parked order 0 and the neighbour's update are undone together, so
                // a partial swap is never committed.
                adapter.Rollback();
                throw;
            }
            finally
            {
                adapter.Dispose();
            }
        }
    }
}
