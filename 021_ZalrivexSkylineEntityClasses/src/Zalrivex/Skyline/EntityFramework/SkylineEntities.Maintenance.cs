namespace Zalrivex.Skyline.EntityFramework
{
    using System.Data.Entity;

    /// <summary>
    /// The print station sets that the maintenance page's integrity check counts and clears.
    /// </summary>
    public partial class SkylineEntities
    {
        public virtual DbSet<PrintStationFieldsToDisplay> PrintStationFieldsToDisplays { get; set; }
        public virtual DbSet<PrintStationPortal> PrintStationPortals { get; set; }
        public virtual DbSet<PrintStationPrinter> PrintStationPrinters { get; set; }
        public virtual DbSet<PrintStationFolder> PrintStationFolders { get; set; }
    }
}
