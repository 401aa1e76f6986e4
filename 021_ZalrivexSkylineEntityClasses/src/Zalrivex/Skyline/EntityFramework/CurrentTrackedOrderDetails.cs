namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>Points at the current job ticket, price and status tracking rows of an ordered item.</summary>
    public partial class CurrentTrackedOrderDetails
    {
        public Guid OrderDetailId { get; set; }
        public int CurrentOrderDetailStatusTrackingId { get; set; }
    }
}
