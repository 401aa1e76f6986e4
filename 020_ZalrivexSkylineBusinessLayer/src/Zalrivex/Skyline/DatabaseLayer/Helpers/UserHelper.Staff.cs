using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class UserHelper
    {
        /// <summary>
        /// Lists the staff users (the users in the Staff role) of the portal's membership
        /// application, by user name. The role provider reads that application from the session's
        /// temporary application name, which is set for the lookup and put back afterwards.
        /// </summary>
        public static List<UserSettings> GetAllStaffUsers(Guid portalId, string applicationName, SkylineEntities context)
        {
            string previous = ApplicationManager.GetTempApplicationName();
            ApplicationManager.SetTempApplicationName(applicationName);
            try
            {
                return GetAllUsersInApplication(applicationName, context)
                    .Where(u => UserManager.IsStaff(u.UserName, applicationName))
                    .ToList();
            }
            finally
            {
                if (string.IsNullOrEmpty(previous))
                    ApplicationManager.ResetApplicationName();
                else
                    ApplicationManager.SetTempApplicationName(previous);
            }
        }
    }
}
