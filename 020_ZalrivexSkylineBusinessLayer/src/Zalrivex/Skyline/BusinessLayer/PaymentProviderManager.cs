using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library.Enums;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The payment providers a portal is set up with: a PaymentProvider row per kind of provider
    /// (ProviderType) and a PortalPaymentProvider row per portal and provider holding the
    /// portal's settings for it.
    /// </summary>
    public partial class PaymentProviderManager
    {
        /// <summary>
        /// The portal's settings for the provider, or a new (unsaved) entity when the portal has
        /// none.
        /// </summary>
        public static PortalPaymentProviderEntity GetPortalPaymentProviderEntityByType(Guid portalId, PaymentProvider provider)
        {
            using (var adapter = new DataAccessAdapter())
            {
                PaymentProviderEntity providerEntity = GetProvider(adapter, (int)provider);
                if (providerEntity != null)
                {
                    PortalPaymentProviderEntity portalProvider = GetPortalProvider(adapter, portalId, providerEntity.PaymentProviderId);
                    if (portalProvider != null)
                    {
                        return portalProvider;
                    }
                }
            }

            return new PortalPaymentProviderEntity();
        }

        /// <summary>
        /// Sets the portal up with the provider of the given type: stores the PayPal account and
        /// the currency of its transactions, creating the rows that are missing.
        /// </summary>
        public static void AddPortalPaymentProvider(ushort providerType, Guid portalId, string payPalEmail, string transactionCurrency)
        {
            using (var adapter = new DataAccessAdapter())
            {
                PaymentProviderEntity providerEntity = GetProvider(adapter, providerType);
                if (providerEntity == null)
                {
                    providerEntity = new PaymentProviderEntity(Guid.NewGuid());
                    providerEntity.ProviderType = providerType;
                    adapter.SaveEntity(providerEntity, true);
                }

                PortalPaymentProviderEntity portalProvider = GetPortalProvider(adapter, portalId, providerEntity.PaymentProviderId);
                if (portalProvider == null)
                {
                    portalProvider = new PortalPaymentProviderEntity(Guid.NewGuid());
                    portalProvider.PortalId = portalId;
                    portalProvider.PaymentProviderId = providerEntity.PaymentProviderId;
                }

                portalProvider.PayPalEmail = payPalEmail;
                portalProvider.TransactionCurrency = transactionCurrency;
                adapter.SaveEntity(portalProvider, true);
            }
        }

        private static PaymentProviderEntity GetProvider(DataAccessAdapter adapter, int providerType)
        {
            var providers = new EntityCollection(new PaymentProviderEntityFactory());
            var bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PaymentProviderFields.ProviderType == providerType);
            adapter.FetchEntityCollection(providers, bucket);
            return providers.Count > 0 ? (PaymentProviderEntity)providers[0] : null;
        }

        private static PortalPaymentProviderEntity GetPortalProvider(DataAccessAdapter adapter, Guid portalId, Guid paymentProviderId)
        {
            var portalProviders = new EntityCollection(new PortalPaymentProviderEntityFactory());
            var bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalPaymentProviderFields.PortalId == portalId);
            bucket.PredicateExpression.AddWithAnd(PortalPaymentProviderFields.PaymentProviderId == paymentProviderId);
            adapter.FetchEntityCollection(portalProviders, bucket);
            return portalProviders.Count > 0 ? (PortalPaymentProviderEntity)portalProviders[0] : null;
        }
    }
}
