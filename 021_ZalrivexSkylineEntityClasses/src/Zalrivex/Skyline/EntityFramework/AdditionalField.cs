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
    }
}
