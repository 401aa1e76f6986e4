using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The user lists of the users page (Admin/User.aspx): the users of a membership application
    /// filtered by state, with their membership e-mail and lock.
    /// </summary>
    public partial class UserHelper
    {
        /// <summary>
        /// True when the user's access is switched off (User.Inactive).
        /// </summary>
        public static bool IsUserNotApproved(Guid userId, SkylineEntities context)
        {
            return context.Users.Where(u => u.UserId == userId).Select(u => u.Inactive).FirstOrDefault();
        }

        public static List<UserSettings> GetAllInactiveUsersInApplication(string applicationName, SkylineEntities context)
        {
            return GetAllUsersInApplication(applicationName, context).Where(u => u.Inactive).ToList();
        }

        /// <summary>
        /// The users whose name is held by more than one user row of the application.
        /// </summary>
        public static List<UserSettings> GetAllDuplicateUsersInApplication(string applicationName, SkylineEntities context)
        {
            var users = GetAllUsersInApplication(applicationName, context);
            return users.GroupBy(u => (u.UserName ?? string.Empty).ToLower()).Where(g => g.Count() > 1).SelectMany(g => g).ToList();
        }

        public static List<UserSettings> GetAllUsersWithNoEmailInApplication(string applicationName, SkylineEntities context)
        {
            return GetAllUsersInApplication(applicationName, context).Where(u => string.IsNullOrWhiteSpace(u.Email)).ToList();
        }

        /// <summary>
        /// The user rows of the application whose key is the empty Guid (left by a failed save).
        /// </summary>
        public static List<UserSettings> GetAllUsersWithEmptyGuids(string applicationName, SkylineEntities context)
        {
            return GetAllUsersInApplication(applicationName, context).Where(u => u.UserId == Guid.Empty).ToList();
        }

        /// <summary>
        /// Fills the membership e-mail and lock of each user (a user without a membership user keeps none).
        /// </summary>
        private static List<UserSettings> WithMembership(List<UserSettings> users)
        {
            foreach (var user in users)
            {
                MembershipUser member = user.UserId == Guid.Empty ? null : Membership.Provider.GetUser(user.UserId, false);
                if (member != null)
                {
                    user.Email = member.Email;
                    user.Locked = member.IsLockedOut;
                }
            }
            return users;
        }
    }
}
