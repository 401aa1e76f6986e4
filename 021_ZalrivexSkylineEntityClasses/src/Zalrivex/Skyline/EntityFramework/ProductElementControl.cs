/*
 * A control row with caption, ControlType, ElementType and ControlXML text. OnModelCreating
 * declares ElementControlId as the key because it fits no naming convention.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ProductElementControl
    {
        public Guid ElementControlId { get; set; }
        public Guid? PortalId { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string ControlType { get; set; }
        public string ElementType { get; set; }
        public string ControlXML { get; set; }
    }
}
