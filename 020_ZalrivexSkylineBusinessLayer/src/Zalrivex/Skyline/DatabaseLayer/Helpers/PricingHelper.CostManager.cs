using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Objects.CostManager;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The price maintenance of CostManager (PricingService): paper prices and their quantity
    /// bands, option prices and product pricing settings. A paper's bands share its control item
    /// (ControlItemId) and printer type; an option's bands share its ElementId. Global prices
    /// are stored under PortalId Guid.Empty.
    /// </summary>
    public partial class PricingHelper
    {
        /// <summary>The upper bound of a paper price that has no quantity bands.</summary>
        private const int Unbanded = 2000000000;

        public static bool AddMediaBandingItem(SkylineEntities context, Guid mediaId, Guid portalId, int from, int to, decimal colourSingleSided, decimal colourDoubleSided,
            decimal monoSingleSided, decimal monoDoubleSided, decimal mediaCost, decimal laminatingCost, int printerType)
        {
            context.PricingMedias.Add(new PricingMedia
            {
                PricingMediaId = Guid.NewGuid(),
                ControlItemId = mediaId,
                PortalId = portalId,
                QtyFrom = from,
                QtyTo = to,
                ColourSingleSided = colourSingleSided,
                ColourDoubleSided = colourDoubleSided,
                MonoSingleSided = monoSingleSided,
                MonoDoubleSided = monoDoubleSided,
                MediaCost = mediaCost,
                LaminatingCost = laminatingCost,
                PrinterType = printerType
            });
            context.SaveChanges();
            return true;
        }

        /// <summary>
        /// Removes every price band of the paper for the printer type.
        /// </summary>
        public static bool DeleteMediaItems(SkylineEntities context, Guid mediaId, int printerType)
        {
            context.PricingMedias.RemoveRange(context.PricingMedias.Where(pm => pm.ControlItemId == mediaId && pm.PrinterType == printerType).ToList());
            context.SaveChanges();
            return true;
        }

        /// <summary>
        /// The price bands of the paper for the printer type, lowest quantity first.
        /// </summary>
        public static List<PricingMedia> GetMediaItem(SkylineEntities context, Guid mediaItemId, int printerType)
        {
            return context.PricingMedias.Where(pm => pm.ControlItemId == mediaItemId && pm.PrinterType == printerType).OrderBy(pm => pm.QtyFrom).ToList();
        }

        /// <summary>
        /// Sets the prices of one paper price row. False when there is no such row.
        /// </summary>
        public static bool AddEditSingleMediaItem(SkylineEntities context, Guid mediaId, decimal colourSingleSided, decimal colourDoubleSided, decimal monoSingleSided,
            decimal monoDoubleSided, decimal mediaCost, decimal laminatingCost)
        {
            PricingMedia media = context.PricingMedias.Where(pm => pm.PricingMediaId == mediaId).FirstOrDefault();
            if (media == null)
                return false;

            media.ColourSingleSided = colourSingleSided;
            media.ColourDoubleSided = colourDoubleSided;
            media.MonoSingleSided = monoSingleSided;
            media.MonoDoubleSided = monoDoubleSided;
            media.MediaCost = mediaCost;
            media.LaminatingCost = laminatingCost;
            context.SaveChanges();
            return true;
        }

        /// <summary>
        /// The paper prices of the portal for a printer type (1 digital, 2 wide format, 3 offset),
        /// each with the name of its paper, by name and quantity.
        /// </summary>
        public static List<MediaCosting> GetMediaByPortal(SkylineEntities context, Guid portalId, int printerId)
        {
            var items = context.ProductControlItems.ToList();
            return context.PricingMedias.Where(pm => pm.PortalId == portalId && pm.PrinterType == printerId).ToList()
                .Select(pm => new MediaCosting
                {
                    PricingMediaId = pm.PricingMediaId,
                    ControlItemId = pm.ControlItemId,
                    QtyFrom = pm.QtyFrom,
                    QtyTo = pm.QtyTo,
                    Name = items.Where(ci => ci.ControlItemId == pm.ControlItemId).Select(ci => ci.Name).FirstOrDefault(),
                    ColourSingleSided = pm.ColourSingleSided,
                    ColourDoubleSided = pm.ColourDoubleSided,
                    MonoSingleSided = pm.MonoSingleSided,
                    MonoDoubleSided = pm.MonoDoubleSided,
                    MediaCost = pm.MediaCost,
                    LaminatingCost = pm.LaminatingCost
                })
                .OrderBy(m => m.Name).ThenBy(m => m.QtyFrom)
                .ToList();
        }

        /// <summary>
        /// Adds one quantity band of an option price.
        /// </summary>
        public static bool AddBandingItem(Guid elementId, Guid portalId, string name, string value, string type, decimal price, int order, int? from, int? to)
        {
            using (var context = new SkylineEntities())
            {
                context.PricingOptions.Add(new PricingOption
                {
                    PricingOptionId = Guid.NewGuid(),
                    ElementId = elementId,
                    PortalId = portalId,
                    Name = name,
                    Value = value,
                    Type = type,
                    Price = price,
                    Order = order,
                    QtyFrom = from,
                    QtyTo = to
                });
                context.SaveChanges();
            }
            return true;
        }

        /// <summary>
        /// The quantity bands of an option price in the portal, lowest quantity first.
        /// </summary>
        public static List<OptionCost> GetOptionItems(Guid elementId, Guid portalId)
        {
            using (var context = new SkylineEntities())
            {
                return context.PricingOptions.Where(po => po.ElementId == elementId && po.PortalId == portalId).OrderBy(po => po.QtyFrom).ToList()
                    .Select(po => new OptionCost
                    {
                        PricingOptionId = po.PricingOptionId,
                        ElementId = po.ElementId,
                        PortalId = po.PortalId,
                        Name = po.Name,
                        Value = po.Value,
                        Type = po.Type,
                        Price = po.Price,
                        Order = po.Order ?? 0,
                        QtyFrom = po.QtyFrom,
                        QtyTo = po.QtyTo
                    }).ToList();
            }
        }

        /// <summary>
        /// The document option titles of the portal (DocumentHelper.SetDocumentOptionTitle), each
        /// with the control type of the portal's option control of that element type.
        /// </summary>
        public static List<CustomOptionTitle> GetCustomOptionTitles(SkylineEntities context, Guid portalId)
        {
            const string prefix = "DocumentOptionTitle.";
            var controls = context.ProductElementControls.Where(c => c.PortalId == portalId || c.PortalId == null).ToList();
            return context.Configurations.Where(c => c.PortalId == (Guid?)portalId && c.Key.StartsWith(prefix)).ToList()
                .Select(c => new CustomOptionTitle
                {
                    ElementType = c.Key.Substring(prefix.Length),
                    Title = c.Value,
                    ControlType = controls.Where(ec => ec.ElementType == c.Key.Substring(prefix.Length)).OrderByDescending(ec => ec.PortalId.HasValue).Select(ec => ec.ControlType).FirstOrDefault()
                }).ToList();
        }

        /// <summary>
        /// True when all portals use the same, global products (setting FormsCreator.UseDefault).
        /// </summary>
        public static bool CheckGlobalProducts(SkylineEntities context)
        {
            string value = context.Configurations.Where(c => c.PortalId == null && c.Key.ToLower() == "formscreator.usedefault").Select(c => c.Value).FirstOrDefault();
            return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The pricing settings of the portal's products (Guid.Empty: the global products), by
        /// product name.
        /// </summary>
        public static List<ProductCost> GetProductsByPortal(SkylineEntities context, Guid portalId)
        {
            Guid? productPortalId = portalId == Guid.Empty ? (Guid?)null : portalId;
            var products = context.Products.Where(p => p.PortalId == productPortalId && p.Deleted == false).ToList();
            var pricing = context.PricingProducts.ToList();
            return products.Join(pricing, p => p.ProductId, pp => pp.ProductId, (p, pp) => new ProductCost
                {
                    PricingProductId = pp.PricingProductId,
                    Name = p.Name,
                    CalculatedPrice = pp.CalculatedPrice,
                    FixedPrice = pp.FixedPrice,
                    PriceEach = pp.PriceEach,
                    Markup = pp.Markup,
                    TaxRate = pp.TaxRate
                })
                .OrderBy(pc => pc.Name).ToList();
        }

        /// <summary>
        /// Gives every product of the portal (Guid.Empty: the global products) that has no pricing
        /// settings yet calculated pricing settings.
        /// </summary>
        public static bool AddExistingProducts(SkylineEntities context, Guid portalId)
        {
            Guid? productPortalId = portalId == Guid.Empty ? (Guid?)null : portalId;
            var priced = context.PricingProducts.Select(pp => pp.ProductId).ToList();
            foreach (var productId in context.Products.Where(p => p.PortalId == productPortalId && p.Deleted == false).Select(p => p.ProductId).ToList())
            {
                if (priced.Contains(productId))
                    continue;

                context.PricingProducts.Add(new PricingProduct { PricingProductId = Guid.NewGuid(), ProductId = productId, CalculatedPrice = true });
            }
            context.SaveChanges();
            return true;
        }

        /// <summary>
        /// Sets a product's pricing settings. False when there is no such row.
        /// </summary>
        public static bool UpdatePricingProduct(SkylineEntities context, Guid pricingProductId, bool calcPrice, bool fixedPrice, decimal priceEach, double markUp, double taxRate)
        {
            PricingProduct product = context.PricingProducts.Where(pp => pp.PricingProductId == pricingProductId).FirstOrDefault();
            if (product == null)
                return false;

            product.CalculatedPrice = calcPrice;
            product.FixedPrice = fixedPrice;
            product.PriceEach = priceEach;
            product.Markup = markUp;
            product.TaxRate = taxRate;
            context.SaveChanges();
            return true;
        }
    }
}
