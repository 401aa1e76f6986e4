using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using PortalProduct = Zalrivex.Skyline.DatabaseLayer.HelperClasses.PortalProduct;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The product categories of a portal (ProductCategory: name and tab order) and the portal's
    /// products in them (ProductCategoryProduct: one category per portal, product and
    /// FormsCreator.UseDefault flag, as the storefront reads them).
    /// </summary>
    public partial class ProductHelper
    {
        /// <summary>The portal's categories in their order.</summary>
        public static List<ProductCategory> GetProductCategories(Guid portalId, SkylineEntities context)
        {
            return context.ProductCategories.Where(c => c.PortalId == portalId).OrderBy(c => c.Order).ThenBy(c => c.CategoryName).ToList();
        }

        /// <summary>
        /// Adds a category to the portal, last in order: 1 when added, 0 when the portal has one of
        /// that name already, -1 when it could not be stored.
        /// </summary>
        public static int AddProductCategory(string categoryName, Guid portalId, Guid productCategoryId, SkylineEntities context)
        {
            try
            {
                if (context.ProductCategories.Any(c => c.PortalId == portalId && c.CategoryName == categoryName))
                    return 0;

                int order = context.ProductCategories.Count(c => c.PortalId == portalId);
                context.ProductCategories.Add(new ProductCategory { ProductCategoryId = productCategoryId, PortalId = portalId, CategoryName = categoryName, Order = order });
                context.SaveChanges();
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>Renames the portal's category; false when there is no such category or the portal has another of that name.</summary>
        public static bool EditProductCategory(string categoryName, Guid productCategoryId, Guid portalId, SkylineEntities context)
        {
            var category = context.ProductCategories.FirstOrDefault(c => c.ProductCategoryId == productCategoryId && c.PortalId == portalId);
            if (category == null || context.ProductCategories.Any(c => c.PortalId == portalId && c.CategoryName == categoryName && c.ProductCategoryId != productCategoryId))
                return false;

            category.CategoryName = categoryName;
            context.SaveChanges();
            return true;
        }

        /// <summary>Puts the portal's category of that name at the position.</summary>
        public static void SaveProductCategoryOrder(int order, string categoryName, Guid portalId, SkylineEntities context)
        {
            var category = context.ProductCategories.FirstOrDefault(c => c.PortalId == portalId && c.CategoryName == categoryName);
            if (category == null)
                return;

            category.Order = order;
            context.SaveChanges();
        }

        /// <summary>Deletes the portal's category and takes its products out of it; false when there is no such category.</summary>
        public static bool DeleteProductCategory(Guid productCategoryId, bool global, Guid portalId, SkylineEntities context)
        {
            var category = context.ProductCategories.FirstOrDefault(c => c.ProductCategoryId == productCategoryId && c.PortalId == portalId);
            if (category == null)
                return false;

            context.ProductCategoryProducts.RemoveRange(context.ProductCategoryProducts
                .Where(pcp => pcp.PortalId == portalId && pcp.Global == global && pcp.ProductCategoryId == productCategoryId).ToList());
            context.ProductCategories.Remove(category);
            context.SaveChanges();
            return true;
        }

        /// <summary>The portal's products in the category.</summary>
        public static List<PortalProduct> GetProductsInCategory(Guid productCategoryId, Guid portalId, bool global, SkylineEntities context)
        {
            return ProductManager.GetAssignedPortalProducts(productCategoryId, portalId, global, context);
        }

        /// <summary>The portal's products that are not in the category.</summary>
        public static List<PortalProduct> GetProductsNotInCategory(Guid productCategoryId, Guid portalId, bool global, SkylineEntities context)
        {
            var inCategory = new HashSet<Guid>(GetProductsInCategory(productCategoryId, portalId, global, context).Select(p => p.ProductId));
            return ProductManager.GetAssignedPortalProducts(portalId, context).Where(p => !inCategory.Contains(p.ProductId)).ToList();
        }

        /// <summary>
        /// The portal's products, for a portal without categories: links of its products to
        /// categories it no longer has are dropped first.
        /// </summary>
        public static List<PortalProduct> ResetAvailableProducts(Guid portalId, bool global, SkylineEntities context)
        {
            var categories = context.ProductCategories.Where(c => c.PortalId == portalId).Select(c => c.ProductCategoryId).ToList();
            var stale = context.ProductCategoryProducts.Where(pcp => pcp.PortalId == portalId && pcp.Global == global).ToList()
                .Where(pcp => pcp.ProductCategoryId == null || !categories.Contains(pcp.ProductCategoryId.Value)).ToList();
            if (stale.Any())
            {
                context.ProductCategoryProducts.RemoveRange(stale);
                context.SaveChanges();
            }

            return ProductManager.GetAssignedPortalProducts(portalId, context);
        }

        /// <summary>Puts the portal's product into the category (out of the one it was in).</summary>
        public static void SetProductCategory(Guid productId, Guid productCategoryId, Guid? portalId, bool global, SkylineEntities context)
        {
            var link = context.ProductCategoryProducts.FirstOrDefault(pcp => pcp.PortalId == portalId && pcp.ProductId == productId && pcp.Global == global);
            if (link == null)
                context.ProductCategoryProducts.Add(link = new ProductCategoryProduct { ProductCategoryProductId = Guid.NewGuid(), PortalId = portalId, ProductId = productId, Global = global });
            link.ProductCategoryId = productCategoryId;
            context.SaveChanges();
        }

        /// <summary>Takes the portal's product out of the category (when it is in it).</summary>
        public static void RemoveProductCategory(Guid productId, Guid productCategoryId, Guid? portalId, bool global, SkylineEntities context)
        {
            var links = context.ProductCategoryProducts
                .Where(pcp => pcp.PortalId == portalId && pcp.ProductId == productId && pcp.Global == global && pcp.ProductCategoryId == productCategoryId).ToList();
            if (!links.Any())
                return;

            context.ProductCategoryProducts.RemoveRange(links);
            context.SaveChanges();
        }
    }
}
