using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using Zalrivex.Skyline.BusinessLayer.Enums;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The user questions of the site's web services (SkylineWebService): users found by name or
    /// portal URL, registration, groups and single sign-on tokens.
    /// </summary>
    public partial class UserManager
    {
        public static bool DoesUserExist(string userName)
        {
            using (var context = new SkylineEntities())
            {
                return context.Users.Any(u => u.UserName == userName);
            }
        }

        /// <summary>
        /// False for an unknown user and for a user whose access is switched off.
        /// </summary>
        public static bool IsUserActive(Guid userId)
        {
            using (var context = new SkylineEntities())
            {
                return context.Users.Any(u => u.UserId == userId && !u.Inactive);
            }
        }

        public static bool IsUserAdminOrHost(Guid userId, Guid portalId)
        {
            string applicationName = PortalManager.GetPortal(portalId).ApplicationName;
            return IsAdministrator(userId, applicationName) || IsHost(userId, applicationName);
        }

        /// <summary>
        /// The libraries the user owns, when the user belongs to the portal; none otherwise.
        /// </summary>
        public static List<LibraryManager.LibraryDetails> GetUserLibraries(Guid portalId, Guid userId, SkylineEntities context)
        {
            if (ConfigurationManager.GetPortalIdForUser(userId, context) != portalId)
                return new List<LibraryManager.LibraryDetails>();

            return LibraryManager.GetUserOwnAndSharedLibraries(userId, context);
        }

        /// <summary>
        /// Gets the id of the user in the portal that the URL belongs to, or Guid.Empty.
        /// </summary>
        public static Guid GetUserId(string userName, string url, SkylineEntities context)
        {
            Guid portalId = ConfigurationManager.GetPortalIdForUrl(url, context);
            Portal portal = PortalManager.GetPortal(portalId, context);
            if (portal == null)
                return Guid.Empty;

            return GetUserId(userName, "skyline:" + portal.PortalName.ToLower());
        }

        /// <summary>
        /// Registers a new user in the portal that the URL belongs to: the membership user with the
        /// User role, the Skyline user and its default library. Guid.Empty, with the reason in
        /// errorMsg, when the portal is unknown or the membership user can't be created.
        /// </summary>
        public static Guid RegisterNewUser(SkylineEntities context, string url, string userName, string password, string email, out string errorMsg)
        {
            Guid portalId = ConfigurationManager.GetPortalIdForUrl(url, context);
            Portal portal = PortalManager.GetPortal(portalId, context);
            if (portal == null)
            {
                errorMsg = "No portal is set up for " + url;
                return Guid.Empty;
            }

            string applicationName = "skyline:" + portal.PortalName.ToLower();
            string message = string.Empty;
            Guid userId = InApplication(applicationName, () =>
            {
                MembershipCreateStatus status;
                MembershipUser user = Membership.CreateUser(userName, password, email, null, null, true, out status);
                if (status != MembershipCreateStatus.Success)
                {
                    message = status.ToString();
                    return Guid.Empty;
                }

                if (!Roles.RoleExists(SecurityGroupManager.UserRole))
                    Roles.CreateRole(SecurityGroupManager.UserRole);
                Roles.AddUserToRole(userName, SecurityGroupManager.UserRole);
                return (Guid)user.ProviderUserKey;
            });

            errorMsg = message;
            if (userId == Guid.Empty)
                return Guid.Empty;

            SetupNewUser(userName, userId, portal.PortalName);
            InitDefaultLibrary(userName, userId, context);
            return userId;
        }

        /// <summary>
        /// The roles (security groups) of the user in its own membership application.
        /// </summary>
        public static List<string> GetUserGroups(Guid userId, SkylineEntities context)
        {
            User user = context.Users.Where(u => u.UserId == userId).FirstOrDefault();
            if (user == null)
                return new List<string>();

            return InApplication(user.ApplicationName, () => Roles.GetRolesForUser(user.UserName).ToList());
        }

        public static string GetFirstUserGroup(Guid userId, SkylineEntities context)
        {
            return GetUserGroups(userId, context).FirstOrDefault();
        }

        /// <summary>
        /// The single sign-on query string that Login.aspx reads (user name, password and today's
        /// date, each encrypted), or an empty string when the user name and password don't sign in.
        /// </summary>
        public static string GetToken(string userName, string password)
        {
            if (!Membership.ValidateUser(userName, password))
                return string.Empty;

            return "qZ0G9CUX=" + UrlEncodeString(LicenseHelper.Encryption.Encrypt(userName))
                + "&Eo90dJku=" + UrlEncodeString(LicenseHelper.Encryption.Encrypt(password))
                + "&3Xw6Xbrs=" + UrlEncodeString(LicenseHelper.Encryption.Encrypt(DateTime.Now.ToString("yyyyMMdd")));
        }

        public static string UrlEncodeString(string queryString)
        {
            return HttpUtility.UrlEncode(queryString);
        }

        public static AuthenticationType GetAuthenticationType(Guid portalId)
        {
            MembershipProvider provider = MembershipManager.GetPortalMembershipProvider(portalId);
            return MembershipManager.UsingActiveDirectoryAuthentication(provider) ? AuthenticationType.ActiveDirectory : AuthenticationType.Database;
        }

        /// <summary>
        /// The message the print driver shows for the portal (setting driver.message).
        /// </summary>
        public static string GetDriverMessage(SkylineEntities context, Guid portalId)
        {
            return context.Configurations.Where(c => c.PortalId == (Guid?)portalId && c.Key == "driver.message").Select(c => c.Value).FirstOrDefault();
        }

        /// <summary>
        /// Runs the membership or role call in the given membership application: the site's
        /// providers take the application from the session's temporary application name, else from
        /// the request (Items["ApplicationName"]); both are set for the call and put back after it.
        /// </summary>
        private static T InApplication<T>(string applicationName, Func<T> call)
        {
            var items = HttpContext.Current.Items;
            object previous = items["ApplicationName"];
            bool session = HttpContext.Current.Session != null;
            string previousTemp = session ? ApplicationManager.GetTempApplicationName() : null;
            items["ApplicationName"] = applicationName;
            if (session)
                ApplicationManager.SetTempApplicationName(applicationName);
            try
            {
                return call();
            }
            finally
            {
                items["ApplicationName"] = previous;
                if (session && string.IsNullOrEmpty(previousTemp))
                    ApplicationManager.ResetApplicationName();
                else if (session)
                    ApplicationManager.SetTempApplicationName(previousTemp);
            }
        }
    }
}
