namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class UserFormsUserAllocation
    {
        public Guid UserFormsUserAllocationId { get; set; }
        public Guid FormId { get; set; }
        public Guid UserId { get; set; }
    }
}
