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
    public class UserHelper
    {
        /// <summary>
        /// Gets the id of the user's default library, or Guid.Empty when none is set.
        /// </summary>
        public static Guid GetUserDefaultLibrary(Guid userId, SkylineEntities context)
        {
            return context.UserDefaultLibraries.Where(udl => udl.UserId == userId).Select(udl => udl.LibraryId).FirstOrDefault();
        }

        /// <summary>
        /// Lists the users of a membership application ("skyline:" + portal name), by user name.
        /// </summary>
        public static List<UserSettings> GetAllUsersInApplication(string applicationName, SkylineEntities context)
        {
            return context.Users
                .Where(u => u.ApplicationName != null && u.ApplicationName.ToLower() == applicationName.ToLower())
                .OrderBy(u => u.UserName)
                .Select(u => new UserSettings
                {
                    UserId = u.UserId,
                    UserName = u.UserName
                })
                .ToList();
        }
    }
}
