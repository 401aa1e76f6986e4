/*
 * Reads product lookup data and allocation links through two data-access stacks, and clears
 * category links on request. The LLBLGen methods build a predicate bucket, then open and dispose
 * their own DataAccessAdapter for a single fetch, so no state is shared between calls. The Entity
 * Framework methods run on a SkylineEntities context the caller supplies, so the context's
 * lifetime and any pending changes stay with the caller. The EF queries run against the database
 * only when ToList, Any or SaveChanges is reached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Objects;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using System.Data.Entity;
using Zalrivex.Skyline.EntityFramework;
using EntityState = System.Data.Entity.EntityState;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class ProductManager
    {
        /// <summary>
        /// Returns the ProductElement rows of one portal whose Type is "Folding", filtering with
        /// PortalId AND Type in the WHERE clause. The four methods after it share this pattern and
        /// differ only in the Type string they match.
        /// </summary>
        public static EntityCollection GetFoldingTypes(Guid portalId)
        {
            EntityCollection collection = new EntityCollection(new Skyline.FactoryClasses.ProductElementEntityFactory());
            RelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductElementFields.PortalId == portalId);
            bucket.PredicateExpression.AddWithAnd(ProductElementFields.Type == "Folding");
            SortExpression sortExp = new SortExpression(ProductElementFields.Type | SortOperator.Ascending);

            using (var adapter = new DataAccessAdapter())
            {
                // A maxItems value of 0 puts no limit on the number of rows fetched, and the
                // adapter is disposed as soon as the fetch ends.
                adapter.FetchEntityCollection(collection, bucket, 0, sortExp);
            }

            return collection;
        }

        public static EntityCollection GetStaplingTypes(Guid portalId)
        {
            EntityCollection collection = new EntityCollection(new Skyline.FactoryClasses.ProductElementEntityFactory());
            RelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductElementFields.PortalId == portalId);
            bucket.PredicateExpression.AddWithAnd(ProductElementFields.Type == "Stapling");
            SortExpression sortExp = new SortExpression(ProductElementFields.Type | SortOperator.Ascending);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(collection, bucket, 0, sortExp);
            }

            return collection;
        }

        public static EntityCollection GetHolePunchingTypes(Guid portalId)
        {
            EntityCollection collection = new EntityCollection(new Skyline.FactoryClasses.ProductElementEntityFactory());
            RelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductElementFields.PortalId == portalId);
            // The stored Type value here is "HolePunch", not the word used in the method name.
            bucket.PredicateExpression.AddWithAnd(ProductElementFields.Type == "HolePunch");
            SortExpression sortExp = new SortExpression(ProductElementFields.Type | SortOperator.Ascending);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(collection, bucket, 0, sortExp);
            }

            return collection;
        }

        public static EntityCollection GetPriorityTypes(Guid portalId)
        {
            EntityCollection collection = new EntityCollection(new Skyline.FactoryClasses.ProductElementEntityFactory());
            RelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductElementFields.PortalId == portalId);
            bucket.PredicateExpression.AddWithAnd(ProductElementFields.Type == "Priority");
            SortExpression sortExp = new SortExpression(ProductElementFields.Type | SortOperator.Ascending);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(collection, bucket, 0, sortExp);
            }

            return collection;
        }

        public static EntityCollection GetDeliveryMethods(Guid portalId)
        {
            EntityCollection collection = new EntityCollection(new Skyline.FactoryClasses.ProductElementEntityFactory());
            RelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductElementFields.PortalId == portalId);
            bucket.PredicateExpression.AddWithAnd(ProductElementFields.Type == "DeliveryMethod");
            SortExpression sortExp = new SortExpression(ProductElementFields.Type | SortOperator.Ascending);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(collection, bucket, 0, sortExp);
            }

            return collection;
        }

        /// <summary>
        /// Fetches products that are not deleted, filtered against the portal ids found in the
        /// first column of the DataSet's first table. When that table has no rows, no query runs
        /// and an empty collection is returned.
        /// </summary>
        public static EntityCollection GetAllProductsByPortalCollection1(DataSet portals)
        {
            EntityCollection modelProductCollection = new EntityCollection(new Skyline.FactoryClasses.ProductEntityFactory());

            if (portals.Tables[0].Rows.Count > 0)
            {
                IPredicateExpression portalPredicate = new PredicateExpression();
                // Each row adds one PortalId equality joined with OR, so three rows give "PortalId
                // = a OR PortalId = b OR PortalId = c" as the subquery filter. A value in column 0
                // that is not a Guid or DBNull makes the cast throw.
                for (int i = 0; i < portals.Tables[0].Rows.Count; i++)
                {
                    portalPredicate.AddWithOr(new FieldCompareValuePredicate(PortalProductFields.PortalId, null,
                        ComparisonOperator.Equal, (Guid?)portals.Tables[0].Rows[i][0]));
                }

                var bucket = new RelationPredicateBucket();

                // Both predicates go into the bucket with Add, which joins them with AND.
                bucket.PredicateExpression.Add(new PredicateExpression(ProductFields.Deleted == false));
                // Builds a subquery over PortalProduct.ProductId filtered by the OR list. The
                // final true argument negates the set test, so a product passes when its ProductId
                // is not among those rows.
                bucket.PredicateExpression.Add(new FieldCompareSetPredicate(ProductFields.ProductId, null,
                    PortalProductFields.ProductId, null, SetOperator.In, portalPredicate, true));

                using (var adapter = new DataAccessAdapter())
                    adapter.FetchEntityCollection(modelProductCollection, bucket);
            }

            return modelProductCollection;
        }

        /// <summary>
        /// Lists a portal's control items ordered by Name, copying four columns into new
        /// ProductControlItems objects; the query runs at ToList.
        /// </summary>
        public static List<ProductControlItems> GetPortalProductControlItems(Guid? portalId, SkylineEntities context)
        {
            return context.ProductControlItems
                .Where(pci => pci.PortalId == portalId)
                .OrderBy(pci => pci.Name)
                .Select(pci => new ProductControlItems()
                {
                    ControlItemId = pci.ControlItemId,
                    Name = pci.Name,
                    ItemLocXML = pci.ItemLocXML,
                    PortalId = pci.PortalId
                })
                .ToList();
        }

        public static List<ProductControlItems> GetAllocatedProductControlItems(Guid contolId, SkylineEntities context)
        {
            // Starts from the link rows of one control, so a control with no links gives an empty
            // list.
            var query = context.ProductControlControlItems.Where(pcci => pcci.ControlId == contolId);

            // The inner join drops link rows whose ControlItemId has no matching item. A link that
            // appears twice returns its item twice, and the list follows the link table's order
            // column, not the item's.
            var productControlItems = from pcci in query
                                      join pci in context.ProductControlItems on pcci.ControlItemId equals pci.ControlItemId
                                      orderby pcci.order
                                      select new ProductControlItems()
                                      {
                                          ControlItemId = pci.ControlItemId,
                                          Name = pci.Name,
                                          ItemLocXML = pci.ItemLocXML,
                                          PortalId = pci.PortalId
                                      };

            return productControlItems.ToList();
        }

        public static List<ProductElements> GetAllocatedElements(Guid elementControlId, SkylineEntities context)
        {
            // Starts from the link rows of one element control; with no links the result is empty.
            var query = context.ProductElementControlElements.Where(pece => pece.ElementControlId == elementControlId);

            // Rows are ordered by the link's order column, while the copied order field holds the
            // element's own order value, so the two can differ in the returned list.
            var productElements = from pece in query
                                  join pe in context.ProductElements on pece.ElementId equals pe.ElementId
                                  orderby pece.order
                                  select new ProductElements()
                                  {
                                      ElementId = pe.ElementId,
                                      Name = pe.Name,
                                      Type = pe.Type,
                                      Value = pe.Value,
                                      CustomXpath = pe.CustomXpath,
                                      PortalId = pe.PortalId,
                                      ElementLocXml = pe.ElementLocXml,
                                      order = pe.order
                                  };

            return productElements.ToList();
        }

        public static void DeleteObsoleteProductElementControls(SkylineEntities context)
        {
            var portalIds = context.Portals.Select(p => p.PortalId).ToList();
            // Guid.Empty is added so the "?? Guid.Empty" test below also matches rows with a null
            // PortalId.
            portalIds.Add(Guid.Empty);

            var all = context.ProductElementControls.OrderBy(pec => pec.PortalId).ThenBy(pec => pec.ControlType).ThenBy(pec => pec.ElementType);
            // Selects controls whose PortalId is null or names an existing portal. Because
            // portalIds is a local list, Contains becomes an IN test over those ids.
            var keeping = context.ProductElementControls.Where(pec => portalIds.Contains(pec.PortalId ?? Guid.Empty) || pec.PortalId == null);
            var deleting = all.Except(keeping).Any();
        }

        /// <summary>
        /// Removes every category-product link whose Global flag equals the argument, then saves.
        /// </summary>
        public static void RemoveAllProductsFromPortalCategories(bool global, SkylineEntities context)
        {
            var productCategoryProducts = context.ProductCategoryProducts.Where(pcp => pcp.Global == global);
            // RemoveRange marks the matching rows as deleted, and the rows are loaded into the
            // context when the query is enumerated for this call.
            context.ProductCategoryProducts.RemoveRange(productCategoryProducts);
            // SaveChanges commits these deletions along with any other changes already pending on
            // the caller's context.
            context.SaveChanges();
        }
    }
}
