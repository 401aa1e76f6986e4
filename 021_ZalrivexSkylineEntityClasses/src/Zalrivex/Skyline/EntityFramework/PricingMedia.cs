/*
 * Media pricing for one portal and printer type over a quantity band from QtyFrom to QtyTo: media
 * cost, colour and mono costs for single-sided and double-sided printing, and laminating cost.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class PricingMedia
    {
        public Guid PricingMediaId { get; set; }
        public Guid ControlItemId { get; set; }
        public decimal MediaCost { get; set; }
        public decimal ColourSingleSided { get; set; }
        public decimal ColourDoubleSided { get; set; }
        public decimal MonoSingleSided { get; set; }
        public decimal MonoDoubleSided { get; set; }
        public decimal LaminatingCost { get; set; }
        public Guid PortalId { get; set; }
        public int PrinterType { get; set; }
        public int QtyFrom { get; set; }
        public int QtyTo { get; set; }
    }
}
