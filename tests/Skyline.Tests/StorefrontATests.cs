/*
 * End-to-end tests that drive the storefront pages of the hosted site as a browser would, and
 * check redirects, page text and the database rows behind them. Setup and read-back code runs
 * inside the site through site.Host.Run; the helper classes it runs are serializable, and they
 * return strings joined with '|' (or ints) that the tests split. A test signs a user in to get a
 * cookie, GETs a page, scrapes generated control names with regular expressions, and posts the
 * page back through Host.PostBack with chosen fields. Each request is wrapped in Licensed, which
 * turns the site's licence flag on for that call and turns it off again afterwards. SiteRows and
 * CheckoutBasket build the portals, users, basket items and settings that the tests need.
 */
using System;
using System.IO;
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
using static Skyline.Tests.SiteRows;

namespace Skyline.Tests
{
    /// <summary>The storefront's checkout and account pages (007, 002, 004), driven as a browser does.</summary>
    [Collection("site")]
    public class StorefrontATests
    {
        /// <summary>
        /// Shared fixture for the "site" collection. xUnit runs tests in one collection one after
        /// another, which matters here because Licensed flips a static flag on the single shared
        /// host.
        /// </summary>
        readonly SiteFixture site;
        public StorefrontATests(SiteFixture site) { this.site = site; }

        // ---- basket (~/Basket.aspx) ----

        [Fact]
        public void BasketChangesAQuantityAndDeletesAnItem()
        {
            // Make runs inside the site and returns "host|userName|itemId". SignIn turns the user
            // name into the cookie string that later requests send.
            string[] hostUserItem = site.Host.Run(new CheckoutBasket().Make).Split('|');
            string host = hostUserItem[0], cookie = site.Host.SignIn(hostUserItem[1]), itemId = hostUserItem[2];

            var page = Licensed(() => site.Host.Send("GET", "Basket.aspx", "", host, null, cookie));
            // The basket shows the item by the document name "flyer-" plus the user name, which
            // CheckoutBasket.Make gave it.
            Assert.Contains("flyer-" + hostUserItem[1], page.Body);
            // Captures the naming prefix of the first basket row, for example "ctl00$X$ctl02$"
            // from "ctl00$X$ctl02$quantityTextBox", so that the row's recalculate and delete image
            // buttons can be addressed. The basket holds a single item.
            string row = Regex.Match(page.Body, "name=\"([^\"]*)quantityTextBox\"").Groups[1].Value;

            // An image button posts as name.x and name.y click coordinates. Sending both along
            // with quantity 7 acts as a click on the row's recalculate button.
            var changed = Licensed(() => site.Host.Post("Basket.aspx", Host.PostBack(page.Body, null,
                row + "quantityTextBox=7&" + row + "UxRecalculate.x=1&" + row + "UxRecalculate.y=1"), host, cookie));
            Assert.Equal(200, changed.Status);
            // Reads the stored quantity back inside the site. It must now be the 7 that was just
            // posted.
            Assert.Equal(7, site.Host.Run(ItemQuantityInSite(itemId)));

            // Posts back from changed.Body rather than page.Body, so the form state is the one
            // that came after the recalculation.
            var deleted = Licensed(() => site.Host.Post("Basket.aspx", Host.PostBack(changed.Body, null,
                row + "btn1.x=1&" + row + "btn1.y=1"), host, cookie));
            Assert.Equal(200, deleted.Status);
            Assert.DoesNotContain("flyer-" + hostUserItem[1], deleted.Body);
            // Quantity.Read returns -1 when no basket row with the id is left, so -1 shows that
            // the delete removed the row.
            Assert.Equal(-1, site.Host.Run(ItemQuantityInSite(itemId)));
        }

        /// <summary>
        /// Wraps the id in a serializable object so that site.Host.Run can carry it into the site
        /// and call Read there.
        /// </summary>
        static Func<int> ItemQuantityInSite(string itemId) => new Quantity { ItemId = itemId }.Read;

        [Serializable]
        class Quantity
        {
            public string ItemId;
            /// <summary>
            /// First checks that the row exists, returning -1 if it does not, and only then asks
            /// BasketManager for the item's JdfDocumentQuantity. The context is disposed before the
            /// manager call.
            /// </summary>
            public int Read()
            {
                using (var context = new SkylineEntities())
                {
                    // new Guid throws FormatException if ItemId is not a well-formed GUID string.
                    Guid id = new Guid(ItemId);
                    if (!context.BasketItems.Any(bi => bi.ItemId == id)) return -1;
                }
                return BasketManager.GetBasketItem(new Guid(ItemId)).JdfDocumentQuantity;
            }
        }

        // ---- forgotten and reset password (~/Forgotpassword.aspx, ~/ResetPassword.aspx) ----

        [Fact]
        public void ForgottenPasswordMailsALinkWhoseFormSetsTheNewPassword()
        {
            // The user name is "reg" followed by 12 hex characters, unique per run, so the mail
            // for this user can be picked out by its address.
            string host = site.Host.Run(PortalWithMailOpenForRegistrationInSite), user = "reg" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // A successful registration answers with a redirect, so the test expects 302.
            Assert.Equal(302, Licensed(() => Register(site, host, user)).Status);

            var page = Licensed(() => site.Host.Get("Forgotpassword.aspx", "", host));
            // The prefix in front of "usernameTextBox", used to name both the text box and the
            // send button.
            string p = Regex.Match(page.Body, "name=\"([^\"]*)usernameTextBox\"").Groups[1].Value;
            var sent = Licensed(() => site.Host.Post("Forgotpassword.aspx", Host.PostBack(page.Body, null,
                p + "usernameTextBox=" + user + "&" + p + "ForgotPasswordButton=x"), host));

            Assert.Contains("An e-mail with a link to reset your password has been sent.", sent.Body);
            // Reads every file in the mail folder and requires exactly one that mentions this
            // user's address. Single throws when there are none or more than one.
            string mail = System.IO.Directory.GetFiles("/tmp/skyline-mail").Select(System.IO.File.ReadAllText).Single(m => m.Contains(user + "@example.com"));
            // Undoes quoted-printable soft line breaks ("=\r\n") and encoded '=' ("=3D") before
            // matching, so "a=3Db" becomes "a=b". The link sits in a single-quoted attribute, so
            // the capture stops at the first quote.
            string query = Regex.Match(mail.Replace("=\r\n", "").Replace("=3D", "="), "//" + host + "/ResetPassword.aspx\\?([^']*)'").Groups[1].Value;

            // The captured query string carries the reset parameters, so the GET opens the form
            // for this user.
            var form = Licensed(() => site.Host.Get("ResetPassword.aspx", query, host));
            p = Regex.Match(form.Body, "name=\"([^\"]*)UxTextBoxPassword1\"").Groups[1].Value;
            Assert.True(p.Length > 0, form.Body);
            Assert.Contains("value=\"Change password\"", form.Body);
            // Sends no cookie: the reset is done by an anonymous visitor who only has the mailed
            // link.
            var reset = Licensed(() => site.Host.Send("POST", "ResetPassword.aspx", query, host, Host.PostBack(form.Body, null,
                p + "UxTextBoxPassword1=Renewed-77&" + p + "UxButtonValidate=x"), null));

            Assert.Equal(302, reset.Status);
            // The new password signs in and redirects (302). The old password leaves the login
            // page showing (200), so it no longer works.
            Assert.Equal(302, Licensed(() => LogIn(host, user, "Renewed-77")).Status);
            Assert.Equal(200, Licensed(() => LogIn(host, user, "Secret-1")).Status);
        }

