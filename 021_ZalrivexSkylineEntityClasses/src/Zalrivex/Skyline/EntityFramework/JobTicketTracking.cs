/*
 * A snapshot of an order line's job ticket at one change. It holds the status, user, portal, order
 * and line keys, the time of the change and its notes, along with finishing choices, billing code,
 * customer name, contact details and address, delivery and service level, document name, counts
 * and price.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class JobTicketTracking
    {
        public Guid TrackingId { get; set; }
        public Guid OrderDetailStatusId { get; set; }
        public Guid UserId { get; set; }
        public Guid PortalId { get; set; }
        public Guid OrderId { get; set; }
        public string PdfName { get; set; }
        /// <summary>
        /// TotalNumberOfPages and TotalPages are two separate nullable counts, and this class does
        /// not relate them, so check which one a caller actually fills in.
        /// </summary>
        public int? TotalNumberOfPages { get; set; }
        public int? TotalPages { get; set; }
        public string HoleType { get; set; }
        public string Scaling { get; set; }
        public string Folding { get; set; }
        public string Stapling { get; set; }
        public string HolePunch { get; set; }
        public string BindingType { get; set; }
        public string BindingSide { get; set; }
        public string BindingSaddleStitchStaples { get; set; }
        public string BindingSideStitchStaples { get; set; }
        public string BillingCodeName { get; set; }
        public string BillingCodeDescription { get; set; }
        public string CustomerEmail { get; set; }
        public string RoleNames { get; set; }
        public string RoleDescriptions { get; set; }
        public string EquitracFinishingType { get; set; }
        public string EquitracPaperSize { get; set; }
        /// <summary>
        /// OrderDetailId and DateChanged are non-nullable, so an unset DateChanged reads as
        /// DateTime.MinValue rather than null; DateRequired, by contrast, is nullable.
        /// </summary>
        public Guid OrderDetailId { get; set; }
        public DateTime DateChanged { get; set; }
        public string BillingCode { get; set; }
        public string City { get; set; }
        public string CustomerCompanyName { get; set; }
        public string CustomerFamilyName { get; set; }
        public string CustomerFirstName { get; set; }
        public string CustomerPhone { get; set; }
        public string CustomerPrefix { get; set; }
        public DateTime? DateRequired { get; set; }
        public string DeliveryMethod { get; set; }
        public string DescriptiveName { get; set; }
        public string DocumentName { get; set; }
        public int? DocumentQuantity { get; set; }
        public int? NumberOfPages { get; set; }
        public string PostCode { get; set; }
        /// <summary>
        /// Price is a nullable decimal, so a row may carry no price at all.
        /// </summary>
        public decimal? Price { get; set; }
        public string Region { get; set; }
        public string ServiceLevel { get; set; }
        public string Street { get; set; }
        public string DocumentUserNotes { get; set; }
        public string ChangeNotes { get; set; }
    }
}
