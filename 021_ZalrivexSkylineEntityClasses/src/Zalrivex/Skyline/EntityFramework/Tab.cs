/*
 * A portal's tab row with language, name, title and Url; Order is int?, so it may be null, and
 * TabId is the conventional key.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Tab
    {
        public Guid TabId { get; set; }
        public Guid PortalId { get; set; }
        public string Language { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public int? Order { get; set; }
    }
}
