/*
 * How a product is priced: FixedPrice, CalculatedPrice and Quote flags, a price each, and markup
 * and tax rate stored as doubles.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class PricingProduct
    {
        public Guid PricingProductId { get; set; }
        public Guid ProductId { get; set; }
        public bool FixedPrice { get; set; }
        public bool CalculatedPrice { get; set; }
        public bool Quote { get; set; }
        public decimal PriceEach { get; set; }
        public double Markup { get; set; }
        public double TaxRate { get; set; }
    }
}
