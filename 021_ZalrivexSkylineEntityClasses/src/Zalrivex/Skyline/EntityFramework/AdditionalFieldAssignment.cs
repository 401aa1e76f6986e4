/*
 * Ties an AdditionalFieldId to a portal and, when ProductId is non-null, to a product, with its
 * own Label and optional DisplayOrder.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class AdditionalFieldAssignment
    {
        public Guid AssignmentID { get; set; }
        public Guid? ProductId { get; set; }
        public Guid AdditionalFieldId { get; set; }
        public Guid PortalId { get; set; }
        public string Label { get; set; }
        public int? DisplayOrder { get; set; }
    }
}
