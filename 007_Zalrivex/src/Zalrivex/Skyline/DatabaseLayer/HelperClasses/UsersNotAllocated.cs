using System;

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// A user of the portal offered for allocation to an approver (ApprovalUsers.aspx).
    /// </summary>
    public class UsersNotAllocated
    {
        public string UserName { get; set; }
        public Guid UserId { get; set; }
    }
}
