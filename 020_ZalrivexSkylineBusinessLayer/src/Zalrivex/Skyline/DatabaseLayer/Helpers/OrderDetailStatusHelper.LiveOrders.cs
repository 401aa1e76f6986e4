using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The statuses the live orders page offers.
    /// </summary>
    public partial class OrderDetailStatusHelper
    {
        /// <summary>
        /// The portal's statuses in display order, without its delete status (the page offers
        /// "Show deleted jobs" and "Delete Selected" for that one).
        /// </summary>
        public static List<OrderDetailStatus> GetPortalStatuses(Guid portalId, SkylineEntities context)
        {
            return context.OrderDetailStatus
                .Where(s => s.PortalId == portalId && !s.Deleted)
                .OrderBy(s => s.DisplayOrder)
                .ToList();
        }

        /// <summary>
        /// The id of the portal's delete status; Guid.Empty when it has none.
        /// </summary>
        public static Guid GetDeleteStatusId(Guid portalId, SkylineEntities context)
        {
            return context.OrderDetailStatus
                .Where(s => s.PortalId == portalId && s.Deleted)
                .Select(s => s.OrderDetailStatusId)
                .FirstOrDefault();
        }
    }
}
