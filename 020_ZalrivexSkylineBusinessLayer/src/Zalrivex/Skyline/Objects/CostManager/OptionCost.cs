/*
 * Holds one option price for a quantity band.
 */
namespace Zalrivex.Skyline.Objects.CostManager
{
    using System;

    /// <summary>
    /// One quantity band of an option price (PricingService.GetOptionItems).
    /// </summary>
    public class OptionCost
    {
        public Guid PricingOptionId { get; set; }
        public Guid ElementId { get; set; }
        public Guid PortalId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
        public decimal Price { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// Either bound of the band can be null, meaning that no value was given for it.
        /// </summary>
        public int? QtyFrom { get; set; }
        public int? QtyTo { get; set; }
    }
}
