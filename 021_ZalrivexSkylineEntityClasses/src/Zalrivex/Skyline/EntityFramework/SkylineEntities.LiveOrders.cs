namespace Zalrivex.Skyline.EntityFramework
{
    using System.Data.Entity;

    /// <summary>
    /// The sets of the Manager's live orders page.
    /// </summary>
    public partial class SkylineEntities
    {
        public virtual DbSet<PrintedTracking> PrintedTrackings { get; set; }
    }
}
