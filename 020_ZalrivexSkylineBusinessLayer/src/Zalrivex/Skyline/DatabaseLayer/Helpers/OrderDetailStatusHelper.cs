using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Objects;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// Order detail statuses read through the Entity Framework model.
    /// </summary>
    public partial class OrderDetailStatusHelper
    {
        /// <summary>
        /// Gets the e-mail settings of the portal's statuses, in display order.
        /// </summary>
        public static OrderDetailStatuses[] GetStatusesByPortalWithOrm(Guid portalId, SkylineEntities context)
        {
            return context.OrderDetailStatus
                .Where(ods => ods.PortalId == portalId)
                .OrderBy(ods => ods.DisplayOrder)
                .ToList()
                .Select(ods => new OrderDetailStatuses
                {
                    OrderDetailStatusId = ods.OrderDetailStatusId,
                    EmailUser = ods.EmailUser,
                    EmailSubject = ods.EmailSubject,
                    EmailContent = ods.EmailContent
                })
                .ToArray();
        }
    }
}