        /// <summary>
        /// Gets Login.aspx for its view state, then posts the login control's fixed field names
        /// with URL-encoded credentials. It is not licensed itself, so callers wrap it in Licensed.
        /// </summary>
        Response LogIn(string host, string userName, string password)
        {
            var page = site.Host.Get("Login.aspx", host: host);
            return site.Host.Post("Login.aspx", Host.PostBack(page.Body, null, "ctl00$ContentPlaceHolder1$Login1$UserName=" + HttpUtility.UrlEncode(userName) +
                "&ctl00$ContentPlaceHolder1$Login1$Password=" + HttpUtility.UrlEncode(password) + "&ctl00$ContentPlaceHolder1$Login1$LoginButton=Log+in"), host);
        }

        /// <summary>A new portal with a user registered in it: "host|userName" (password Secret-1).</summary>
        static string PortalUserInSite()
        {
            // Creates the portal, then writes its mail server and sender settings through
            // ConfigurationManager, and returns "host|userName" from a new user.
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                ConfigurationManager.Update(website.PortalId, "127.0.0.1", "email.smtpserver");
                ConfigurationManager.Update(website.PortalId, "shop@example.com", "Email.FromAddress");
                return website.Url + "|" + NewUser(context, website, out Guid userId);
            }
        }

        /// <summary>A portal that sends mail and lets visitors register: its host name.</summary>
        static string PortalWithMailOpenForRegistrationInSite()
        {
            using (var context = new SkylineEntities())
            {
                // Settings are "key|value" strings. NewPortal splits each one at its first '|' and
                // stores it beside the default settings.
                return NewPortal(context, "Registration.ShowRegisterNewUserlink|True", "email.smtpserver|127.0.0.1", "Email.FromAddress|shop@example.com").Url;
            }
        }

        // ---- sign out (~/SignOut.aspx) ----

        [Fact]
        public void SignOutLeadsToLogInWithoutDirectorySignIn()
        {
            // Index 0 is the host name and index 1 is the user name.
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');

            var r = Licensed(() => site.Host.Send("GET", "SignOut.aspx", "", hostAndUser[0], null, site.Host.SignIn(hostAndUser[1])));

            Assert.Equal(302, r.Status);
            Assert.Equal("/Login.aspx", r.Location);
            // Takes the sign-in cookie's name from an admin SignIn string (the text before its
            // first '='). Then it requires the response's Set-Cookie to contain "name=;", which
            // means the cookie is cleared. If there is no Set-Cookie header, the empty string
            // makes the assertion fail.
            Assert.Contains(site.Host.SignIn("admin").Split('=')[0] + "=;", r.Headers.TryGetValue("Set-Cookie", out var set) ? set : "");
        }

        // ---- delivery address and delivery type (~/Delivery.aspx, ~/DeliveryType.aspx) ----

        [Fact]
        public void DeliveryTypeSendsAPricedBasketToCardPayment()
        {
            // Uses the default checkout mode, "separate pages", where the basket item still has
            // its price of 12.5.
            string[] hostUserItem = site.Host.Run(DeliveryCheckoutInSite()).Split('|');

            // With payment required and the payment setting from DeliveryCheckoutInSite, a priced
            // basket leaves the delivery type page for /Stripe.aspx.
            Assert.Equal("/Stripe.aspx", Licensed(() => NextFromDeliveryType(hostUserItem[0], site.Host.SignIn(hostUserItem[1]))).Location);
        }

        [Fact]
        public void CombinedDeliverySavesTheAddressOnTheUserWhenAskedAndGoesToCardPayment()
        {
            // In the "combine address and delivery" mode, address and delivery type share one
            // page.
            string[] hostUserItem = site.Host.Run(DeliveryCheckoutInSite("combine address and delivery")).Split('|');
            string host = hostUserItem[0], user = hostUserItem[1], cookie = site.Host.SignIn(user), itemId = hostUserItem[2];

            var basket = Licensed(() => site.Host.Send("GET", "Basket.aspx", "", host, null, cookie));
            // In combined mode the basket's next button leads to Delivery2.aspx, whereas the
            // default mode leads to Delivery.aspx.
            Assert.Equal("/Delivery2.aspx", Licensed(() => site.Host.Post("Basket.aspx", Host.PostBack(basket.Body, null,
                "ctl00$ContentPlaceHolder1$nextButton.x=1&ctl00$ContentPlaceHolder1$nextButton.y=1"), host, cookie)).Location);
            var page = Licensed(() => site.Host.Send("GET", "Delivery2.aspx", "", host, null, cookie));
            // Prefix of the first control of the delivery part (the town text box). The save box,
            // date and next button share the same prefix.
            string p = Regex.Match(page.Body, "name=\"([^\"]*)deliveryPart\\$c0\"").Groups[1].Value;
            // The delivery type part is shown on the same page, with the service value Courier
            // that comes from the item's order XML.
            Assert.Contains("value=\"Courier\"", page.Body);

            // chkSave=on asks for the address to be kept on the user. The two assertions after the
            // redirect check both the basket item's XML and the user's DeliveryXml for York.
            var next = Licensed(() => site.Host.Post("Delivery2.aspx", Host.PostBack(page.Body, null, p + "deliveryPart$c0=York&" + p + "chkSave=on&" +
                p + "txtdate=2027-01-01&" + p + "nextButton.x=1&" + p + "nextButton.y=1"), host, cookie));

            Assert.Equal(302, next.Status);
            Assert.Equal("/Stripe.aspx", next.Location);
            Assert.Contains("value=\"York\"", site.Host.Run(ItemProductXmlInSite(itemId)));
            Assert.Contains("value=\"York\"", site.Host.Run(SavedAddressInSite(user)));
        }

        [Fact]
        public void CheckoutHeadersNextOnCombinedDeliveryAlsoGoesToCardPayment()
        {
            string[] hostUserItem = site.Host.Run(DeliveryCheckoutInSite("combine address and delivery")).Split('|');
            string host = hostUserItem[0], cookie = site.Host.SignIn(hostUserItem[1]);
            var page = Licensed(() => site.Host.Send("GET", "Delivery2.aspx", "", host, null, cookie));
            string p = Regex.Match(page.Body, "name=\"([^\"]*)deliveryPart\\$c0\"").Groups[1].Value;

            // Same as the previous test, except that the click goes to the next button inside
            // checkoutHeader instead of the page's own button. Both must reach /Stripe.aspx.
            var next = Licensed(() => site.Host.Post("Delivery2.aspx", Host.PostBack(page.Body, null, p + "deliveryPart$c0=York&" + p + "txtdate=2027-01-01&" +
                p + "checkoutHeader$nextButton.x=1&" + p + "checkoutHeader$nextButton.y=1"), host, cookie));

            Assert.Equal("/Stripe.aspx", next.Location);
        }

