/*
 * A key/value setting that belongs to one portal or, when PortalId is null, to none, with a
 * PortalCanView flag and DataType and AvailableValues kept as plain strings.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Configuration
    {
        public Guid ConfigurationId { get; set; }
        public Guid? PortalId { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public bool PortalCanView { get; set; }
        public string DataType { get; set; }
        public string AvailableValues { get; set; }
    }
}
