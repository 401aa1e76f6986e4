using System;

namespace Zalrivex.Skyline.EntityFramework
{
    /// <summary>
    /// One status change of an order line, as the approval page's history tab lists it
    /// (Approval.LoadHistory, read off OrderStatusTracking).
    /// </summary>
    [Serializable]
    public class OrderHistoryFields
    {
        public DateTime Date { get; set; }
        public string Status { get; set; }
        public string UserName { get; set; }
    }
}
