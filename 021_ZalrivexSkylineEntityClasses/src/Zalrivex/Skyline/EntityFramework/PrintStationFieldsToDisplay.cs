namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>A field shown for a print station.</summary>
    public partial class PrintStationFieldsToDisplay
    {
        public Guid PrintStationFieldsToDisplayId { get; set; }
        public Guid PrintStationId { get; set; }
    }
}
