using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// What the PayPal payment notification (PaypalReceiver) reads: the portal's PayPal settings
    /// and the orders a PayPal transaction was already recorded on.
    /// </summary>
    public partial class PaymentProviderManager
    {
        /// <summary>
        /// The portal's payment provider settings (the PortalPaymentProvider row: PayPal account,
        /// sandbox), or a new (unsaved) entity when the portal has none.
        /// </summary>
        public static PortalPaymentProviderEntity GetPortalPaymentProviderEntity(Guid portalId)
        {
            var portalProviders = new EntityCollection(new PortalPaymentProviderEntityFactory());
            var bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalPaymentProviderFields.PortalId == portalId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(portalProviders, bucket);
            }
            return portalProviders.Count > 0 ? (PortalPaymentProviderEntity)portalProviders[0] : new PortalPaymentProviderEntity();
        }

        /// <summary>The orders (OrderEntity) whose PayPal transaction id is the given one.</summary>
        public static EntityCollection GetOrdersWithTransactionId(string txnId)
        {
            var orders = new EntityCollection(new OrderEntityFactory());
            var bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(OrderFields.PayPalTxnID == txnId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(orders, bucket);
            }
            return orders;
        }
    }
}
