/*
 * A price quote key pointing at the order line it belongs to.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class PriceQuote
    {
        public Guid PriceQuoteId { get; set; }
        public Guid OrderDetailId { get; set; }
    }
}
