/*
 * Declares one part each of two partial classes. OrderDetailFields gains the values a printed job
 * is recorded with: printer, printed copies and pages, finishing, and the media of body, front
 * cover and back cover. OrderFields gains the live orders grid columns. Both classes are completed
 * by other declarations, so the [Serializable] attribute on another part covers these members too.
 */
using System;

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// The values the live orders page records when it marks a job as printed
    /// (PrintStationProxyHelper.SavePrintedTracking), and the ticket values it reads for that.
    /// </summary>
    public partial class OrderDetailFields
    {
        /// <summary>
        /// A name may be declared in only one part of a partial class, so OrderDetailId,
        /// ShortOrderId and the other names here cannot be repeated in another OrderDetailFields
        /// part.
        /// </summary>
        public Guid OrderDetailId { get; set; }
        public Guid OrderId { get; set; }
        public string ShortOrderId { get; set; }
        public string Username { get; set; }
        public DateTime? PrintedDate { get; set; }
        public DateTime? DateSubmitted { get; set; }
        public string ProductName { get; set; }
        public string DocumentName { get; set; }
        public int? RequestedCopies { get; set; }
        public string PrinterName { get; set; }
        public string PrinterType { get; set; }
        public int? TotalPages { get; set; }
        public int? PrintedCopies { get; set; }
        public int? PrintedPages { get; set; }
        public bool? Collated { get; set; }
        public string Binding { get; set; }
        public string Folding { get; set; }
        public string HolePunching { get; set; }
        public string Stapling { get; set; }
        public string PrintedSides { get; set; }
        public int? BodySheets { get; set; }
        public int? FrontCoverSheets { get; set; }
        public int? BackCoverSheets { get; set; }
        /// <summary>
        /// PortalId is a string here, unlike the Guid ids above, so it needs parsing before any
        /// comparison with a Guid.
        /// </summary>
        public string PortalId { get; set; }
        public string PortalName { get; set; }
        /// <summary>
        /// Body, front cover and back cover each repeat the same seven values in the same order:
        /// printed sides plus the six media values of PaperDetailFields under a prefix.
        /// </summary>
        public string BodyPrintedSides { get; set; }
        public string BodyMediaType { get; set; }
        public string BodyMediaColour { get; set; }
        public string BodyMediaWeight { get; set; }
        public string BodyFinishedSize { get; set; }
        public string BodyNumUp { get; set; }
        public string BodyProductionType { get; set; }
        public string FrontCoverPrintedSides { get; set; }
        public string FrontCoverMediaType { get; set; }
        public string FrontCoverMediaColour { get; set; }
        public string FrontCoverMediaWeight { get; set; }
        public string FrontCoverFinishedSize { get; set; }
        public string FrontCoverNumUp { get; set; }
        public string FrontCoverProductionType { get; set; }
        public string BackCoverPrintedSides { get; set; }
        public string BackCoverMediaType { get; set; }
        public string BackCoverMediaColour { get; set; }
        public string BackCoverMediaWeight { get; set; }
        public string BackCoverFinishedSize { get; set; }
        public string BackCoverNumUp { get; set; }
        public string BackCoverProductionType { get; set; }
    }

    /// <summary>
    /// The columns of the live orders grid (Admin_Orders RadGrid1) beyond the job values.
    /// </summary>
    public partial class OrderFields
    {
        public Guid OrderId { get; set; }
        public Guid OrderStatusId { get; set; }
        public int? DisplayOrder { get; set; }
        public string UserName { get; set; }
        public string DocumentName { get; set; }
        public Guid? DocumentId { get; set; }
        public string Product { get; set; }
        public Guid? ProductId { get; set; }
        public Guid? TrackingId { get; set; }
        public DateTime SubmittedDate { get; set; }
        /// <summary>
        /// Printed is a plain int, so a new instance starts at zero rather than null.
        /// </summary>
        public int Printed { get; set; }
    }
}
