/*
 * Reads and writes price parts through the LLBLGen adapter. Constants are PricePart rows flagged
 * Constant and are either global (null PortalId) or owned by a portal. The portal readers merge
 * the global set into the portal's own set so that a portal constant hides a global one of the
 * same name. Other methods order PortalPricePart links, join stored price queries into one price
 * element, and insert or update XML number constants. Each public method opens its own
 * DataAccessAdapter, so separate calls, and even separate saves inside one call, are not grouped
 * into one adapter operation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Linq;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.Objects;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class PricingManager
    {
        #region Private

        /// <summary>
        /// Reuses the caller's adapter, so the update runs on whatever connection and transaction
        /// state the caller set up. Finds the link row for this portal and price part and stores
        /// newOrder as its position.
        /// </summary>
        private static void UpdatePortalPriceOrderByPriceIdAndPortal(IDataAccessAdapter adapter, Guid portalId, int newOrder, Guid pricePartId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            IPredicateExpression expression = new PredicateExpression();
            expression.Add(PortalPricePartFields.PortalId == portalId);
            expression.AddWithAnd(PortalPricePartFields.PricePartId == pricePartId);

            bucket.PredicateExpression.Add(expression);

            // FetchNewEntity materialises a single entity from the filter, so the portal and price
            // part pair is expected to identify exactly one link.
            PortalPricePartEntity entityIn = (PortalPricePartEntity)adapter.FetchNewEntity(new PortalPricePartEntityFactory(), bucket);
            entityIn.Order = newOrder;
            adapter.SaveEntity(entityIn);
        }

        /// <summary>
        /// Moves the link currently sitting at currentOrder within the portal to newOrder. If two
        /// links share currentOrder, only the one the fetch returns is changed, so callers must
        /// keep positions unique to get a predictable swap.
        /// </summary>
        private static void UpdatePortalPriceOrderByOrderNumAndPortal(IDataAccessAdapter adapter, Guid portalId, int newOrder, int currentOrder)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            IPredicateExpression expression = new PredicateExpression();
            expression.Add(PortalPricePartFields.PortalId == portalId);
            expression.AddWithAnd(PortalPricePartFields.Order == currentOrder);

            bucket.PredicateExpression.Add(expression);

            PortalPricePartEntity entityIn = (PortalPricePartEntity)adapter.FetchNewEntity(new PortalPricePartEntityFactory(), bucket);
            entityIn.Order = newOrder;
            adapter.SaveEntity(entityIn);
        }

        #endregion

        #region Public static methods
        /// <summary>
        /// Deletes a selected price part.
        /// </summary>
        /// <param name="pricePartId">The price part id.</param>
        /// <param name="portalId">The portal id.</param>		
        public static void DeleteFromPortal(Guid pricePartId, Guid portalId)
        {
            // Only the two identifying fields are set, so the delete relies on them matching the
            // stored row rather than on a fetched entity.
            PortalPricePartEntity portalPricePart = new PortalPricePartEntity();
            portalPricePart.PortalId = portalId;
            portalPricePart.PricePartId = pricePartId;

            int count;
            using (var adapter1 = new DataAccessAdapter())
            {
                adapter1.DeleteEntity(portalPricePart);
            }

            // Renumbers the remaining applied parts 1..n in the order GetAppliedPortalPriceParts
            // returns them, closing the gap left by the delete. Example: orders 1,2,3,4 with the
            // part at 2 removed become 1,2,3. The out count is not used here.
            EntityCollection appliedPriceParts = GetAppliedPortalPriceParts(portalId, out count);
            int currentOrder = 1;
            foreach (PortalPricePartEntity portalPricePartEntity in appliedPriceParts)
            {
                portalPricePartEntity.Order = currentOrder;
                // Each save opens a fresh adapter, so a failure part-way leaves earlier parts
                // renumbered and later ones not.
                using (var adapter = new DataAccessAdapter())
                {
                    adapter.SaveEntity(portalPricePartEntity);
                }
                currentOrder++;
            }
        }

        /// <summary>
        /// Joins the price parts.
        /// </summary>
        /// <param name="parts">The parts.</param>
        public static string JoinPriceParts(EntityCollection parts)
        {
            // Strips each part's wrapping tags and stacks the inner bodies, one per line, inside a
            // single outer price element. With no parts the result is "<price></price>".
            string price = string.Empty;
            foreach (PortalPricePartEntity portalPricePartEntity in parts)
            {
                // The opening tag is matched with the name lowercased, so a stored tag whose name
                // differs in case keeps its opening tag. Example: part "Base" with query <price
                // name="base">10</price> contributes "10". PricePart must be loaded on each link.
                var partName = portalPricePartEntity.PricePart.PricePartQuery.Replace("<price name=\"" + portalPricePartEntity.PricePart.Name.ToLower() + "\">", string.Empty);
                // Removes every closing tag in the query, not just the last one.
                partName = partName.Replace("</price>", string.Empty);
                price += partName + Environment.NewLine;
            }
            // Two parts yielding 10 and 20 give "<price>10" + NewLine + "20" + NewLine +
            // "</price>".
            price = "<price>" + price + "</price>";
            return price;
        }

        /// <summary>
        /// Gets all default constants.
        /// </summary>
        public static EntityCollection GetAllDefaultConstants()
        {
            // Global constants only: no portal and Constant set, ordered by name, with each part's
            // PriceSection prefetched so callers can read it without another query.
            EntityCollection pricePartsCollection = new EntityCollection(new PricePartEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            PrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.PricePartEntity);
            prefetch.Add(PricePartEntity.PrefetchPathPriceSection);
            var sort = new SortExpression(PricePartFields.Name | SortOperator.Ascending);

            // Comparing a field with DBNull.Value makes LLBLGen emit an IS NULL test, which
            // selects rows with no owning portal.
            bucket.PredicateExpression.Add(PricePartFields.PortalId == DBNull.Value);
            bucket.PredicateExpression.AddWithAnd(PricePartFields.Constant == true);

            using (var adapter = new DataAccessAdapter())
            {
                // A limit of 0 means no row cap.
                adapter.FetchEntityCollection(pricePartsCollection, bucket, 0, sort, prefetch);
            }
            return pricePartsCollection;
        }

        /// <summary>
        /// Gets all portal constants.
        /// </summary>
        /// <param name="portalId">The portal id.</param>
        public static EntityCollection GetAllPortalConstants(Guid portalId)
        {
            // Returns the portal's constants plus every global constant whose name the portal has
            // not overridden, sorted by name.
            EntityCollection constants = new EntityCollection(new PricePartEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            bucket.PredicateExpression.Add(PricePartFields.PortalId == portalId);
            bucket.PredicateExpression.AddWithAnd(PricePartFields.Constant == true);

            PrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.PricePartEntity);
            prefetch.Add(PricePartEntity.PrefetchPathPriceSection);

            using (var adapter = new DataAccessAdapter())
                adapter.FetchEntityCollection(constants, bucket, prefetch);

            // Copies into an untyped collection so that global entities from a second fetch can be
            // appended alongside the portal's own.
            EntityCollection portalConstants = new EntityCollection();
            foreach (PricePartEntity pricePart in constants)
                portalConstants.Add(pricePart);

            // The name check is an exact, case-sensitive string compare. Example: portal has
            // "Tax", globals are "Fee" and "Tax"; the result is global "Fee" then portal "Tax".
            foreach (PricePartEntity pricePart in PricingManager.GetAllDefaultConstants())
            {
                bool exists = false;
                foreach (PricePartEntity portalConstant in portalConstants)
                {
                    if (portalConstant.Name == pricePart.Name)
                    {
                        exists = true;
                        break;
                    }
                }
                if (exists == false)
                    portalConstants.Add(pricePart);
            }

            // Sorts in memory because the portal fetch had no sort and the appended globals would
            // otherwise sit after all portal rows.
            portalConstants.Sort((int)PricePartFieldIndex.Name, ListSortDirection.Ascending);

            return portalConstants;
        }

        #region String Constants

        /// <summary>
        /// Gets the default string constants.
        /// </summary>
        public static EntityCollection GetDefaultStringConstants()
        {
            // Same as GetAllDefaultConstants but also requires the String flag, so only global
            // text constants are returned.
            EntityCollection constants = new EntityCollection(new PricePartEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            PrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.PricePartEntity);
            prefetch.Add(PricePartEntity.PrefetchPathPriceSection);
            var sort = new SortExpression(PricePartFields.Name | SortOperator.Ascending);

            bucket.PredicateExpression.Add(PricePartFields.PortalId == DBNull.Value);
            bucket.PredicateExpression.AddWithAnd(PricePartFields.Constant == true);
            bucket.PredicateExpression.AddWithAnd(PricePartFields.String == true);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(constants, bucket, 0, sort, prefetch);
            }
            return constants;
        }

        /// <summary>
        /// Gets the portal string constants.
        /// </summary>
        /// <param name="portalId">The portal id.</param>
        public static EntityCollection GetPortalStringConstants(Guid portalId)
        {
            // Portal text constants merged with the global text constants; a global constant is
            // hidden when a portal text constant has the same name.
            EntityCollection constants = new EntityCollection(new PricePartEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            bucket.PredicateExpression.Add(PricePartFields.PortalId == portalId);
            bucket.PredicateExpression.AddWithAnd(PricePartFields.Constant == true);
            bucket.PredicateExpression.AddWithAnd(PricePartFields.String == true);

            PrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.PricePartEntity);
            prefetch.Add(PricePartEntity.PrefetchPathPriceSection);

            using (var adapter = new DataAccessAdapter())
                adapter.FetchEntityCollection(constants, bucket, prefetch);

            EntityCollection portalConstants = new EntityCollection();
            foreach (PricePartEntity pricePart in constants)
                portalConstants.Add(pricePart);

            // Only global text constants are candidates here, so a portal number constant named
            // the same does not hide a global text constant.
            foreach (PricePartEntity pricePart in GetDefaultStringConstants())
            {
                bool exists = false;
                foreach (PricePartEntity portalConstant in portalConstants)
                {
                    if (portalConstant.Name == pricePart.Name)
                    {
                        exists = true;
                        break;
                    }
                }
                if (exists == false)
                    portalConstants.Add(pricePart);
            }

            // Sorted by name after the merge, for the same reason as in GetAllPortalConstants.
            portalConstants.Sort((int)PricePartFieldIndex.Name, ListSortDirection.Ascending);

            return portalConstants;
        }
        #endregion

        #region Number Constants

        /// <summary>
        /// Gets the default number constants.
        /// </summary>
        public static EntityCollection GetDefaultNumberConstants()
        {
            // Global constants with the Number flag set, sorted by name, with PriceSection
            // prefetched.
            EntityCollection constants = new EntityCollection(new PricePartEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            PrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.PricePartEntity);
            prefetch.Add(PricePartEntity.PrefetchPathPriceSection);
            var sort = new SortExpression(PricePartFields.Name | SortOperator.Ascending);

            bucket.PredicateExpression.Add(PricePartFields.PortalId == DBNull.Value);
            bucket.PredicateExpression.AddWithAnd(PricePartFields.Constant == true);
            bucket.PredicateExpression.AddWithAnd(PricePartFields.Number == true);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(constants, bucket, 0, sort, prefetch);
            }
            return constants;
        }

        /// <summary>
        /// Gets the portal number constants.
        /// </summary>
        /// <param name="portalId">The portal id.</param>
        public static EntityCollection GetPortalNumberConstants(Guid portalId)
        {
            // Portal number constants merged with the global number constants, using the same
            // name-based override rule as the text variant.
            EntityCollection constants = new EntityCollection(new PricePartEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            bucket.PredicateExpression.Add(PricePartFields.PortalId == portalId);
            bucket.PredicateExpression.AddWithAnd(PricePartFields.Constant == true);
            bucket.PredicateExpression.AddWithAnd(PricePartFields.Number == true);

            PrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.PricePartEntity);
            prefetch.Add(PricePartEntity.PrefetchPathPriceSection);

            using (var adapter = new DataAccessAdapter())
                adapter.FetchEntityCollection(constants, bucket, prefetch);

            EntityCollection portalConstants = new EntityCollection();
            foreach (PricePartEntity pricePart in constants)
                portalConstants.Add(pricePart);

            // Global number constants not shadowed by a same-named portal number constant are
            // appended.
            foreach (PricePartEntity pricePart in GetDefaultNumberConstants())
            {
                bool exists = false;
                foreach (PricePartEntity portalConstant in portalConstants)
                {
                    if (portalConstant.Name == pricePart.Name)
                    {
                        exists = true;
                        break;
                    }
                }
                if (exists == false)
                    portalConstants.Add(pricePart);
            }

            // Sorted by name after the merge so portal and global entries interleave
            // alphabetically.
            portalConstants.Sort((int)PricePartFieldIndex.Name, ListSortDirection.Ascending);

            return portalConstants;
        }

        #endregion

        #region Boolean

        /// <summary>
        /// Adds the constant.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="portalId">The portal id.</param>
        public static void AddConstant(string name, string value, bool number, bool text, Guid? portalId)
        {
            // Inserts a new constant unconditionally; it checks for no existing row of the same
            // name, which UpdatePresetNumberConstant does before calling it. The value is stored
            // as the part's query text, and a null portalId makes the constant global.
            PricePartEntity newConstant = new PricePartEntity();
            newConstant.Name = name;
            newConstant.PricePartQuery = value;
            newConstant.Constant = true;
            newConstant.Number = number;
            newConstant.String = text;
            newConstant.PortalId = portalId;
            using (var adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(newConstant);
            }
        }

        #endregion
        #endregion

        #region Overrides
        public static void UpdatePresetNumberConstant(string name, string value, Guid? portalId)
        {
            // Stores the value as an XML element rather than raw text, and XElement escapes
            // special characters. Example: name "Rate", value "ABC" gives <numberconstant
            // name="Rate" constantvalue="abc" />.
            var newValue = new XElement("numberconstant",
                new XAttribute("name", name),
                new XAttribute("constantvalue", value.ToLower()));


            EntityCollection constants = new EntityCollection(new PricePartEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            // Matches on name and portal only, not on the Constant or Number flags, so any price
            // part with that name in that scope is overwritten.
            bucket.PredicateExpression.Add(PricePartFields.Name == name);
            bucket.PredicateExpression.AddWithAnd(PricePartFields.PortalId == portalId);

            using (var adapter = new DataAccessAdapter())
                adapter.FetchEntityCollection(constants, bucket);

            // When nothing matches, it inserts a number constant instead of updating, so the
            // method acts as an upsert.
            if (constants.Count == 0)
            {
                AddConstant(name, newValue.ToString(), true, false, portalId);
                return;
            }

            // Only the first match is updated, and its flags are left as they were.
            var entity = constants[0] as PricePartEntity;
            entity.PricePartQuery = newValue.ToString();
            using (var adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(entity);
            }
        }

        /// <summary>
        /// Deletes all portal price parts.
        /// </summary>
        /// <param name="portalId">The portal id.</param>
        public static void DeleteAllPortalPriceParts(Guid portalId)
        {
            // Removes every price part owned by the portal, constants and non-constants alike.
            // Global parts are untouched because their PortalId is null.
            EntityCollection constants = new EntityCollection(new PricePartEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            bucket.PredicateExpression.Add(PricePartFields.PortalId == portalId);
            using (var adapter = new DataAccessAdapter())
            {
                // Fetch and delete share one adapter, so the delete acts on exactly the entities
                // just read.
                adapter.FetchEntityCollection(constants, bucket);
                adapter.DeleteEntityCollection(constants);
            }
        }
        #endregion

        /// <summary>
        /// Copies the global prices locally.
        /// </summary>
        /// <param name="portalId">The portal id.</param>
        public static void CopyGlobalPricesLocally(Guid portalId)
        {
            // Each global static part is recreated as a new portal-owned part in the portal's
            // preset section. That section is looked up by the portal's name, so the portal must
            // exist.
            EntityCollection globalPriceParts = GetGlobalStaticPriceParts();
            var presetGroupId = PricingManager.GetPriceSectionForPresets(PortalManager.GetPortal(portalId).PortalName);
            foreach (PricePartEntity price in globalPriceParts)
            {                
                AddNewPricePart(price.Name, price.PricePartQuery, presetGroupId, portalId);
            }
        }

        /// <summary>
        /// Gets all pricing formulas.
        /// </summary>
        public static Hashtable GetAllPricingFormulas(Guid? portalId)
        {
            // Maps each part's lowercased name to its query text. Hashtable.Add throws on a
            // duplicate key, so two parts whose names differ only by case make the call fail.
            Hashtable priceParts = new Hashtable();

            EntityCollection constants = PricingManager.GetAllNoneGlobalStaticPriceParts(portalId);
            foreach (PricePartEntity part in constants)
                priceParts.Add(part.Name.ToLower(), part.PricePartQuery);
            return priceParts;
        }

        /// <summary>
        /// Reports the version of the assembly containing this code as a four-part
        /// major.minor.build.revision string.
        /// </summary>
        public static string GetVserionNumber()
        {
            
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();            
        }
    }
}
