using System;

namespace LicenseHelper
{
    /// <summary>
    /// The fingerprint of the machine the site runs on, as gathered by License.GetMachineDetails.
    /// License.ValidateLicense compares it with the LicenseDetails of the stored license.
    /// </summary>
    public class MachineInfo
    {
        public string CpuId { get; set; }

        /// <summary>
        /// The C: volume serial number.
        /// </summary>
        public string DriveId { get; set; }

        public string MacAddress { get; set; }
        public string MachineName { get; set; }
        public DateTime WindowsInstallDate { get; set; }
        public string WindowsVersion { get; set; }

        /// <summary>
        /// Workstation or server, from the operating system's product type.
        /// </summary>
        public LicenseType OStype { get; set; }
    }
}
