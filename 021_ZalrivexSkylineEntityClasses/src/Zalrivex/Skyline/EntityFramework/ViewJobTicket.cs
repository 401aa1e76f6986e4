namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>
    /// One order line as its job ticket shows it (the view of the order line with its order,
    /// document, product, owner, status and tracking row), read by JobTicketHelper.GetOrderDetails.
    /// </summary>
    public partial class ViewJobTicket
    {
        public Guid OrderDetailId { get; set; }
        public string OrderNumber { get; set; }
        public DateTime OrderDate { get; set; }
        public Guid? DocumentId { get; set; }
        public string DocumentName { get; set; }
        public int? NumberOfPages { get; set; }
        public int? DocumentQuantity { get; set; }
        public bool PaperOriginal { get; set; }
        public Guid? ProductId { get; set; }
        public string ProductName { get; set; }
        public string UserName { get; set; }
        public string StatusName { get; set; }
        public string BillingCode { get; set; }
        public string BillingCodeName { get; set; }
        public string BillingCodeDescription { get; set; }
        public DateTime? DateRequired { get; set; }
        public decimal? Price { get; set; }
        public decimal? OriginalPrice { get; set; }
    }
}
