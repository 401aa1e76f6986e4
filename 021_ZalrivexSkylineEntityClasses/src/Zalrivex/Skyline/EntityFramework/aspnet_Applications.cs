namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>A membership application (dbo.aspnet_Applications): one per portal, "skyline:" + portal name.</summary>
    public partial class aspnet_Applications
    {
        public string ApplicationName { get; set; }
        public string LoweredApplicationName { get; set; }
        public Guid ApplicationId { get; set; }
        public string Description { get; set; }
    }
}
