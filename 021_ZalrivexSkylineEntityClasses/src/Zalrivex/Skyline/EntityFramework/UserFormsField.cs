/*
 * One field of a user form, tied to it by FormId, with layout, validation, default-value and
 * numeric-input settings. OnModelCreating declares its FieldId key, and UserFormsOption rows point
 * back to it through their FieldId.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class UserFormsField
    {
        public Guid FieldId { get; set; }
        public Guid FormId { get; set; }
        public string FieldName { get; set; }
        public string FieldCaption { get; set; }
        public string FieldType { get; set; }
        public int? DisplayOrder { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        /// <summary>
        /// Most flags here are bool?, so null is distinct from false; a test such as Mandatory ==
        /// true treats null as false.
        /// </summary>
        public bool? Mandatory { get; set; }
        public string MandatoryMessage { get; set; }
        public bool? Hidden { get; set; }
        public string Mask { get; set; }
        public string HelpMessage { get; set; }
        public string DefaultText { get; set; }
        public string EmptyText { get; set; }
        public string ValidationExpression { get; set; }
        public string DataSource { get; set; }
        public Guid? DefaultOptionId { get; set; }
        public bool? StartWithBlank { get; set; }
        public int? WorksheatNumber { get; set; }
        public int? WorksheatColumnNumber { get; set; }
        public bool? WorkseatRowHearer { get; set; }
        public bool? AllowCustomText { get; set; }
        public int? DecimalDigits { get; set; }
        public bool? ShowSpinButtons { get; set; }
        public string DataFieldType { get; set; }
        /// <summary>
        /// Protected alone is a plain bool, so it is never null and a new field starts as false.
        /// </summary>
        public bool Protected { get; set; }
        public bool? ContainsText { get; set; }
    }
}
