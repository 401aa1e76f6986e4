/*
 * Lists a portal's statuses for the PrintStation in one Entity Framework query, keeping rows with
 * ShowPrintStation set and Deleted clear, sorted by DisplayOrder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class OrderDetailStatusManager
    {
        /// <summary>
        /// The portal's statuses that the PrintStation shows, in display order.
        /// </summary>
        public static List<OrderDetailStatus> GetAllStatusesVisibleOnPrintStationByPortal(Guid portalId)
        {
            using (var context = new SkylineEntities())
            {
                // The Deleted test drops the system Deleted status even though
                // AddAllSystemStatusesToPortal sets ShowPrintStation on it.
                return context.OrderDetailStatus
                    .Where(s => s.PortalId == portalId && s.ShowPrintStation && !s.Deleted)
                    .OrderBy(s => s.DisplayOrder)
                    .ToList();
            }
        }
    }
}
