/*
 * A named, described query text stored against a portal; here PortalID is a required Guid spelled
 * with a capital ID, and the key follows convention.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ReportQuery
    {
        public Guid ReportQueryId { get; set; }
        public Guid PortalID { get; set; }
        public string Query { get; set; }
        public string QueryName { get; set; }
        public string QueryDescription { get; set; }
    }
}
