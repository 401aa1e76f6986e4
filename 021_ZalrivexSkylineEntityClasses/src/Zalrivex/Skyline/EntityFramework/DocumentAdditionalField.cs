namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class DocumentAdditionalField
    {
        public Guid DocumentAdditionalFieldId { get; set; }
        public Guid AdditionalFieldId { get; set; }
    }
}
