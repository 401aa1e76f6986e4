using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// Portal lookups over the Portal table.
    /// </summary>
    public partial class PortalHelper
    {
        /// <summary>
        /// True when the portal is set to be served over https. An unknown portal, or one with no
        /// setting, does not require https.
        /// </summary>
        public static bool PortalUsesHttps(SkylineEntities context, Guid portalId)
        {
            return context.Portals.Where(p => p.PortalId == portalId).Select(p => p.HTTPS).FirstOrDefault() ?? false;
        }

        /// <summary>
        /// Gets the portal a host name (a Website url) belongs to, or Guid.Empty.
        /// </summary>
        public static Guid GetPortalIdfromUrl(string url, SkylineEntities context)
        {
            return context.Websites.Where(w => w.Url == url).Select(w => w.PortalId).FirstOrDefault();
        }

        /// <summary>
        /// True when the portal sends visitors who are not signed in to its redirection url (the
        /// Portal.RedirectNewUsers setting).
        /// </summary>
        public static bool RedirectNewUsers(Guid portalId, SkylineEntities context)
        {
            return string.Equals(ConfigHelper.GetConfigString("Portal.RedirectNewUsers", portalId, context), "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets the url the portal sends visitors who are not signed in to (the Portal.RedirectionUrl
        /// setting), or an empty string.
        /// </summary>
        public static string GetRedirectionUrl(Guid portalId, SkylineEntities context)
        {
            return ConfigHelper.GetConfigString("Portal.RedirectionUrl", portalId, context) ?? string.Empty;
        }
    }
}
