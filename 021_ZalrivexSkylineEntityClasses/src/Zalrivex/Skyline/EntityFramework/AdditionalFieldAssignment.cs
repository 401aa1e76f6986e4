namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class AdditionalFieldAssignment
    {
        public Guid AdditionalFieldAssignmentId { get; set; }
        public Guid ProductId { get; set; }
        public Guid AdditionalFieldId { get; set; }
    }
}
