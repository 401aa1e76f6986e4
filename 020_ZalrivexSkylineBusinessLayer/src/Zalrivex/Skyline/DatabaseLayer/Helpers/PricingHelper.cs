using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// Price lookups for the simple pricing: a product's pricing settings (PricingProduct), the
    /// option prices (PricingOption) and the media prices (PricingMedia). Global prices are stored
    /// under PortalId Guid.Empty.
    /// </summary>
    public partial class PricingHelper
    {
        /// <summary>
        /// Gets the pricing settings of a product, or null when the product has none.
        /// </summary>
        public static PricingProduct GetPricingProduct(SkylineEntities context, Guid productId)
        {
            return context.PricingProducts.Where(pp => pp.ProductId == productId).FirstOrDefault();
        }

        /// <summary>
        /// Gets the price of an option of the given type (Binding, Stapling, Priority, ...), found by
        /// the value the job ticket holds or by its name. An unknown or empty option costs nothing.
        /// </summary>
        public static decimal GetOptionPrice(SkylineEntities context, string type, string name, Guid portalId)
        {
            if (string.IsNullOrEmpty(name))
                return 0m;

            return context.PricingOptions
                .Where(po => po.Type == type && po.PortalId == portalId && (po.Value == name || po.Name == name))
                .Select(po => (decimal?)po.Price)
                .FirstOrDefault() ?? 0m;
        }

        /// <summary>
        /// Gets the price of an option of the given type by the id of the product element it prices.
        /// </summary>
        public static decimal GetOptionPriceById(SkylineEntities context, string type, Guid elementId, Guid portalId)
        {
            return context.PricingOptions
                .Where(po => po.Type == type && po.PortalId == portalId && po.ElementId == elementId)
                .Select(po => (decimal?)po.Price)
                .FirstOrDefault() ?? 0m;
        }

        /// <summary>
        /// Gets the price of an option value for a quantity: the option row whose QtyFrom..QtyTo band
        /// holds the quantity (an empty bound is open). No value, or no band, costs nothing.
        /// </summary>
        public static decimal GetBandedPrice(SkylineEntities context, string type, string value, int quantity, Guid portalId)
        {
            if (string.IsNullOrEmpty(value))
                return 0m;

            return context.PricingOptions
                .Where(po => po.Type == type && po.PortalId == portalId && po.Value == value
                             && !(po.QtyFrom > quantity) && !(po.QtyTo < quantity))
                .OrderBy(po => po.QtyFrom)
                .Select(po => (decimal?)po.Price)
                .FirstOrDefault() ?? 0m;
        }

        /// <summary>
        /// Finds the media (paper) price band for a paper name, a quantity and a printer type
        /// (1 digital, 2 inkjet, 3 lithography). Global pricing uses the default paper items and the
        /// global prices, otherwise the portal's own. Null when no band matches.
        /// </summary>
        public static PricingMedia FindMedia(SkylineEntities context, string mediaName, Guid portalId, int quantity, int printType, bool global)
        {
            if (string.IsNullOrEmpty(mediaName))
                return null;

            Guid? itemPortalId = global ? (Guid?)null : portalId;
            Guid pricingPortalId = global ? Guid.Empty : portalId;

            List<Guid> controlItemIds = context.ProductControlItems
                .Where(ci => ci.Name == mediaName && ci.PortalId == itemPortalId)
                .Select(ci => ci.ControlItemId)
                .ToList();

            if (controlItemIds.Count == 0)
                return null;

            return context.PricingMedias
                .Where(pm => controlItemIds.Contains(pm.ControlItemId) && pm.PortalId == pricingPortalId && pm.PrinterType == printType
                             && !(pm.QtyFrom > quantity) && !(pm.QtyTo < quantity))
                .OrderBy(pm => pm.QtyFrom)
                .FirstOrDefault();
        }
    }
}
