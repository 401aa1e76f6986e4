using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// Reads the stored licence rows (Licence table). The licence text itself is read and checked by
    /// LicenseHelper.License.
    /// </summary>
    public class LicenseHelper
    {
        /// <summary>
        /// Gets the licence row stored for this machine, or null when the machine has none.
        /// </summary>
        public static EntityFramework.Licence GetPortalLicense(SkylineEntities context, string machineName)
        {
            return context.Licences.Where(l => l.MachineName == machineName).FirstOrDefault();
        }
    }
}
