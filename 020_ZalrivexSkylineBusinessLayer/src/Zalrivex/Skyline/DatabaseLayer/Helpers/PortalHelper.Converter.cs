using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class PortalHelper
    {
        /// <summary>
        /// Gets the portal of a membership application name ("skyline:" and the portal name in
        /// lower case), or Guid.Empty.
        /// </summary>
        public static Guid GetPortalGuidFromName(SkylineEntities context, string appName)
        {
            string portalName = (appName ?? string.Empty).Replace("skyline:", "").ToLowerInvariant();
            return context.Portals.ToList()
                .Where(p => p.PortalName != null && p.PortalName.ToLowerInvariant() == portalName)
                .Select(p => p.PortalId)
                .FirstOrDefault();
        }
    }
}
