using System;

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// One printing history row of an order line (Live Orders' printing tab), read from PrintedTracking.
    /// </summary>
    public class PrintingHistoryFields
    {
        public DateTime? DateRequired { get; set; }
        public DateTime? DatePrinted { get; set; }
        public string PrinterName { get; set; }
        public string ProductName { get; set; }
        public int? PrintedPages { get; set; }
        public int? PrintedCopies { get; set; }
        public int? TotalPrintedPages { get; set; }
        public string PrintedSides { get; set; }
        public decimal? Price { get; set; }
        public Guid PrintedId { get; set; }
    }
}
