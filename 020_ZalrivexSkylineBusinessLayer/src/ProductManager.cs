/*
 * Product catalog queries and maintenance over two data stacks: methods that take a
 * SkylineEntities context run Entity Framework queries on that caller-owned context, while the
 * rest open and dispose their own LLBLGen DataAccessAdapter per call. Products are either global
 * (null PortalId) or owned by one portal, and PortalProduct link rows assign them to portals with
 * a display order. Several methods exclude soft-deleted and template products, and image helpers
 * map product image names to per-portal or shared folders under ~/Images/Products. DeleteProduct
 * is the one method that writes, clearing dependent rows before removing or soft-deleting the
 * product.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Web;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.SqlServerDataLayer;
using SD.LLBLGen.Pro.ORMSupportClasses;
using PortalProduct = Zalrivex.Skyline.DatabaseLayer.HelperClasses.PortalProduct;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class ProductManager
    {
        /// <summary>
        /// Returns the products linked to one portal, skipping soft-deleted products, sorted by the
        /// link's Order, which is copied into DisplayOrder; template products are not filtered out
        /// here, and the query runs once at ToList.
        /// </summary>
        public static List<PortalProduct> GetAssignedPortalProducts(Guid portalId, SkylineEntities context)
        {
            IQueryable<EntityFramework.PortalProduct> pps =
                context.PortalProducts.Where(
                    pp =>
                        pp.PortalId == portalId);

            List<PortalProduct> products =
                (from pp in pps
                    join p in context.Products on pp.ProductId equals p.ProductId
                    where p.Deleted == false
                    orderby pp.Order
                    select new DatabaseLayer.HelperClasses.PortalProduct
                    {
                        Name = p.Name,
                        ProductId = p.ProductId,
                        Description = p.Description,
                        Image = p.Image,
                        DisplayOrder = pp.Order
                    }).ToList();

            int tstcount = products.Count();

            return products;
        }

        public static string GetVserionNumber()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Checks any product row with this id, including soft-deleted ones.
        /// </summary>
        public static bool DoesProductExsist(Guid productId, SkylineEntities context)
        {
            return context.Products.Where(p => p.ProductId == productId).Any();
        }

        /// <summary>
        /// Loads every non-deleted product through LLBLGen, global and portal-owned alike, with no
        /// sorting.
        /// </summary>
        public static Zalrivex.Skyline.HelperClasses.EntityCollection GetAllProducts()
        {
            EntityCollection products = new EntityCollection(new ProductEntityFactory());

            var bucket = new RelationPredicateBucket();

            bucket.PredicateExpression.AddWithAnd(new PredicateExpression(ProductFields.Deleted == false));

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(products, bucket);
            }

            return products;
        }

        /// <summary>
        /// The first column of the first table must hold portal Guids; an empty table returns an
        /// empty collection without querying.
        /// </summary>
        public static Zalrivex.Skyline.HelperClasses.EntityCollection GetAllProductsByPortalCollection(DataSet portals, bool global)
        {
            EntityCollection products = new EntityCollection(new ProductEntityFactory());
            if (portals.Tables[0].Rows.Count > 0)
            {
                RelationPredicateBucket bucket = new RelationPredicateBucket();
                // Sorting on the link's Order works only because the PortalProduct relation is
                // joined below.
                SortExpression sorter = new SortExpression(PortalProductFields.Order | SortOperator.Ascending);

                PredicateExpression filter = new PredicateExpression();
                // In the global case the condition becomes PortalId is null on the product,
                // combined with the non-deleted filter; the portal rows themselves are then only
                // used for the row-count check.
                if (global)
                {
                    bucket.PredicateExpression.AddWithOr(ProductFields.PortalId == DBNull.Value);
                }
                else
                {

                    PredicateExpression portalFilter = new PredicateExpression();
                    // For rows holding portals A and B this builds PortalId == A OR PortalId == B
                    // on the link table; a DBNull cell fails the unboxing cast to Guid?.
                    foreach (DataRow row in portals.Tables[0].Rows)
                    {
                        portalFilter.AddWithOr(PortalProductFields.PortalId == (Guid?)row[0]);
                    }
                    filter.Add(portalFilter);
                }
                filter.AddWithAnd(new PredicateExpression(ProductFields.Deleted == false));

                // The join from PortalProduct to Product limits results to products that have at
                // least one portal link.
                bucket.Relations.Add(PortalProductEntity.Relations.ProductEntityUsingProductId);

                bucket.PredicateExpression.Add(filter);
                

                //  Omit templates
                bucket.PredicateExpression.AddWithAnd(new PredicateExpression(ProductFields.TemplateProduct == false));

                // Prefetching loads each product's PortalProduct rows in the same fetch so callers
                // can read the links without further queries.
                IPrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.ProductEntity);
                prefetch.Add(ProductEntity.PrefetchPathPortalProduct);

                using (var adapter = new DataAccessAdapter())
                {
                    adapter.FetchEntityCollection(products, bucket, 0, sorter, prefetch);
                }
            }

            return products;
        }

        /// <summary>
        /// Lists products not yet linked to the given portal, returning only ProductId and Name,
        /// sorted by name, and excluding deleted and template products.
        /// </summary>
        public static List<PortalProduct> GetProductsNotAllocated(Guid? portalId, bool global, SkylineEntities context)
        {
            IQueryable<Guid> asignedProductIds = context.PortalProducts.Where(pp => pp.PortalId == portalId).Select(pp => pp.ProductId);
            
            // Global mode offers only unowned products (null PortalId); otherwise only products
            // owned by portalId are candidates.
            if (global)
            {
                return
                    context.Products.Where(
                        p =>
                            !asignedProductIds.Contains(p.ProductId) && p.PortalId == null && p.Deleted == false &&
                            p.TemplateProduct == false).OrderBy(p => p.Name)
                        .Select(p => new PortalProduct
                        {
                            ProductId = p.ProductId,
                            Name = p.Name
                        }).ToList();
            }
            

            return
                context.Products.Where(
                    p =>
                        !asignedProductIds.Contains(p.ProductId) && p.PortalId == portalId && p.Deleted == false && p.TemplateProduct == false).OrderBy(p => p.Name)
                    .Select(p => new PortalProduct
                    {
                        ProductId = p.ProductId,
                        Name = p.Name
                    }).ToList();
        }

        /// <summary>
        /// Needs a live HttpContext; a portal folder, once it exists, is the only place searched,
        /// so an image missing there yields the placeholder even if the shared folder has it.
        /// </summary>
        private static string GetImageUrl(string imageName, Guid? portalId)
        {           
            HttpServerUtility server = HttpContext.Current.Server;

            string path = server.MapPath("~/Images/Products/" + portalId);
            if (System.IO.Directory.Exists(path))
            {
                return System.IO.File.Exists(System.IO.Path.Combine(path, imageName)) ? "~/Images/Products/" + portalId + "/" + imageName : "~/Images/PreviewNotAvailable.png";
            }

            // This MapPath is relative to the current request's path, not the application root, so
            // the result depends on which page calls it.
            return System.IO.File.Exists(server.MapPath("../Images/Products/" + imageName)) ? "~/Images/Products/" + imageName : "~/Images/PreviewNotAvailable.png";
        }
       
        /// <summary>
        /// Unlike the other listings, this one keeps only template products, limited to those owned
        /// by the portal and not deleted, sorted by name.
        /// </summary>
        public static EntityCollection GetAllAvailablePortalTemplateProducts(Guid portalId)
        {
            EntityCollection products = new EntityCollection(new ProductEntityFactory());
            SortExpression sorter = new SortExpression(ProductFields.Name | SortOperator.Ascending);

            RelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductFields.PortalId == portalId);
            bucket.PredicateExpression.AddWithAnd(new PredicateExpression(ProductFields.Deleted == false));
            bucket.PredicateExpression.AddWithAnd(new PredicateExpression(ProductFields.TemplateProduct == true));

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(products, bucket, 0, sorter);
            }
            
            return products;
        }

        /// <summary>
        /// LLBLGen fills the entity by primary key; the entity is returned whether or not a row was
        /// found.
        /// </summary>
        public static ProductEntity Get(Guid productId)
        {
            ProductEntity product = new ProductEntity(productId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(product);
            }
            return product;
        }

        /// <summary>
        /// Projects the columns into ProductDetails; returns null when no product has this id.
        /// </summary>
        public static ProductDetails Get(Guid productId, SkylineEntities context)
        {
            return
                context.Products.Where(p => p.ProductId == productId).Select(
                    p => new ProductDetails
                    {
                        ProductId = p.ProductId,
                        Deleted = p.Deleted,
                        Description = p.Description,
                        EquitracProduct = p.EquitracProduct,
                        Image = p.Image,
                        Name = p.Name,
                        PortalId = p.PortalId,
                        PresetQty = p.PresetQty,
                        ProductXml = p.ProductXml,
                        TemplateProduct = p.TemplateProduct

                    }).FirstOrDefault();
        }

        /// <summary>
        /// The first call for a portal creates its folder and copies every file from the shared
        /// folder into it, overwriting same-named files; later calls read only the portal folder.
        /// </summary>
        public static System.IO.FileInfo[] GetProductImages(Guid? portalId)
        {
            var server = HttpContext.Current.Server;
            string path = server.MapPath("~/Images/Products");

            if (portalId != null)
            {
                string portalPath = server.MapPath("~/Images/Products/" + portalId);
                
                if(!System.IO.Directory.Exists(portalPath))
                {
                    System.IO.Directory.CreateDirectory(portalPath);
                    //  Copy the files to the new location
                    System.IO.DirectoryInfo oInfo = new System.IO.DirectoryInfo(path);

                    foreach (System.IO.FileInfo f in oInfo.GetFiles())
                   {
                       string fileName = f.Name;

                       string sourcePath = System.IO.Path.Combine(path, fileName);
                       string destPath = System.IO.Path.Combine(portalPath, fileName);
                       System.IO.File.Copy(sourcePath, destPath, true);
                   }
                 
                }
                path = portalPath;
            }

            // Results come grouped by extension: all .gif files, then .png, then .jpg.
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(path);
            System.IO.FileInfo[] gifs = di.GetFiles("*.gif");
            System.IO.FileInfo[] pngs = di.GetFiles("*.png");
            System.IO.FileInfo[] jpgs = di.GetFiles("*.jpg");
            return gifs.Concat(pngs).ToArray().Concat(jpgs).ToArray();
        }

        /// <summary>
        /// Builds the path straight from the stored Image name with no check that the file exists
        /// on disk.
        /// </summary>
        public static string GetProductImageUrl(Guid productId)
        {
            ProductEntity product = new ProductEntity(productId);
            using (var adapter = new DataAccessAdapter())
            {                
                adapter.FetchEntity(product);
            }
            return "~/Images/Products/" + product.Image;
        }

        /// <summary>
        /// In global mode only unowned products match, otherwise only products owned by portalId; a
        /// missing product or empty image name yields the placeholder. portalId is still passed to
        /// GetImageUrl in global mode, so the portal folder is preferred.
        /// </summary>
        public static string GetProductImageUrl(Guid productId, Guid portalId, bool global, SkylineEntities context)
        {
            if (global)
            {
                string image =
                    context.Products.Where(p => p.PortalId == null && p.ProductId == productId)
                        .Select(p => p.Image)
                        .FirstOrDefault();
                if (!string.IsNullOrEmpty(image))
                {
                    return GetImageUrl(image, portalId);
                }
            }
            else
            {
                string image =
                    context.Products.Where(p => p.PortalId == portalId && p.ProductId == productId)
                        .Select(p => p.Image)
                        .FirstOrDefault();
                if (!string.IsNullOrEmpty(image))
                {
                    return GetImageUrl(image, portalId);
                }
            }

            return "~/Images/PreviewNotAvailable.png";


        }

        /// <summary>
        /// Clears dependent rows first, then either soft-deletes or removes the product depending
        /// on order history; all changes go through the caller's context.
        /// </summary>
        public static void DeleteProduct(Guid productId, bool global, SkylineEntities context)
        {
            var pes = context.PricingProducts.Where(pp => pp.ProductId == productId);
            if (pes.Any())
            {
                context.PricingProducts.RemoveRange(pes);
            }

            var bis = context.BasketItems.Where(bi => bi.ProductId == productId);
            if (bis.Any())
            {
                context.BasketItems.RemoveRange(bis);
            }

            var pcps = context.ProductCategoryProducts.Where(pcp => pcp.ProductId == productId);

            if (pcps.Any())
            {
                context.ProductCategoryProducts.RemoveRange(pcps);    
            }
            
            //  remove from portal
            foreach (var p in context.PortalProducts.Where(pp => pp.ProductId == productId).ToList())
            {
                // ToList materializes the links before the loop so DeleteFromPortal can change the
                // context without an open query reader on the same links.
                DeleteFromPortal(productId, p.PortalId, global, context);
            }

            //  Remove from templated documents
            var documents = context.Documents.Where(d => d.ProductId == productId);
            // Documents are detached rather than deleted: their product reference and product XML
            // are cleared.
            foreach(var doc in documents)
            {
                doc.ProductId = null;
                doc.ProductXml = null;
            }

            // This save commits all link removals before the order-history check below.
            context.SaveChanges();

            bool products = context.OrderDetails.Where(od => od.ProductID == productId).Any();

            var productEntity = context.Products.FirstOrDefault(p => p.ProductId == productId);
            // Products referenced by any order detail are only flagged Deleted so order history
            // keeps its product row.
            if (products)
            {
                productEntity.Deleted = true;
                context.SaveChanges();
            }
            else
            {

                // The product XML is handed to DeleteControlsFromXml before the row holding it is
                // removed.
                DeleteControlsFromXml(productEntity.ProductXml);

                var editForms = context.Rules.Where(r => r.ProductId == productId);
                foreach (var er in editForms)
                {
                    context.Rules.Remove(er);
                }

                // Rules are saved away before the product is removed, and the product removal is
                // saved separately.
                context.SaveChanges();

                context.Products.Remove(productEntity);
                context.SaveChanges();
            }

        }

        public static void Delete(Guid productId)
        {
        }

        /// <summary>
        /// True when the product has a link to any portal.
        /// </summary>
        public static bool IsPortalProduct(Guid productId, SkylineEntities context)
        {
            return context.PortalProducts.Where(pp => pp.ProductId == productId).Any();

        }
    }
}
