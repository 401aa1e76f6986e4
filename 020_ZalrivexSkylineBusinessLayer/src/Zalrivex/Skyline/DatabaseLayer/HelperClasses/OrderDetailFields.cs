/*
 * Defines the job ticket types of the approval and live orders pages: the ticket part of
 * OrderDetailFields, the paper media types, the values a job is priced with, the ticket values
 * OrderFields saves, and the price result. All of them are property bags without logic. The two
 * partial classes here share one member list with their other declarations, so a name may appear
 * in only one part.
 */
using System;

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// The job ticket of one ordered item as the approval page shows and edits it
    /// (PrintStationProxyHelper.GetJobTicketDetails): the last job ticket tracking row of the order
    /// detail with its body and cover media, and the order detail's own values.
    /// </summary>
    [Serializable]
    public partial class OrderDetailFields
    {
        /// <summary>
        /// This part and the live orders part make one class, and the [Serializable] attribute
        /// above covers the members of both.
        /// </summary>
        public DateTime? DateRequired { get; set; }
        public string AccountCode { get; set; }
        public string AccountCodeName { get; set; }
        public string AccountCodeDescription { get; set; }
        /// <summary>
        /// Price is a decimal while SimplePrice.TotalCost is a double, so copying a recalculated
        /// total into it needs an explicit cast.
        /// </summary>
        public decimal Price { get; set; }
        public string DocumentUserNotes { get; set; }
        public string ChangeNotes { get; set; }
        /// <summary>
        /// OrderFields holds contact and address values under other names: CompanyName for
        /// OrganisationName and CustomerRegion for Region.
        /// </summary>
        public string NamePrefix { get; set; }
        public string FirstName { get; set; }
        public string FamilyName { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
        public string OrganisationName { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string PostCode { get; set; }
        public string BindingType { get; set; }
        /// <summary>
        /// Body, front cover and back cover each keep four values here: paper name, printed sides
        /// type, printer type and laminated. Their media values are declared in the live orders
        /// part.
        /// </summary>
        public string BodyPaperName { get; set; }
        public string BodyPrintedSidesType { get; set; }
        public string BodyPrinterType { get; set; }
        public string BodyLaminated { get; set; }
        public string FrontCoverPaperName { get; set; }
        public string FrontCoverPrintedSidesType { get; set; }
        public string FrontCoverPrinterType { get; set; }
        public string FrontCoverLaminated { get; set; }
        public string BackCoverPaperName { get; set; }
        public string BackCoverPrintedSidesType { get; set; }
        public string BackCoverPrinterType { get; set; }
        public string BackCoverLaminated { get; set; }
        public string Priority { get; set; }
        public string DeliveryMethod { get; set; }
        public string Scaling { get; set; }
        public string FoldingType { get; set; }
        public string HolePunchingType { get; set; }
        public string StaplingType { get; set; }
        /// <summary>
        /// The six options here are CustomOption1 to 6, while PriceFields and OrderFields name
        /// theirs CustomDocumentOption1 to 6.
        /// </summary>
        public string CustomOption1 { get; set; }
        public string CustomOption2 { get; set; }
        public string CustomOption3 { get; set; }
        public string CustomOption4 { get; set; }
        public string CustomOption5 { get; set; }
        public string CustomOption6 { get; set; }
    }

    /// <summary>
    /// The media of one paper (PrintStationProxyHelper.GetPaperDetails), read off the paper's
    /// product control item.
    /// </summary>
    public class PaperDetails : PaperDetailFields
    {
    }

    /// <summary>
    /// The media values of a paper as the live orders page reads them (PaperDetails is one).
    /// </summary>
    public class PaperDetailFields
    {
        /// <summary>
        /// PaperDetails inherits these six values and adds none, so a PaperDetails can be passed
        /// wherever PaperDetailFields is expected. The names are the prefixed media names of
        /// OrderDetailFields without the part prefix, for example MediaWeight for BodyMediaWeight.
        /// </summary>
        public string MediaType { get; set; }
        public string MediaColour { get; set; }
        public string MediaWeight { get; set; }
        public string FinishedSize { get; set; }
        public string NumUp { get; set; }
        public string ProductionType { get; set; }
    }

    /// <summary>
    /// The job values an approver prices a job with (PrintStationProxyHelper.GetSimplePrice).
    /// </summary>
    public class PriceFields
    {
        /// <summary>
        /// PortalId is a string, as in OrderDetailFields. Pages and Copies are plain ints that
        /// start at zero in a new instance.
        /// </summary>
        public string PortalId { get; set; }
        public string Product { get; set; }
        public int Pages { get; set; }
        public int Copies { get; set; }
        public string FrontCoverPaperName { get; set; }
        public string FrontCoverPrintedSides { get; set; }
        /// <summary>
        /// Colour and laminating are named PrinterColour and Laminating here, where
        /// OrderDetailFields uses PrinterType and Laminated for its body and cover values.
        /// </summary>
        public string FrontCoverPrinterColour { get; set; }
        public string FrontCoverLaminating { get; set; }
        public string BackCoverPaperName { get; set; }
        public string BackCoverPrintedSides { get; set; }
        public string BackCoverPrinterColour { get; set; }
        public string BackCoverLaminating { get; set; }
        public string BodyPaperName { get; set; }
        public string BodyPrintedSides { get; set; }
        public string BodyPrinterColour { get; set; }
        public string BodyLaminating { get; set; }
        public string Binding { get; set; }
        public string Stapling { get; set; }
        public string HolePunching { get; set; }
        public string Folding { get; set; }
        public string BodyNumUp { get; set; }
        public string FrontCoverNumUp { get; set; }
        public string BackCoverNumUp { get; set; }
        public string CustomDocumentOption1 { get; set; }
        public string CustomDocumentOption2 { get; set; }
        public string CustomDocumentOption3 { get; set; }
        public string CustomDocumentOption4 { get; set; }
        public string CustomDocumentOption5 { get; set; }
        public string CustomDocumentOption6 { get; set; }
    }

    /// <summary>
    /// The job ticket values an approver saves (PrintStationProxyHelper.SaveJobTicketFields).
    /// </summary>
    public partial class OrderFields
    {
        /// <summary>
        /// This part joins OrderFields.cs and the live orders part in one class. Its names must not
        /// repeat theirs, and [Serializable] from OrderFields.cs covers it.
        /// </summary>
        public string Binding { get; set; }
        /// <summary>
        /// Body, front cover and back cover each repeat the same ten values in the same order. The
        /// names are PaperColour, PaperWeight and PaperSize, where OrderDetailFields and
        /// PaperDetailFields use MediaColour, MediaWeight and FinishedSize.
        /// </summary>
        public string BodyPaperName { get; set; }
        public string BodyPrintedSides { get; set; }
        public string BodyPrinterColour { get; set; }
        public string BodyMediaType { get; set; }
        public string BodyPaperColour { get; set; }
        public string BodyPaperWeight { get; set; }
        public string BodyPaperSize { get; set; }
        public string BodyNumUp { get; set; }
        public string BodyProductionType { get; set; }
        public string BodyLaminating { get; set; }
        public string FrontCoverPaperName { get; set; }
        public string FrontCoverPrintedSides { get; set; }
        public string FrontCoverPrinterColour { get; set; }
        public string FrontCoverMediaType { get; set; }
        public string FrontCoverPaperColour { get; set; }
        public string FrontCoverPaperWeight { get; set; }
        public string FrontCoverPaperSize { get; set; }
        public string FrontCoverNumUp { get; set; }
        public string FrontCoverProductionType { get; set; }
        public string FrontCoverLaminating { get; set; }
        public string BackCoverPaperName { get; set; }
        public string BackCoverPrintedSides { get; set; }
        public string BackCoverPrinterColour { get; set; }
        public string BackCoverMediaType { get; set; }
        public string BackCoverPaperColour { get; set; }
        public string BackCoverPaperWeight { get; set; }
        public string BackCoverPaperSize { get; set; }
        public string BackCoverNumUp { get; set; }
        public string BackCoverProductionType { get; set; }
        public string BackCoverLaminating { get; set; }
        public string Priority { get; set; }
        public string DeliveryMethod { get; set; }
        public string Scaling { get; set; }
        public string Folding { get; set; }
        public string HolePunching { get; set; }
        public string Stapling { get; set; }
        public string Notes { get; set; }
        public string ChangeNotes { get; set; }
        public string NamePrefix { get; set; }
        public string PhoneNumber { get; set; }
        public string CompanyName { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string CustomerRegion { get; set; }
        public string PostCode { get; set; }
        /// <summary>
        /// These option names match the CustomDocumentOption names of PriceFields, so values can be
        /// copied across by the same names.
        /// </summary>
        public string CustomDocumentOption1 { get; set; }
        public string CustomDocumentOption2 { get; set; }
        public string CustomDocumentOption3 { get; set; }
        public string CustomDocumentOption4 { get; set; }
        public string CustomDocumentOption5 { get; set; }
        public string CustomDocumentOption6 { get; set; }
    }
}

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// The price of a job as the approval page recalculates it (PrintStationProxyHelper.GetSimplePrice):
    /// the total, or the cause of the failure.
    /// </summary>
    public class SimplePrice
    {
        /// <summary>
        /// A new instance has Error false, ErrorCause null and TotalCost zero, so a zero total
        /// alone does not show a failure. Check Error first.
        /// </summary>
        public bool Error { get; set; }
        public string ErrorCause { get; set; }
        public double TotalCost { get; set; }
    }
}
