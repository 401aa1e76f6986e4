using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// A portal with the theme it is shown in: one row of the portals grid (Admin_Portals).
    /// </summary>
    public class PortalPortalTheme
    {
        public Guid PortalId { get; set; }
        public string PortalName { get; set; }
        public string MembershipProviderName { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public DateTime? AutoDeleteDate { get; set; }
        public bool? HTTPS { get; set; }
        public string Theme { get; set; }
    }

    public partial class PortalHelper
    {
        /// <summary>
        /// Gets every portal, by name, with its theme.
        /// </summary>
        public static List<PortalPortalTheme> GetAllPortalsWithTheme(SkylineEntities context)
        {
            return context.Portals.OrderBy(p => p.PortalName).ToList()
                .Select(p => new PortalPortalTheme
                {
                    PortalId = p.PortalId,
                    PortalName = p.PortalName,
                    MembershipProviderName = p.MembershipProviderName,
                    ExpiryDate = p.ExpiryDate,
                    AutoDeleteDate = p.AutoDeleteDate,
                    HTTPS = p.HTTPS,
                    Theme = ThemeManager.Selected(p.PortalId)
                }).ToList();
        }

        /// <summary>
        /// Saves the settings the portals grid edits (membership provider, expiry and auto-delete
        /// dates, HTTPS) onto the stored portal of the same id.
        /// </summary>
        public static void UpdatePortal(SkylineEntities context, Portal portal)
        {
            Portal stored = context.Portals.FirstOrDefault(p => p.PortalId == portal.PortalId);
            if (stored == null)
                return;

            stored.MembershipProviderName = portal.MembershipProviderName;
            stored.ExpiryDate = portal.ExpiryDate;
            stored.AutoDeleteDate = portal.AutoDeleteDate;
            stored.HTTPS = portal.HTTPS;
            context.SaveChanges();
        }
    }
}
