using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The user jobs of the users page (Admin/User.aspx): host check in a chosen portal, disabling
    /// and the password-reset token.
    /// </summary>
    public partial class UserManager
    {
        /// <summary>True when the user is a host of the portal (its membership application).</summary>
        public static bool IsHost(Guid userId, Guid portalId)
        {
            return IsHost(userId, PortalManager.GetPortal(portalId).ApplicationName);
        }

        /// <summary>Switches the user's access off.</summary>
        public static void DisableUser(Guid userId)
        {
            using (var context = new SkylineEntities())
            {
                UserHelper.UpdateUserInactive(userId, true, context);
            }
        }

        /// <summary>
        /// The rest of the link ResetPassword.aspx?token=: the user name and the time, encrypted, as the
        /// page reads them (qZ0G9CUX, 3Xw6Xbrs); or "user-does-not-exist", "unable-to-find-user" or "user-not-enabled".
        /// </summary>
        public static string GetPasswordResetToken(string userName, Guid portalId)
        {
            string applicationName = PortalManager.GetPortal(portalId).ApplicationName;
            Guid userId = GetUserId(userName, applicationName);
            if (userId == Guid.Empty)
                return "user-does-not-exist";

            if (Membership.Provider.GetUser(userId, false) == null)
                return "unable-to-find-user";

            if (!IsUserActive(userId))
                return "user-not-enabled";

            return "&qZ0G9CUX=" + HttpUtility.UrlEncode(LicenseHelper.Encryption.Encrypt(userName))
                + "&3Xw6Xbrs=" + HttpUtility.UrlEncode(LicenseHelper.Encryption.Encrypt(DateTime.Now.ToString("yyyyMMddHHmm")));
        }
    }
}