        // ---- the checkout in its default mode: basket, delivery address, delivery type, confirmation ----

        [Fact]
        public void BasketNextLeadsThroughDeliveryToAConfirmedOrderWithTheChosenOptions()
        {
            string[] hostUserItem = site.Host.Run(DeliveryCheckoutInSite()).Split('|');
            string host = hostUserItem[0], user = hostUserItem[1], cookie = site.Host.SignIn(user), itemId = hostUserItem[2];
            // Sets the item's price to 0. Unlike the priced basket, which goes to /Stripe.aspx,
            // the free basket's delivery type step then leads to Confirmation.aspx.
            site.Host.Run(FreeItemInSite(itemId));

            var basket = Licensed(() => site.Host.Send("GET", "Basket.aspx", "", host, null, cookie));
            Assert.Contains("flyer-" + user, basket.Body);
            Assert.Equal("/Delivery.aspx", Licensed(() => site.Host.Post("Basket.aspx", Host.PostBack(basket.Body, null,
                "ctl00$ContentPlaceHolder1$nextButton.x=1&ctl00$ContentPlaceHolder1$nextButton.y=1"), host, cookie)).Location);
            var delivery = Licensed(() => site.Host.Send("GET", "Delivery.aspx", "", host, null, cookie));
            // The town field starts filled with Leeds, taken from the address saved on the user in
            // CheckoutBasket.Make.
            Assert.Contains("value=\"Leeds\"", delivery.Body);
            // Captures the whole field name. The next button is found by swapping the suffix, for
            // example "ctl00$ContentPlaceHolder1$deliveryPart$c0" becomes
            // "ctl00$ContentPlaceHolder1$nextButton".
            string town = Regex.Match(delivery.Body, "name=\"([^\"]*deliveryPart\\$c0)\"").Groups[1].Value;
            string next = town.Replace("deliveryPart$c0", "nextButton");
            Assert.Equal("/DeliveryType.aspx", Licensed(() => site.Host.Post("Delivery.aspx", Host.PostBack(delivery.Body, null,
                town + "=York&" + next + ".x=1&" + next + ".y=1"), host, cookie)).Location);
            // The extra field Parts$c0=Post chooses the delivery service in place of the Courier
            // value from the order XML.
            Assert.Equal("/Confirmation.aspx", Licensed(() => NextFromDeliveryType(host, cookie, "&ctl00$ContentPlaceHolder1$Parts$c0=Post")).Location);

            var page = Licensed(() => site.Host.Send("GET", "Confirmation.aspx", "", host, null, cookie));
            // The order already exists before Confirm is pressed, but the placed-order message is
            // not shown yet.
            Assert.DoesNotContain("Your order has been placed.", page.Body);
            string orderId = Regex.Match(page.Body, "name=\"[^\"]*orderIdHidden\" value=\"([^\"]+)\"").Groups[1].Value;
            // "True|1|A3|York|Post" means: the order is still pending confirmation, it has one
            // line, the line's JDF has Size A3 (the value chosen, not the default A2), the town is
            // York and the service is Post.
            Assert.Equal("True|1|A3|York|Post", site.Host.Run(OrderStateInSite(orderId)));

            string confirm = Regex.Match(page.Body, "name=\"([^\"]*UxButtonConfirm)\"").Groups[1].Value;
            // Clicks Confirm by posting the button's own name with its value.
            var confirmed = Licensed(() => site.Host.Post("Confirmation.aspx", Host.PostBack(page.Body, null, confirm + "=Confirm"), host, cookie));
            Assert.True(200 == confirmed.Status, confirmed.Body);
            Assert.Contains("Your order has been placed.", confirmed.Body);
            // After confirming, PendingConfirmation is False and the order still has a single
            // line.
            Assert.StartsWith("False|1|", site.Host.Run(OrderStateInSite(orderId)));
        }

        /// <summary>"PendingConfirmation|number of lines|size in the line's JDF|its town|its delivery service" of the order.</summary>
        static Func<string> OrderStateInSite(string orderId) => new OrderState { OrderId = orderId }.Read;

        [Serializable]
        class OrderState
        {
            public string OrderId;
            /// <summary>
            /// Reads the order's lines and looks only at the first; indexing throws if there are
            /// none. The size comes from the JDF root's Size attribute (empty if absent). Then all
            /// textbox values in the product XML are appended in document order, so the town of the
            /// delivery part comes before the service of the DeliveryType part.
            /// </summary>
            public string Read()
            {
                using (var context = new SkylineEntities())
                {
                    Guid id = new Guid(OrderId);
                    var line = context.OrderDetails.Where(od => od.OrderId == id).ToList();
                    var xml = System.Xml.Linq.XElement.Parse(line[0].ProductXml);
                    return context.Orders.Single(o => o.OrderId == id).PendingConfirmation + "|" + line.Count + "|" + System.Xml.Linq.XElement.Parse(line[0].Jdf).Attribute("Size")?.Value
                        + "|" + string.Join("|", xml.Descendants("control").Where(c => c.Attribute("type").Value == "textbox").Select(c => c.Attribute("value").Value));
                }
            }
        }

        /// <summary>
        /// Wraps the user name so that site.Host.Run can read the saved address inside the site.
        /// </summary>
        static Func<string> SavedAddressInSite(string userName) => new SavedAddress { UserName = userName }.Read;

        [Serializable]
        class SavedAddress
        {
            public string UserName;
            /// <summary>
            /// Finds the user's id by user name (Single, so the name must be unique) and returns
            /// UserManager's DeliveryXml for that user.
            /// </summary>
            public string Read()
            {
                using (var context = new SkylineEntities())
                    return UserManager.GetUser(context.Users.Single(u => u.UserName == UserName).UserId).DeliveryXml;
            }
        }

        /// <summary>
        /// Gets DeliveryType.aspx and posts it back with a date and a click on its next button. Any
        /// extra fields must begin with '&amp;' because they are appended to the end.
        /// </summary>
        Response NextFromDeliveryType(string host, string cookie, string fields = "")
        {
            var page = site.Host.Send("GET", "DeliveryType.aspx", "", host, null, cookie);
            string button = "ctl00$ContentPlaceHolder1$nextButton";
            return site.Host.Post("DeliveryType.aspx", Host.PostBack(page.Body, null, "ctl00$ContentPlaceHolder1$txtdate=2027-01-01&" + button + ".x=1&" + button + ".y=1" + fields), host, cookie);
        }

