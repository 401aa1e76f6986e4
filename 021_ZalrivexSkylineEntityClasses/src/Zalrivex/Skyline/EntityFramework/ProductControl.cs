/*
 * A product control row with caption, type, group type and ControlXML text, and a nullable
 * ParentControlId. Its key ControlId fits no EF naming convention, so
 * SkylineEntities.OnModelCreating declares it.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ProductControl
    {
        public Guid ControlId { get; set; }
        public Guid? PortalId { get; set; }
        public Guid? ParentControlId { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string ControlType { get; set; }
        public string GroupType { get; set; }
        public string ControlXML { get; set; }
    }
}
