namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>The prices of an order at one moment (delivery, priority, full cost).</summary>
    public partial class OrderPriceTracking
    {
        public Guid OrderPriceId { get; set; }
        public Guid? OrderId { get; set; }
    }
}
