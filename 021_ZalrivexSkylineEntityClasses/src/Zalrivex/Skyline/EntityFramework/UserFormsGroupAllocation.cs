namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class UserFormsGroupAllocation
    {
        public Guid UserFormsGroupAllocationId { get; set; }
        /// <summary>The key under the name the assign-forms page gives it (the same column value).</summary>
        public Guid ID { get { return UserFormsGroupAllocationId; } set { UserFormsGroupAllocationId = value; } }
        public Guid? PortalId { get; set; }
        public Guid FormId { get; set; }
        public Guid UserGroupId { get; set; }
        public string GroupName { get; set; }
    }
}
