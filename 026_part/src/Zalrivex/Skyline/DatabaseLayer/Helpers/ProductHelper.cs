using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The products that a portal sells the Chili publisher's documents as (ChiliProducts: one per
    /// document and portal).
    /// </summary>
    public partial class ProductHelper
    {
        /// <summary>Sells the document as the product in the portal (replacing its product there).</summary>
        public static void AddProductToFolder(SkylineEntities context, Guid documentId, Guid productId, Guid portalId)
        {
            var row = context.ChiliProducts.FirstOrDefault(p => p.DocumentId == documentId && p.PortalId == portalId);
            if (row == null)
                context.ChiliProducts.Add(row = new ChiliProduct { ChiliProductId = Guid.NewGuid(), DocumentId = documentId, PortalId = portalId });
            row.ProductId = productId;
            context.SaveChanges();
        }

        /// <summary>Stops selling the document in the portal; false when it wasn't sold there.</summary>
        public static bool RemoveAssignedProduct(SkylineEntities context, Guid documentId, Guid portalId)
        {
            var rows = context.ChiliProducts.Where(p => p.DocumentId == documentId && p.PortalId == portalId).ToList();
            if (!rows.Any())
                return false;
            context.ChiliProducts.RemoveRange(rows);
            context.SaveChanges();
            return true;
        }

        /// <summary>The name of the product the document is sold as in the portal; null when none.</summary>
        public static string GetAssignedProduct(SkylineEntities context, Guid documentId, Guid portalId)
        {
            var productId = context.ChiliProducts.Where(p => p.DocumentId == documentId && p.PortalId == portalId).Select(p => (Guid?)p.ProductId).FirstOrDefault();
            return productId == null ? null : context.Products.Where(p => p.ProductId == productId.Value).Select(p => p.Name).FirstOrDefault();
        }
    }
}
