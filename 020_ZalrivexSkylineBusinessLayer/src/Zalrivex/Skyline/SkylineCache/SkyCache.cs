namespace Zalrivex.Skyline.SkylineCache
{
    using System;

    /// <summary>
    /// The cache object of one portal that Global.FillCache keeps in Application["cache"] for
    /// the web services.
    /// </summary>
    public class SkyCache
    {
        public SkyCache(Guid portalId)
        {
            PortalId = portalId;
        }

        public Guid PortalId { get; private set; }
    }
}
