namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ApproverUser
    {
        public Guid ApproverUserId { get; set; }
        public Guid PortalId { get; set; }
        public Guid UserId { get; set; }
    }
}
