/*
 * Holds one dropdown item as plain get-set properties with no logic; PortalId and ControlId are
 * required value types.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class AdditionalDropdown
    {
        public Guid AdditionalDropdownId { get; set; }
        public Guid PortalId { get; set; }
        public int ControlId { get; set; }
        public string Item { get; set; }
        /// <summary>
        /// A null cost stays distinct from a cost of zero.
        /// </summary>
        public double? CostPerPage { get; set; }
        public double? CostPerDocument { get; set; }
        public double? CostPerOrder { get; set; }
        public int? ItemOrder { get; set; }
    }
}
