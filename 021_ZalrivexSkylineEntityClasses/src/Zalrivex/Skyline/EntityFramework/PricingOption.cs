/*
 * A priced option value for an element in one portal, with a name, type, quantity band and sort
 * order; QtyFrom, QtyTo and Order may each be null.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class PricingOption
    {
        public Guid PricingOptionId { get; set; }
        public Guid ElementId { get; set; }
        public string Value { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public string Type { get; set; }
        public Guid PortalId { get; set; }
        public int? QtyFrom { get; set; }
        public int? QtyTo { get; set; }
        public int? Order { get; set; }
    }
}
