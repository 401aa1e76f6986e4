using System;

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// The Pharos Uniprint settings of one portal: a row of the Pharos table
    /// (ConfigurationManager.GetPharosLicense / SavePharosLicense), the Pharos setup page and
    /// License.GeneratePharosLicense.
    /// </summary>
    public class PharosDetails
    {
        public string PortalName { get; set; }
        public Guid PortalId { get; set; }
        public string Url { get; set; }
        public string SiteCode { get; set; }
        public string AuthBank { get; set; }
        public string BillBank { get; set; }
        public string ChargingModel { get; set; }

        /// <summary>
        /// The web server machine that saved the settings.
        /// </summary>
        public string ServerName { get; set; }

        public bool ShowPersonalAccount { get; set; }
        public bool ShowCostCode { get; set; }

        // Captions shown at checkout
        public string CaptionConfirmationTitle { get; set; }
        public string CaptionBalance { get; set; }
        public string CaptionFunds { get; set; }
        public string CaptionPersonal { get; set; }
        public string CaptionDropDown { get; set; }
        public string CaptionSpare1 { get; set; }
        public string CaptionSpare2 { get; set; }
        public string CaptionSpare3 { get; set; }
    }
}
