using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class ProductManager
    {
        /// <summary>
        /// The products a portal can use: its own and the default (portal-less) ones, not deleted.
        /// </summary>
        public static List<Product> GetAllAvailablePortalProducts(Guid portalId, SkylineEntities context)
        {
            return context.Products.Where(p => p.Deleted == false && (p.PortalId == portalId || p.PortalId == null)).ToList();
        }
    }
}
