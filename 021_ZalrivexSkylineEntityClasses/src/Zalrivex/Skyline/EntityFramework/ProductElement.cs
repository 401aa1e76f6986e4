/*
 * One product element row with type, int order, name, value, CustomXpath and ElementLocXml text.
 * ElementId matches no naming convention, so OnModelCreating declares it as the key.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ProductElement
    {
        public Guid ElementId { get; set; }
        public Guid? PortalId { get; set; }
        public string Type { get; set; }
        public int order { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string CustomXpath { get; set; }
        public string ElementLocXml { get; set; }
    }
}
