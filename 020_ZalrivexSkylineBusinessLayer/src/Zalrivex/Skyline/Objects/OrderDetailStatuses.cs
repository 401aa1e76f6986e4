namespace Zalrivex.Skyline.Objects
{
    using System;

    /// <summary>
    /// The email settings of an order detail status (OrderDetailStatus row), as plain data.
    /// </summary>
    [Serializable]
    public class OrderDetailStatuses
    {
        public Guid OrderDetailStatusId { get; set; }
        public bool EmailUser { get; set; }
        public string EmailSubject { get; set; }
        public string EmailContent { get; set; }
    }
}
