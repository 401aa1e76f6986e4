namespace Zalrivex.Skyline.EntityFramework
{
    using System.Data.Entity;

    /// <summary>
    /// The price and current-row tracking sets that the confirmation page clears when it drops an order.
    /// </summary>
    public partial class SkylineEntities
    {
        public virtual DbSet<OrderPriceTracking> OrderPriceTrackings { get; set; }
        public virtual DbSet<OrderItemPriceTracking> OrderItemPriceTrackings { get; set; }
        public virtual DbSet<CurrentTrackedOrderDetails> CurrentTrackedOrderDetails { get; set; }
    }
}
