namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>A portal a print station serves.</summary>
    public partial class PrintStationPortal
    {
        public Guid PrintStationPortalId { get; set; }
        public Guid PrintStationId { get; set; }
        public Guid PortalId { get; set; }
    }
}
