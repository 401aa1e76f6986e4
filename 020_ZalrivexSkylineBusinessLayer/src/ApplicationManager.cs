/*
 * Resolves per-request portal and user details from the current HTTP request, and computes
 * subscription expiry, portal expiry and document storage figures. The portal name comes from
 * looking up the request host in the supplied website list. That name is converted to the
 * membership application name, which CurrentUserGuid pairs with the login name minus any domain
 * prefix. A session entry, "TempApplicationName", holds an override application name that paired
 * methods set, read and clear. The expiry and disk-usage lookups each open and dispose their own
 * SkylineEntities context.
 */
using Zalrivex.Skyline.BusinessLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.Managers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library.Debugging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;

namespace Zalrivex.Skyline.BusinessLayer
{
    public class ApplicationManager
    {
        public static Guid PortalId(SkylineEntities context)
        {
            var url = System.Web.HttpContext.Current.Request.Url.Host;

            // FirstOrDefault on a Guid projection returns Guid.Empty when no website row matches
            // the host.
            return context.Websites.Where(w => w.Url == url).Select(w => w.PortalId).FirstOrDefault();
        }

        public static string GetUserName()
        {
            string user = System.Web.HttpContext.Current.User.Identity.Name;
            return user.Substring(user.LastIndexOf('\\') + 1);
        }

        public static Guid CurrentUserGuid(List<Website> websites)
        {
            return UserManager.GetUserId(GetUserName(), ApplicationName(websites));
        }

        public static string PortalName(List<Website> websites)
        {
            return PortalManager.GetPortalName(System.Web.HttpContext.Current.Request.Url.Host, websites);
        }

        public static string ApplicationName(List<Website> websites)
        {
            return Zalrivex.Skyline.EntityClasses.PortalEntity.ConvertPortalNameToMembershipApplicationName(PortalName(websites));
        }

        public static void ResetApplicationName()
        {
            HttpContext.Current.Session["TempApplicationName"] = string.Empty;
        }

        public static string GetTempApplicationName()
        {
            try
            {
                // A missing entry or absent session throws here, and the catch returns an empty
                // string, the same value ResetApplicationName stores.
                return HttpContext.Current.Session["TempApplicationName"].ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static void SetTempApplicationName(string appName)
        {
            // The prefix is added only when absent, so both "abc" and "skyline:abc" store
            // "skyline:abc".
            if (!appName.StartsWith("skyline:"))
            {
                HttpContext.Current.Session["TempApplicationName"] = "skyline:" + appName;
            }
            else
            {
                HttpContext.Current.Session["TempApplicationName"] = appName;
            }
        }

        public static DateTime GetSubscriptionExpiryDate()
        {
            // DateTime.MinValue is returned when no license is found for this machine name.
            var expiryDate = DateTime.MinValue;
            using (var context = new SkylineEntities())
            {
                var license = Zalrivex.Skyline.DatabaseLayer.Helpers.LicenseHelper.GetPortalLicense(context, Environment.MachineName);

                if (license != null)
                {
                    expiryDate = LicenseHelper.License.GetLicense(license).ExpiryDate;
                }
            }

            return expiryDate;
        }

        public static DateTime GetPortalExpiryDate(Guid portalId)
        {
            var expiryDate = DateTime.MinValue;
            using (var context = new SkylineEntities())
            {
                var expiryDateNullable = context.Portals.Where(p => p.PortalId == portalId).Select(p => p.ExpiryDate).FirstOrDefault();

                if (expiryDateNullable.HasValue)
                {
                    expiryDate = expiryDateNullable.Value;
                }
            }

            return expiryDate;
        }

        public static int GetDaysToSubscriptionExpiry()
        {
            var expiryDate = GetSubscriptionExpiryDate();
            // TimeSpan.Days truncates toward zero, so 36 hours left reports 1; with no license the
            // MinValue date gives a large negative count.
            return (expiryDate - DateTime.Now).Days;
        }

        public static int GetDaysToPortalExpiry(Guid portalId)
        {
            // int.MaxValue is returned when the portal has no expiry date or no matching portal
            // exists. Otherwise the result is whole days to expiry, negative once the date has
            // passed.
            int days = int.MaxValue;
            var expiryDate = GetPortalExpiryDate(portalId);

            if (expiryDate > DateTime.MinValue)
            {
                days = (expiryDate - DateTime.Now).Days;
            }

            return days;
        }

        public static long GetDocumentSpaceUsed()
        {
            using (var context = new SkylineEntities())
            {
                var path = context.Configurations.Where(c => c.Key == "Document.Directory").Select(c => c.Value).FirstOrDefault();

                // Directory.Exists returns false for a null path, so a missing
                // "Document.Directory" setting also yields -1.
                if (!System.IO.Directory.Exists(path))
                {
                    return -1L;
                }

                long size = 0L;

                try
                {
                    // File lengths are summed across all subdirectories, and a single I/O failure
                    // abandons the whole total with -2.
                    foreach (var filePath in System.IO.Directory.GetFiles(path, "*.*", System.IO.SearchOption.AllDirectories))
                    {
                        var fi = new System.IO.FileInfo(filePath);
                        size += fi.Length;
                    }
                }
                catch (Exception x)
                {
                    Logging.ErrorLog("ApplicationManager", "GetDocumentSpaceUsed", x.Message);
                    return -2L;
                }

                return size;
            }
        }
    }
}
