using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Objects;
using PortalProduct = Zalrivex.Skyline.DatabaseLayer.HelperClasses.PortalProduct;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class ProductManager
    {
        /// <summary>
        /// The portal's own products, not deleted (the defaults are those with no portal, as
        /// GetAllDefaultProducts lists them); CopyAllDefaultsToPortal rewrites the XML of these.
        /// </summary>
        public static List<PortalProduct> GetAllAvailablePortalProducts(Guid? portalId, SkylineEntities context)
        {
            return context.Products.Where(p => p.Deleted == false && p.PortalId == portalId)
                .OrderBy(p => p.Name)
                .Select(p => new PortalProduct
                {
                    ProductId = p.ProductId,
                    PortalId = p.PortalId,
                    Name = p.Name,
                    Description = p.Description,
                    Image = p.Image,
                    ProductXml = p.ProductXml,
                    TemplateProduct = p.TemplateProduct
                }).ToList();
        }

        /// <summary>
        /// The papers (elements of type Paper) that the portal's forms can offer: its own and the
        /// default ones, by name.
        /// </summary>
        public static List<PaperGridItems> GetPaperGridItems(Guid? portalId, SkylineEntities context)
        {
            string paper = Library.ProductManagerEnums.ElementType.Paper.ToString();
            return context.ProductElements.Where(e => e.Type == paper && (e.PortalId == portalId || e.PortalId == null))
                .OrderBy(e => e.Name)
                .Select(e => new PaperGridItems
                {
                    ElementId = e.ElementId,
                    Name = e.Name,
                    Value = e.Value,
                    PortalId = e.PortalId
                }).ToList();
        }
    }
}
