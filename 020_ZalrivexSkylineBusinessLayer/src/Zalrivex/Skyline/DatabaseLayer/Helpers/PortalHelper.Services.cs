using System;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class PortalHelper
    {
        /// <summary>
        /// Gets the portal of a URL (or of a bare host name), or Guid.Empty.
        /// </summary>
        public static Guid GetPortalGuidFromUrl(SkylineEntities context, string url)
        {
            Uri uri;
            string host = Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri.Host : url;
            return GetPortalIdfromUrl(host.ToLower(), context);
        }
    }
}
