/*
 * A portal's Pharo settings, keyed by PharosLicenseId: URL, site code, auth and bill banks,
 * charging model and server, two display flags, and caption strings including three spare ones.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Pharo
    {
        public Guid PharosLicenseId { get; set; }
        public Guid PortalId { get; set; }
        public string PortalName { get; set; }
        public string Url { get; set; }
        public string SiteCode { get; set; }
        public string AuthBank { get; set; }
        public string BillBank { get; set; }
        public string ChargingModel { get; set; }
        public string ServerName { get; set; }
        /// <summary>
        /// ShowPersonalAccount and ShowCostCode are plain bools, so both read as false on a newly
        /// created instance.
        /// </summary>
        public bool ShowPersonalAccount { get; set; }
        public bool ShowCostCode { get; set; }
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
