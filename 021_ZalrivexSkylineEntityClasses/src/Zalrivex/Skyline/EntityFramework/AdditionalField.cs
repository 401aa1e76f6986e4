/*
 * Describes one configurable form control as plain get-set properties with no logic or validation.
 * Only the ids and ControlId are non-nullable value types; each flag, number and cost is nullable,
 * so an unset option reads null rather than false or zero.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class AdditionalField
    {
        public Guid AdditionalFieldId { get; set; }
        public Guid PortalId { get; set; }
        public string ControlType { get; set; }
        public int ControlId { get; set; }
        public double? CheckBoxCostPerPage { get; set; }
        public double? CheckBoxCostPerDocument { get; set; }
        public double? CheckBoxCostPerOrder { get; set; }
        public string Label { get; set; }
        public string DefaultText { get; set; }
        public string EmptyMessage { get; set; }
        public bool? Required { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Nothing here checks that MinValue is at most MaxValue or that NumberValue falls between
        /// them.
        /// </summary>
        public double? MinValue { get; set; }
        public double? MaxValue { get; set; }
        public bool? Checked { get; set; }
        public bool? StartWithBlankEntry { get; set; }
        public string DefaultOption { get; set; }
        public bool? AllowDatesInThePast { get; set; }
        public bool? AllowWeekends { get; set; }
        public double? NumberValue { get; set; }
        public bool? ShowSpinButtons { get; set; }
        /// <summary>
        /// No range check applies here, so negative digit counts can be stored.
        /// </summary>
        public int? DecimalDigits { get; set; }
        public string NumericType { get; set; }
        public string Mask { get; set; }
        public bool? IncludeMask { get; set; }
        public bool? HideMask { get; set; }
        public string ValidationExpression { get; set; }
        public int? Height { get; set; }
        public string Style { get; set; }
        public bool? Enabled { get; set; }
        public bool? Visible { get; set; }
    }
}
