namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A level 2 approver an order line was passed to by its level 1 approver (Approval.aspx); the
    /// line's rows go when a level 2 approver decides it.
    /// </summary>
    public partial class ApproverL2Orders
    {
        public Guid JobId { get; set; }
        public Guid ApproverId { get; set; }
        public Guid OrderDetailId { get; set; }
        public DateTime date { get; set; }
    }
}
