using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using Configuration = Zalrivex.Skyline.EntityFramework.Configuration;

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
        public void UnpaidCardSessionLeavesTheOrderAwaitingPayment()
        {
            string[] hostUser = site.Host.Run(new Basket().Make).Split('|');
            string host = hostUser[0], user = hostUser[1], cookie = site.Host.SignIn(user);
            cookie = PayByCard(host, cookie, out string sessionId);

            var success = Licensed(() => site.Host.Send("GET", "StripeSuccess.aspx", "", host, null, cookie));

            Assert.Equal(302, success.Status);
            Assert.Equal("/Error/Error.aspx?error=Payment not completed", Uri.UnescapeDataString(success.Location));
            Assert.Equal("12.50|True|True|1", site.Host.Run(new UserOrder { UserName = user }.PriceStateAndBasket));
        }

        [Fact]
        public void PaidCardSessionCompletesTheOrderAndEmptiesTheBasket()
        {
            string[] hostUser = site.Host.Run(new Basket().Make).Split('|');
            string host = hostUser[0], user = hostUser[1], cookie = site.Host.SignIn(user);
            cookie = PayByCard(host, cookie, out string sessionId);

            site.Host.SetStatic("Stripe.Checkout.SessionService", "PaidSessionId", sessionId);
            Response success;
            try { success = Licensed(() => site.Host.Send("GET", "StripeSuccess.aspx", "", host, null, cookie)); }
            finally { site.Host.SetStatic("Stripe.Checkout.SessionService", "PaidSessionId", null); }

            Assert.True(success.Status == 200, success.Body);
            Assert.Contains(site.Host.Run(new UserOrder { UserName = user }.Number), success.Body);
            Assert.Equal("12.50|False|False|0", site.Host.Run(new UserOrder { UserName = user }.PriceStateAndBasket));
        }

        [Fact]
        public void CancelledCardPaymentDeletesThePendingOrderAndKeepsTheBasket()
        {
            string[] hostUser = site.Host.Run(new Basket().Make).Split('|');
            string host = hostUser[0], user = hostUser[1], cookie = site.Host.SignIn(user);
            cookie = PayByCard(host, cookie, out string sessionId);
            Assert.Equal("1|1", site.Host.Run(new UserOrder { UserName = user }.OrdersAndBasket));

            var cancel = Licensed(() => site.Host.Send("GET", "StripeCancel.aspx", "", host, null, cookie));

            Assert.True(cancel.Status == 200, cancel.Body);
            Assert.Contains("The order has not been placed.", cancel.Body);
            Assert.Equal("0|1", site.Host.Run(new UserOrder { UserName = user }.OrdersAndBasket));
        }

        /// <summary>Opens ~/Stripe.aspx (the order and its checkout session): the cookie with the ASP.NET session, and the session id.</summary>
        string PayByCard(string host, string cookie, out string sessionId)
        {
            var page = Licensed(() => site.Host.Send("GET", "Stripe.aspx", "", host, null, cookie));
            Assert.True(page.Status == 200, page.Body);
            sessionId = Regex.Match(page.Body, "name=\"[^\"]*hidSessionId\" value=\"(cs_[0-9a-f]{32})\"").Groups[1].Value;
            Assert.NotEqual("", sessionId);
            return cookie + "; " + Regex.Match(page.Headers["Set-Cookie"], "ASP.NET_SessionId=[^;\\n]*").Value;
        }

        // ---- shared ----

        /// <summary>Sends requests past the licence check (a test's own call), then puts the check back.</summary>
        Response Licensed(Func<Response> request)
        {
            site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", true);
            try { return request(); }
            finally { site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", false); }
        }

        /// <summary>A portal taking payment by Stripe, with its keys, a user and one item at 12.50 in the basket: "host|userName".</summary>
        [Serializable]
        class Basket
        {
            public string Make()
            {
                using (var context = new SkylineEntities())
                {
                    var portal = new Portal { PortalId = Guid.NewGuid(), PortalName = "Pay" + Guid.NewGuid().ToString("N").Substring(0, 12), Culture = "en-GB", MembershipProviderName = "Database" };
                    var website = new Website { WebsiteId = Guid.NewGuid(), PortalId = portal.PortalId, Url = portal.PortalName.ToLower() + ".test" };
                    context.Portals.Add(portal);
                    context.Websites.Add(website);
                    foreach (var setting in new[] { "Portal.Timezone|Europe/London", "Pricing.Mode|Off", "checkout.paymentrequired|true", "checkout.payment|stripe",
                        "stripe.secretKey|" + LicenseHelper.Encryption.Encrypt("sk_test_1"), "stripe.publicKey|" + LicenseHelper.Encryption.Encrypt("pk_test_2") })
                        context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = setting.Split('|')[0], Value = setting.Substring(setting.IndexOf('|') + 1) });
                    context.SaveChanges();
                    Global.GlobalWebsites = context.Websites.ToList();
                    Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);
                    OrderDetailStatusManager.AddAllSystemStatusesToPortal(portal.PortalId);

                    string userName = "pay" + Guid.NewGuid().ToString("N");
                    Guid userId = UserManager.RegisterNewUser(context, "http://" + website.Url + "/", userName, "Secret-1", userName + "@localhost", out string error);
                    Assert.True(userId != Guid.Empty, error);
                    var product = new Product { ProductId = Guid.NewGuid(), PortalId = portal.PortalId, Name = "Flyer", ProductXml = "<product/>" };
                    context.Products.Add(product);
                    context.PricingProducts.Add(new PricingProduct { PricingProductId = Guid.NewGuid(), ProductId = product.ProductId, CalculatedPrice = true, TaxRate = 20 });
                    context.SaveChanges();
                    string jdf = "<JDF ID='id_0' DescriptiveName='Flyer'><ResourcePool><Component ID='OutputComponent' DescriptiveName='flyer.pdf' ReaderPageCount='4'/></ResourcePool>" +
                        "<ResourceLinkPool><ComponentLink Amount='10'/></ResourceLinkPool></JDF>";
                    Guid itemId = BasketManager.AddItem(context, userId, Guid.Empty, product.ProductId, jdf, "<order/>", true, portal.PortalId, "flyer-" + userName, 4, false);
                    context.BasketItems.Single(bi => bi.ItemId == itemId).Price = 12.5m;
                    context.SaveChanges();
                    return website.Url + "|" + userName;
                }
            }
        }

        /// <summary>The user's latest order.</summary>
        [Serializable]
        class UserOrder
        {
            public string UserName;

            Order Latest(SkylineEntities context, Guid userId)
                => context.Orders.Where(o => o.UserId == userId).ToList().OrderByDescending(o => o.OrderDate).First();

            public string Number()
            {
                using (var context = new SkylineEntities())
                    return Latest(context, context.Users.Single(u => u.UserName == UserName).UserId).ShortOrderId;
            }

            /// <summary>"orders|items in the basket".</summary>
            public string OrdersAndBasket()
            {
                using (var context = new SkylineEntities())
                {
                    Guid userId = context.Users.Single(u => u.UserName == UserName).UserId;
                    var basketIds = context.Baskets.Where(b => b.UserId == userId).Select(b => b.BasketId).ToList();
                    return context.Orders.Count(o => o.UserId == userId) + "|" + context.BasketItems.Count(bi => basketIds.Contains(bi.BasketId));
                }
            }

            /// <summary>"price|pending confirmation|awaiting payment|items in the basket".</summary>
            public string PriceStateAndBasket()
            {
                using (var context = new SkylineEntities())
                {
                    Guid userId = context.Users.Single(u => u.UserName == UserName).UserId;
                    var order = Latest(context, userId);
                    var basketIds = context.Baskets.Where(b => b.UserId == userId).Select(b => b.BasketId).ToList();
                    int items = context.BasketItems.Where(bi => basketIds.Contains(bi.BasketId)).ToList().Count;
                    return string.Format("{0:0.00}|{1}|{2}|{3}", order.Price, order.PendingConfirmation, order.AwaitingPayment, items);
                }
            }
        }
    }
}
