namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class UserFormsUserAllocation
    {
        public Guid UserFormsUserAllocationId { get; set; }
        /// <summary>The key under the name the assign-forms page gives it (the same column value).</summary>
        public Guid ID { get { return UserFormsUserAllocationId; } set { UserFormsUserAllocationId = value; } }
        public Guid? PortalId { get; set; }
        public Guid FormId { get; set; }
        public Guid UserId { get; set; }
        public string Username { get; set; }
    }
}
