using System;
using System.Linq;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class ProductHelper
    {
        /// <summary>
        /// Whether the portal offers a product that is in none of its categories (for the
        /// FormsCreator.UseDefault flag given), which the product choice then shows under a
        /// "no category" tab.
        /// </summary>
        public static bool AnyProductsNotInCategory(Guid portalId, bool global, SkylineEntities context)
        {
            var inCategory = context.ProductCategoryProducts
                .Where(pcp => pcp.PortalId == portalId && pcp.Global == global && pcp.ProductCategoryId != null)
                .Select(pcp => pcp.ProductId)
                .ToList();
            return ProductManager.GetAssignedPortalProducts(portalId, context).Any(p => !inCategory.Contains(p.ProductId));
        }
    }
}
