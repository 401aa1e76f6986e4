using System;

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// One job of the manager's approval overview (StatusHelper): the order line, who submitted it,
    /// who is to approve it, and since when it waits.
    /// </summary>
    public class ApprovalJobFields
    {
        public Guid OrderDetailId { get; set; }
        public string ShortOrderId { get; set; }
        public string UserName { get; set; }
        public string Approver { get; set; }
        public DateTime DateSubmitted { get; set; }
        public int DaysWaiting { get; set; }
        public string ApprovalNotes { get; set; }
    }
}
