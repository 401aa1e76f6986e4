namespace Zalrivex.Skyline.Objects
{
    using System;

    /// <summary>
    /// A document queued for ordering by a user (Global.QueuedOrders): the library page queues the
    /// selected documents, the product and options pages read them back for that user.
    /// </summary>
    [Serializable]
    public class Order
    {
        public Guid DocumentId { get; set; }
        public Guid UserId { get; set; }
    }
}
