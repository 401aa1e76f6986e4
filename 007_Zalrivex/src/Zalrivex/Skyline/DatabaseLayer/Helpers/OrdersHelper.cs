using System;
using System.Linq;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The card checkout places the order before the card is taken (BasketManager.CreateOrder: pending
    /// confirmation); when the payment is cancelled (StripeCancel.aspx) the user's orders still pending
    /// confirmation are deleted again, their tracking rows first.
    /// </summary>
    public class OrdersHelper
    {
        /// <summary>Returns an empty string, or the error message when the delete failed.</summary>
        public static string DeletePendingOrders(Guid userId, SkylineEntities context)
        {
            try
            {
                var orderIds = context.Orders.Where(o => o.UserId == userId && o.PendingConfirmation).Select(o => o.OrderId).ToList();
                foreach (var orderId in orderIds)
                    BasketManager.DeleteUnconfirmedOrder(orderId);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
