using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class OrderDetailStatusHelper
    {
        /// <summary>
        /// The portal's system statuses (and its quote statuses): those with a place in the
        /// display order; custom statuses have none.
        /// </summary>
        public static List<OrderDetailStatus> GetSystemStatusesWithOrm(Guid portalId, SkylineEntities context)
        {
            return context.OrderDetailStatus
                .Where(ods => ods.PortalId == portalId && ods.DisplayOrder != null)
                .OrderBy(ods => ods.DisplayOrder)
                .ToList();
        }
    }
}
