using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The status history of ordered items (OrderStatusTracking): one row per status an order
    /// detail was given, with who or which print station gave it and when.
    /// </summary>
    public partial class OrderStatusTrackingManager
    {
        /// <summary>
        /// Records that the order detail was given a status at the given (portal local) time.
        /// </summary>
        public static void AddOrderStatusTracking(Guid orderDetailId, Guid orderDetailStatusId, Guid? printstationId, Guid? userId, DateTime date)
        {
            using (var context = new SkylineEntities())
            {
                OrderStatusTracking tracking = new OrderStatusTracking();
                tracking.OrderDetailId = orderDetailId;
                tracking.OrderDetailStatusId = orderDetailStatusId;
                tracking.PrinstationId = printstationId;
                tracking.UserId = userId;
                tracking.Date = date;
                context.OrderStatusTrackings.Add(tracking);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Gets the id of the order detail's latest status change, or null when it has none.
        /// </summary>
        public static int? GetLatestTrackingIdForOrderDetail(Guid orderDetailId)
        {
            using (var context = new SkylineEntities())
            {
                return context.OrderStatusTrackings
                    .Where(ost => ost.OrderDetailId == orderDetailId)
                    .OrderByDescending(ost => ost.Date)
                    .ThenByDescending(ost => ost.OrderStatusTrackingId)
                    .Select(ost => (int?)ost.OrderStatusTrackingId)
                    .FirstOrDefault();
            }
        }
    }
}
