/*
 * One option text of a form field, linked by FieldId, with a nullable DisplayOrder;
 * OnModelCreating declares OptionId as the key.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class UserFormsOption
    {
        public Guid OptionId { get; set; }
        public Guid FieldId { get; set; }
        public string OptionText { get; set; }
        public int? DisplayOrder { get; set; }
    }
}
