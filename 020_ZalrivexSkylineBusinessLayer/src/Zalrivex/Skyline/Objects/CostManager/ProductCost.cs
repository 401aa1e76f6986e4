namespace Zalrivex.Skyline.Objects.CostManager
{
    using System;

    /// <summary>
    /// The pricing settings of a product (a PricingProduct row with the product's name) as
    /// CostManager lists them.
    /// </summary>
    public class ProductCost
    {
        public Guid PricingProductId { get; set; }
        public string Name { get; set; }
        public bool CalculatedPrice { get; set; }
        public bool FixedPrice { get; set; }
        public decimal PriceEach { get; set; }
        public double Markup { get; set; }
        public double TaxRate { get; set; }
    }
}
