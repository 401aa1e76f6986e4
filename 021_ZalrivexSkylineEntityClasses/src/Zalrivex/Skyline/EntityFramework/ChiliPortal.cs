/*
 * Assigns a Chili environment name to a portal, under its own Guid key.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ChiliPortal
    {
        public Guid ChiliPortalId { get; set; }
        public Guid PortalId { get; set; }
        public string Environment { get; set; }
    }
}
