using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The websites (host names) of the portals: Website rows.
    /// </summary>
    public class WebsiteHelper
    {
        /// <summary>
        /// Gets every website of every portal (the list Global.GlobalWebsites caches).
        /// </summary>
        public static List<Website> GetAllWebsites(SkylineEntities context)
        {
            return context.Websites.ToList();
        }

        /// <summary>
        /// Gets the websites of one portal.
        /// </summary>
        public static List<Website> GetWebsites(SkylineEntities context, Guid portalId)
        {
            return context.Websites.Where(w => w.PortalId == portalId).ToList();
        }
    }
}