        /// <summary>
        /// Both delegates share ItemRow: one reads the basket item's product XML, the other sets
        /// its price to zero.
        /// </summary>
        static Func<string> ItemProductXmlInSite(string itemId) => new ItemRow { ItemId = itemId }.ProductXml;
        static Func<string> FreeItemInSite(string itemId) => new ItemRow { ItemId = itemId }.MakeFree;

        [Serializable]
        class ItemRow
        {
            public string ItemId;
            public string ProductXml()
            {
                using (var context = new SkylineEntities())
                {
                    Guid id = new Guid(ItemId);
                    return context.BasketItems.Single(bi => bi.ItemId == id).ProductXml;
                }
            }
            /// <summary>
            /// Returns the id so that the method fits the Func&lt;string&gt; shape that
            /// FreeItemInSite hands to Run.
            /// </summary>
            public string MakeFree()
            {
                using (var context = new SkylineEntities())
                {
                    Guid id = new Guid(ItemId);
                    // Single throws unless exactly one basket row has the id.
                    context.BasketItems.Single(bi => bi.ItemId == id).Price = 0;
                    context.SaveChanges();
                }
                return ItemId;
            }
        }

        /// <summary>
        /// A checkout that shows the delivery type page, requires payment with the stripe setting,
        /// saves delivery addresses, and uses the given checkout mode.
        /// </summary>
        static Func<string> DeliveryCheckoutInSite(string mode = "separate pages") => new CheckoutBasket { Settings = new[] { "CheckOut.ShowDeliveryTypePage|true",
            "checkout.paymentrequired|true", "checkout.payment|stripe", "CheckOut.SaveDeliveryAddress|true", "Checkout_Mode|" + mode } }.Make;

        // ---- PayPal's return pages (~/PaymentSuccess.aspx, ~/PaymentUnsuccessful.aspx) ----

        [Fact]
        public void PaymentSuccessShowsThePaidOrderAndItsLines()
        {
            // The parts are "host|userName|orderId|orderNumber|productName", as returned by
            // PlacedOrderInSite.
            string[] order = site.Host.Run(PlacedOrderInSite).Split('|');
            string host = order[0], cookie = site.Host.SignIn(order[1]);

            // Posts the payment return form with the order id in Custom and a Completed status,
            // signed in as the order's user.
            var paid = Licensed(() => site.Host.Post("PaymentSuccess.aspx", "Custom=" + order[2] + "&payment_status=Completed", host, cookie));

            Assert.Equal(200, paid.Status);
            Assert.Contains("Your order has been placed.", paid.Body);
            Assert.Contains(order[3], paid.Body);    // the order number
            Assert.Contains(order[4], paid.Body);    // the line's product
            // Matches an element whose whole text is 12.5, the amount the order was created with.
            Assert.Contains(">12.5<", paid.Body);    // its price
        }

        [Fact]
        public void CancelledPaymentSaysTheOrderWasNotPlaced()
        {
            string[] order = site.Host.Run(PlacedOrderInSite).Split('|');

            // A plain GET of the unsuccessful-payment page shows the not-placed message, whatever
            // the order is.
            var r = Licensed(() => site.Host.Send("GET", "PaymentUnsuccessful.aspx", "", order[0], null, site.Host.SignIn(order[1])));

            Assert.Equal(200, r.Status);
            Assert.Contains("Your payment was not successful. The order has not been placed.", r.Body);
        }

        // ---- card details step (~/Payment.aspx), item confirmation (~/ItemConfirmation.aspx) ----

        [Fact]
        public void PaymentStepGoesOnToConfirmation()
        {
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');
            string host = hostAndUser[0], cookie = site.Host.SignIn(hostAndUser[1]);

            // Licensed covers both requests, the GET of the page and its postback.
            var next = Licensed(() =>
            {
                var page = site.Host.Send("GET", "Payment.aspx", "", host, null, cookie);
                Assert.True(page.Status == 200 && page.Body.Contains(">Card number<"), page.Body);
                // Finds the next button's postback target in the page's __doPostBack call, where
                // the quote may be written as &#39;. For example,
                // "__doPostBack(&#39;ctl00$X$nextButton&#39;" gives "ctl00$X$nextButton".
                string button = Regex.Match(page.Body, "__doPostBack\\((?:&#39;|')([^'&]*nextButton)").Groups[1].Value;
                // PostBack with a target name posts the page as that control's event, not as a
                // button field.
                return site.Host.Send("POST", "Payment.aspx", "", host, Host.PostBack(page.Body, button), cookie);
            });

            Assert.Equal(302, next.Status);
            Assert.Equal("/Confirmation.aspx", next.Location);
        }

        [Fact]
        public void ItemConfirmationShowsTheOrderNumberAsText()
        {
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');

            // The order number carries markup. Finding it HTML-encoded in the body shows that the
            // page writes it as text.
            var r = Licensed(() => site.Host.Send("GET", "ItemConfirmation.aspx", "OrderNum=" + HttpUtility.UrlEncode("<b>PP-00012</b>"), hostAndUser[0], null, site.Host.SignIn(hostAndUser[1])));

            Assert.True(r.Status == 200, r.Body);
            Assert.Contains("&lt;b&gt;PP-00012&lt;/b&gt;", r.Body);
            Assert.Contains("Your order number is:", r.Body);
        }

        /// <summary>An order placed as Confirmation places it (one priced line): "host|userName|orderId|orderNumber|productName".</summary>
        static string PlacedOrderInSite()
        {
            // Calls Make directly, because PlacedOrderInSite already runs inside the site through
            // Run.
            string[] made = new CheckoutBasket().Make().Split('|');
            using (var context = new SkylineEntities())
            {
                Guid userId = context.Users.Single(u => u.UserName == made[1]).UserId, portalId = context.Websites.Single(w => w.Url == made[0]).PortalId;
                // Creates the order from the user's basket for 12.5 and returns its number, with
                // its id in orderId.
                string number = BasketManager.CreateOrder(userId, portalId, "off", "PP-#####", "Off", 12.5m, out Guid orderId,
                    made[1] + "@localhost", portalId, string.Empty, string.Empty, true, context, false);
                // The product name is "Flyer-" plus the user name, matching the product made in
                // Make (the item's document name is in lower case).
                return made[0] + "|" + made[1] + "|" + orderId + "|" + number + "|Flyer-" + made[1];
            }
        }

        // ---- portal HTML blocks: edit mode on the home page, ~/HTMLEditor.aspx?namespace=&key= ----

