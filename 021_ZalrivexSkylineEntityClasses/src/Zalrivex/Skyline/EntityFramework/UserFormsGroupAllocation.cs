namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class UserFormsGroupAllocation
    {
        public Guid UserFormsGroupAllocationId { get; set; }
        public Guid FormId { get; set; }
        public Guid UserGroupId { get; set; }
    }
}
