/*
 * Carries one order line waiting for approval, for the approval grid. It holds its ids, submitter,
 * document and product, page counts, dates, priority and lock holder. [Serializable] lets
 * instances go through the standard .NET serializers.
 */
using System;

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// One order line waiting for an approver, as the approval page's grid lists it
    /// (OrderManager.GetAllPendingApprovalOrders / GetAllLevel2ApprovalOrders).
    /// </summary>
    [Serializable]
    public class ApprovalOrderFields
    {
        public Guid OrderId { get; set; }
        public Guid OrderDetailId { get; set; }
        public Guid UserId { get; set; }
        public string UserName { get; set; }
        public string ShortOrderId { get; set; }
        public string DocumentName { get; set; }
        public string Product { get; set; }
        public string AccountCode { get; set; }
        public int Pages { get; set; }
        public int Copies { get; set; }
        public int TotalPages { get; set; }
        public DateTime SubmittedDate { get; set; }
        /// <summary>
        /// RequiredDate and the trailing Guid ids are nullable, so a row may lack them, while
        /// SubmittedDate always has a value.
        /// </summary>
        public DateTime? RequiredDate { get; set; }
        public string Priority { get; set; }
        public Guid? DocumentId { get; set; }
        public Guid? ProductId { get; set; }
        public Guid? TrackingId { get; set; }
        public Guid? LockUserId { get; set; }
    }
}
