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
using Configuration = Zalrivex.Skyline.EntityFramework.Configuration;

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

        // ---- forgotten and reset password (~/Forgotpassword.aspx, ~/ResetPassword.aspx) ----

        [Fact]
        public void ForgottenPasswordMailsAResetLink()
        {
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');
            string host = hostAndUser[0], user = hostAndUser[1];

            var page = Licensed(() => site.Host.Get("Forgotpassword.aspx", "", host));
            string p = Regex.Match(page.Body, "name=\"([^\"]*)usernameTextBox\"").Groups[1].Value;
            var sent = Licensed(() => site.Host.Post("Forgotpassword.aspx", Host.PostBack(page.Body, null,
                p + "usernameTextBox=" + user + "&" + p + "ForgotPasswordButton=x"), host));

            Assert.Contains("An e-mail with a link to reset your password has been sent.", sent.Body);
            string mail = System.IO.Directory.GetFiles("/tmp/skyline-mail").Select(System.IO.File.ReadAllText).Single(m => m.Contains(user + "@localhost"));
            Assert.Contains("/ResetPassword.aspx?token=", mail.Replace("=\r\n", "").Replace("=3D", "="));
        }

        [Fact]
        public void UnknownUserGetsNoResetMail()
        {
            string host = site.Host.Run(PortalUserInSite).Split('|')[0], user = "nobody" + Guid.NewGuid().ToString("N");

            var page = Licensed(() => site.Host.Get("Forgotpassword.aspx", "", host));
            string p = Regex.Match(page.Body, "name=\"([^\"]*)usernameTextBox\"").Groups[1].Value;
            var sent = Licensed(() => site.Host.Post("Forgotpassword.aspx", Host.PostBack(page.Body, null,
                p + "usernameTextBox=" + user + "&" + p + "ForgotPasswordButton=x"), host));

            Assert.Contains("The username could not be found.", sent.Body);
            Assert.DoesNotContain("An e-mail with a link", sent.Body);
        }

        [Fact]
        public void ResetPasswordSetsTheNewPassword()
        {
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');
            string host = hostAndUser[0], user = hostAndUser[1];
            string query = "qZ0G9CUX=" + HttpUtility.UrlEncode(LicenseHelper.Encryption.Encrypt(user)) +
                "&3Xw6Xbrs=" + HttpUtility.UrlEncode(LicenseHelper.Encryption.Encrypt(DateTime.Now.ToString("yyyyMMddHHmm")));

            var page = Licensed(() => site.Host.Get("ResetPassword.aspx", query, host));
            string p = Regex.Match(page.Body, "name=\"([^\"]*)UxTextBoxPassword1\"").Groups[1].Value;
            var reset = Licensed(() => site.Host.Send("POST", "ResetPassword.aspx", query, host, Host.PostBack(page.Body, null,
                p + "UxTextBoxPassword1=Renewed-77&" + p + "UxButtonValidate=x"), null));

            Assert.Equal(302, reset.Status);
            Assert.Equal(302, Licensed(() => LogIn(host, user, "Renewed-77")).Status);
            Assert.Equal(200, Licensed(() => LogIn(host, user, "Secret-1")).Status);
        }

        Response LogIn(string host, string userName, string password)
        {
            var page = site.Host.Get("Login.aspx", host: host);
            return site.Host.Post("Login.aspx", Host.PostBack(page.Body, null, "ctl00$ContentPlaceHolder1$Login1$UserName=" + HttpUtility.UrlEncode(userName) +
                "&ctl00$ContentPlaceHolder1$Login1$Password=" + HttpUtility.UrlEncode(password) + "&ctl00$ContentPlaceHolder1$Login1$LoginButton=Log+in"), host);
        }

        /// <summary>A new portal with a user registered in it: "host|userName" (password Secret-1).</summary>
        static string PortalUserInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                ConfigurationManager.Update(website.PortalId, "127.0.0.1", "email.smtpserver");
                ConfigurationManager.Update(website.PortalId, "shop@example.com", "Email.FromAddress");
                return website.Url + "|" + NewUser(context, website, out Guid userId);
            }
        }

        // ---- sign out (~/SignOut.aspx) ----

        [Fact]
        public void SignOutLeadsToLogInWithoutDirectorySignIn()
        {
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');

            var r = Licensed(() => site.Host.Send("GET", "SignOut.aspx", "", hostAndUser[0], null, site.Host.SignIn(hostAndUser[1])));

            Assert.Equal(302, r.Status);
            Assert.Equal("/Login.aspx", r.Location);
        }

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
