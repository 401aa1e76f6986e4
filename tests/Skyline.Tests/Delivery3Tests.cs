/*
 * Drives the delivery page through the shared in-process host. Each test builds a signed-in
 * checkout in the site with CheckoutInSite and posts the page's Next button with a town, a
 * delivery service and an account code. It then reads the basket item back through BasketInSite to
 * see what was stored. Page requests run inside SiteRows.Licensed, and every posted field name is
 * built from a prefix read out of the served HTML at run time. The three tests cover a typed
 * account code, a mandatory code left blank, and grid mode, where the code comes from a ticked
 * row.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.EntityFramework;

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
            // The checkout comes back as "host|user|item". The user part is signed in to get the
            // cookie, and its six characters from index 3 vary the account code from one checkout
            // to the next.
            string[] made = site.Host.Run(CheckoutInSite(false)).Split('|');
            string host = made[0], cookie = site.Host.SignIn(made[1]), itemId = made[2];

            // Next always posts the service Post, which is why the expected basket text reads
            // York|Post|ACC-… after this call.
            var r = Next(host, cookie, "York", "ACC-" + made[1].Substring(3, 6));

            // A 302 means the page accepted the post and moved on. When it didn't, the response
            // body becomes the assertion message.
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

            // A 200 carrying the configured message means the page rendered again instead of
            // redirecting. The basket still holds an empty town, the Courier service it started
            // with and no billing code, so nothing was written.
            Assert.True(r.Status == 200, r.Body);
            Assert.Contains("Please give your account code", r.Body);
            Assert.Equal("|Courier|", site.Host.Run(BasketInSite(itemId)));
        }

        [Fact]
        public void GridModeTakesTheAccountCodeOfTheTickedRow()
        {
            string[] made = site.Host.Run(CheckoutInSite(false, "grid")).Split('|');
            // The grid lists this checkout's codes; "B-" plus the same six characters is the row
            // the test will tick.
            string host = made[0], cookie = site.Host.SignIn(made[1]), itemId = made[2], code = "B-" + made[1].Substring(3, 6);

            var r = SiteRows.Licensed(site, () =>
            {
                var page = site.Host.Send("GET", "Delivery3.aspx", "", host, null, cookie);
                // p is everything in the town field's name before deliveryPart$c0. Every other
                // field name is built by prefixing it the same way.
                string p = Regex.Match(page.Body, "name=\"([^\"]*)deliveryPart\\$c0\"").Groups[1].Value;
                // Picks out the one table row whose cell text is exactly the code. The (?!</tr>)
                // guards keep the match from running into the next row, and Singleline lets the
                // dot cross line breaks.
                string row = Regex.Match(page.Body, "<tr[^>]*>(?:(?!</tr>).)*>" + code + "<(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
                // The row's select-column checkbox. Posting it as =on ticks that row, and the page
                // takes the account code from it.
                string tick = Regex.Match(row, "name=\"([^\"]*S_ClientSelectColumn)\"").Groups[1].Value;
                Assert.True(page.Status == 200 && tick.Length > 0, page.Body);
                // No delivery type is posted here, so the service stays Courier, as the final
                // assertion expects. The nextButton .x/.y pair is how a click on an image button
                // arrives in a form post.
                return site.Host.Post("Delivery3.aspx", Host.PostBack(page.Body, null, p + "deliveryPart$c0=York&" + Uri.EscapeDataString(tick) + "=on&" +
                    p + "txtdate=2027-01-01&" + p + "nextButton.x=1&" + p + "nextButton.y=1"), host, cookie);
            });

            Assert.True(r.Status == 302, r.Body);

            // The stored billing code must be the ticked row's code, which proves grid mode read
            // the selection.
            Assert.Equal("York|Courier|" + code, site.Host.Run(BasketInSite(itemId)));
        }

        /// <summary>Opens the page, types the town, the service Post and the account code and presses Next; the response to that post.</summary>
        Response Next(string host, string cookie, string town, string accountCode)
        {
            // The page is loaded first so the postback carries its current hidden state and the
            // run-time prefix of its field names.
            return SiteRows.Licensed(site, () =>
            {
                var page = site.Host.Send("GET", "Delivery3.aspx", "", host, null, cookie);
                string p = Regex.Match(page.Body, "name=\"([^\"]*)deliveryPart\\$c0\"").Groups[1].Value;
                // Confirms textbox mode was rendered. Without UxAccountCodeTextBox the posted code
                // would match no control.
                Assert.True(page.Status == 200 && p.Length > 0 && page.Body.Contains("UxAccountCodeTextBox"), page.Body);
                // Town and code are joined in unencoded, so they must stay URL-safe text, as they
                // are in these tests. The fixed txtdate goes with every Next.
                return site.Host.Post("Delivery3.aspx", Host.PostBack(page.Body, null, p + "deliveryPart$c0=" + town + "&" + p + "deliveryTypePart$c0=Post&" + p + "UxAccountCodeTextBox=" + accountCode + "&" +
                    p + "txtdate=2027-01-01&" + p + "nextButton.x=1&" + p + "nextButton.y=1"), host, cookie);
            });
        }

        /// <summary>"town|delivery service|billing code" as the basket item holds them.</summary>
        static Func<string> BasketInSite(string itemId) => new Item { ItemId = itemId }.Read;

        /// <summary>
        /// Serializable because its Read method is handed to Host.Run as a delegate, and the object
        /// carries ItemId along with it.
        /// </summary>
        [Serializable]
        class Item
        {
            public string ItemId;
            public string Read()
            {
                using (var context = new SkylineEntities())
                {
                    // Single throws unless exactly one basket item has this id.
                    Guid id = new Guid(ItemId);
                    var item = context.BasketItems.Single(bi => bi.ItemId == id);
                    var xml = new System.Xml.XmlDocument();
                    xml.LoadXml(item.ProductXml);
                    // Reads the value attribute of the Town and Service controls from the product
                    // XML; the delivery type part matches in either capitalisation. A missing node
                    // makes .Value throw rather than yield an empty string.
                    return xml.SelectSingleNode("//part[@type='delivery']/control[@name='Town']/@value").Value + "|" +
                        xml.SelectSingleNode("//part[@type='DeliveryType' or @type='deliverytype']/control[@name='Service']/@value").Value + "|" + item.BillingCode;
                }
            }
        }

        /// <summary>A checkout (<see cref="CheckoutBasket"/>) whose portal takes the account code typed or picked from a grid, mandatory or not.</summary>
        static Func<string> CheckoutInSite(bool accountCodeMandatory, string pageMode = "textbox") => new CheckoutBasket { Settings = new[] { "accounts.accountpagemode|" + pageMode,
            "accounts.accountcodemandatory|" + accountCodeMandatory, "IncorrectAccountCodeMessage|Please give your account code" } }.Make;
    }
}
