using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The print station's job lists read through the Entity Framework model.
    /// </summary>
    public partial class PrintStationProxyHelper
    {
        public static List<Guid> GetAllPortalIds(SkylineEntities context)
        {
            return context.Portals.Select(p => p.PortalId).ToList();
        }

        /// <summary>
        /// The portals linked both to the print station and to the staff user.
        /// </summary>
        public static List<Guid> GetAssignedPortalIds(Guid printStationId, Guid currentUserGuid, SkylineEntities context)
        {
            return BusinessLayer.PrintStation.PrintstationManager.GetAssignedPortalIds(printStationId, currentUserGuid);
        }

        /// <summary>
        /// The job queue of the portals (items of confirmed orders at a status that is not a
        /// complete, archived or deleted one), newest order first, with the values of each item's
        /// latest job ticket snapshot.
        /// </summary>
        public static List<OrderFields> GetAllPortalJobs(List<Guid> portalIds, SkylineEntities context)
        {
            var jobs = (from o in context.Orders
                        join od in context.OrderDetails on o.OrderId equals od.OrderId
                        join s in context.OrderDetailStatus on od.OrderDetailStatusId equals s.OrderDetailStatusId
                        where portalIds.Contains(o.PortalId) && !o.PendingConfirmation && !s.Complete && !s.Archived && !s.Deleted
                        orderby o.OrderDate descending
                        select new { o, od, s }).ToList();

            List<OrderFields> result = new List<OrderFields>();
            foreach (var job in jobs)
            {
                JobTicketTracking ticket = context.JobTicketTrackings
                    .Where(jtt => jtt.OrderDetailId == job.od.OrderDetailId)
                    .OrderByDescending(jtt => jtt.DateChanged)
                    .FirstOrDefault();

                OrderFields fields = new OrderFields();
                fields.OrderDetailId = job.od.OrderDetailId;
                fields.ShortOrderId = job.o.ShortOrderId;
                fields.Status = job.s.StatusName;
                fields.DocumentPrice = job.od.Price ?? 0;
                fields.AccountCode = job.od.BillingCode;
                fields.AccountName = job.od.BillingCodeName;
                fields.AccountDescription = job.od.BillingCodeDescription;
                if (ticket != null)
                {
                    fields.Pages = ticket.NumberOfPages ?? 0;
                    fields.Copies = ticket.DocumentQuantity ?? 0;
                    fields.TotalPages = ticket.TotalNumberOfPages ?? fields.Pages * fields.Copies;
                    fields.RequiredDate = ticket.DateRequired;
                    fields.FirstName = ticket.CustomerFirstName;
                    fields.SurName = ticket.CustomerFamilyName;
                    fields.EmailAddress = ticket.CustomerEmail;
                }
                result.Add(fields);
            }

            return result;
        }
    }
}
