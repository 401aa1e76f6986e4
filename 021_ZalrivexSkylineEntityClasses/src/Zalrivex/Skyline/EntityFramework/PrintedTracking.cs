namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>
    /// One printing of an order line (a print station print, or "Marked as printed" on the live
    /// orders page), the record that invoicing and the order reports read. PrintedTrackingId is the
    /// key the LLBLGen entity uses; PrintedId is the id the pages use, written with the same value.
    /// </summary>
    public partial class PrintedTracking
    {
        public Guid PrintedTrackingId { get; set; }
        public Guid PrintedId { get; set; }
        public Guid? OrderDetailId { get; set; }
        public Guid? OrderId { get; set; }
        public Guid? PortalId { get; set; }
        public string ShortOrderId { get; set; }
        public string UserName { get; set; }
        public string ProductName { get; set; }
        public string DocumentName { get; set; }
        public string PrinterName { get; set; }
        public string PrinterType { get; set; }
        public DateTime? DatePrinted { get; set; }
        public DateTime? DateRequired { get; set; }
        public DateTime? DateSubmitted { get; set; }
        public int? RequestedCopies { get; set; }
        public int? PrintedCopies { get; set; }
        public int? TotalPages { get; set; }
        public int? PrintedPages { get; set; }
        public string PrintedSides { get; set; }
        public decimal? Price { get; set; }
        public string AccountCode { get; set; }
        public string AccountCodeName { get; set; }
        public string AccountCodeDescription { get; set; }
        public string BodyPaperName { get; set; }
        public string FrontCoverPaperName { get; set; }
        public string BackCoverPaperName { get; set; }
        public int? BodySheets { get; set; }
        public int? FrontCoverSheets { get; set; }
        public int? BackCoverSheets { get; set; }
    }
}
