using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The Skyline users: the User row that belongs to each membership user of a portal's
    /// application, its roles, basket and default library.
    /// </summary>
    public partial class UserManager
    {
        /// <summary>
        /// The Entity Framework context shared by the current request.
        /// </summary>
        public static SkylineEntities GetEfContextPerRequest()
        {
            return ContextFactory.GetEfContextPerRequest();
        }

        /// <summary>
        /// Gets the user, or an empty entity when the id is unknown.
        /// </summary>
        public static UserEntity Get(Guid userId)
        {
            UserEntity user = new UserEntity(userId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(user);
            }

            return user;
        }

        /// <summary>
        /// Gets the user, or an empty entity when the id is unknown.
        /// </summary>
        public static UserEntity GetUser(Guid userId)
        {
            return Get(userId);
        }

        /// <summary>
        /// Gets the Skyline user id of a user name in a membership application, or Guid.Empty.
        /// </summary>
        public static bool UserExists(string userName, string applicationName, SkylineEntities context)
        {
            return context.Users.Any(u => u.UserName == userName && u.ApplicationName == applicationName);
        }

        public static Guid GetUserId(string userName, string applicationName)
        {
            if (string.IsNullOrEmpty(userName) || applicationName == null)
                return Guid.Empty;

            string loweredUserName = userName.ToLower();
            string loweredApplicationName = applicationName.ToLower();

            using (var context = new SkylineEntities())
            {
                return context.Users
                    .Where(u => u.UserName != null && u.ApplicationName != null
                                && u.UserName.ToLower() == loweredUserName && u.ApplicationName.ToLower() == loweredApplicationName)
                    .Select(u => u.UserId)
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the id of the user's basket in the portal, or Guid.Empty when the user has none yet.
        /// </summary>
        public static Guid UserBasketId(Guid userId, Guid portalId)
        {
            using (var context = new SkylineEntities())
            {
                return context.Baskets.Where(b => b.UserId == userId && b.PortalId == portalId).Select(b => b.BasketId).FirstOrDefault();
            }
        }

        public static bool IsHost(string userName, string applicationName)
        {
            return IsInRole(userName, SecurityGroupManager.HostRole, applicationName);
        }

        public static bool IsAdministrator(string userName, string applicationName)
        {
            return IsInRole(userName, SecurityGroupManager.AdministratorRole, applicationName);
        }

        /// <summary>The roles live in the portal's own membership application, so the portal adds nothing to the look-up.</summary>
        public static bool IsHost(string userName, string applicationName, Guid portalId)
        {
            return IsHost(userName, applicationName);
        }

        public static bool IsAdministrator(string userName, string applicationName, Guid portalId)
        {
            return IsAdministrator(userName, applicationName);
        }

        public static bool IsApprover(string userName, string applicationName)
        {
            return IsInRole(userName, SecurityGroupManager.ApproverRole, applicationName);
        }

        public static bool IsEditor(string userName, string applicationName)
        {
            return IsInRole(userName, SecurityGroupManager.EditorRole, applicationName);
        }

        public static bool IsManager(string userName, string applicationName)
        {
            return IsInRole(userName, SecurityGroupManager.ManagerRole, applicationName);
        }

        public static bool IsStaff(string userName, string applicationName)
        {
            return IsInRole(userName, SecurityGroupManager.StaffRole, applicationName);
        }

        public static bool IsUser(string userName, string applicationName)
        {
            return IsInRole(userName, SecurityGroupManager.UserRole, applicationName);
        }

        public static bool IsHost(Guid userId, string applicationName)
        {
            return IsHost(GetUserName(userId), applicationName);
        }

        public static bool IsAdministrator(Guid userId, string applicationName)
        {
            return IsAdministrator(GetUserName(userId), applicationName);
        }

        /// <summary>True when the user is an administrator of the portal (its membership application).</summary>
        public static bool IsAdministrator(Guid userId, Guid portalId)
        {
            return IsAdministrator(userId, PortalManager.GetPortal(portalId).ApplicationName);
        }

        public static bool IsManager(Guid userId, string applicationName)
        {
            return IsManager(GetUserName(userId), applicationName);
        }

        private static string GetUserName(Guid userId)
        {
            using (var context = new SkylineEntities())
            {
                return context.Users.Where(u => u.UserId == userId).Select(u => u.UserName).FirstOrDefault();
            }
        }

        private static bool IsInRole(string userName, string role, string applicationName)
        {
            // an anonymous visitor has no roles
            if (string.IsNullOrEmpty(userName))
                return false;

            if (string.IsNullOrEmpty(applicationName) || HttpContext.Current == null)
                return UserEntity.IsMemberOf(userName, role, applicationName);

            return InApplication(applicationName, () => UserEntity.IsMemberOf(userName, role, applicationName));
        }

        /// <summary>
        /// Creates the Skyline user of a new membership user (whose key is userId) in the portal's
        /// membership application.
        /// </summary>
        public static void SetupNewUser(string userName, Guid userId, string portalName)
        {
            string applicationName = PortalEntity.ConvertPortalNameToMembershipApplicationName(portalName);

            using (var context = new SkylineEntities())
            {
                AddUser(context, userId, userName, applicationName);
            }
        }

        /// <summary>
        /// Creates the membership user of a user signed in through Azure AD, with the given key, a
        /// generated password (the user never signs in with it) and the User role.
        /// </summary>
        public static bool SetupNewAzureMembershipUser(string userName, Guid userId, string applicationName)
        {
            try
            {
                MembershipCreateStatus status;
                Membership.CreateUser(userName, Membership.GeneratePassword(16, 2), null, null, null, true, userId, out status);
                if (status != MembershipCreateStatus.Success)
                {
                    Logging.ErrorLog("UserManager", "SetupNewAzureMembershipUser", "Creating " + userName + " in " + applicationName + " failed: " + status);
                    return false;
                }

                if (!Roles.RoleExists(SecurityGroupManager.UserRole))
                    Roles.CreateRole(SecurityGroupManager.UserRole);
                Roles.AddUserToRole(userName, SecurityGroupManager.UserRole);

                return true;
            }
            catch (Exception ex)
            {
                Logging.ErrorLog("UserManager", "SetupNewAzureMembershipUser", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Creates the Skyline user of an existing membership user and stores the email address on
        /// the membership user. False when either fails.
        /// </summary>
        public static bool CreateMembershipUser(Guid userId, string userName, string email, string applicationName, Guid portalId)
        {
            try
            {
                using (var context = new SkylineEntities())
                {
                    AddUser(context, userId, userName, applicationName);
                }

                if (!string.IsNullOrEmpty(email))
                {
                    MembershipUser membershipUser = Membership.GetUser(userName);
                    if (membershipUser != null && membershipUser.Email != email)
                    {
                        membershipUser.Email = email;
                        Membership.UpdateUser(membershipUser);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Logging.ErrorLog("UserManager", "CreateMembershipUser", ex.Message);
                return false;
            }
        }

        private static void AddUser(SkylineEntities context, Guid userId, string userName, string applicationName)
        {
            if (context.Users.Any(u => u.UserId == userId))
                return;

            User user = new User();
            user.UserId = userId;
            user.UserName = userName;
            user.ApplicationName = applicationName;
            context.Users.Add(user);
            context.SaveChanges();
        }

        /// <summary>
        /// Gets the id of the user's default library, or Guid.Empty when none is set.
        /// </summary>
        public static Guid DefaultLibrary(Guid userId)
        {
            using (var context = new SkylineEntities())
            {
                return UserHelper.GetUserDefaultLibrary(userId, context);
            }
        }

        /// <summary>
        /// Gets the user's default library. A user without one gets it now: the first library the
        /// user owns, else a new library named after the user, which is also linked to the user.
        /// Guid.Empty when this fails.
        /// </summary>
        public static Guid InitDefaultLibrary(string userName, Guid userId, SkylineEntities context)
        {
            if (userId == Guid.Empty)
                return Guid.Empty;

            Guid libraryId = UserHelper.GetUserDefaultLibrary(userId, context);
            if (libraryId != Guid.Empty)
                return libraryId;

            try
            {
                libraryId = context.Libraries.Where(l => l.OwnerId == userId).Select(l => l.LibraryId).FirstOrDefault();

                if (libraryId == Guid.Empty)
                {
                    var library = new EntityFramework.Library();
                    library.LibraryId = Guid.NewGuid();
                    library.Name = userName;
                    library.OwnerId = userId;
                    library.AllUsersHaveFullControl = false;
                    library.orderColumn = (context.Libraries.Select(l => (int?)l.orderColumn).Max() ?? 0) + 1;
                    context.Libraries.Add(library);
                    context.SaveChanges();
                    libraryId = library.LibraryId;
                }

                if (!LibraryManager.SetupUserLibrary(userId, libraryId, context) || !LibraryManager.SetupDefaultLibrary(userId, libraryId, context))
                    return Guid.Empty;

                return libraryId;
            }
            catch (Exception ex)
            {
                Logging.ErrorLog("UserManager", "InitDefaultLibrary", ex.Message);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Deletes the Skyline user with its library links, and its membership user with its roles
        /// and profile. Returns the error message, empty when the user was deleted.
        /// </summary>
        public static string DeleteUser(SkylineEntities context, Guid userId)
        {
            try
            {
                context.UserDefaultLibraries.RemoveRange(context.UserDefaultLibraries.Where(udl => udl.UserId == userId).ToList());
                context.UserLibraries.RemoveRange(context.UserLibraries.Where(ul => ul.UserId == userId).ToList());

                User user = context.Users.Where(u => u.UserId == userId).FirstOrDefault();
                if (user != null)
                    context.Users.Remove(user);

                context.SaveChanges();
                if (user != null)
                    InApplication(user.ApplicationName, () => Membership.DeleteUser(user.UserName, true));
                return string.Empty;
            }
            catch (Exception ex)
            {
                Logging.ErrorLog("UserManager", "DeleteUser", ex.Message);
                return ex.Message;
            }
        }
    }
}
