/*
 * Drives the card payment pages over HTTP. Basket runs inside the site to make a portal that takes
 * Stripe payment, with one user and a 12.50 basket item. The test signs that user in, and
 * PayByCard opens ~/Stripe.aspx, which creates the pending order and its checkout session. The
 * test then requests a return page and checks the database through OrderState, one SQL query over
 * the user's orders and basket. A checkout session counts as unpaid unless the static
 * PaidSessionId of Stripe.Checkout.SessionService holds its id, and the success test clears that
 * in a finally block so other tests see unpaid sessions again.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using static Skyline.Tests.Core;
using static Skyline.Tests.SiteRows;

namespace Skyline.Tests
{
    /// <summary>
    /// The card payment's return pages ~/StripeSuccess.aspx (042) and ~/StripeCancel.aspx (007) against
    /// the Stripe stand-in, which answers every session unpaid unless the test's own call marks it paid.
    /// </summary>
    [Collection("site")]
    public class PaymentTests
    {
        readonly SiteFixture site;
        public PaymentTests(SiteFixture site) { this.site = site; }

        // ---- card payment success (~/StripeSuccess.aspx) ----

        [Fact]
        public void PaidCardSessionCompletesTheOrderAndEmptiesTheBasket()
        {
            // Basket's result is 'host|userName'; the sign-in cookie is for that user.
            string[] hostUser = site.Host.Run(BasketInSite).Split('|');
            string host = hostUser[0], user = hostUser[1], cookie = site.Host.SignIn(user);
            // Later requests carry the ASP.NET session cookie that Stripe.aspx set, along with the
            // sign-in cookie.
            cookie = PayByCard(host, cookie, out string sessionId);
            var unpaid = Licensed(() => site.Host.Send("GET", "StripeSuccess.aspx", "", host, null, cookie));
            // While the session is unpaid, the success page redirects to the error page, and the
            // state 1|1|12.50|t|t| shows one order, still pending and awaiting payment, with the
            // basket item kept.
            Assert.Equal("302 /Error/Error.aspx?error=Payment not completed", unpaid.Status + " " + Uri.UnescapeDataString(unpaid.Location));
            Assert.StartsWith("1|1|12.50|t|t|", OrderState(user));

            // Marks this test's session paid; finally clears it even if the request throws.
            site.Host.SetStatic("Stripe.Checkout.SessionService", "PaidSessionId", sessionId);
            Response success;
            try { success = Licensed(() => site.Host.Send("GET", "StripeSuccess.aspx", "", host, null, cookie)); }
            finally { site.Host.SetStatic("Stripe.Checkout.SessionService", "PaidSessionId", null); }

            Assert.True(success.Status == 200, success.Body);
            string state = OrderState(user);
            // Paid: still one order, the basket is empty, pending and awaiting are both false, and
            // the order now has a number, which the page shows.
            Assert.Matches(@"^1\|0\|12\.50\|f\|f\|\w", state);
            Assert.Contains(state.Split('|')[5], success.Body);
        }

        [Fact]
        public void CancelledCardPaymentDeletesThePendingOrderAndKeepsTheBasket()
        {
            string[] hostUser = site.Host.Run(BasketInSite).Split('|');
            string host = hostUser[0], user = hostUser[1], cookie = site.Host.SignIn(user);
            cookie = PayByCard(host, cookie, out string sessionId);
            Assert.StartsWith("1|1|", OrderState(user));

            // The cancel page is requested with the session still unpaid.
            var cancel = Licensed(() => site.Host.Send("GET", "StripeCancel.aspx", "", host, null, cookie));

            Assert.True(cancel.Status == 200, cancel.Body);
            Assert.Contains("The order has not been placed.", cancel.Body);
            // The pending order is gone and the basket item stays; with no order the last field is
            // NULL, which concat drops, leaving '0|1|'.
            Assert.Equal("0|1|", OrderState(user));
        }

        [Fact]
        public void CardPaymentOpensItsCheckoutSessionOnAPortalInPlainEnglish()
        {
            string[] hostUser = site.Host.Run(BasketInEnglishSite).Split('|'); // the portal's language "en", no country
            // The test has no assertion of its own; it passes when the checks in PayByCard hold
            // for this portal.
            PayByCard(hostUser[0], site.Host.SignIn(hostUser[1]), out _);
        }

        /// <summary>Opens ~/Stripe.aspx (the order and its checkout session): the cookie with the ASP.NET session, and the session id.</summary>
        string PayByCard(string host, string cookie, out string sessionId)
        {
            var page = Licensed(() => site.Host.Send("GET", "Stripe.aspx", "", host, null, cookie));
            Assert.True(page.Status == 200, page.Body);
            // The session id is 'cs_' and 32 hex digits in the hidden field; Value is empty when
            // nothing matches, which the next assert catches.
            sessionId = Regex.Match(page.Body, "name=\"[^\"]*hidSessionId\" value=\"(cs_[0-9a-f]{32})\"").Groups[1].Value;
            Assert.NotEqual("", sessionId);
            Assert.Matches("value=\"Pay\"[^>]*onclick=\"payByCard\\(\\); return false;\"", page.Body);
            // The public key appears in plain form although Basket stored it encrypted, together
            // with this session id.
            Assert.Contains("Stripe('pk_test_2').redirectToCheckout({ sessionId: '" + sessionId + "' })", page.Body);
            // Only the ASP.NET_SessionId pair from Set-Cookie is kept, appended to the cookie
            // passed in.
            return cookie + "; " + Regex.Match(page.Headers["Set-Cookie"], "ASP.NET_SessionId=[^;\\n]*").Value;
        }

        // ---- shared ----

        Response Licensed(Func<Response> request) => SiteRows.Licensed(site, request);

        /// <summary>"orders|items in the basket|price|pending confirmation|awaiting payment|number" of the user's latest order (booleans as PostgreSQL writes them).</summary>
        static string OrderState(string userName) => Scalar("SELECT concat((SELECT count(*) FROM \"Order\" WHERE \"UserId\" = u.\"UserId\"), '|', " +
            "(SELECT count(*) FROM \"BasketItem\" i JOIN \"Basket\" b ON b.\"BasketId\" = i.\"BasketId\" WHERE b.\"UserId\" = u.\"UserId\"), '|', " +
            "(SELECT concat(\"Price\"::numeric(9,2), '|', \"PendingConfirmation\", '|', \"AwaitingPayment\", '|', \"ShortOrderId\") FROM \"Order\" WHERE \"UserId\" = u.\"UserId\" ORDER BY \"OrderDate\" DESC LIMIT 1)) " +
            "FROM \"User\" u WHERE u.\"UserName\" = @p0", userName);

        static string BasketInSite() => Basket();

        /// <summary>
        /// The same basket on a portal whose LookAndFeel.Language is 'en'.
        /// </summary>
        static string BasketInEnglishSite() => Basket("LookAndFeel.Language|en");

        /// <summary>A portal taking payment by Stripe, with its keys (and the given settings), a user and one item at 12.50 in the basket: "host|userName".</summary>
        static string Basket(params string[] settings)
        {
            using (var context = new SkylineEntities())
            {
                // Settings are 'key|value' strings; both Stripe keys are stored encrypted with
                // LicenseHelper.Encryption, and the caller's settings follow.
                var website = NewPortal(context, new[] { "checkout.paymentrequired|true", "checkout.payment|stripe",
                    "stripe.secretKey|" + LicenseHelper.Encryption.Encrypt("sk_test_1"), "stripe.publicKey|" + LicenseHelper.Encryption.Encrypt("pk_test_2") }.Concat(settings).ToArray());
                OrderDetailStatusManager.AddAllSystemStatusesToPortal(website.PortalId);
                string userName = NewUser(context, website, out Guid userId);
                var product = new Product { ProductId = Guid.NewGuid(), PortalId = website.PortalId, Name = "Flyer", ProductXml = "<product/>" };
                context.Products.Add(product);
                context.PricingProducts.Add(new PricingProduct { PricingProductId = Guid.NewGuid(), ProductId = product.ProductId, CalculatedPrice = true, TaxRate = 20 });
                context.SaveChanges();
                string jdf = "<JDF ID='id_0' DescriptiveName='Flyer'><ResourcePool><Component ID='OutputComponent' DescriptiveName='flyer.pdf' ReaderPageCount='4'/></ResourcePool>" +
                    "<ResourceLinkPool><ComponentLink Amount='10'/></ResourceLinkPool></JDF>";
                // No document (Guid.Empty), with a 4-page ticket of 10 copies.
                Guid itemId = BasketManager.AddItem(context, userId, Guid.Empty, product.ProductId, jdf, "<order/>", true, website.PortalId, "flyer-" + userName, 4, false);
                // The item's price is set to 12.50 outright; OrderState later reports this as the
                // order's Price.
                context.BasketItems.Single(bi => bi.ItemId == itemId).Price = 12.5m;
                context.SaveChanges();
                return website.Url + "|" + userName;
            }
        }
    }
}