        [Fact]
        public void EditorInEditModeOpensTheHtmlEditorFromTheHomePageAndSavesTheBlock()
        {
            string[] hostAndUser = site.Host.Run(EditorInSite).Split('|');
            string host = hostAndUser[0], cookie = site.Host.SignIn(hostAndUser[1]);
            string html = "<p>Welcome " + hostAndUser[1] + "</p>";

            var home = Licensed(() => site.Host.Send("GET", "Default.aspx", "", host, null, cookie));
            // The postback target of the home page's link that switches edit mode on.
            string edit = Regex.Match(home.Body, "__doPostBack\\((?:&#39;|')([^'&]*lnkEditMode)").Groups[1].Value;
            // The edit icon of the ContentTop block, with its quotes written either plainly or as
            // &#39;. It must be missing before edit mode is on.
            string block = "onclick=\"HtmlEditor\\((&#39;|')ContentTop(&#39;|')\\);\"";
            Assert.DoesNotMatch(block, home.Body);
            var editing = Licensed(() => site.Host.Send("POST", "Default.aspx", "", host, Host.PostBack(home.Body, edit), cookie));
            Assert.Matches(block + " src=\"images/edit\\.png\"", editing.Body);
            // The page script builds the editor URL as "/HTMLEditor.aspx?namespace=N&key=" + key.
            // The capture keeps "namespace=N&key=" and ContentTop is appended, for example
            // "namespace=12&key=ContentTop".
            string query = Regex.Match(editing.Body, "SetUrl\\('/HTMLEditor\\.aspx\\?(namespace=\\d+&key=)'\\+key\\)").Groups[1].Value + "ContentTop";

            var page = Licensed(() => site.Host.Send("GET", "HTMLEditor.aspx", query, host, null, cookie));
            Assert.True(page.Status == 200 && page.Body.Contains("RadEditor1"), page.Body);
            // Posts to the editor's Ajax manager with the SavePage argument and the new HTML as
            // the editor's value.
            var saved = Licensed(() => site.Host.Send("POST", "HTMLEditor.aspx", query, host, Host.PostBack(page.Body, "RadAjaxManager1",
                "__EVENTARGUMENT=SavePage&RadEditor1=" + HttpUtility.UrlEncode(html)), cookie));

            Assert.Equal(200, saved.Status);
            // Reloading the home page must now show the saved block.
            Assert.Contains(html, Licensed(() => site.Host.Send("GET", "Default.aspx", "", host, null, cookie)).Body);
        }

