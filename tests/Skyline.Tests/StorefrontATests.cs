using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;

namespace Skyline.Tests
{
    /// <summary>The storefront's checkout and account pages (007, 002, 004), driven as a browser does.</summary>
    [Collection("site")]
    public class StorefrontATests
    {
        readonly SiteFixture site;
        public StorefrontATests(SiteFixture site) { this.site = site; }

        // ---- basket (~/Basket.aspx) ----

        [Fact]
        public void BasketChangesAQuantityAndDeletesAnItem()
        {
            string[] hostUserItem = site.Host.Run(BasketWithOneItemInSite).Split('|');
            string host = hostUserItem[0], cookie = site.Host.SignIn(hostUserItem[1]), itemId = hostUserItem[2];

            var page = Licensed(() => site.Host.Send("GET", "Basket.aspx", "", host, null, cookie));
            System.IO.File.WriteAllText("/tmp/sfa2/page.html", page.Status + "\n" + page.Body);
            Assert.Contains("flyer-" + hostUserItem[1], page.Body);
            string row = Regex.Match(page.Body, "name=\"([^\"]*)quantityTextBox\"").Groups[1].Value;

            var changed = Licensed(() => site.Host.Post("Basket.aspx", Host.PostBack(page.Body, null,
                row + "quantityTextBox=7&" + row + "UxRecalculate.x=1&" + row + "UxRecalculate.y=1"), host, cookie));
            Assert.Equal(200, changed.Status);
            Assert.Equal(7, site.Host.Run(ItemQuantityInSite(itemId)));

            var deleted = Licensed(() => site.Host.Post("Basket.aspx", Host.PostBack(changed.Body, null,
                row + "btn1.x=1&" + row + "btn1.y=1"), host, cookie));
            Assert.Equal(200, deleted.Status);
            Assert.DoesNotContain("flyer-" + hostUserItem[1], deleted.Body);
            Assert.Equal(-1, site.Host.Run(ItemQuantityInSite(itemId)));
        }

        static Func<int> ItemQuantityInSite(string itemId) => new Quantity { ItemId = itemId }.Read;

        [Serializable]
        class Quantity
        {
            public string ItemId;
            public int Read()
            {
                using (var context = new SkylineEntities())
                {
                    Guid id = new Guid(ItemId);
                    if (!context.BasketItems.Any(bi => bi.ItemId == id)) return -1;
                }
                return BasketManager.GetBasketItem(new Guid(ItemId)).JdfDocumentQuantity;
            }
        }

        /// <summary>A portal user with a paper-copy item (10 copies) in the basket: "host|userName|itemId".</summary>
        static string BasketWithOneItemInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string userName = NewUser(context, website, out Guid userId);
                var product = new Product { ProductId = Guid.NewGuid(), PortalId = website.PortalId, Name = "Flyer", ProductXml = "<product/>" };
                context.Products.Add(product);
                context.SaveChanges();
                Guid itemId = BasketManager.AddItem(context, userId, Guid.Empty, product.ProductId, Jdf(10), "<order/>", true, website.PortalId, "flyer-" + userName, 4, false);
                return website.Url + "|" + userName + "|" + itemId;
            }
        }

        static string Jdf(int copies) =>
            "<JDF ID='id_0' DescriptiveName='Flyer'>" +
            "<ResourcePool><Component ID='OutputComponent' DescriptiveName='flyer.pdf' ReaderPageCount='4'/></ResourcePool>" +
            "<ResourceLinkPool><ComponentLink Amount='" + copies + "'/></ResourceLinkPool></JDF>";

        // ---- shared ----

        /// <summary>Sends requests past the licence check (a test's own call), then puts the check back.</summary>
        Response Licensed(Func<Response> request)
        {
            site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", true);
            try { return request(); }
            finally { site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", false); }
        }

        static string NewUser(SkylineEntities context, Website website, out Guid userId)
        {
            string userName = "sfa" + Guid.NewGuid().ToString("N");
            userId = UserManager.RegisterNewUser(context, "http://" + website.Url + "/", userName, "Secret-1", userName + "@localhost", out string error);
            Assert.True(userId != Guid.Empty, error);
            return userName;
        }

        /// <summary>A portal signing in through the database, with its own host name and the settings its pages read.</summary>
        static Website NewPortal(SkylineEntities context)
        {
            var portal = new Portal { PortalId = Guid.NewGuid(), PortalName = "Sfa" + Guid.NewGuid().ToString("N").Substring(0, 12), Culture = "en-GB", MembershipProviderName = "Database" };
            var website = new Website { WebsiteId = Guid.NewGuid(), PortalId = portal.PortalId, Url = portal.PortalName.ToLower() + ".test" };
            context.Portals.Add(portal);
            context.Websites.Add(website);
            context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Portal.Timezone", Value = "Europe/London" });
            context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Pricing.Mode", Value = "Off" });
            context.SaveChanges();
            Global.GlobalWebsites = context.Websites.ToList();
            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);
            return website;
        }
    }
}
