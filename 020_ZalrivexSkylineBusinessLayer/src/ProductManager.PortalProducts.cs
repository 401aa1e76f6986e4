/*
 * Manages product records and their placement in portals, using the LLBLGen adapter for most
 * database work and a caller-supplied Entity Framework context for the rest. The single-product
 * methods create and update rows and check whether an image is reused. AddToPortal appends a link
 * after the highest Order in a portal, and DeleteFromPortal renumbers the remaining links from 1.
 * RemovePortalProducts tears down a portal's product data by calling the private Delete helpers in
 * a fixed sequence, clearing document references before products are deleted. The order swaps run
 * in one adapter transaction, which the two private update helpers share.
 */
using Zalrivex.Skyline.CompositeClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SkylineExtensions;
using Zalrivex.Skyline.SqlServerDataLayer;
using LicenseHelper;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class ProductManager
    {
        /// <summary>
        /// Fetches every product whose Image equals imageName, excluding currentProductId, and
        /// returns true if any came back; the rows are loaded in full but only their count is used.
        /// </summary>
        public static bool IsImageBeingUsedOtherThanByCurrentProduct(string imageName, Guid currentProductId)
        {
            var bucket = new RelationPredicateBucket();

            bucket.PredicateExpression.Add(ProductFields.Image == imageName);
            // Excluding the current product means a product never counts as reusing its own image.
            bucket.PredicateExpression.AddWithAnd(ProductFields.ProductId != currentProductId);

            var products = new EntityCollection<ProductEntity>(new ProductEntityFactory());
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(products, bucket);
            }
            return products.Count != 0;
        }

        /// <summary>
        /// Returns the names of products in the given portal whose Image matches; duplicate names
        /// are kept, and the list is empty when nothing matches.
        /// </summary>
        public static List<string> GetProductsUsingImage(string imageName, Guid? portalId, SkylineEntities context)
        {
            return context.Products.Where(p => p.Image == imageName && p.PortalId == portalId).Select(p => p.Name).ToList();
        }

        public static Guid Add(string name, string description, string image, string jdf, Guid? portalId, bool templateProduct)
        {
            var entity = new ProductEntity();
            // The key is generated here and returned after the save, so callers can use it
            // straight away, for example with AddToPortal.
            entity.ProductId = Guid.NewGuid();
            entity.Name = name;
            entity.Description = description;
            entity.Image = image;
            // The jdf argument is what gets stored as the product's XML.
            entity.ProductXml = jdf;
            entity.PortalId = portalId;
            entity.TemplateProduct = templateProduct;

            using (var adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(entity);
            }
            return entity.ProductId;
        }

        public static void Update(Guid id, string name, string description, string image, string jdf, string jmf, bool templateProduct)
        {
            var entity = new ProductEntity(id);

            using (var adapter = new DataAccessAdapter())
            {
                // The row is loaded first so SaveEntity writes only the fields changed below;
                // PortalId is not among them, so an update never moves a product to another
                // portal.
                adapter.FetchEntity(entity);

                entity.Name = name;
                entity.Description = description;
                entity.Image = image;
                entity.ProductXml = jdf;
                entity.TemplateProduct = templateProduct;

                adapter.SaveEntity(entity);
            }
        }

        public static void UpdateProductXml(Guid id, string xml)
        {
            var entity = new ProductEntity(id);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(entity);

                // Only ProductXml changes; every other column keeps its fetched value.
                entity.ProductXml = xml;
                adapter.SaveEntity(entity);
            }
        }

        public static void AddToPortal(Guid productId, Guid portalId, SkylineEntities context)
        {
            // If the link already exists the method returns, so calling it twice never creates a
            // duplicate link.
            if (context.PortalProducts.Where(pp => pp.PortalId == portalId && pp.ProductId == productId).Any()) return;

            // With no links in the portal the order stays 0 and the new link gets 1; with orders
            // 1, 2 and 5 the new link gets 6, because the maximum is used and not the count.
            var order = 0;
            var orders = context.PortalProducts.Where(pp => pp.PortalId == portalId).Select(pp => pp.Order);
            if (orders.Any()) order = orders.Max();

            var portalProduct = new EntityFramework.PortalProduct { PortalId = portalId, ProductId = productId, Order = order + 1 };
            context.PortalProducts.Add(portalProduct);
            context.SaveChanges();
        }

        /// <summary>
        /// Removes the product's portal link and its category link for the matching global flag,
        /// then renumbers what remains in the portal.
        /// </summary>
        public static void DeleteFromPortal(Guid productId, Guid portalId, bool global, SkylineEntities context)
        {
            var portalProduct = context.PortalProducts.Where(pp => pp.ProductId == productId && pp.PortalId == portalId).FirstOrDefault();
            if (portalProduct != null)
            {
                context.PortalProducts.Remove(portalProduct);
                context.SaveChanges();
            }

            // Only the category link whose Global flag equals the argument is removed; a link with
            // the other flag value stays.
            var productCategoryProduct = context.ProductCategoryProducts.Where(pcp => pcp.PortalId == portalId && pcp.ProductId == productId && pcp.Global == global).FirstOrDefault();
            if (productCategoryProduct != null)
            {
                context.ProductCategoryProducts.Remove(productCategoryProduct);
            }
            context.SaveChanges();

            // Renumbering runs even when nothing was removed and closes any gaps while keeping
            // relative order: orders 1, 3 and 4 become 1, 2 and 3.
            var portalProducts = context.PortalProducts.Where(pp => pp.PortalId == portalId).OrderBy(pp => pp.Order);

            var order = 1;
            foreach (var pp in portalProducts)
            {
                pp.Order = order;
                order++;
            }
            context.SaveChanges();
        }

        /// <summary>
        /// Detaches a product from every document that references it by clearing both the
        /// document's ProductId and its stored ProductXml.
        /// </summary>
        private static void DeleteFromDocuments(Guid productId)
        {
            // Setting the two fields to null on a new entity marks them as changed, and
            // UpdateEntitiesDirectly writes just those fields to each row the bucket matches,
            // without loading the documents.
            var entity = new DocumentEntity();
            entity.ProductId = null;
            entity.ProductXml = null;

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(DocumentFields.ProductId == productId);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.UpdateEntitiesDirectly(entity, bucket);
            }
        }

        /// <summary>
        /// Deletes, in one statement, every row of the named entity whose given field equals
        /// tableId; callers pass the link entity's column that refers to the parent row.
        /// </summary>
        public static void DeleteRelations(string entityName, Guid tableId, EntityField2 primaryKeyField)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(primaryKeyField == tableId);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly(entityName, bucket);
            }
        }

        /// <summary>
        /// Deletes all product data belonging to a portal. Each link row is removed before the row
        /// it refers to, and document references are cleared before the products they point at, so
        /// keep this sequence when extending it.
        /// </summary>
        public static void RemovePortalProducts(Guid portalId)
        {
            var productControls = new EntityCollection<ProductControlEntity>(new ProductControlEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductControlFields.PortalId == portalId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(productControls, bucket);
                foreach (ProductControlEntity productControl in productControls)
                {
                    // Each DeleteRelations call runs through its own adapter, not through the one
                    // used for the fetch above.
                    DeleteRelations(nameof(ProductControlControlItemEntity), productControl.ControlId, ProductControlControlItemFields.ControlId);
                }
                // The same portal filter is reused to delete the controls directly once their item
                // links are gone.
                adapter.DeleteEntitiesDirectly(nameof(ProductControlEntity), bucket);
            }

            DeleteProductControlItem(portalId);
            DeleteProductElement(portalId);
            DeleteProductElementControl(portalId);
            DeletePortalProducts(portalId);
            DeleteProducts(portalId);
        }

        /// <summary>
        /// Deletes the portal's control items after removing each item's element link rows; the
        /// items are deleted from the fetched collection rather than by a direct filter.
        /// </summary>
        private static void DeleteProductControlItem(Guid portalId)
        {
            var productControlItems = new EntityCollection<ProductControlItemEntity>(new ProductControlItemEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductControlItemFields.PortalId == portalId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(productControlItems, bucket);
                foreach (ProductControlItemEntity productControlItem in productControlItems)
                {
                    DeleteRelations(nameof(ProductControlItemElementEntity), productControlItem.ControlItemId, ProductControlItemElementFields.ControlItemId);
                }
                adapter.DeleteEntityCollection(productControlItems);
            }
        }

        /// <summary>
        /// Fetches the portal's products, clears each one from documents with a separate update per
        /// product, and then deletes the fetched products.
        /// </summary>
        private static void DeleteProducts(Guid portalId)
        {
            var products = new EntityCollection<ProductEntity>(new ProductEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductFields.PortalId == portalId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(products, bucket);
            }

            foreach (ProductEntity product in products)
            {
                DeleteFromDocuments(product.ProductId);
            }

            using (var adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntityCollection(products);
            }
        }

        /// <summary>
        /// Deletes every portal-to-product link in the portal directly, without loading the rows.
        /// </summary>
        private static void DeletePortalProducts(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalProductFields.PortalId == portalId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly(nameof(PortalProductEntity), bucket);
            }
        }

        /// <summary>
        /// Removes each product element's control-element link rows before deleting the elements
        /// themselves.
        /// </summary>
        private static void DeleteProductElement(Guid portalId)
        {
            var productElements = new EntityCollection<ProductElementEntity>(new ProductElementEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductElementFields.PortalId == portalId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(productElements, bucket);
                foreach (ProductElementEntity productElement in productElements)
                {
                    DeleteRelations(nameof(ProductElementControlElementEntity), productElement.ElementId, ProductElementControlElementFields.ElementId);
                }
                adapter.DeleteEntityCollection(productElements);
            }
        }

        private static void DeleteProductElementControl(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductElementControlFields.PortalId == portalId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly(nameof(ProductElementControlEntity), bucket);
            }
        }

        /// <summary>
        /// Deletes the portal links whose product belongs to a portal; the relation joins each link
        /// to its product so the filter can test the product's PortalId.
        /// </summary>
        public static void RemoveAllPortalSpecificPortalProducts()
        {
            var portalProducts = new EntityCollection<PortalProductEntity>(new PortalProductEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.Relations.Add(PortalProductEntity.Relations.ProductEntityUsingProductId);
            // Comparing a field with DBNull.Value gives an IS NOT NULL test here and an IS NULL
            // test in the global variant below, because a plain equality with null never matches
            // in SQL.
            bucket.PredicateExpression.Add(ProductFields.PortalId != DBNull.Value);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(portalProducts, bucket);
                adapter.DeleteEntityCollection(portalProducts);
            }
        }

        /// <summary>
        /// Same as the method above, but for global products, meaning those with no PortalId.
        /// </summary>
        public static void RemoveAllGlobalPortalProducts()
        {
            var portalProducts = new EntityCollection<PortalProductEntity>(new PortalProductEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.Relations.Add(PortalProductEntity.Relations.ProductEntityUsingProductId);
            bucket.PredicateExpression.Add(ProductFields.PortalId == DBNull.Value);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(portalProducts, bucket);
                adapter.DeleteEntityCollection(portalProducts);
            }
        }

        /// <summary>
        /// The join yields only documents whose ProductId matches a portal-specific product; their
        /// changes are tracked and saved in one SaveChanges call.
        /// </summary>
        public static void RemoveAllPortalSpecificProductsFromDocuments(SkylineEntities context)
        {
            var products = context.Products.Where(p => p.PortalId != null);
            foreach (var document in products.Join(context.Documents, p => p.ProductId, d => d.ProductId, (p, d) => d))
            {
                document.ProductId = null;
                document.ProductXml = null;
            }
            context.SaveChanges();
        }

        /// <summary>
        /// Clears document references to global products by issuing one direct update per fetched
        /// product.
        /// </summary>
        public static void RemoveAllGlobalProductsFromDocuments()
        {
            var products = new EntityCollection<ProductEntity>(new ProductEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductFields.PortalId == DBNull.Value);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(products, bucket);
            }

            foreach (ProductEntity product in products)
            {
                DeleteFromDocuments(product.ProductId);
            }
        }

        /// <summary>
        /// Swaps the product with the link whose order is one lower, inside one transaction, so a
        /// failure part-way leaves no half-swapped orders.
        /// </summary>
        public static void MoveProductOrderUp(Guid productId, int currentOrder, Guid portalId)
        {
            var adapter = new DataAccessAdapter();
            adapter.StartTransaction(IsolationLevel.ReadCommitted, "ChangeProductOrder");
            try
            {
                // Parking the moving product at 0 first means no two links in the portal share an
                // order between the steps. Example with currentOrder 3: the product goes to 0, the
                // link at 2 goes to 3, then the product goes to 2.
                UpdatePortalProductOrderByProductIdAndPortal(adapter, portalId, 0, productId);
                // The neighbour is found only by its order number, so currentOrder must be the
                // product's actual stored order, or an unrelated link is moved.
                UpdatePortalProductOrderByOrderNumAndPortal(adapter, portalId, currentOrder, currentOrder - 1);
                UpdatePortalProductOrderByProductIdAndPortal(adapter, portalId, currentOrder - 1, productId);
                adapter.Commit();
            }
            catch
            {
                // Rolling back and rethrowing undoes any partial swap and still reports the error;
                // the adapter is disposed in finally because it is not in a using block.
                adapter.Rollback();
                throw;
            }
            finally
            {
                adapter.Dispose();
            }
        }

        /// <summary>
        /// Same three-step swap as MoveProductOrderUp, but with the link one higher: for
        /// currentOrder 3 the product goes to 0, the link at 4 goes to 3, then the product goes to
        /// 4.
        /// </summary>
        public static void MoveProductOrderDown(Guid productId, int currentOrder, Guid portalId)
        {
            var adapter = new DataAccessAdapter();
            adapter.StartTransaction(IsolationLevel.ReadCommitted, "ChangeProductOrder");

            try
            {
                UpdatePortalProductOrderByProductIdAndPortal(adapter, portalId, 0, productId);
                UpdatePortalProductOrderByOrderNumAndPortal(adapter, portalId, currentOrder, currentOrder + 1);
                UpdatePortalProductOrderByProductIdAndPortal(adapter, portalId, currentOrder + 1, productId);
                adapter.Commit();
            }
            catch
            {
                adapter.Rollback();
                throw;
            }
            finally
            {
                adapter.Dispose();
            }
        }

        /// <summary>
        /// Sets the order of the link identified by portal and product, using the caller's adapter
        /// so the write joins the caller's open transaction.
        /// </summary>
        private static void UpdatePortalProductOrderByProductIdAndPortal(IDataAccessAdapter adapter, Guid portalId, int newOrder, Guid productId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            IPredicateExpression predicateExpression = new PredicateExpression();

            predicateExpression.Add(PortalProductFields.PortalId == portalId);
            predicateExpression.AddWithAnd(PortalProductFields.ProductId == productId);
            bucket.PredicateExpression.Add(predicateExpression);

            // The portal and product pair identifies a single link, so the fetched entity is the
            // moving product's row.
            var entity = (PortalProductEntity)adapter.FetchNewEntity(new PortalProductEntityFactory(), bucket);

            entity.Order = newOrder;

            adapter.SaveEntity(entity);
        }

        /// <summary>
        /// Finds the link in the portal currently holding the order given as the last argument and
        /// assigns it newOrder; callers pass newOrder before currentOrder.
        /// </summary>
        private static void UpdatePortalProductOrderByOrderNumAndPortal(IDataAccessAdapter adapter, Guid portalId, int newOrder, int currentOrder)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            IPredicateExpression predicateExpression = new PredicateExpression();

            predicateExpression.Add(PortalProductFields.PortalId == portalId);
            predicateExpression.AddWithAnd(PortalProductFields.Order == currentOrder);
            bucket.PredicateExpression.Add(predicateExpression);

            var entity = (PortalProductEntity)adapter.FetchNewEntity(new PortalProductEntityFactory(), bucket);
            entity.Order = newOrder;

            adapter.SaveEntity(entity);
        }
    }
}
