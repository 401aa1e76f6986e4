using System;

namespace LicenseHelper
{
    /// <summary>
    /// The contents of a Skyline license, as written by License.GetLicenseXmlString and
    /// License.GenerateInitialLicense and read back by License.GetLicense. Each property is one
    /// element under /SkylineLicense.
    /// </summary>
    public class LicenseDetails
    {
        public string SerialNumber { get; set; }
        public bool Activated { get; set; }
        public DateTime InstallDate { get; set; }
        public DateTime ExpiryDate { get; set; }

        // Machine the license was issued for
        public string WindowsVersion { get; set; }

        /// <summary>
        /// Kept as the text found in the license; the writers do not agree on its culture, so it
        /// is never parsed.
        /// </summary>
        public string WindowsInstallDate { get; set; }

        public string MachineName { get; set; }
        public string CpuId { get; set; }
        public string IpAddress { get; set; }
        public string MacAddress { get; set; }
        public string DriveId { get; set; }

        // Counts
        public int Portals { get; set; }
        public int PrintStations { get; set; }

        // Licensed features
        public bool ChiliPublisher { get; set; }
        public bool PharosUniprint { get; set; }
        public bool PullPrint { get; set; }
        public bool IgnoreHardware { get; set; }
        public bool TemplateManager { get; set; }
        public bool Pricing { get; set; }
        public bool ProductManager { get; set; }
        public bool AdditionalFields { get; set; }
        public bool CreditCards { get; set; }
        public bool ColourAnalysis { get; set; }
        public bool Stripe { get; set; }
        public bool Wpm { get; set; }

        // Trial and term
        public int TrialDays { get; set; }
        public bool TrialMode { get; set; }
        public bool PerpetualLicense { get; set; }
        public DateTime ActivationDate { get; set; }
        public DateTime LastLoginDate { get; set; }

        public LicenseType LicenseType { get; set; }
    }
}
