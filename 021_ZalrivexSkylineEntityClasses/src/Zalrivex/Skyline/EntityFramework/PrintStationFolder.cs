namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>A folder of a print station.</summary>
    public partial class PrintStationFolder
    {
        public Guid PrintStationFolderId { get; set; }
    }
}
