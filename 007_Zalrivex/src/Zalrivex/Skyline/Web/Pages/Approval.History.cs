using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Approval
    {
        /// <summary>
        /// The status changes of the order line, oldest first: when, to which status (as the end user
        /// sees it) and by whom.
        /// </summary>
        private List<OrderHistoryFields> LoadHistory(Guid orderDetailId)
        {
            var context = GetEfContext();
            var changes = context.OrderStatusTrackings.Where(t => t.OrderDetailId == orderDetailId).OrderBy(t => t.Date).ToList();
            return changes.Select(t => new OrderHistoryFields
            {
                Date = t.Date,
                Status = context.OrderDetailStatus.Where(s => s.OrderDetailStatusId == t.OrderDetailStatusId).Select(s => s.EndUserDisplay).FirstOrDefault(),
                UserName = context.Users.Where(u => u.UserId == t.UserId).Select(u => u.UserName).FirstOrDefault()
            }).ToList();
        }
    }
}
