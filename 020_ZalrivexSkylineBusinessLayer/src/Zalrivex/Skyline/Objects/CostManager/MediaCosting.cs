namespace Zalrivex.Skyline.Objects.CostManager
{
    using System;

    /// <summary>
    /// The prices of a paper (a PricingMedia row with the name of its control item) as CostManager
    /// lists them.
    /// </summary>
    public class MediaCosting
    {
        public Guid PricingMediaId { get; set; }
        public Guid ControlItemId { get; set; }
        public int QtyFrom { get; set; }
        public int QtyTo { get; set; }
        public string Name { get; set; }
        public decimal ColourSingleSided { get; set; }
        public decimal ColourDoubleSided { get; set; }
        public decimal MonoSingleSided { get; set; }
        public decimal MonoDoubleSided { get; set; }
        public decimal MediaCost { get; set; }
        public decimal LaminatingCost { get; set; }
    }
}
