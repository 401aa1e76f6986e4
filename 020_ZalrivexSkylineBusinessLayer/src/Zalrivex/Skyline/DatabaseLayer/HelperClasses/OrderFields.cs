using System;

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// An ordered item (job) as the print station and the order pages list and edit it: the
    /// order detail with the job ticket values it was ordered with.
    /// </summary>
    [Serializable]
    public partial class OrderFields
    {
        public Guid OrderDetailId { get; set; }
        public string ShortOrderId { get; set; }
        public string Status { get; set; }
        public int Pages { get; set; }
        public int Copies { get; set; }
        public int TotalPages { get; set; }
        public decimal DocumentPrice { get; set; }
        public string AccountCode { get; set; }
        public string AccountName { get; set; }
        public string AccountDescription { get; set; }
        public DateTime? RequiredDate { get; set; }
        public string FirstName { get; set; }
        public string SurName { get; set; }
        public string EmailAddress { get; set; }
    }
}
