using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class PortalHelper
    {
        /// <summary>
        /// Gets the websites (URLs) the portal is reached at, by URL (the driver settings page
        /// offers them as the upload address of the printer driver).
        /// </summary>
        public static List<Website> GetPortalUrls(SkylineEntities context, Guid portalId)
        {
            return context.Websites.Where(w => w.PortalId == portalId).OrderBy(w => w.Url).ToList();
        }

        /// <summary>
        /// Gets how the portal's users sign in: the name of its membership provider
        /// (Portal.MembershipProviderName), or an empty string for an unknown portal.
        /// </summary>
        public static string GetPortalAuthenticationMethod(SkylineEntities context, Guid portalId)
        {
            return context.Portals.Where(p => p.PortalId == portalId).Select(p => p.MembershipProviderName).FirstOrDefault() ?? string.Empty;
        }
    }
}
