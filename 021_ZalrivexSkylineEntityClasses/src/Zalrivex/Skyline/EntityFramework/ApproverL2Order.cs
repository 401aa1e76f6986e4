namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ApproverL2Order
    {
        public Guid ApproverL2OrderId { get; set; }
        public Guid OrderDetailId { get; set; }
    }
}
