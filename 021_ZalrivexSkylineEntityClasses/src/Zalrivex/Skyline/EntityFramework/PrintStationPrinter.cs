namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>A printer of a print station.</summary>
    public partial class PrintStationPrinter
    {
        public Guid PrintStationPrinterId { get; set; }
        public Guid PrinterId { get; set; }
    }
}
