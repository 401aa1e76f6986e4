using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class UserHelper
    {
        /// <summary>
        /// Gets the id of the user with the e-mail address in the membership application, or
        /// Guid.Empty when there is none.
        /// </summary>
        public static Guid GetUserIdByEmail(string email, string appName)
        {
            string loweredEmail = (email ?? string.Empty).ToLowerInvariant();
            string loweredApplication = (appName ?? string.Empty).ToLowerInvariant();

            using (var membership = new SkylineMembershipEntities())
            {
                return (from m in membership.aspnet_Membership
                        join a in membership.aspnet_Applications on m.ApplicationId equals a.ApplicationId
                        where m.LoweredEmail == loweredEmail && a.LoweredApplicationName == loweredApplication
                        select m.UserId).FirstOrDefault();
            }
        }
    }
}
