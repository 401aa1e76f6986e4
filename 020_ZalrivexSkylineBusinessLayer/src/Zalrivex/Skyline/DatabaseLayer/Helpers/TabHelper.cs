using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The menu tabs of the portals (Tab rows: one per portal, language and tab name, with the
    /// title shown, the url and the place in the menu).
    /// </summary>
    public class TabHelper
    {
        /// <summary>
        /// Gets the portal's tabs in a language (a culture name), in menu order.
        /// </summary>
        public static List<Tab> GetPortalTabs(SkylineEntities context, Guid portalId, string language)
        {
            string loweredLanguage = (language ?? string.Empty).ToLower();

            return context.Tabs
                .Where(t => t.PortalId == portalId && t.Language != null && t.Language.ToLower() == loweredLanguage)
                .OrderBy(t => t.Order)
                .ToList();
        }
    }
}
