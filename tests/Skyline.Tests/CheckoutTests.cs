/*
 * Drives the site over HTTP through site.Host, as a browser would: it signs a user in for a
 * cookie, GETs a page, finds control names in the HTML with regular expressions, and posts the
 * form back with Host.PostBack. Setup methods that run inside the site (the …InSite methods and
 * UploadShop) create portals, users, products and settings, and return "|"-joined strings that the
 * tests split. After the requests, results are read back through small [Serializable] reader
 * classes run by site.Host.Run, or through SQL in Core.Scalar. Every page request goes through
 * Licensed. Where a flow spans postbacks that need the same session, the ASP.NET_SessionId from
 * Set-Cookie is appended to the sign-in cookie.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using static Skyline.Tests.SiteRows;
using JdfHelper = Zalrivex.Skyline.EntityLayer.JdfHelper;
using Xpath = Zalrivex.Skyline.EntityLayer.Configuration.Xpath;

namespace Skyline.Tests
{
    /// <summary>
    /// The checkout's payment pages of 007 (card payment ~/Stripe.aspx against the Stripe stand-in, WPM
    /// ~/wpm.aspx and its return page ~/wpmresult.aspx), the choice of product (~/ChooseDocumentType.aspx)
    /// and of its options (~/ChooseOptions.aspx) for a document, and the WPM and PayPal setup controls of Admin/PaymentSetup.aspx.
    /// </summary>
    [Collection("site")]
    public class CheckoutTests
    {
        /// <summary>
        /// The fixture shared by the "site" collection, which gives the tests its Host.
        /// </summary>
        readonly SiteFixture site;
        public CheckoutTests(SiteFixture site) { this.site = site; }

        // ---- WPM (~/wpm.aspx, ~/wpmresult.aspx) ----

        [Fact]
        public void WpmPayPostsTheOrderToThePathwayAndTheResultPageConfirmsIt()
        {
            // The setup returns "host|user", so index 0 is the host name and index 1 the user to
            // sign in.
            string[] hostUser = site.Host.Run(WpmBasketInSite).Split('|');
            string host = hostUser[0], user = hostUser[1], cookie = site.Host.SignIn(user);

            // The GET must render the Pay button before a postback can press it.
            var page = Licensed(() => site.Host.Send("GET", "wpm.aspx", "", host, null, cookie));
            Assert.True(page.Status == 200, page.Body);
            Assert.Contains("value=\"Pay\"", page.Body);
            // The pay postback has to reuse the session this GET opened, so its session cookie is
            // added to the sign-in cookie.
            cookie += "; " + Regex.Match(page.Headers["Set-Cookie"], "ASP.NET_SessionId=[^;\\n]*").Value;
            // Captures the button's full posted name, which ends in UxButtonPay and carries the
            // page's naming prefix.
            string pay = Regex.Match(page.Body, "name=\"([^\"]*UxButtonPay)\"").Groups[1].Value;
            // The button's name with "=Pay" is what the page treats as a click on Pay.
            var posted = Licensed(() => site.Host.Post("wpm.aspx", Host.PostBack(page.Body, null, Uri.EscapeDataString(pay) + "=Pay"), host, cookie));

            // Read after the post, because the post is what creates the order.
            string orderNumber = site.Host.Run(new UserOrder { UserName = user }.Number);
            // The returned page holds a form aimed at the pathway URL from the WPM settings, and
            // it carries the order number.
            Assert.Contains("action=\"https://127.0.0.1/wpm/pathway\"", posted.Body);
            Assert.Contains(orderNumber, posted.Body);
            // Price 12.50, with the order both pending confirmation and awaiting payment, until
            // the result page runs.
            Assert.Equal("12.50|True|True", site.Host.Run(new UserOrder { UserName = user }.PriceAndState));

            var result = Licensed(() => site.Host.Send("GET", "wpmresult.aspx", "", host, null, cookie));
            Assert.True(result.Status == 200, result.Body);
            Assert.Contains(orderNumber, result.Body);
            // Only the two flags are checked: after the result page both must be False.
            Assert.EndsWith("|False|False", site.Host.Run(new UserOrder { UserName = user }.PriceAndState));
        }

        // ---- WPM setup (Admin/PaymentSetup.aspx, ~/Admin/PaymentProviderControls/Wpm.ascx) ----

        [Fact]
        public void WpmSettingsAreSavedEncryptedForThePortalFromPaymentSetup()
        {
            // The setup returns "host|admin user" for a portal set to pay by WPM but not yet
            // configured.
            string[] hostAndAdmin = site.Host.Run(PortalAdministratorPayingByWpmInSite).Split('|');
            string host = hostAndAdmin[0], cookie = site.Host.SignIn(hostAndAdmin[1]);

            var saved = Licensed(() => SaveWpmSetup(host, cookie));

            // A successful save redirects to the admin home page, so a 200 here would mean the
            // form came back with errors.
            Assert.True(saved.Status == 302, saved.Body);
            Assert.Equal("/Admin/Default.aspx", saved.Location);
            // The nine WPM values decrypted in key order, followed by checkout.payment and
            // Accounts.showAccountsScreen. The payment option typed as "opt" is stored as "OPT",
            // and saving turns the accounts screen off.
            Assert.Equal("11|22|33|s3cret|OPT|shop@example.com|https://shop.test/wpm/wpmdata.aspx|https://shop.test/wpmresult.aspx|https://shop.test/pathway|wpm|false",
                site.Host.Run(new PortalSettings { Host = host }.Wpm));
        }

        /// <summary>
        /// Loads the payment setup page, checks its link to the order statuses page, then posts
        /// every WPM field with Save.
        /// </summary>
        Response SaveWpmSetup(string host, string cookie)
        {
            var page = site.Host.Send("GET", "Admin/PaymentSetup.aspx", "", host, null, cookie);
            Assert.True(page.Status == 200, page.Body);
            // Captures the naming prefix up to and including "WpmProvider$", so each field's
            // posted name is that prefix plus its short id.
            string p = Regex.Match(page.Body, "name=\"([^\"]*WpmProvider\\$)UxClientId\"").Groups[1].Value;
            // An empty prefix means the WPM control was not rendered on the page.
            Assert.NotEqual("", p);
            // its link to the order statuses it asks to set up
            var statuses = site.Host.Send("GET", "Admin/" + Regex.Match(page.Body, "<a[^>]*href=\"([^\"]*)\"[^>]*>Order statuses</a>").Groups[1].Value, "", host, null, cookie);
            // The linked page must render and offer to create a status.
            Assert.True(statuses.Status == 200 && statuses.Body.Contains("Create new status"), statuses.Body);
            // Each "id=value" pair becomes escaped(prefix+id)=escaped(value). The value is taken
            // after the first '=', so a value containing '=' stays whole. For example,
            // "UxClientId=11" is posted as the prefix with "%24UxClientId" escaped, then "=11".
            string fields = string.Join("&", new[] { "UxClientId=11", "UxPathwayId=22", "UxDeptId=33", "UxSharedSecret=s3cret", "UxTextBoxPaymentOption=opt",
                "UxTextBoxFromEmail=shop@example.com", "UxTextBoxCallbackUrl=https://shop.test/wpm/wpmdata.aspx", "UxTextBoxRedirectbackUrl=https://shop.test/wpmresult.aspx",
                "UxTextBoxPathwayUrl=https://shop.test/pathway", "UxButtonSave=Save" }.Select(f => Uri.EscapeDataString(p + f.Split('=')[0]) + "=" + Uri.EscapeDataString(f.Substring(f.IndexOf('=') + 1))));
            // Posts back to the same page; the empty second argument to PostBack differs from the
            // null used by the other postbacks.
            return site.Host.Send("POST", "Admin/PaymentSetup.aspx", "", host, Host.PostBack(page.Body, "", fields), cookie);
        }

        /// <summary>An administrator of a new portal that prices by CostManager and takes payment by WPM, not yet set up: "host|user".</summary>
        static string PortalAdministratorPayingByWpmInSite()
        {
            using (var context = new SkylineEntities())
            {
                // Each "key|value" string becomes a setting of the new portal: CostManager
                // pricing, payment required, and payment by WPM.
                var website = NewPortal(context, "LookAndFeel.Language|en-GB", "Pricing.Mode|CostManager", "checkout.paymentrequired|true", "checkout.payment|wpm", "email.OneOrderPlacedEmailPerOrder|True");
                // The user is given the Administrator role, so it can open the admin pages.
                string userName = NewUser(context, website, out Guid userId, "Administrator");
                return website.Url + "|" + userName;
            }
        }

        /// <summary>The settings of a test's portal, by its host name.</summary>
        [Serializable]
        class PortalSettings
        {
            /// <summary>
            /// Compared with Website.Url to find the portal.
            /// </summary>
            public string Host;

            /// <summary>The WPM settings decrypted, then the payment and whether the accounts screen shows, "|"-separated.</summary>
            public string Wpm()
            {
                using (var context = new SkylineEntities())
                {
                    Guid portalId = context.Websites.Single(w => w.Url == Host).PortalId;
                    // A missing or empty setting yields "" instead of being passed to Decrypt, so
                    // unset keys show as empty fields.
                    Func<string, string> decrypted = key => { string v = ConfigHelper.GetConfigString(key, portalId, context); return string.IsNullOrEmpty(v) ? "" : LicenseHelper.Encryption.Decrypt(v); };
                    // The keys are stored as "wpm." plus the short name; the last two settings are
                    // read without decryption.
                    return string.Join("|", new[] { "clientId", "pathwayId", "deptId", "sharedSecret", "paymentOption", "fromEmail", "callbackUrl", "redirectUrl", "pathwayUrl" }.Select(k => decrypted("wpm." + k)))
                        + "|" + ConfigHelper.GetConfigString("checkout.payment", portalId, context) + "|" + ConfigHelper.GetConfigString("Accounts.showAccountsScreen", portalId, context);
                }
            }
        }

        // ---- product for a document (~/ChooseDocumentType.aspx) ----

        [Fact]
        public void PaperOrderWithTheOnlyProductGoesStraightToItsOptions()
        {
            // The setup returns "host|userName|productId".
            string[] hostUserProduct = site.Host.Run(ShopInSite).Split('|');

            // The query asks for a paper order (pc=y) named Paper with 3 pages.
            var page = Licensed(() => site.Host.Send("GET", "ChooseDocumentType.aspx", "pc=y&n=Paper&pg=3", hostUserProduct[0], null, site.Host.SignIn(hostUserProduct[1])));

            Assert.Equal(302, page.Status);
            // With only one product on offer, the page skips the choice and redirects to that
            // product's options, carrying n and pg along with returnlibrary=1 and an empty did.
            Assert.Equal("/ChooseOptions.aspx?pid=" + hostUserProduct[2] + "&n=Paper&pg=3&returnlibrary=1&did=", page.Location);
        }

        [Fact]
        public void NewPortalsOrderPageSaysOrderingIsNotSetUp()
        {
            // The returned name is both the portal's host prefix (name + ".example") and the stem
            // of its admin user (name + "admin").
            string name = AdminATests.PortalFromThePortalsPage(site);

            var page = Licensed(() => site.Host.Send("GET", "ChooseDocumentType.aspx", "pc=y&n=Paper&pg=3", name + ".example", null, site.Host.SignIn(name + "admin")));

            Assert.True(page.Status == 200, page.Body);
            // A portal made on the Portals page, before any product is added, shows this message
            // instead of a product list.
            Assert.Contains("Ordering is not set up on this portal yet", page.Body);
        }

        /// <summary>A portal offering one product, with a delivery template selected, and a user: "host|userName|productId".</summary>
        static string ShopInSite()
        {
            using (var context = new SkylineEntities())
            {
                // A portal with its default settings and no products yet.
                var website = NewPortal(context);
                string userName = NewUser(context, website, out Guid userId);
                var product = new Product { ProductId = Guid.NewGuid(), PortalId = website.PortalId, Name = "Poster", ProductXml = "<product/>" };
                context.Products.Add(product);
                // Order 1 makes the Poster the portal's first and only product.
                context.PortalProducts.Add(new PortalProduct { PortalProductId = Guid.NewGuid(), PortalId = website.PortalId, ProductId = product.ProductId, Order = 1 });
                context.SaveChanges();
                // The template name is "Tpl" plus 10 hex characters; it is added and selected for
                // the portal in one step.
                DeliveryTemplateManager.Select(DeliveryTemplateManager.Add("Tpl" + Guid.NewGuid().ToString("N").Substring(0, 10), "address", "<product/>", website.PortalId), website.PortalId);
                return website.Url + "|" + userName + "|" + product.ProductId;
            }
        }

        // ---- options for a product (~/ChooseOptions.aspx, with the Product user control) ----

        [Fact]
        public void ChosenOptionsPutThePaperOrderInTheBasketWithItsAdditionalField()
        {
            // The setup returns "host|userName|productId" for the product with the colour option.
            string[] o = site.Host.Run(OptionsShopInSite).Split('|');

            // Picks "Colour" over the preselected "Mono" and orders 5 copies.
            var r = ChooseOptions(o, "Colour", "5");

            Assert.True(r.Status == 302, r.Body);
            Assert.Equal("/basket.aspx", r.Location);
            // A paper line (True), with the JDF Media colour set to Colour, amount 5, and the
            // additional field stored as Reference=PO-42.
            Assert.Equal("True|Colour|5|Reference=PO-42", site.Host.Run(new BasketLine { UserName = o[1] }.Read));
        }

        /// <summary>Opens the options of the paper order that ChooseDocumentType sends on, picks the colour, types the additional field and the quantity, and clicks Next.</summary>
        Response ChooseOptions(string[] hostUserProduct, string colour, string quantity)
        {
            // The same query that ChooseDocumentType redirects to for a paper order of 3 pages.
            string query = "pid=" + hostUserProduct[2] + "&n=Paper&pg=3&returnlibrary=1&did=";
            return Licensed(() =>
            {
                string cookie = site.Host.SignIn(hostUserProduct[1]);
                var page = site.Host.Send("GET", "ChooseOptions.aspx", query, hostUserProduct[0], null, cookie);
                Assert.True(page.Status == 200, page.Body);
                Assert.Contains("Poster options", page.Body);
                // Finds the full posted name that ends in "$" plus the given id and escapes it;
                // the ids passed in are regex fragments, hence "productParts\\$c0".
                Func<string, string> name = id => Uri.EscapeDataString(Regex.Match(page.Body, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value);
                // c0 is the product's first control, the colour dropdown; AdditionalField31 is the
                // field whose ControlId is 31.
                string fields = name("productParts\\$c0") + "=" + colour + "&" + name("AdditionalField31") + "=PO-42&" + name("NumberOfCopies") + "=" + quantity + "&" + name("nextButton") + "=Next";
                return site.Host.Send("POST", "ChooseOptions.aspx", query, hostUserProduct[0], Host.PostBack(page.Body, null, fields), cookie);
            });
        }

        /// <summary>
        /// A portal with a product whose colour option writes into the JDF, an additional text field
        /// (control 31) assigned to it, and a user: "host|userName|productId".
        /// </summary>
        static string OptionsShopInSite()
        {
            using (var context = new SkylineEntities())
            {
                // AdditionalFields.Visible is set to true so the options page shows the Reference
                // field.
                var website = NewPortal(context, "AdditionalFields.Visible|true");
                // Each option writes its value into Media/@Colour in the JDF, and "Mono" starts
                // selected, so a stored "Colour" proves the posted choice took effect.
                var product = new Product { ProductId = Guid.NewGuid(), PortalId = website.PortalId, Name = "Poster options", ProductXml =
                    "<product><part type='Text'><control type='dropdown' name='Colour'><options>" +
                    "<option value='Colour'><write select='/JDF/ResourcePool/Media/@Colour' value='Colour'/></option>" +
                    "<option value='Mono' selected='true'><write select='/JDF/ResourcePool/Media/@Colour' value='Mono'/></option></options></control></part></product>" };
                context.Products.Add(product);
                // ControlId 31 determines the posted name "AdditionalField31".
                var field = new AdditionalField { AdditionalFieldId = Guid.NewGuid(), PortalId = website.PortalId, ControlType = "textbox", ControlId = 31, Label = "Reference" };
                context.AdditionalFields.Add(field);
                // The assignment ties the field to this product on this portal, with its label and
                // display position.
                context.AdditionalFieldAssignments.Add(new AdditionalFieldAssignment { AssignmentID = Guid.NewGuid(), PortalId = website.PortalId, ProductId = product.ProductId, AdditionalFieldId = field.AdditionalFieldId, Label = "Reference", DisplayOrder = 1 });
                context.SaveChanges();
                string userName = NewUser(context, website, out Guid userId);
                return website.Url + "|" + userName + "|" + product.ProductId;
            }
        }

        /// <summary>The user's basket line: "paper copies|JDF colour|JDF amount|additional field=value", or "".</summary>
        [Serializable]
        class BasketLine
        {
            public string UserName;

            public string Read()
            {
                using (var context = new SkylineEntities())
                {
                    // The user must exist; Single throws otherwise.
                    Guid userId = context.Users.Single(u => u.UserName == UserName).UserId;
                    // At most one basket and one item are expected; either missing gives "".
                    var basket = context.Baskets.SingleOrDefault(b => b.UserId == userId);
                    var item = basket == null ? null : context.BasketItems.SingleOrDefault(i => i.BasketId == basket.BasketId);
                    if (item == null) return "";
                    var jdf = System.Xml.Linq.XDocument.Parse(item.Jdf);
                    // The field rows are fetched first and formatted as "name=value" in memory,
                    // then joined with ",".
                    var fields = context.BasketItemAdditionalFields.Where(f => f.BasketId == item.ItemId).ToList().Select(f => f.AdditionalFieldName + "=" + f.AdditionalFieldValue);
                    // Reads the Media colour and the ComponentLink Amount from the line's JDF.
                    return item.PaperCopies + "|" + jdf.Descendants("Media").Single().Attribute("Colour").Value + "|"
                        + jdf.Descendants("ComponentLink").Single().Attribute("Amount").Value + "|" + string.Join(",", fields);
                }
            }
        }

        // ---- an uploaded PDF ordered on a portal made on Admin -> Portals, from the seeded job ticket template ----

        [Fact]
        public void UploadedPdfOrderKeepsItsNamePagesCopiesAndRequiredDateInItsJobTicket()
        {
            // Uses the default shop setup; only the user and the basket page are needed.
            var (_, user, _, basket) = OrderUploadedPdf(s => s.Open);

            // The basket shows the uploaded document under its label "Leaflet".
            Assert.True(basket.Status == 200 && basket.Body.Contains("documentLabel\">Leaflet<"), basket.Body);
            // The job ticket holds the document name, 3 pages, 4 copies and the required date
            // typed on the options page.
            Assert.Equal("Leaflet|3|4|2027-01-15", site.Host.Run(new BasketTicket { UserName = user }.Read));
        }

        [Fact]
        public void ReferenceTypedForAnUploadedPdfIsFilledInWhenItsOptionsAreOpenedAgain()
        {
            // A fresh portal made on the Portals page; its host is the returned name plus
            // ".example".
            string host = SiteTestBase.PortalFromThePortalsPage(site) + ".example";
            // Adds the Reference field (ControlId 31) to the Leaflet's options.
            site.Host.Run(new UploadShop { Host = host }.OpenWithAReference);
            // Orders the upload with PO-42 typed in and keeps the options page's query.
            var (_, cookie, query) = OrderAsNewVisitor(host, "PO-42");

            var again = Licensed(() => site.Host.Send("GET", "ChooseOptions.aspx", query, host, null, cookie));

            // Reopening the same options query must pre-fill the field's value attribute with
            // PO-42.
            Assert.Matches("value=\"PO-42\" name=\"[^\"]*AdditionalField31\"", again.Body);
        }

        [Fact]
        public void PriceManagerBasketPricesAnUploadedPdfByItsPagesAndCardPaymentTakesIt()
        {
            // Price Manager charges 1.00 a page with 20% tax and takes payment by card.
            var (host, user, cookie, basket) = OrderUploadedPdf(s => s.OpenPricedByPages);

            Assert.True(basket.Status == 200, basket.Body);
            Assert.Contains(">14.40<", basket.Body); // 1.00 a page: 3 pages, 4 copies, 20% tax
            // The Basket, Delivery and Stripe pages must share one session, so its cookie is
            // added.
            cookie += "; " + Regex.Match(basket.Headers["Set-Cookie"], "ASP.NET_SessionId=[^;\\n]*").Value;
            var (next, delivery, card) = Licensed(() =>
            {
                // The Next control is an image button, so the click is posted as its .x and .y
                // coordinates.
                var n = site.Host.Post("Basket.aspx", Host.PostBack(basket.Body, null, "ctl00$ContentPlaceHolder1$nextButton.x=1&ctl00$ContentPlaceHolder1$nextButton.y=1"), host, cookie);
                // The delivery page and the card page are then fetched with the same cookie.
                return (n, site.Host.Send("GET", "Delivery.aspx", "", host, null, cookie), site.Host.Send("GET", "Stripe.aspx", "", host, null, cookie));
            });

            Assert.Equal("/Delivery.aspx", next.Location);
            Assert.True(delivery.Status == 200, delivery.Body);
            Assert.True(card.Status == 200, card.Status + " " + card.Location + card.Body);
            // The card page embeds a checkout session id: "cs_" followed by 32 hex digits.
            Assert.Matches("name=\"[^\"]*hidSessionId\" value=\"cs_[0-9a-f]{32}\"", card.Body);
        }

        [Fact]
        public void CostManagerConfirmationShowsTheLineAtItsBasketPrice()
        {
            // The CostManager shop, with the Leaflet fixed at 1.15 a copy.
            var (host, _, cookie, basket) = OrderUploadedPdf(s => s.OpenPricedByCostManager);
            Assert.Contains(">4.60<", basket.Body); // 1.15 a copy, 4 copies
            cookie += "; " + Regex.Match(basket.Headers["Set-Cookie"], "ASP.NET_SessionId=[^;\\n]*").Value;

            var page = Licensed(() =>
            {
                Assert.Equal("/Delivery.aspx", site.Host.Post("Basket.aspx", Host.PostBack(basket.Body, null, "ctl00$ContentPlaceHolder1$nextButton.x=1&ctl00$ContentPlaceHolder1$nextButton.y=1"), host, cookie).Location);
                var delivery = site.Host.Send("GET", "Delivery.aspx", "", host, null, cookie);
                // Finds the delivery town field's posted name; the Next button shares its prefix,
                // so its name is made by replacing the last part.
                string town = Regex.Match(delivery.Body, "name=\"([^\"]*deliveryPart\\$c0)\"").Groups[1].Value, next = town.Replace("deliveryPart$c0", "nextButton");
                // Typing York for the town and clicking Next leads to the confirmation page.
                Assert.Equal("/Confirmation.aspx", site.Host.Post("Delivery.aspx", Host.PostBack(delivery.Body, null, town + "=York&" + next + ".x=1&" + next + ".y=1"), host, cookie).Location);
                return site.Host.Send("GET", "Confirmation.aspx", "", host, null, cookie);
            });

            // The confirmation shows the same 4.60 as the basket.
            Assert.Contains("PriceLabel\">4.60<", page.Body);
        }

        [Fact]
        public void PricingALineWhoseProductLostAFieldKeepsAnotherVisitorsValueOfIt()
        {
            // The shop asks for the Reference, and CostManager prices the Leaflet together with
            // its additional fields.
            string host = SiteTestBase.PortalFromThePortalsPage(site) + ".example";
            string portal = site.Host.Run(new UploadShop { Host = host }.OpenPricedByCostManagerWithAReference);
            // The first visitor's order with PO-1 is the one that must survive.
            var (other, _, _) = OrderAsNewVisitor(host, "PO-1");
            var (_, cookie, _) = OrderAsNewVisitor(host, "PO-2");
            // Removes every field assignment of the portal, matching the Guid as text, so the
            // Leaflet no longer has the field when the second visitor's basket is priced.
            Core.Scalar("DELETE FROM \"AdditionalFieldAssignment\" WHERE \"PortalId\"::text = @p0", portal); // the Leaflet no longer asks the reference

            var basket = Licensed(() => site.Host.Send("GET", "basket.aspx", "", host, null, cookie));
            // The basket is loaded a second time, with the field already gone.
            Licensed(() => site.Host.Send("GET", "basket.aspx", "", host, null, cookie));

            Assert.True(basket.Status == 200, basket.Body);
            // Follows the user to the document they uploaded and then to its field value, which
            // must still be PO-1.
            Assert.Equal("PO-1", Core.Scalar("SELECT f.\"AdditionalFieldValue\" FROM \"DocumentAdditionalField\" f JOIN \"Document\" d ON d.\"DocumentId\" = f.\"DocumentId\" "
                + "JOIN \"User\" u ON u.\"UserId\" = d.\"UploadedBy\" WHERE u.\"UserName\" = @p0", other));
        }

        [Fact]
        public void CancellingOnTheConfirmationPageEmptiesTheBasket()
        {
            // Starts from a CostManager basket, so the flow passes through Delivery to
            // Confirmation.
            var (host, user, cookie, basket) = OrderUploadedPdf(s => s.OpenPricedByCostManager);
            cookie += "; " + Regex.Match(basket.Headers["Set-Cookie"], "ASP.NET_SessionId=[^;\\n]*").Value;

            var cancelled = Licensed(() =>
            {
                Assert.Equal("/Delivery.aspx", site.Host.Post("Basket.aspx", Host.PostBack(basket.Body, null, "ctl00$ContentPlaceHolder1$nextButton.x=1&ctl00$ContentPlaceHolder1$nextButton.y=1"), host, cookie).Location);
                var delivery = site.Host.Send("GET", "Delivery.aspx", "", host, null, cookie);
                string town = Regex.Match(delivery.Body, "name=\"([^\"]*deliveryPart\\$c0)\"").Groups[1].Value, next = town.Replace("deliveryPart$c0", "nextButton");
                Assert.Equal("/Confirmation.aspx", site.Host.Post("Delivery.aspx", Host.PostBack(delivery.Body, null, town + "=York&" + next + ".x=1&" + next + ".y=1"), host, cookie).Location);
                var page = site.Host.Send("GET", "Confirmation.aspx", "", host, null, cookie);
                // The second argument to PostBack names the event target, which is the cancel link
                // on the confirmation page.
                return site.Host.Post("Confirmation.aspx", Host.PostBack(page.Body, "ctl00$ContentPlaceHolder1$CancelOrderLink"), host, cookie);
            });

            // Cancelling returns the visitor to the home page.
            Assert.Equal("/Default.aspx", cancelled.Location);
            // count(*) is cast to text so Core.Scalar can compare it with the string "0".
            Assert.Equal("0", Core.Scalar("SELECT count(*)::text FROM \"BasketItem\" i JOIN \"Basket\" b ON b.\"BasketId\" = i.\"BasketId\" JOIN \"User\" u ON u.\"UserId\" = b.\"UserId\" WHERE u.\"UserName\" = @p0", user));
        }

        [Fact]
        public void OrderPagesThumbnailOpensThePreviewOfTheUploadedDocumentsFirstPage()
        {
            // The user name is "s" plus 12 hex characters; the sign-in cookie is made before the
            // user registers.
            string host = SiteTestBase.PortalFromThePortalsPage(site) + ".example", user = "s" + Guid.NewGuid().ToString("N").Substring(0, 12), cookie = site.Host.SignIn(user);
            // With a Poster beside the Leaflet there are two products, so ChooseDocumentType shows
            // tiles instead of redirecting.
            site.Host.Run(new UploadShop { Host = host }.OpenWithAPoster);
            Licensed(() =>
            {
                Assert.Equal(302, Register(site, host, user).Status);
                Upload(site, host, cookie, "Leaflet.pdf", "application/pdf", ServiceTests.AsciiPdf(3));
                // The library's link may have its & HTML-encoded; group 1 is the query and group 2
                // the document id.
                var order = Regex.Match(site.Host.Send("GET", "Libraries.aspx", "", host, null, cookie).Body, "ChooseDocumentType\\.aspx\\?(did=([0-9a-f-]{36})&(amp;)?pg=3)").Groups;
                string id = order[2].Value, query = order[1].Value.Replace("&amp;", "&");
                var types = site.Host.Send("GET", "ChooseDocumentType.aspx", query, host, null, cookie);
                // Takes the first product tile's image button.
                string product = Uri.EscapeDataString(Regex.Match(types.Body, "name=\"([^\"]*imgProductImg)\"").Groups[1].Value);
                // Clicking the tile at its coordinates redirects to that product's options page.
                string options = site.Host.Send("POST", "ChooseDocumentType.aspx", query, host, Host.PostBack(types.Body, null, product + ".x=1&" + product + ".y=1"), cookie).Location;
                Assert.StartsWith("/ChooseOptions.aspx?", options);
                // Both the product choice page and the options page must offer the preview.
                foreach (var page in new[] { types, site.Host.Send("GET", "ChooseOptions.aspx", options.Substring(options.IndexOf('?') + 1), host, null, cookie) })
                {
                    // The quotes around the id are HTML-encoded as &#39; in the rendered onclick.
                    Assert.True(page.Status == 200 && page.Body.Contains("onclick=\"ShowPreview(&#39;" + id + "&#39;)\""), page.Body);
                    // Extracts the page path and the query prefix from the ShowPreview function,
                    // which appends the id to the URL it opens.
                    var target = Regex.Match(page.Body, "function ShowPreview\\(id\\) \\{ window\\.open\\('([^'?]*)\\?([^']*)' \\+ id\\); \\}").Groups;
                    var preview = site.Host.Send("GET", target[1].Value, target[2].Value + id, host, null, cookie);
                    // The preview page loads page 1's thumbnail, type 1, of the uploaded document.
                    Assert.True(preview.Status == 200 && preview.Body.Contains("ChangeImage('Thumbnail.aspx?docid=" + id + "&page=1&type=1')"), preview.Body);
                    // Split(';') drops any parameters after the media type.
                    Assert.Equal("image/jpeg", site.Host.Send("GET", "Thumbnail.aspx", "docid=" + id + "&page=1&type=1", host, null, cookie).Headers["Content-Type"].Split(';')[0]);
                }
                // Licensed needs a value to return, so 0 is returned.
                return 0;
            });
        }

        /// <summary>
        /// A visitor registers on a portal made on Admin -> Portals (its shop opened as the test asks), uploads a
        /// three-page PDF, orders 4 copies of it required by 2027-01-15 from its library tile, and lands on the basket.
        /// </summary>
        (string host, string user, string cookie, Response basket) OrderUploadedPdf(Func<UploadShop, Func<string>> open)
        {
            string host = SiteTestBase.PortalFromThePortalsPage(site) + ".example";
            var shop = new UploadShop { Host = host };
            // open picks which UploadShop setup runs, for example s => s.Open, and Run executes it
            // inside the site.
            site.Host.Run(open(shop));
            // null means no reference is typed.
            var (user, cookie, _) = OrderAsNewVisitor(host, null);
            // The basket page is returned so the tests can read its prices and session cookie.
            return (host, user, cookie, Licensed(() => site.Host.Send("GET", "basket.aspx", "", host, null, cookie)));
        }

        /// <summary>
        /// A new visitor registers on the shop, uploads a three-page PDF and orders 4 copies of it required by 2027-01-15 from its
        /// library tile, typing the reference where one is given: (user, cookie, the query of the options page).
        /// </summary>
        (string user, string cookie, string query) OrderAsNewVisitor(string host, string reference)
        {
            // Signs in before registering; the same cookie is used for every later request.
            string user = "s" + Guid.NewGuid().ToString("N").Substring(0, 12), cookie = site.Host.SignIn(user);
            return (user, cookie, Licensed(() =>
            {
                Assert.Equal(302, Register(site, host, user).Status);
                Upload(site, host, cookie, "Leaflet.pdf", "application/pdf", ServiceTests.AsciiPdf(3));
                var library = site.Host.Send("GET", "Libraries.aspx", "", host, null, cookie);
                // The library tile's link to ChooseDocumentType carries the document id and pg=3;
                // "&amp;" is decoded back to "&".
                string order = Regex.Match(library.Body, "ChooseDocumentType\\.aspx\\?(did=[0-9a-f-]{36}&(amp;)?pg=3)").Groups[1].Value.Replace("&amp;", "&");
                // The shop sells a single product here, so this GET redirects straight to its
                // options.
                string options = site.Host.Send("GET", "ChooseDocumentType.aspx", order, host, null, cookie).Location;
                Assert.StartsWith("/ChooseOptions.aspx?", options);
                string query = options.Substring(options.IndexOf('?') + 1);
                var page = site.Host.Send("GET", "ChooseOptions.aspx", query, host, null, cookie);
                Func<string, string> name = id => Uri.EscapeDataString(Regex.Match(page.Body, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value);
                // c0 is the Leaflet's "Required by" textbox. The reference is posted only when one
                // is given, and NumberOfCopies is 4.
                string fields = name("productParts\\$c0") + "=2027-01-15&" + (reference == null ? "" : name("AdditionalField31") + "=" + reference + "&") + name("NumberOfCopies") + "=4&" + name("nextButton") + "=Next";
                Assert.Equal("/basket.aspx", site.Host.Send("POST", "ChooseOptions.aspx", query, host, Host.PostBack(page.Body, null, fields), cookie).Location);
                return query;
            }));
        }

        /// <summary>
        /// The shop of a portal made on Admin -> Portals, on its seeded settings: open for registration, selling one product whose
        /// options ask the date the print is required by, with a delivery template selected that asks for the town.
        /// </summary>
        [Serializable]
        internal class UploadShop
        {
            /// <summary>
            /// Compared with Website.Url to find the portal.
            /// </summary>
            public string Host;

            public string Open() => OpenWith();

            /// <summary>The shop priced by Price Manager (1.00 a page, 20% tax) and paid by card.</summary>
            public string OpenPricedByPages()
            {
                // Card payment needs both Stripe keys, stored encrypted like the other secrets.
                Guid portalId = new Guid(OpenWith("Pricing.Mode|PriceManager", "Ordering.ShowPrice|True", "checkout.paymentrequired|true", "checkout.payment|stripe",
                    "stripe.secretKey|" + LicenseHelper.Encryption.Encrypt("sk_test_1"), "stripe.publicKey|" + LicenseHelper.Encryption.Encrypt("pk_test_2")));
                // The price formula returns the JDF page count, which makes it 1.00 a page. For
                // example, 3 pages × 4 copies = 12.00, and 20% tax makes 14.40.
                PricingManager.AddNewPricePart("productprice", OrderTests.Formula("productprice", "<return displaytext='return'/><jdf name='jdfnumberofpages' displaytext='Pages'/>"), null, portalId);
                // The tax rate part returns a fixed 20.
                PricingManager.AddNewPricePart("producttaxrate", OrderTests.Formula("producttaxrate", "<return displaytext='return'/>" + OrderTests.Number("20")), null, portalId);
                return portalId.ToString();
            }

            /// <summary>The shop priced by CostManager at a fixed 1.15 a copy, showing its prices.</summary>
            public string OpenPricedByCostManager()
            {
                Guid portalId = new Guid(OpenWith("Pricing.Mode|CostManager", "Ordering.ShowPrice|True"));
                using (var context = new SkylineEntities())
                {
                    // FixedPrice with PriceEach 1.15 gives 4 copies × 1.15 = 4.60.
                    context.PricingProducts.Add(new PricingProduct { PricingProductId = Guid.NewGuid(), ProductId = context.Products.Single(p => p.PortalId == portalId && p.Name == "Leaflet").ProductId, FixedPrice = true, PriceEach = 1.15m });
                    context.SaveChanges();
                }
                return portalId.ToString();
            }

            /// <summary>The shop asking a Reference (additional text field 31) on the Leaflet's options.</summary>
            public string OpenWithAReference() => Reference(OpenWith("AdditionalFields.Visible|true"));

            /// <summary>The shop asking the Reference, with CostManager calculating the Leaflet's price and its additional fields' prices.</summary>
            public string OpenPricedByCostManagerWithAReference()
            {
                // Turns on field pricing along with visible fields, then adds the Reference.
                Guid portalId = new Guid(Reference(OpenWith("Pricing.Mode|CostManager", "AdditionalFields.Visible|true", "AdditionalFields.Pricing|true")));
                using (var context = new SkylineEntities())
                {
                    // CalculatedPrice lets CostManager work out the Leaflet's price.
                    context.PricingProducts.Add(new PricingProduct { PricingProductId = Guid.NewGuid(), ProductId = context.Products.Single(p => p.PortalId == portalId && p.Name == "Leaflet").ProductId, CalculatedPrice = true });
                    context.SaveChanges();
                }
                return portalId.ToString();
            }

            /// <summary>
            /// Adds field 31 assigned to the Leaflet and returns its argument, so it can wrap
            /// OpenWith.
            /// </summary>
            string Reference(string portal)
            {
                Guid portalId = new Guid(portal);
                using (var context = new SkylineEntities())
                {
                    var field = new AdditionalField { AdditionalFieldId = Guid.NewGuid(), PortalId = portalId, ControlType = "textbox", ControlId = 31, Label = "Reference" };
                    context.AdditionalFields.Add(field);
                    context.AdditionalFieldAssignments.Add(new AdditionalFieldAssignment { AssignmentID = Guid.NewGuid(), PortalId = portalId, AdditionalFieldId = field.AdditionalFieldId,
                        ProductId = context.Products.Single(p => p.PortalId == portalId && p.Name == "Leaflet").ProductId, Label = "Reference", DisplayOrder = 1 });
                    context.SaveChanges();
                }
                return portal;
            }

            /// <summary>The shop selling a Poster beside the Leaflet.</summary>
            public string OpenWithAPoster()
            {
                Guid portalId = new Guid(OpenWith());
                using (var context = new SkylineEntities())
                {
                    var product = new Product { ProductId = Guid.NewGuid(), PortalId = portalId, Name = "Poster", ProductXml = "<product/>" };
                    context.Products.Add(product);
                    // Order 2 places the Poster after the Leaflet, which got order 1.
                    context.PortalProducts.Add(new PortalProduct { PortalProductId = Guid.NewGuid(), PortalId = portalId, ProductId = product.ProductId, Order = 2 });
                    context.SaveChanges();
                }
                return portalId.ToString();
            }

            /// <summary>
            /// Applies the given "key|value" settings, always opens registration, adds the Leaflet
            /// and a selected Town delivery template, and returns the portal id as text.
            /// </summary>
            string OpenWith(params string[] settings)
            {
                using (var context = new SkylineEntities())
                {
                    Guid portalId = context.Websites.Single(w => w.Url == Host).PortalId;
                    // Each setting's value is the text after the first '|', and its key is the
                    // text before it.
                    foreach (string setting in settings.Concat(new[] { "Registration.ShowRegisterNewUserlink|True" }))
                        ConfigurationManager.Update(portalId, setting.Substring(setting.IndexOf('|') + 1), setting.Split('|')[0]);
                    // The Leaflet's single textbox writes its value into the JDF's DeliveryIntent
                    // required date.
                    var product = new Product { ProductId = Guid.NewGuid(), PortalId = portalId, Name = "Leaflet", ProductXml =
                        "<product><part type='Text'><control type='textbox' name='Required by'><write select=\"//DeliveryIntent[@ID='id_2']/Required/@Preferred\"/></control></part></product>" };
                    context.Products.Add(product);
                    context.PortalProducts.Add(new PortalProduct { PortalProductId = Guid.NewGuid(), PortalId = portalId, ProductId = product.ProductId, Order = 1 });
                    context.SaveChanges();
                    // The delivery template has a single Town textbox, which the checkout tests
                    // fill with York.
                    DeliveryTemplateManager.Select(DeliveryTemplateManager.Add("Address", "town", "<product><part type='delivery'><control type='textbox' name='Town' value=''/></part></product>", portalId), portalId);
                    // Reloads the global configuration, so values read through it reflect the
                    // settings just written.
                    Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);
                    return portalId.ToString();
                }
            }
        }

        /// <summary>"document name|pages|copies|required date" in the job ticket of the user's basket line.</summary>
        [Serializable]
        class BasketTicket
        {
            public string UserName;

            public string Read()
            {
                using (var context = new SkylineEntities())
                {
                    // The user must have exactly one basket line; Single throws otherwise.
                    string jdf = BasketManager.GetBasket(context.Users.Single(u => u.UserName == UserName).UserId, context).Single().Jdf;
                    // Reads the four values from the line's JDF, in the order the tests expect.
                    return string.Join("|", new[] { Xpath.DocumentName, Xpath.NumberOfPages, Xpath.DocumentQuantity, Xpath.DateRequired }.Select(path => JdfHelper.GetJdfValue(path, jdf)));
                }
            }
        }

        // ---- shared ----

        T Licensed<T>(Func<T> request) => SiteRows.Licensed(site, request);

        /// <summary>A portal taking payment by WPM with its settings, a user and one item in the basket at 12.50: "host|userName".</summary>
        static string WpmBasketInSite()
        {
            // The nine WPM settings, each stored as "wpm." plus the key, with the value encrypted.
            var settings = new[] { "clientId|11", "pathwayId|22", "deptId|33", "sharedSecret|s3cret", "paymentOption|1", "fromEmail|shop@example.com",
                "callbackUrl|https://127.0.0.1/wpm/wpmdata.aspx", "redirectUrl|https://127.0.0.1/wpmresult.aspx", "pathwayUrl|https://127.0.0.1/wpm/pathway" }
                .Select(wpm => "wpm." + wpm.Split('|')[0] + "|" + LicenseHelper.Encryption.Encrypt(wpm.Split('|')[1]));
            // CheckoutBasket returns "host|user"; the payment settings are added to the WPM ones.
            string[] made = new CheckoutBasket { Settings = settings.Concat(new[] { "checkout.paymentrequired|true", "checkout.payment|wpm" }).ToArray() }.Make().Split('|');
            using (var context = new SkylineEntities())
            {
                // The basket's product is named "Flyer-" plus the user name and is priced by
                // calculation with 20% tax.
                context.PricingProducts.Add(new PricingProduct { PricingProductId = Guid.NewGuid(), ProductId = context.Products.Single(p => p.Name == "Flyer-" + made[1]).ProductId, CalculatedPrice = true, TaxRate = 20 });
                context.SaveChanges();
            }
            return made[0] + "|" + made[1];
        }

        /// <summary>The user's latest order.</summary>
        [Serializable]
        class UserOrder
        {
            /// <summary>
            /// Used to find the user's id.
            /// </summary>
            public string UserName;

            Order Latest(SkylineEntities context)
            {
                Guid userId = context.Users.Single(u => u.UserName == UserName).UserId;
                // Sorted in memory by date, newest first; First throws if the user has no order.
                return context.Orders.Where(o => o.UserId == userId).ToList().OrderByDescending(o => o.OrderDate).First();
            }

            public string Number()
            {
                using (var context = new SkylineEntities())
                    return Latest(context).ShortOrderId;
            }

            /// <summary>"price|pending confirmation|awaiting payment".</summary>
            public string PriceAndState()
            {
                using (var context = new SkylineEntities())
                {
                    var order = Latest(context);
                    // The price is shown with two decimals, for example 12.5 as "12.50", followed
                    // by the two flags as True or False.
                    return string.Format("{0:0.00}|{1}|{2}", order.Price, order.PendingConfirmation, order.AwaitingPayment);
                }
            }
        }
    }
}
