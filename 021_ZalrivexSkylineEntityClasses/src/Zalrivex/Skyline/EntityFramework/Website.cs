/*
 * Maps a Url to a PortalId; WebsiteId is the conventional key.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Website
    {
        public Guid WebsiteId { get; set; }
        public Guid PortalId { get; set; }
        public string Url { get; set; }
    }
}
