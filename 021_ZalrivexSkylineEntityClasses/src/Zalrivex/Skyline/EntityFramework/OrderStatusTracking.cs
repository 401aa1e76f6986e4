/*
 * One status change of an order line: an integer key, the line and status keys, an optional print
 * station and user, and the date.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class OrderStatusTracking
    {
        public int OrderStatusTrackingId { get; set; }
        public Guid OrderDetailId { get; set; }
        public Guid OrderDetailStatusId { get; set; }
        public Guid? PrinstationId { get; set; }
        public Guid? UserId { get; set; }
        public DateTime Date { get; set; }
    }
}
