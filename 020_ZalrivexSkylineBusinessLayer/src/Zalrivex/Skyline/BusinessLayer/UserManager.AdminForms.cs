using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The user list of the account allocation page (Admin/UserAccounts.aspx).
    /// </summary>
    public partial class UserManager
    {
        /// <summary>
        /// The users of the portal (its membership application) whose name contains the filter
        /// (any case; all of them for an empty filter), ordered by name.
        /// </summary>
        public static List<User> GetUsersInPortal(SkylineEntities context, Guid portalId, string filter)
        {
            string applicationName = PortalManager.GetPortal(portalId).ApplicationName;
            List<User> users = context.Users.Where(u => u.ApplicationName == applicationName).ToList();
            if (!string.IsNullOrEmpty(filter))
            {
                users = users.Where(u => u.UserName != null && u.UserName.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            }
            return users.OrderBy(u => u.UserName).ToList();
        }
    }
}
