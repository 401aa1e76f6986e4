namespace Zalrivex.Skyline.Objects.CostManager
{
    using System;

    /// <summary>
    /// An option price (a PricingOption row) as CostManager lists it.
    /// </summary>
    public class PricingOptions
    {
        public Guid PricingOptionId { get; set; }
        public Guid ElementId { get; set; }
        public Guid? PortalId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
        public decimal Price { get; set; }
        public int? Order { get; set; }
        public int? QtyFrom { get; set; }
        public int? QtyTo { get; set; }
    }
}
