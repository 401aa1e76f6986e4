using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class ConfigHelper
    {
        /// <summary>
        /// Gives the portal its quote statuses: "Waiting for Quote" (DisplayOrder -1, the status
        /// a quote request is placed at) and "Quote Sent" (DisplayOrder 0).
        /// </summary>
        public static void CreateQuoteStatuses(Guid portalId, SkylineEntities context)
        {
            context.OrderDetailStatus.Add(NewStatus(portalId, "Waiting for Quote", -1, s => { }));
            context.OrderDetailStatus.Add(NewStatus(portalId, "Quote Sent", 0, s => { }));
            context.SaveChanges();
        }

        /// <summary>
        /// Gives the portal its Paper Originals Received status, after the portal's other
        /// statuses in the display order.
        /// </summary>
        public static void CreatePaperOriginalsReceivedStatus(Guid portalId, SkylineEntities context)
        {
            int last = context.OrderDetailStatus.Where(ods => ods.PortalId == portalId && ods.DisplayOrder != null)
                .Select(ods => ods.DisplayOrder.Value).DefaultIfEmpty(0).Max();
            context.OrderDetailStatus.Add(NewStatus(portalId, "Paper Originals Received", last + 1, s => s.PaperOriginalsRecieved = true));
            context.SaveChanges();
        }

        private static OrderDetailStatus NewStatus(Guid portalId, string name, int displayOrder, Action<OrderDetailStatus> setKind)
        {
            var status = new OrderDetailStatus
            {
                OrderDetailStatusId = Guid.NewGuid(),
                PortalId = portalId,
                StatusName = name,
                EndUserDisplay = name,
                DisplayOrder = displayOrder,
                EmailSubject = string.Empty,
                EmailContent = string.Empty,
                ShowPrintStation = true,
                ShowUser = true
            };
            setKind(status);
            return status;
        }
    }
}
