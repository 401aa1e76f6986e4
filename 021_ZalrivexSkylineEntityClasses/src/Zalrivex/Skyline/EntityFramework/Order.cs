/*
 * An order's header: portal and user keys, short id, date, a price with separate delivery and
 * priority prices, and flags and fields for payment and state.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Order
    {
        public Guid OrderId { get; set; }
        public Guid PortalId { get; set; }
        public string ShortOrderId { get; set; }
        public DateTime OrderDate { get; set; }
        public decimal Price { get; set; }
        public decimal DeliveryPrice { get; set; }
        public decimal PriorityPrice { get; set; }
        public string PharosReferID { get; set; }
        /// <summary>
        /// AwaitingPayment, AwaitingQuote, PendingConfirmation and OrderComplete are separate
        /// bools, and nothing in this class stops several of them from being true at the same time.
        /// </summary>
        public bool AwaitingPayment { get; set; }
        public bool AwaitingQuote { get; set; }
        public bool PendingConfirmation { get; set; }
        public bool OrderComplete { get; set; }
        /// <summary>
        /// CompletedDate is nullable, unlike OrderDate, so an unfinished order can leave it empty.
        /// </summary>
        public DateTime? CompletedDate { get; set; }
        public bool PaymentReceived { get; set; }
        public string PaymentStatus { get; set; }
        public string PayPalTxnID { get; set; }
        public Guid UserId { get; set; }
    }
}
