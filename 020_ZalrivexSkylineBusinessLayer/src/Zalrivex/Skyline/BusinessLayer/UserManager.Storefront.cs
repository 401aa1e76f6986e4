using System;
using System.Linq;
using System.Web.Security;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library.Debugging;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class UserManager
    {
        /// <summary>
        /// Makes sure that a user whom the portal's network (Windows / Active Directory) membership
        /// provider has validated is also a user of the portal's own membership application, with
        /// the User role, a Skyline user and a default library. The status of the membership user's
        /// creation, Success when the user is set up.
        /// </summary>
        public static MembershipCreateStatus SetupWindowsUser(MembershipUser networkProviderUser, string userName, string applicationName, Guid portalId, SkylineEntities context)
        {
            MembershipUser user = Membership.GetUser(userName, false);
            if (user == null)
            {
                MembershipCreateStatus status;
                // the local user takes the network user's key where it is one (a Guid)
                object key = networkProviderUser.ProviderUserKey is Guid ? networkProviderUser.ProviderUserKey : Guid.NewGuid();
                user = Membership.CreateUser(userName, Membership.GeneratePassword(16, 2), networkProviderUser.Email, null, null, true, key, out status);
                if (status != MembershipCreateStatus.Success)
                {
                    Logging.ErrorLog("UserManager", "SetupWindowsUser", "Creating " + userName + " in " + applicationName + " failed: " + status);
                    return status;
                }

                if (!Roles.RoleExists(SecurityGroupManager.UserRole))
                    Roles.CreateRole(SecurityGroupManager.UserRole);
                Roles.AddUserToRole(userName, SecurityGroupManager.UserRole);
            }

            Guid userId = (Guid)user.ProviderUserKey;
            AddUser(context, userId, userName, applicationName);
            if (InitDefaultLibrary(userName, userId, context) == Guid.Empty)
                return MembershipCreateStatus.ProviderError;

            return MembershipCreateStatus.Success;
        }

        /// <summary>
        /// Makes the library the user's default library, in place of the one before.
        /// </summary>
        public static void SetDefaultLibrary(Guid userId, Guid libraryId)
        {
            using (var context = new SkylineEntities())
            {
                context.UserDefaultLibraries.RemoveRange(context.UserDefaultLibraries.Where(udl => udl.UserId == userId && udl.LibraryId != libraryId).ToList());
                context.SaveChanges();
                LibraryManager.SetupDefaultLibrary(userId, libraryId, context);
            }
        }
    }
}
