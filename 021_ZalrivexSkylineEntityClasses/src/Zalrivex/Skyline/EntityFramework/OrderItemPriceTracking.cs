namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>The price parts of one ordered item, under an OrderPriceTracking row.</summary>
    public partial class OrderItemPriceTracking
    {
        public Guid OrderItemPriceId { get; set; }
        public Guid? OrderDetailId { get; set; }
    }
}
