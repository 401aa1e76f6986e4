// Stand-in for the Stripe.net client library and the Stripe API behind it (products, prices and
// Checkout sessions), as the card-payment page (stripe.aspx.cs) and its success page
// (StripeSuccess) call them. The served Stripe.net 53.x restores but lacks
// SessionCreateOptions.PaymentMethodTypes, which the page sets. Nothing leaves the machine and
// nothing is charged: each call hands back a fresh id, and refuses, as Stripe does, while no API
// key is set. A session, read back, is unpaid: only a test's own call (SessionService.PaidSessionId)
// has one answer paid.
using System;
using System.Collections.Generic;

namespace Stripe
{
    public static class StripeConfiguration
    {
        public static string ApiKey { get; set; }
    }

    /// <summary>A call's own API key, which, as in Stripe.net, wins over StripeConfiguration.ApiKey.</summary>
    public class RequestOptions
    {
        public string ApiKey { get; set; }
    }

    internal static class Ids
    {
        public static string New(string prefix, RequestOptions requestOptions = null)
        {
            if (string.IsNullOrEmpty(requestOptions?.ApiKey ?? StripeConfiguration.ApiKey))
            {
                throw new InvalidOperationException("No API key provided.");
            }
            return prefix + Guid.NewGuid().ToString("N");
        }
    }

    public class ProductCreateOptions
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class Product
    {
        public string Id { get; set; }
    }

    public class ProductService
    {
        public virtual Product Create(ProductCreateOptions options, RequestOptions requestOptions = null)
        {
            return new Product { Id = Ids.New("prod_", requestOptions) };
        }
    }

    public class PriceCreateOptions
    {
        public string Product { get; set; }
        public long? UnitAmount { get; set; }
        public string Currency { get; set; }
    }

    public class Price
    {
        public string Id { get; set; }
    }

    public class PriceService
    {
        /// <summary>The unit amount of each price made, by its id, for the sessions' totals.</summary>
        internal static readonly Dictionary<string, long?> Amounts = new Dictionary<string, long?>();

        public virtual Price Create(PriceCreateOptions options, RequestOptions requestOptions = null)
        {
            var price = new Price { Id = Ids.New("price_", requestOptions) };
            lock (Amounts) Amounts[price.Id] = options.UnitAmount;
            return price;
        }
    }
}

namespace Stripe.Checkout
{
    public class SessionLineItemOptions
    {
        public string Price { get; set; }
        public long? Quantity { get; set; }
    }

    public class SessionCreateOptions
    {
        public List<string> PaymentMethodTypes { get; set; }
        public string Mode { get; set; }
        public List<SessionLineItemOptions> LineItems { get; set; }
        public string SuccessUrl { get; set; }
        public string CancelUrl { get; set; }
        public string CustomerEmail { get; set; }
        public string ClientReferenceId { get; set; }
        public bool? AllowPromotionCodes { get; set; }
    }

    public class Session
    {
        public string Id { get; set; }
        /// <summary>"paid", "unpaid" or "no_payment_required".</summary>
        public string PaymentStatus { get; set; }
        /// <summary>The total in the currency's smallest unit.</summary>
        public long? AmountTotal { get; set; }
    }

    public class SessionService
    {
        /// <summary>The one session that answers paid: none here; only a test's own call sets it.</summary>
        public static string PaidSessionId;

        static readonly Dictionary<string, long?> totals = new Dictionary<string, long?>();

        public virtual Session Create(SessionCreateOptions options, RequestOptions requestOptions = null)
        {
            var session = new Session { Id = Ids.New("cs_", requestOptions) };
            long total = 0;
            lock (PriceService.Amounts)
                foreach (var item in options.LineItems ?? new List<SessionLineItemOptions>())
                    total += (PriceService.Amounts.TryGetValue(item.Price ?? "", out var amount) ? amount ?? 0 : 0) * (item.Quantity ?? 1);
            lock (totals) totals[session.Id] = total;
            return session;
        }

        public virtual Session Get(string id, RequestOptions requestOptions = null)
        {
            Ids.New("", requestOptions);
            long? total;
            lock (totals)
                if (!totals.TryGetValue(id ?? "", out total))
                    throw new InvalidOperationException("No such checkout.session: '" + id + "'");
            return new Session { Id = id, AmountTotal = total, PaymentStatus = id == PaidSessionId ? "paid" : "unpaid" };
        }
    }
}