        /// <summary>A portal user in the roles Administrator and Editor: "host|userName".</summary>
        static string EditorInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                // Same as PortalUserInSite without mail settings, and with the user put into both
                // roles.
                return website.Url + "|" + NewUser(context, website, out Guid userId, "Administrator", "Editor");
            }
        }

        // ---- CorePrint (~/Calviren/*.aspx, against the CorePrint stand-in) ----

        [Fact]
        public void CorePrintEditorDocumentBecomesAnOrderAndItsProof()
        {
            // These tests run on the localhost host and are signed in as the admin user.
            string cookie = site.Host.SignIn("admin");
            var editor = Licensed(() => site.Host.Send("GET", "Calviren/CalviRenEditor.aspx", "", "localhost", null, cookie));
            // The editor page hands out an initialToken hidden field. Adding a basket entry
            // requires it.
            string token = Regex.Match(editor.Body, "name=\"initialToken\" value=\"([^\"]+)\"").Groups[1].Value;
            Assert.True(token != "", editor.Body);
            // jsonData holds a name and an address whose value is itself a JSON string, so the
            // address is escaped twice in the C# literal.
            var entry = Licensed(() => site.Host.Post("Calviren/AddBasketEntry.aspx", "jsonData=" + HttpUtility.UrlEncode("{\"name\":\"Card\",\"address\":\"{\\\"city\\\":\\\"Leeds\\\"}\"}") +
                "&initialToken=" + HttpUtility.UrlEncode(token) + "&productId=23932", "localhost", cookie));
            Assert.True(entry.Status == 200, entry.Body);
            // The response is a form that posts to CreateOrder.aspx with a hidden json field. The
            // value is HTML-encoded in the attribute, so it is decoded first.
            string json = HttpUtility.HtmlDecode(Regex.Match(entry.Body, "<form method='post' action='CreateOrder.aspx'><input type='hidden' name='json' value='([^']*)'").Groups[1].Value);
            // The json must be exactly {"entries":{"0":N}} with N a number, which is the entry
            // just added.
            Assert.Matches("^\\{\"entries\":\\{\"0\":\\d+\\}\\}$", json);

            var order = Licensed(() => site.Host.Post("Calviren/CreateOrder.aspx", "json=" + HttpUtility.UrlEncode(json), "localhost", cookie));

            Assert.Contains("action='GetOrderLines.aspx'", order.Body);
            // The order comes back with an order number of "CP" followed by digits, and a numeric
            // order id.
            Assert.Matches("name='orderNumber' value='CP\\d+'", order.Body);
            string orderId = Regex.Match(order.Body, "name='orderId' value='(\\d+)'").Groups[1].Value;

            var lines = Licensed(() => site.Host.Post("Calviren/GetOrderLines.aspx", "orderId=" + orderId, "localhost", cookie));
            // The order line's id is taken from the form that posts to GetProofPdf.aspx.
            string line = Regex.Match(lines.Body, "action='GetProofPdf.aspx'><input type='hidden' name='orderId' value='(\\d+)'").Groups[1].Value;
            Assert.True(line != "", lines.Body);
            string proof = Path.Combine(SiteFixture.WebDir, "Temp", "Calviren_" + line + ".pdf");
            // Deletes any old proof first, so the file read afterwards is the one written by this
            // request.
            File.Delete(proof);

            var proofPage = Licensed(() => site.Host.Post("Calviren/GetProofPdf.aspx", "orderId=" + line, "localhost", cookie));

            Assert.True(proofPage.Status == 200, proofPage.Body);
            Assert.StartsWith("%PDF", File.ReadAllText(proof));
            // Reads the PDF as text. Its text operators must show the name and the address, with
            // the address as unescaped JSON.
            Assert.Contains("(name: Card) Tj T* (address: {\"city\":\"Leeds\"}) Tj", File.ReadAllText(proof));
        }

        [Fact]
        public void CorePrintOrderOfAnEntryTheServiceDoesNotKnowGoesToTheErrorPage()
        {
            string cookie = site.Host.SignIn("admin");
            // a design the service refuses (too large for it) goes to the error page, not on to the order
            string token = Regex.Match(Licensed(() => site.Host.Send("GET", "Calviren/CalviRenEditor.aspx", "", "localhost", null, cookie)).Body, "name=\"initialToken\" value=\"([^\"]+)\"").Groups[1].Value;
            // The photo is a string of 2,200,000 'A' characters. The answer must be a redirect to
            // the error page, carrying an error query.
            var entry = Licensed(() => site.Host.Post("Calviren/AddBasketEntry.aspx", "jsonData=" + HttpUtility.UrlEncode("{\"name\":\"Card\",\"photo\":\"" + new string('A', 2200000) + "\"}") +
                "&initialToken=" + HttpUtility.UrlEncode(token) + "&productId=23932", "localhost", cookie));
            Assert.True(entry.Status == 302 && entry.Location.StartsWith("/Error/Error.aspx?error="), entry.Status + entry.Location);
            // Opens the error page with the query after the '?' of the redirect.
            Assert.Equal(200, Licensed(() => site.Host.Get("Error/Error.aspx", entry.Location.Substring(entry.Location.IndexOf('?') + 1))).Status);


            // Orders entry number 1, which this test has not added.
            var order = Licensed(() => site.Host.Post("Calviren/CreateOrder.aspx", "json=" + HttpUtility.UrlEncode("{\"entries\":{\"0\":1}}"), "localhost", cookie));

            Assert.True(order.Status == 302, order.Status + order.Body);
            // This redirect has no error query, unlike the other two in this test.
            Assert.EndsWith("/Error/Error.aspx", order.Location);
            Assert.Equal(200, Licensed(() => site.Host.Get("Error/Error.aspx")).Status);

            var proof = Licensed(() => site.Host.Post("Calviren/GetProofPdf.aspx", "orderId=1", "localhost", cookie));

            Assert.True(proof.Status == 302, proof.Status + proof.Body);
            string error = proof.Location.Substring(proof.Location.IndexOf('?') + 1);
            Assert.StartsWith("/Error/Error.aspx?error=", proof.Location);
            Assert.Equal(200, Licensed(() => site.Host.Get("Error/Error.aspx", error)).Status);
        }

        // ---- library documents: rename (~/RenameDoc.aspx), merge (Libraries.aspx → ~/Concatenate.aspx) ----

        [Fact]
        public void RenameSavesTheNewNameAndDescription()
        {
            // The parts are "host|userName|libraryId|documentId of the two-page PDF|documentId of
            // the three-page PDF".
            string[] library = site.Host.Run(LibraryOfTwoPdfsInSite).Split('|');
            string host = library[0], cookie = site.Host.SignIn(library[1]);

            var renamed = Licensed(() =>
            {
                // Renames the first document, the one with two pages.
                var page = site.Host.Send("GET", "RenameDoc.aspx", "id=" + library[3], host, null, cookie);
                Assert.True(page.Status == 200, page.Body);
                string name = Regex.Match(page.Body, "name=\"([^\"]*txtName)\"").Groups[1].Value;
                string description = Regex.Match(page.Body, "name=\"([^\"]*txtDescription)\"").Groups[1].Value;
                string button = Regex.Match(page.Body, "name=\"([^\"]*RenameButton)\"").Groups[1].Value;
                // Control names contain '$', so they are URL-encoded. In the values, '+' stands
                // for a space.
                return site.Host.Send("POST", "RenameDoc.aspx", "id=" + library[3], host, Host.PostBack(page.Body, null,
                    HttpUtility.UrlEncode(name) + "=Spring+leaflet&" + HttpUtility.UrlEncode(description) + "=For+the+fair&" + HttpUtility.UrlEncode(button) + "=Save"), cookie);
            });

            Assert.Equal(302, renamed.Status);
            // After saving, the page redirects back to the document's library.
            Assert.Equal("/Libraries.aspx?lid=" + library[2], renamed.Location);
            Assert.Equal("Spring leaflet|For the fair", site.Host.Run(new LibraryDocument { DocumentId = library[3] }.NameAndDescription));
        }

        [Fact]
        public void PageDeletedFromTheBookIsLeftOutOfTheMerge()
        {
            string[] library = site.Host.Run(LibraryOfTwoPdfsInSite).Split('|');
            // Set through OpenMerge's out parameter inside the lambda, then used by PostMerge.
            string session = null;

            var merged = Licensed(() =>
            {
                var book = OpenMerge(library, out session);
                Assert.Contains("Edit and merge documents", book.Body);
                // Field finds the first checkbox on the merge page, that is the first page listed,
                // and deletes it. The merge then has 2 + 3 − 1 = 4 pages.
                var deleted = PostMerge(library, session, book, Field(book, "UxCheckboxDoc") + "=on&" + Field(book, "UxButtonDelete") + "=Delete");
                Assert.True(deleted.Status == 200, deleted.Body);
                return PostMerge(library, session, deleted, Field(deleted, "ButtonConcatenate") + "=Merge");
            });

            Assert.Contains("Sent to Conversion Queue", merged.Body);
            // Queued gives "file name|id" of the library's only unfinished document, which is the
            // merge result.
            string[] queued = site.Host.Run(new LibraryDocument { LibraryId = library[2] }.Queued).Split('|');
            Assert.Equal("Both", queued[0]);
            // Counts the pages of the uploaded merge file: 4, because one of the five pages was
            // deleted.
            Assert.Equal(4, PagesInUpload(queued[1]));
        }

        /// <summary>Chooses both documents of the library and edits them (the tool bar's merge): the merge page, and the cookies with its session.</summary>
        Response OpenMerge(string[] library, out string session)
        {
            string host = library[0], cookie = site.Host.SignIn(library[1]);
            var page = site.Host.Send("GET", "Libraries.aspx", "lid=" + library[2], host, null, cookie);
            Assert.True(page.Status == 200, page.Body);
            // For each document id (from index 3 onwards), finds the row whose $hidId field has
            // that value and ticks the row's $chkDoc box. For example "ctl00$L$ctl01$hidId" gives
            // "ctl00%24L%24ctl01%24chkDoc=on", since EscapeDataString encodes '$'.
            string chosen = string.Join("&", library.Skip(3).Select(id =>
                Uri.EscapeDataString(Regex.Match(page.Body, "name=\"([^\"]*)\\$hidId\"[^>]*value=\"" + id + "\"").Groups[1].Value + "$chkDoc") + "=on"));
            // The postback target of the library view's toolbar.
            string toolbar = Regex.Match(page.Body, "__doPostBack\\((?:&#39;|')([^'&]*LibraryView1\\$toolbar)").Groups[1].Value;
            // the buttons: select all, delete, My Library under copy and under move, user admin, merge
            var edit = site.Host.Send("POST", "Libraries.aspx", "lid=" + library[2], host, Host.PostBack(page.Body, toolbar, chosen + "&__EVENTARGUMENT=5"), cookie);
            // The toolbar event sends the chosen documents on to Concatenate.aspx for this
            // library.
            Assert.True(edit.Status == 302, edit.Body);
            Assert.Equal("/Concatenate.aspx?LibraryId=" + library[2], edit.Location);
            // Adds the ASP.NET_SessionId cookie (from the postback's Set-Cookie, or else the first
            // page's) to the sign-in cookie, so the merge page is read in the same session as the
            // postback.
            session = cookie + "; " + Regex.Match(edit.Headers["Set-Cookie"] ?? page.Headers["Set-Cookie"], "ASP.NET_SessionId=[^;\\n]*").Value;
            var book = site.Host.Send("GET", "Concatenate.aspx", "LibraryId=" + library[2], host, null, session);
            Assert.True(book.Status == 200, book.Body);
            return book;
        }

        /// <summary>Posts the merge page back with the new name "Both" and the given fields.</summary>
        Response PostMerge(string[] library, string session, Response page, string fields)
        {
            // Every merge postback sets the file name to "Both", which Queued later reads back.
            return site.Host.Send("POST", "Concatenate.aspx", "LibraryId=" + library[2], library[0], Host.PostBack(page.Body, null,
                Field(page, "UxTextboxFilename") + "=Both&" + fields), session);
        }

        /// <summary>The posted name of the page's first field whose name ends with the id, URL-encoded.</summary>
        static string Field(Response page, string id) => HttpUtility.UrlEncode(Regex.Match(page.Body, "name=\"([^\"]*" + id + ")\"").Groups[1].Value);

        /// <summary>
        /// Opens the merged file from the upload folder in Import mode and returns its page count.
        /// </summary>
        static int PagesInUpload(string documentId) =>
            PdfSharp.Pdf.IO.PdfReader.Open(Path.Combine("/tmp/skyline-upload", documentId + ".pdf"), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount;

        /// <summary>
        /// A portal user whose own library holds two finished PDFs (two pages and three) with their previews
        /// in the document store: "host|userName|libraryId|documentId|documentId".
        /// </summary>
        static string LibraryOfTwoPdfsInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string userName = NewUser(context, website, out Guid userId);
                // Single requires that the new user owns exactly one library.
                Guid libraryId = context.Libraries.Single(l => l.OwnerId == userId).LibraryId;
                // The document store folder comes from the portal's settings.
                string store = ConfigHelper.GetConfig(Global.GlobalConfigs, "Document.Directory", website.PortalId);
                // Builds one document of 2 pages and one of 3 pages, each with its own folder
                // named after its id.
                var ids = new[] { 2, 3 }.Select(pages =>
                {
                    var document = new Document
                    {
                        DocumentId = Guid.NewGuid(), LibraryId = libraryId, FileName = pages + " pages", OriginalExtension = ".pdf", FinalExtension = ".pdf", StatusId = "complete",
                        CreatedDate = DateTime.Now, UpdateDate = DateTime.Now, FileSize = 12, NumberOfPages = pages, UploadedBy = userId, FileTypeId = 1
                    };
                    context.Documents.Add(document);
                    string folder = Path.Combine(store, document.DocumentId.ToString());
                    Directory.CreateDirectory(Path.Combine(folder, "Preview"));
                    using (var pdf = new PdfSharp.Pdf.PdfDocument())
                    {
                        for (int page = 1; page <= pages; page++)
                        {
                            pdf.AddPage();
                            // One blank 60 by 85 JPEG preview per page, named with five digits:
                            // 00001.jpg, 00002.jpg, and so on.
                            using (var preview = new System.Drawing.Bitmap(60, 85))
                                preview.Save(Path.Combine(folder, "Preview", page.ToString("00000") + ".jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                        // The PDF gets as many blank pages as NumberOfPages says and is saved as
                        // "<id>.pdf".
                        pdf.Save(Path.Combine(folder, document.DocumentId + ".pdf"));
                    }
                    return document.DocumentId.ToString();
                }).ToList();
                context.SaveChanges();
                return string.Join("|", new[] { website.Url, userName, libraryId.ToString() }.Concat(ids));
            }
        }

        /// <summary>A library document of a test: its name and description, or the document queued last in its library.</summary>
        [Serializable]
        class LibraryDocument
        {
            public string DocumentId, LibraryId;

            public string NameAndDescription()
            {
                using (var context = new SkylineEntities())
                {
                    // Single throws if no document has the id.
                    var document = context.Documents.Single(d => d.DocumentId == new Guid(DocumentId));
                    return document.FileName + "|" + document.Description;
                }
            }

            /// <summary>"file name|id" of the library's document still in the conversion queue.</summary>
            public string Queued()
            {
                using (var context = new SkylineEntities())
                {
                    var library = new Guid(LibraryId);
                    // Both documents made by LibraryOfTwoPdfsInSite are "complete", so the only
                    // other document is the queued merge. Single throws if there is more than one.
                    var document = context.Documents.Single(d => d.LibraryId == library && d.StatusId != "complete");
                    return document.FileName + "|" + document.DocumentId;
                }
            }
        }

        /// <summary>
        /// Lets each test wrap its requests without passing the fixture.
        /// </summary>
        T Licensed<T>(Func<T> request) => SiteRows.Licensed(site, request);
    }

    /// <summary>Rows the site tests make in the site's AppDomain, and the licence switch of a test's own call.</summary>
    static class SiteRows
    {
        /// <summary>
        /// The JDF that CheckoutBasket adds to the basket item: one output component with a reader
        /// page count of 4 and an amount of 10.
        /// </summary>
        internal const string FlyerJdf = "<JDF ID='id_0' DescriptiveName='Flyer'><ResourcePool><Component ID='OutputComponent' DescriptiveName='flyer.pdf' ReaderPageCount='4'/></ResourcePool>" +
            "<ResourceLinkPool><ComponentLink Amount='10'/></ResourceLinkPool></JDF>";

        /// <summary>Sends requests past the licence check (a test's own call), then puts the check back.</summary>
        internal static T Licensed<T>(SiteFixture site, Func<T> request)
        {
            // Sets the static field by type name in the hosted site. The finally block turns it
            // off again even when the request throws, so later calls are checked once more.
            site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", true);
            try { return request(); }
            finally { site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", false); }
        }

        /// <summary>A visitor's sign-up on Register.aspx (password Secret-1, e-mail user@example.com).</summary>
        internal static Response Register(SiteFixture site, string host, string user)
        {
            var page = site.Host.Get("Register.aspx", host: host);
            Assert.True(page.Status == 200, page.Body);
            // Finds the wizard's create button by its "Create user" value, and the prefix ending
            // in '$' just before its UserName field.
            string button = Regex.Match(page.Body, "name=\"([^\"]*CreateUserWizard1[^\"]*)\" value=\"Create user\"").Groups[1].Value;
            string p = Regex.Match(page.Body, "name=\"([^\"]*CreateUserWizard1\\$[^\"]*\\$)UserName\"").Groups[1].Value;
            // %40 is an encoded '@'. The user name, password, confirmation and e-mail fields all
            // use the same prefix.
            return site.Host.Post("Register.aspx", Host.PostBack(page.Body, null, p + "UserName=" + user + "&" + p + "Password=Secret-1&" + p + "ConfirmPassword=Secret-1&" +
                p + "Email=" + user + "%40example.com&" + HttpUtility.UrlEncode(button) + "=Create+user"), host);
        }

        /// <summary>Uploads one file on Upload.aspx as its upload control posts it.</summary>
        internal static void Upload(SiteFixture site, string host, string cookie, string fileName, string contentType, string content)
        {
            var page = site.Host.Send("GET", "Upload.aspx", "", host, null, cookie);
            Assert.True(page.Status == 200, page.Body);
            const string boundary = "----upload";
            // Turns the URL-encoded postback fields into multipart parts: it splits on '&', then
            // on '=', and writes each decoded name and value as a form-data section.
            string form = string.Concat(Host.PostBack(page.Body, "").Split('&').Select(pair => pair.Split('=')).Select(pair =>
                "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + HttpUtility.UrlDecode(pair[0]) + "\"\r\n\r\n" + HttpUtility.UrlDecode(pair[1]) + "\r\n"));
            // The file part comes last, followed by the closing "--boundary--" line.
            form += "--" + boundary + "\r\nContent-Disposition: form-data; name=\"ctl00$ContentPlaceHolder1$multipleUpload\"; filename=\"" + fileName + "\"\r\nContent-Type: " + contentType + "\r\n\r\n"
                + content + "\r\n--" + boundary + "--\r\n";
            site.Host.Send("POST", "Upload.aspx", "", host, form, cookie, "multipart/form-data; boundary=" + boundary, null);
        }

        /// <summary>A user of the portal (password Secret-1), in the given roles of its application.</summary>
        internal static string NewUser(SkylineEntities context, Website website, out Guid userId, params string[] roles)
        {
            // The user name is "u" followed by 32 hex characters.
            string userName = "u" + Guid.NewGuid().ToString("N");
            // RegisterNewUser returns Guid.Empty on failure. The error text is then shown by the
            // assertion.
            userId = UserManager.RegisterNewUser(context, "http://" + website.Url + "/", userName, "Secret-1", userName + "@localhost", out string error);
            Assert.True(userId != Guid.Empty, error);
            // Uses HttpContext.Current, so it needs a current request. The host without ".test"
            // gives the value: "srabc.test" becomes "skyline:srabc".
            HttpContext.Current.Items["ApplicationName"] = "skyline:" + website.Url.Replace(".test", "");
            foreach (string role in roles)
            {
                // Creates each role the first time it is asked for, then adds the user to it.
                if (!System.Web.Security.Roles.RoleExists(role))
                    System.Web.Security.Roles.CreateRole(role);
                System.Web.Security.Roles.AddUserToRole(userName, role);
            }
            return userName;
        }

        /// <summary>
        /// A portal signing in through the database, with its own host name and its settings ("key|value"; time zone
        /// Europe/London, pricing Off and language en-GB unless given), as the site's website and settings lists know them.
        /// </summary>
        internal static Website NewPortal(SkylineEntities context, params string[] settings)
        {
            // The portal name is "Sr" plus 12 hex characters. The host name is the lower-cased
            // portal name plus ".test".
            var portal = new Portal { PortalId = Guid.NewGuid(), PortalName = "Sr" + Guid.NewGuid().ToString("N").Substring(0, 12), Culture = "en-GB", MembershipProviderName = "Database" };
            var website = new Website { WebsiteId = Guid.NewGuid(), PortalId = portal.PortalId, Url = portal.PortalName.ToLower() + ".test" };
            context.Portals.Add(portal);
            context.Websites.Add(website);
            // A default is dropped when a given setting starts with its key and '|', so
            // "Pricing.Mode|On" replaces "Pricing.Mode|Off". The value is everything after the
            // first '|', so "Jdf.Template|<JDF/>" stores "<JDF/>".
            foreach (string setting in new[] { "Portal.Timezone|Europe/London", "Pricing.Mode|Off", "LookAndFeel.Language|en-GB" }.Where(d => !settings.Any(g => g.StartsWith(d.Split('|')[0] + "|"))).Concat(settings))
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = setting.Split('|')[0], Value = setting.Substring(setting.IndexOf('|') + 1) });
            context.SaveChanges();
            // Reloads the global website and settings lists from the database, so that they
            // include the new portal.
            Global.GlobalWebsites = context.Websites.ToList();
            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);
            return website;
        }
    }

    /// <summary>
    /// A portal with the given settings and its order statuses, a user with a saved address (town Leeds) and a basket item
    /// at 12.50 whose order has size A3 chosen (A2 the default), an empty delivery part and a delivery type part (Courier):
    /// "host|userName|itemId". In grid account mode the portal has the accounts A-x and B-x (x from the user name).
    /// </summary>
    [Serializable]
    class CheckoutBasket
    {
        /// <summary>
        /// With no settings, Make builds a portal with only the defaults plus the JDF template.
        /// </summary>
        public string[] Settings = new string[0];

        public string Make()
        {
            using (var context = new SkylineEntities())
            {
                var website = SiteRows.NewPortal(context, Settings.Concat(new[] { "Jdf.Template|<JDF/>" }).ToArray());
                // Gives the portal its order statuses before any order is placed.
                OrderDetailStatusManager.AddAllSystemStatusesToPortal(website.PortalId);
                string userName = SiteRows.NewUser(context, website, out Guid userId);
                // Only an exact "accounts.accountpagemode|grid" entry adds the accounts.
                if (Settings.Contains("accounts.accountpagemode|grid"))
                    foreach (var code in new[] { "A-", "B-" })
                        context.Accounts.Add(new Zalrivex.Skyline.EntityFramework.Account { AccountId = Guid.NewGuid(), PortalId = website.PortalId, AccountCode = code + userName.Substring(3, 6), Description = code + "name", Detail = code + "detail" });
                // Saves the user's delivery address with the town Leeds, which the delivery page
                // later shows pre-filled.
                UserManager.Update(userId, UserManager.GetUser(userId).ApplicationName, userName, "<product><part type='delivery'><control type='textbox' name='Town' value='Leeds'/></part></product>", Guid.Empty);
                var product = new Product { ProductId = Guid.NewGuid(), PortalId = website.PortalId, Name = "Flyer-" + userName, ProductXml = "<product/>" };
                context.Products.Add(product);
                // Saves the product before AddItem refers to it.
                context.SaveChanges();
                // The Size dropdown's value is A3 while the A2 option is marked as selected. The
                // delivery town is empty and the delivery type service is Courier.
                string order = "<order><part type='Text'><control type='dropdown' name='Size' value='A3'><options><option value='A3'><write select='/JDF/@Size' value='A3'/></option>" +
                    "<option value='A2' selected='true'><write select='/JDF/@Size' value='A2'/></option></options></control></part>" +
                    "<part type='delivery'><control type='textbox' name='Town' value=''/></part><part type='DeliveryType'><control type='textbox' name='Service' value='Courier'/></part></order>";
                // Adds the basket item with the flyer JDF and the order XML, and names its
                // document "flyer-" plus the user name.
                Guid itemId = BasketManager.AddItem(context, userId, Guid.Empty, product.ProductId, SiteRows.FlyerJdf, order, true, website.PortalId, "flyer-" + userName, 4, false);
                // Fixes the item's price at 12.5 after AddItem, whatever price AddItem stored.
                context.BasketItems.Single(bi => bi.ItemId == itemId).Price = 12.5m;
                context.SaveChanges();
                return website.Url + "|" + userName + "|" + itemId;
            }
        }
    }
}
