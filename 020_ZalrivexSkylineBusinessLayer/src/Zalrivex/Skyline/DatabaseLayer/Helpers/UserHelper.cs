using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// Lookups over the Skyline user rows (User, UserDefaultLibrary).
    /// </summary>
    public partial class UserHelper
    {
        /// <summary>
        /// Gets the id of the user's default library, or Guid.Empty when none is set.
        /// </summary>
        public static Guid GetUserDefaultLibrary(Guid userId, SkylineEntities context)
        {
            return context.UserDefaultLibraries.Where(udl => udl.UserId == userId).Select(udl => udl.LibraryId).FirstOrDefault();
        }

        /// <summary>
        /// Switches the user's access off (inactive) or on; false when there is no such user.
        /// </summary>
        public static bool UpdateUserInactive(Guid userId, bool inactive, SkylineEntities context)
        {
            var user = context.Users.FirstOrDefault(u => u.UserId == userId);
            if (user == null)
                return false;

            user.Inactive = inactive;
            context.SaveChanges();
            return true;
        }

        /// <summary>
        /// Lists the users of a membership application ("skyline:" + portal name), by user name.
        /// </summary>
        public static List<UserSettings> GetAllUsersInApplication(string applicationName, SkylineEntities context)
        {
            return WithMembership(context.Users
                .Where(u => u.ApplicationName != null && u.ApplicationName.ToLower() == applicationName.ToLower())
                .OrderBy(u => u.UserName)
                .Select(u => new UserSettings
                {
                    UserId = u.UserId,
                    UserName = u.UserName,
                    Inactive = u.Inactive
                })
                .ToList());
        }
    }
}
