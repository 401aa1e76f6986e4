using System;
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
    /// <summary>The combined delivery address, delivery type and account code page (~/Delivery3.aspx, 007).</summary>
    [Collection("site")]
    public class Delivery3Tests
    {
        readonly SiteFixture site;
        public Delivery3Tests(SiteFixture site) { this.site = site; }

        [Fact]
        public void AddressDeliveryTypeAndAccountCodeGoOnTheBasketAndCheckoutGoesOn()
        {
            string[] made = site.Host.Run(CheckoutInSite(false)).Split('|');
            string host = made[0], cookie = site.Host.SignIn(made[1]), itemId = made[2];

            var r = Next(host, cookie, "York", "ACC-" + made[1].Substring(3, 6));

            Assert.True(r.Status == 302, r.Body);
            Assert.Equal("/Confirmation.aspx", r.Location);
            Assert.Equal("York|Post|ACC-" + made[1].Substring(3, 6), site.Host.Run(BasketInSite(itemId)));
        }

        [Fact]
        public void MandatoryAccountCodeLeftEmptyStopsOnThePageAndWritesNothing()
        {
            string[] made = site.Host.Run(CheckoutInSite(true)).Split('|');
            string host = made[0], cookie = site.Host.SignIn(made[1]), itemId = made[2];

            var r = Next(host, cookie, "York", "");

            Assert.True(r.Status == 200, r.Body);
            Assert.Contains("Please give your account code", r.Body);
            Assert.Equal("|Courier|", site.Host.Run(BasketInSite(itemId)));
        }

        [Fact]
        public void GridModeTakesTheAccountCodeOfTheTickedRow()
        {
            string[] made = site.Host.Run((Func<string>)new Checkout { PageMode = "grid" }.Make).Split('|');
            string host = made[0], cookie = site.Host.SignIn(made[1]), itemId = made[2], code = "B-" + made[1].Substring(3, 6);

            site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", true);
            try
            {
                var page = site.Host.Send("GET", "Delivery3.aspx", "", host, null, cookie);
                string p = Regex.Match(page.Body, "name=\"([^\"]*)deliveryPart\\$c0\"").Groups[1].Value;
                string row = Regex.Match(page.Body, "<tr[^>]*>(?:(?!</tr>).)*>" + code + "<(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
                string tick = Regex.Match(row, "name=\"([^\"]*S_ClientSelectColumn)\"").Groups[1].Value;
                Assert.True(page.Status == 200 && tick.Length > 0, page.Body);
                var r = site.Host.Post("Delivery3.aspx", Host.PostBack(page.Body, null, p + "deliveryPart$c0=York&" + Uri.EscapeDataString(tick) + "=on&" +
                    p + "txtdate=2027-01-01&" + p + "nextButton.x=1&" + p + "nextButton.y=1"), host, cookie);
                Assert.True(r.Status == 302, r.Body);
            }
            finally { site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", false); }

            Assert.Equal("York|Courier|" + code, site.Host.Run(BasketInSite(itemId)));
        }

        /// <summary>Opens the page, types the town, the service Post and the account code and presses Next; the response to that post.</summary>
        Response Next(string host, string cookie, string town, string accountCode)
        {
            site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", true);
            try
            {
                var page = site.Host.Send("GET", "Delivery3.aspx", "", host, null, cookie);
                string p = Regex.Match(page.Body, "name=\"([^\"]*)deliveryPart\\$c0\"").Groups[1].Value;
                Assert.True(page.Status == 200 && p.Length > 0 && page.Body.Contains("UxAccountCodeTextBox"), page.Body);
                return site.Host.Post("Delivery3.aspx", Host.PostBack(page.Body, null, p + "deliveryPart$c0=" + town + "&" + p + "deliveryTypePart$c0=Post&" + p + "UxAccountCodeTextBox=" + accountCode + "&" +
                    p + "txtdate=2027-01-01&" + p + "nextButton.x=1&" + p + "nextButton.y=1"), host, cookie);
            }
            finally { site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", false); }
        }

        /// <summary>"town|delivery service|billing code" as the basket item holds them.</summary>
        static Func<string> BasketInSite(string itemId) => new Item { ItemId = itemId }.Read;

        [Serializable]
        class Item
        {
            public string ItemId;
            public string Read()
            {
                using (var context = new SkylineEntities())
                {
                    Guid id = new Guid(ItemId);
                    var item = context.BasketItems.Single(bi => bi.ItemId == id);
                    var xml = new System.Xml.XmlDocument();
                    xml.LoadXml(item.ProductXml);
                    return xml.SelectSingleNode("//part[@type='delivery']/control[@name='Town']/@value").Value + "|" +
                        xml.SelectSingleNode("//part[@type='DeliveryType' or @type='deliverytype']/control[@name='Service']/@value").Value + "|" + item.BillingCode;
                }
            }
        }

        static Func<string> CheckoutInSite(bool accountCodeMandatory) => new Checkout { AccountCodeMandatory = accountCodeMandatory, PageMode = "textbox" }.Make;

        /// <summary>
        /// A portal whose account code is typed (mandatory or not), a user with a saved address (town Leeds)
        /// and a basket item whose order has an empty delivery part and a delivery type part: "host|userName|itemId".
        /// In grid mode the portal has the accounts A-x and B-x (x from the user name) to pick from.
        /// </summary>
        [Serializable]
        class Checkout
        {
            public bool AccountCodeMandatory;
            public string PageMode;
            public string Make()
            {
                using (var context = new SkylineEntities())
                {
                    var portal = new Portal { PortalId = Guid.NewGuid(), PortalName = "Dl3" + Guid.NewGuid().ToString("N").Substring(0, 12), Culture = "en-GB", MembershipProviderName = "Database" };
                    var website = new Website { WebsiteId = Guid.NewGuid(), PortalId = portal.PortalId, Url = portal.PortalName.ToLower() + ".test" };
                    context.Portals.Add(portal);
                    context.Websites.Add(website);
                    foreach (var setting in new[] { "Portal.Timezone|Europe/London", "Pricing.Mode|Off", "Jdf.Template|<JDF/>", "accounts.accountpagemode|" + PageMode,
                        "accounts.accountcodemandatory|" + AccountCodeMandatory, "IncorrectAccountCodeMessage|Please give your account code" })
                        context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = setting.Split('|')[0], Value = setting.Split('|')[1] });
                    context.SaveChanges();
                    Global.GlobalWebsites = context.Websites.ToList();
                    Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);

                    string userName = "dl3" + Guid.NewGuid().ToString("N");
                    if (PageMode == "grid")
                        foreach (var code in new[] { "A-", "B-" })
                            context.Accounts.Add(new Zalrivex.Skyline.EntityFramework.Account { AccountId = Guid.NewGuid(), PortalId = portal.PortalId, AccountCode = code + userName.Substring(3, 6), Description = code + "name", Detail = code + "detail" });
                    Guid userId = UserManager.RegisterNewUser(context, "http://" + website.Url + "/", userName, "Secret-1", userName + "@localhost", out string error);
                    Assert.True(userId != Guid.Empty, error);
                    var user = UserManager.GetUser(userId);
                    UserManager.Update(userId, user.ApplicationName, userName, "<product><part type='delivery'><control type='textbox' name='Town' value='Leeds'/></part></product>", Guid.Empty);
                    var product = new Product { ProductId = Guid.NewGuid(), PortalId = portal.PortalId, Name = "Flyer", ProductXml = "<product/>" };
                    context.Products.Add(product);
                    context.SaveChanges();
                    string order = "<order><part type='delivery'><control type='textbox' name='Town' value=''/></part>" +
                        "<part type='DeliveryType'><control type='textbox' name='Service' value='Courier'/></part></order>";
                    string jdf = "<JDF ID='id_0' DescriptiveName='Flyer'><ResourcePool><Component ID='OutputComponent' DescriptiveName='flyer.pdf' ReaderPageCount='4'/></ResourcePool>" +
                        "<ResourceLinkPool><ComponentLink Amount='10'/></ResourceLinkPool></JDF>";
                    Guid itemId = BasketManager.AddItem(context, userId, Guid.Empty, product.ProductId, jdf, order, true, portal.PortalId, "flyer-" + userName, 4, false);
                    return website.Url + "|" + userName + "|" + itemId;
                }
            }
        }
    }
}
