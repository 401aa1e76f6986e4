using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;
using PortalProduct = Zalrivex.Skyline.DatabaseLayer.HelperClasses.PortalProduct;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class ProductManager
    {
        /// <summary>
        /// The portal's products in its display order (as GetAssignedPortalProducts(portalId,
        /// context)); with a category, only those the portal links to that category with the given
        /// global flag.
        /// </summary>
        public static List<PortalProduct> GetAssignedPortalProducts(Guid? productCategory, Guid portalId, bool global, SkylineEntities context)
        {
            List<PortalProduct> products = GetAssignedPortalProducts(portalId, context);
            if (!productCategory.HasValue)
            {
                return products;
            }

            var inCategory = new HashSet<Guid>(context.ProductCategoryProducts
                .Where(pcp => pcp.PortalId == portalId && pcp.Global == global && pcp.ProductCategoryId == productCategory)
                .Select(pcp => pcp.ProductId)
                .ToList());

            return products.Where(p => inCategory.Contains(p.ProductId)).ToList();
        }
    }
}
