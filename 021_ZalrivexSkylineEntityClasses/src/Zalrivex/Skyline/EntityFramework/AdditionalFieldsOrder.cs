/*
 * Stores one additional field's entered value for an order detail as plain properties, keeping the
 * field name and product name as strings beside the ids.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class AdditionalFieldsOrder
    {
        public Guid AdditionalFieldsOrdersId { get; set; }
        public Guid OrderDetailId { get; set; }
        public Guid AdditionalFieldId { get; set; }
        public string AdditionalFieldName { get; set; }
        public string AdditionalFieldValue { get; set; }
        public int? ControlId { get; set; }
        /// <summary>
        /// Both costs are nullable, so an absent cost reads null.
        /// </summary>
        public double? AdditionalFieldCost { get; set; }
        public string ProductName { get; set; }
        public double? CostPerOrder { get; set; }
    }
}
