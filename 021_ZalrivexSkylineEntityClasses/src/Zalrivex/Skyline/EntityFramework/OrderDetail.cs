/*
 * One line of an order. It holds its document, product, job ticket and status keys, job and
 * product data, price, billing code, approval state for two approvers, an edit lock, sheet counts,
 * notes and six named custom options, plus a collection of price quotes.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class OrderDetail
    {
        /// <summary>
        /// Sets PriceQuotes to an empty HashSet, so a new line starts with a non-null quote
        /// collection until something assigns a different value.
        /// </summary>
        public OrderDetail()
        {
            this.PriceQuotes = new HashSet<PriceQuote>();
        }

        public Guid OrderDetailId { get; set; }
        public Guid OrderId { get; set; }
        public Guid? DocumentId { get; set; }
        public Guid OrderDetailStatusId { get; set; }
        public Guid? ProductID { get; set; }
        public Guid? JobticketId { get; set; }
        public int? ShortOrderDetailId { get; set; }
        public string Jdf { get; set; }
        public string ProductXml { get; set; }
        public decimal? Price { get; set; }
        public bool PaperCopies { get; set; }
        public string BillingCode { get; set; }
        public string BillingCodeName { get; set; }
        public string BillingCodeDescription { get; set; }
        /// <summary>
        /// ApprovalRequired is a plain bool but Approved is nullable, so Approved can hold null as
        /// well as true and false.
        /// </summary>
        public bool ApprovalRequired { get; set; }
        public bool? Pharos { get; set; }
        public bool? Approved { get; set; }
        /// <summary>
        /// Approver1 with ApprovalDateTime1 and Approver2 with ApprovalDateTime2 pair a first and a
        /// second approver with their times; all four are nullable.
        /// </summary>
        public Guid? Approver1 { get; set; }
        public Guid? Approver2 { get; set; }
        public DateTime? ApprovalDateTime1 { get; set; }
        public DateTime? ApprovalDateTime2 { get; set; }
        public string ApprovalNotes { get; set; }
        /// <summary>
        /// LockUserId and LockDateTime together record a user and a time; both are nullable, so
        /// null means no lock is recorded.
        /// </summary>
        public Guid? LockUserId { get; set; }
        public DateTime? LockDateTime { get; set; }
        public int? FrontCoverSheets { get; set; }
        public int? BackCoverSheets { get; set; }
        public int? BodySheets { get; set; }
        public string PrintedSides { get; set; }
        public string ProductNotes { get; set; }
        public string AddressNotes { get; set; }
        public string DeliveryNotes { get; set; }
        public string CustomDocumentOption1Name { get; set; }
        public string CustomDocumentOption1Value { get; set; }
        public string CustomDocumentOption2Name { get; set; }
        public string CustomDocumentOption2Value { get; set; }
        public string CustomDocumentOption3Name { get; set; }
        public string CustomDocumentOption3Value { get; set; }
        public string CustomDocumentOption4Name { get; set; }
        public string CustomDocumentOption4Value { get; set; }
        public string CustomDocumentOption5Name { get; set; }
        public string CustomDocumentOption5Value { get; set; }
        public string CustomDocumentOption6Name { get; set; }
        public string CustomDocumentOption6Value { get; set; }
        /// <summary>
        /// Declared virtual, so a derived type can override this accessor. Assigning a new
        /// collection replaces the HashSet created by the constructor.
        /// </summary>
        public virtual ICollection<PriceQuote> PriceQuotes { get; set; }
    }
}
