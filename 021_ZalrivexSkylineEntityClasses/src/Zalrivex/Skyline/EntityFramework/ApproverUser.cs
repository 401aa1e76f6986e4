/*
 * Links a user to an approver and an approval group within one portal, each held only as a Guid
 * key.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ApproverUser
    {
        public Guid ApproverUserId { get; set; }
        public Guid PortalId { get; set; }
        public Guid UserId { get; set; }
        public Guid ApproverId { get; set; }
        public Guid ApprovalGroupId { get; set; }
    }
}
