/*
 * Tests the manager pages of the web site served by the shared site fixture, mostly signed in as
 * the seeded administrator of the portal whose website Url is "localhost". Each test follows the
 * same path. Static helpers and small [Serializable] carrier classes first seed rows through
 * site.Host.Run. The test then requests a page, builds the next postback from the returned HTML
 * with Field, Target and Host.PostBack, and asserts on the status, body or Location. A final Run
 * reads the database back. Seeded names carry random Guid hex, so tests that share one database
 * can pick out their own rows.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using Zalrivex.Skyline.EntityFramework;
using Skyline.TestHost;

namespace Skyline.Tests
{
    /// <summary>The manager pages of 005 and 012, driven as the seeded administrator of the host portal (in the Manager role).</summary>
    [Collection("site")]
    public class ManagerTests : SiteTestBase
    {
        /// <summary>
        /// xUnit hands every class in the "site" collection the same SiteFixture, so these tests
        /// share one host and one database with the other classes in that collection.
        /// </summary>
        public ManagerTests(SiteFixture site) : base(site) { }

        /// <summary>
        /// Every manager request goes through Licensed. The parameter order differs from AsAdmin:
        /// this method takes the query before the form, while AsAdmin takes the form before the
        /// query. A null form is passed through unchanged.
        /// </summary>
        Response AsManager(string page, string query = "", string form = null) => Licensed(() => AsAdmin(page, form, query));

        /// <summary>The posted fields of a click on the image button whose id ends in <paramref name="id"/>.</summary>
        static string Image(string html, string id) => Field(html, id) + ".x=1&" + Field(html, id) + ".y=1";

        /// <summary>
        /// Checks the exact anchor markup, href and text together. Renaming a link's text or moving
        /// its target page breaks this test.
        /// </summary>
        [Fact]
        public void ManagerHomeLinksTheManagerPages()
        {
            var home = AsManager("Manager/Default.aspx");

            Assert.True(home.Status == 200, home.Body);
            Assert.Contains("href=\"Orders.aspx\">Live orders</a>", home.Body);
            Assert.Contains("href=\"Reports/OrderReports.aspx\">Table reports</a>", home.Body);
            Assert.Contains("href=\"Archive.aspx\">Archived orders</a>", home.Body);
            Assert.Contains("href=\"Pricing/Default.aspx\">Price Manager</a>", home.Body);
            Assert.Contains("href=\"OrderPaymentStatus.aspx\">Order payment status</a>", home.Body);
        }

        [Fact]
        public void ManagerPagesSendAUserWhoIsNoManagerAway()
        {
            // Registers a new user inside the site and signs that user in. The cookie returned is
            // sent with each request below, instead of the administrator's.
            string user = site.Host.SignIn(site.Host.Run<string>(PlainUserInSite));
            // The licence flag is set by hand here rather than through Licensed. The finally block
            // puts it back to false so that later tests in the collection start unlicensed.
            site.Host.SetStatic(Global, "isLicensed", true);
            try
            {
                // The two report pages and the price part editor are each expected to send this
                // user to the manager home.
                foreach (string page in new[] { "Manager/Reports/NewReport.aspx", "Manager/Reports/OrderReports.aspx", "Manager/Pricing/PricePartCreator.aspx" })
                {
                    var r = site.Host.Send("GET", page, "", "localhost", null, user);
                    // Status and Location are joined with the page name into one string. A failing
                    // page then shows up by name in the assertion message.
                    Assert.Equal(page + " 302 /Manager/default.aspx", page + " " + r.Status + " " + r.Location);
                }
                // The manager home itself sends the non-manager on to the site's home page. That
                // page must render normally, so the user is redirected and not refused.
                var managerHome = site.Host.Send("GET", "Manager/default.aspx", "", "localhost", null, user);
                var home = site.Host.Send("GET", "default.aspx", "", "localhost", null, user);
                Assert.Equal("302 /default.aspx", managerHome.Status + " " + managerHome.Location);
                Assert.True(home.Status == 200 && home.Body.Contains("action=\"Default.aspx\""), home.Body);
            }
            finally { site.Host.SetStatic(Global, "isLicensed", false); }
        }

        /// <summary>A user of the host portal in no role but User: the user name.</summary>
        static string PlainUserInSite()
        {
            // Runs inside the site through site.Host.Run, so it uses the site's own data context
            // and user registration.
            using (var context = new SkylineEntities())
            {
                // The "N" format gives 32 hex digits with no hyphens. Each call therefore makes a
                // user name that no earlier run has taken.
                string name = "plain" + Guid.NewGuid().ToString("N");
                Guid id = Zalrivex.Skyline.BusinessLayer.UserManager.RegisterNewUser(context, "http://localhost/", name, "Secret-" + Guid.NewGuid(), name + "@localhost", out string error);
                // RegisterNewUser reports failure by returning Guid.Empty. Its error text becomes
                // the assertion message.
                Assert.True(id != Guid.Empty, error);
                return name;
            }
        }

        /// <summary>
        /// HiddenLine's status has ShowPrintStation false and ShownLine's has it true. The page
        /// must list only the first, while still offering the second status as a move target.
        /// </summary>
        [Fact]
        public void HiddenStatusesListsOnlyLinesWhoseStatusThePrintStationHides()
        {
            string hidden = site.Host.Run<string>(HiddenLine);
            string shown = site.Host.Run<string>(ShownLine);

            var page = AsManager("Manager/HiddenStatuses.aspx");

            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(hidden, page.Body);
            // The ">" prefix is needed because each status is named "S" plus its line's short id.
            // For shown = "M0123456789", the option ">SM0123456789</option>" contains the short id
            // but not ">M0123456789", so only a table cell starting with the id would fail this
            // check.
            Assert.DoesNotContain(">" + shown, page.Body);
            Assert.Contains(">Status<", page.Body);
            // the statuses shown on the print station are offered to move a line to
            Assert.Contains(">S" + shown + "</option>", page.Body);
        }

        [Fact]
        public void OrderPaymentStatusListsTheChosenPortalsOrdersAndDeletesASelectedLine()
        {
            // This line is at a status shown on the print station, is awaiting payment, and has
            // PaymentStatus "Pending".
            string order = site.Host.Run<string>(PendingPaymentLine);
            // OtherPortalLine makes the same kind of order and then moves it to another portal.
            // The page is scoped to the host portal through the portalid query, so that order must
            // not appear.
            string other = site.Host.Run<string>(OtherPortalLine), scope = "portalid=" + site.Host.Run<string>(HostPortalId);

            var page = AsManager("Manager/OrderPaymentStatus.aspx", scope);

            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(order, page.Body);
            Assert.Contains("Payment pending", page.Body);
            Assert.Contains(">Payment status<", page.Body);
            Assert.DoesNotContain(other, page.Body);

            // The tempered pattern (?:(?!</tr>).)* stops the match from running past a row end.
            // Singleline lets '.' cross newlines inside the row. The result is the single table
            // row that holds this order's short id.
            string row = Regex.Match(page.Body, "<tr[^>]*>(?:(?!</tr>).)*" + order + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
            // Ticks the row's select checkbox and presses Delete. The checkbox name is URL-escaped
            // because ASP.NET control names contain '$' separators.
            var deleted = AsManager("Manager/OrderPaymentStatus.aspx", scope, Host.PostBack(page.Body, "",
                Uri.EscapeDataString(Regex.Match(row, "name=\"([^\"]*S_Select)\"").Groups[1].Value) + "=on&" + Field(page.Body, "DeleteSelectedButton") + "=Delete"));
            Assert.True(deleted.Status == 200, deleted.Body);
            Assert.DoesNotContain(order, deleted.Body);
        }

        [Fact]
        public void PricingHomeListsThePortalsPartsThatReturnPrices()
        {
            // HostPricePart stores a part in a new section flagged ContainsPrices. The pricing
            // home for the host portal must then list it by name.
            string part = site.Host.Run<string>(HostPricePart);

            var page = AsManager("Manager/Pricing/Default.aspx", "portalid=" + site.Host.Run<string>(HostPortalId));

            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(part, page.Body);
        }


        // ---- approval overview (005 Approval) ----

        [Fact]
        public void ApprovalListsTheJobsWaitingForApprovalButNotTheDeclined()
        {
            // ApprovalLine(null) leaves the line with ApprovalRequired set and Approved unset, so
            // it is still waiting.
            string waiting = site.Host.Run<string>(WaitingApprovalLine);
            // ApprovalLine(false) clears ApprovalRequired and sets Approved false, which gives a
            // declined line that the overview must leave out.
            string declined = site.Host.Run<string>(DeclinedLine);
            // This line is also waiting, but it has an ApproverL2Orders row. It belongs on the
            // second tab, not the first.
            string level2 = site.Host.Run<string>(Level2Line);

            var page = AsManager("Manager/Approval.aspx");

            Assert.True(page.Status == 200, page.Body);
            // the first tab (level 1 approvers) shows; a user with no approver is grouped as " No Approver"
            Assert.Contains(waiting, page.Body);
            Assert.Contains(" No Approver", page.Body);
            Assert.Contains("Total documents declined: ", page.Body);
            Assert.Contains(">Days waiting<", page.Body);
            Assert.DoesNotContain(declined, page.Body);
            Assert.DoesNotContain(level2, page.Body);

            // Posts back the tab strip with event argument 1, which selects the second tab. After
            // that the level 2 line shows and the level 1 line does not.
            var tab = AsManager("Manager/Approval.aspx", "", Host.PostBack(page.Body, Target(page.Body, "RadTabStrip1"), "__EVENTARGUMENT=1"));
            Assert.Contains(level2, tab.Body);
            Assert.DoesNotContain(waiting, tab.Body);
        }

        [Fact]
        public void ArchiveOpensForAManager()
        {
            var page = AsManager("Manager/Archive.aspx");

            Assert.True(page.Status == 200, page.Body);
            // The archive page must offer a portal named Host in its portal list.
            Assert.Contains(">Host</option>", page.Body);
        }

        // ---- pricing (030) ----

        [Fact]
        public void PriceFormulaBuiltFromTheToolBarPricesAnOrder()
        {
            // Each run builds its formula in a fresh portal, so the price computed at the end
            // depends only on the parts saved here. The constant's name is "s" plus eight hex
            // digits.
            string portal = site.Host.Run<string>(NewPortal), scope = "portalid=" + portal, name = "s" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var home = AsManager("Manager/Pricing/Default.aspx", scope);
            // The price constants button is an image button, so its click is posted as .x and .y
            // coordinates. The page answers with a redirect, which Follow resolves.
            var constants = Follow(AsManager("Manager/Pricing/Default.aspx", scope, Host.PostBack(home.Body, "", Image(home.Body, "imgPriceConstants"))));
            // Adds a number constant of 2.5 under the new name. The section made in the next step
            // reuses the same name.
            AsManager("Manager/Pricing/numberConstants.aspx", scope, Host.PostBack(constants.Body, "", Field(constants.Body, "numberConstantNameTextbox") + "=" + name
                + "&" + Field(constants.Body, "constantNumberBox") + "=2.5&" + Field(constants.Body, "numberConstantSubmit") + "=Add"));

            var (editor, query) = EditorOfANewSection(scope, name);
            // Each editor step is a postback. The returned page becomes the base for the next
            // step, so that the page's posted state carries the formula built so far.
            editor = Click(editor, query, "RadToolbar1", "return");
            // The functions list posts back with itself as the event target. Choosing roundup here
            // is what adds the function to the formula.
            editor = AsManager("Manager/Pricing/PricePartCreator.aspx", query, Host.PostBack(editor.Body, Uri.UnescapeDataString(Field(editor.Body, "functions")), Field(editor.Body, "functions") + "=roundup"));
            // Each token has the form "control id suffix|link text" and is clicked in the given
            // order. The clicks follow the roundup chosen above with an opening bracket, the
            // constant from the constants tree, and two closing brackets.
            foreach (var token in new[] { "RadToolbar1|(", "constantsTree|" + name, "RadToolbar1|)", "RadToolbar1|)" })
                editor = Click(editor, query, token.Split('|')[0], token.Split('|')[1]);
            // The part is saved under the name productprice. The saved page must report "Saved.",
            // and Priced then runs the portal's formulas.
            var saved = AsManager("Manager/Pricing/PricePartCreator.aspx", query, Host.PostBack(editor.Body, "",
                Field(editor.Body, "partNameTextBox") + "=productprice&" + Field(editor.Body, "SaveButton") + "=Save"));

            Assert.Contains("Saved.", saved.Body);
            // 2.50 a copy rounded up, ten copies, no tax
            Assert.Equal(30m, site.Host.Run<decimal>(new Priced { Portal = portal }.Price));
        }

        [Fact]
        public void NumberConstantNamedWithAnAmpersandIsListedWithItsValue()
        {
            // The name holds an ampersand, to check that it survives both the form post and
            // storage in the part's XML.
            string portal = site.Host.Run<string>(NewPortal), scope = "portalid=" + portal, name = "p&p" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var home = AsManager("Manager/Pricing/Default.aspx", scope);
            var constants = Follow(AsManager("Manager/Pricing/Default.aspx", scope, Host.PostBack(home.Body, "", Image(home.Body, "imgPriceConstants"))));
            // The name is escaped here because a raw '&' would end the form field early and split
            // the name in two.
            var saved = AsManager("Manager/Pricing/numberConstants.aspx", scope, Host.PostBack(constants.Body, "", Field(constants.Body, "numberConstantNameTextbox") + "=" + Uri.EscapeDataString(name)
                + "&" + Field(constants.Body, "constantNumberBox") + "=4.75&" + Field(constants.Body, "numberConstantSubmit") + "=Add"));

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Contains("4.75", saved.Body);
            // The stored formula is XML, so the ampersand appears as &amp;. For example,
            // "p&p1a2b3c4d" is stored as name="p&amp;p1a2b3c4d", followed by "|" and the new
            // portal's id.
            Assert.Equal("<numberconstant name=\"" + name.Replace("&", "&amp;") + "\" constantvalue=\"4.75\"/>|" + portal, site.Host.Run<string>(new PricePart { Name = name }.Query));
        }

        [Fact]
        public void PriceFormulaUsingTheNumberOfPagesPricesAnOrderByItsPages()
        {
            string portal = site.Host.Run<string>(NewPortal), scope = "portalid=" + portal;
            // Opens the formula editor of a new section in a new portal. Its query is kept for
            // every later postback.
            var (editor, query) = EditorOfANewSection(scope, "p" + Guid.NewGuid().ToString("N").Substring(0, 8));

            // the order's job values are offered under their headings
            Assert.Matches(">Job Ticket</a>\\s*<ul>(?:(?!</ul>).)*>Jdf Number Of Pages</a>", editor.Body.Replace("\n", ""));
            editor = Click(editor, query, "RadToolbar1", "return");
            // Picking the page count from the job tree is the whole formula. The price is
            // therefore the page count of the priced job.
            editor = Click(editor, query, "JDFTree", "Jdf Number Of Pages");
            var saved = AsManager("Manager/Pricing/PricePartCreator.aspx", query, Host.PostBack(editor.Body, "",
                Field(editor.Body, "partNameTextBox") + "=productprice&" + Field(editor.Body, "SaveButton") + "=Save"));

            Assert.Contains("Saved.", saved.Body);
            // twenty pages a copy, ten copies
            Assert.Equal(200m, site.Host.Run<decimal>(new Priced { Portal = portal }.Price));
        }

        [Fact]
        public void PriceFormulaRoundingTheNumberOfPagesPricesAnOrder()
        {
            string portal = site.Host.Run<string>(NewPortal), scope = "portalid=" + portal;
            var (editor, query) = EditorOfANewSection(scope, "r" + Guid.NewGuid().ToString("N").Substring(0, 8));
            editor = Click(editor, query, "RadToolbar1", "return");
            // Same as the roundup test above, but the functions list is set to round.
            editor = AsManager("Manager/Pricing/PricePartCreator.aspx", query, Host.PostBack(editor.Body, Uri.UnescapeDataString(Field(editor.Body, "functions")), Field(editor.Body, "functions") + "=round"));
            foreach (var token in new[] { "RadToolbar1|(", "JDFTree|Jdf Number Of Pages", "RadToolbar1|)", "RadToolbar1|)" })
                editor = Click(editor, query, token.Split('|')[0], token.Split('|')[1]);
            var saved = AsManager("Manager/Pricing/PricePartCreator.aspx", query, Host.PostBack(editor.Body, "",
                Field(editor.Body, "partNameTextBox") + "=productprice&" + Field(editor.Body, "SaveButton") + "=Save"));

            Assert.Contains("Saved.", saved.Body);
            // the plain round function: twenty pages a copy, ten copies
            Assert.Equal(200m, site.Host.Run<decimal>(new Priced { Portal = portal }.Price));
        }

        [Fact]
        public void TextConstantIsSavedForThePortalChosenOnThePricingPage()
        {
            // A text constant is saved for the portal given in the scope query. The check below
            // reads back which portal the stored part belongs to.
            string portal = site.Host.Run<string>(NewPortal), scope = "portalid=" + portal, name = "t" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var home = AsManager("Manager/Pricing/Default.aspx", scope);
            var page = Follow(AsManager("Manager/Pricing/Default.aspx", scope, Host.PostBack(home.Body, "", Image(home.Body, "imgTextConstants"))));

            var saved = AsManager("Manager/Pricing/TextConstants.aspx", scope, Host.PostBack(page.Body, "",
                Field(page.Body, "stringConstantNameTextbox") + "=" + name + "&" + Field(page.Body, "stringConstantValueTextBox") + "=A4 Gloss"
                + "&" + Field(page.Body, "StringConstantSubmit") + "=Add"));

            Assert.True(saved.Status == 200, saved.Body);
            // The stored value is lowercased: "A4 Gloss" is saved as constantvalue="a4 gloss",
            // followed by "|" and the new portal's id.
            Assert.Equal("<stringconstant name=\"" + name + "\" constantvalue=\"a4 gloss\"/>|" + portal, site.Host.Run<string>(new PricePart { Name = name }.Query));
            Assert.Contains(name, saved.Body);
        }

        [Fact]
        public void PortalPricingSwitchesToLocalAndBackToGlobal()
        {
            // A host price part is created first, so the test can see what each switch does to the
            // portal's own parts.
            string part = site.Host.Run<string>(HostPricePart);
            var page = AsManager("Manager/Pricing/PortalorGlobalPricing.aspx");
            Assert.True(page.Status == 200, page.Body);

            // Editing locally writes "false" to the host's pricing.useglobalpricing setting and
            // keeps the existing price part.
            var local = AsManager("Manager/Pricing/PortalorGlobalPricing.aspx", "", Host.PostBack(page.Body, Target(page.Body, "EditLocallyLink")));
            Assert.True(local.Status == 200, local.Body);
            Assert.Equal("false", site.Host.Run<string>(HostGlobalPricing));
            Assert.NotNull(site.Host.Run<string>(new PricePart { Name = part }.Query));

            // The revert link is taken from the page returned after the local switch. That page is
            // the one showing the revert option.
            var global = AsManager("Manager/Pricing/PortalorGlobalPricing.aspx", "", Host.PostBack(local.Body, Target(local.Body, "RevertToGlobalPricingLink")));
            Assert.True(global.Status == 200, global.Body);
            Assert.Equal("true", site.Host.Run<string>(HostGlobalPricing));
            // reverting to global pricing deletes the portal's own price parts
            Assert.Null(site.Host.Run<string>(new PricePart { Name = part }.Query));
        }


        // ---- quotes (030 Admin_QuoteCreator) ----

        [Fact]
        public void QuoteCreatorSavesTheQuoteThatTheCustomerAcceptsOnMyQuotes()
        {
            // Seeds an order of the admin that is awaiting a quote. The carrier returned holds
            // only the order and line ids.
            var request = site.Host.Run<QuoteRequest>(new QuoteRequest().Place);
            var page = AsManager("Manager/Pricing/quotecreator.aspx", "id=" + request.OrderId);
            Assert.True(page.Status == 200, page.Body);

            var done = AsManager("Manager/Pricing/quotecreator.aspx", "id=" + request.OrderId, Host.PostBack(page.Body, "",
                Field(page.Body, "QuoteTextBox") + "=12.50&" + Field(page.Body, "QuoteNotesTextBox") + "=with lamination"
                + "&" + Field(page.Body, "SubmitButton") + "=Submit"));

            // the order has no job ticket tracking to fill the quote e-mail from: the page says it was not sent
            Assert.True(done.Status == 200 && done.Body.Contains("alert('Unable to send quote email')"), done.Status + done.Body);
            // The parts are "quote|notes|approved|awaiting quote". Approved is still empty after
            // submitting, and the order no longer awaits a quote.
            Assert.Equal("12.50|with lamination||False", site.Host.Run<string>(request.Quote));

            // the customer sees the quote on MyQuotes, still after the page posts back (Edit on and off), and accepts it
            var mine = AsManager("MyQuotes.aspx");
            // Edit mode is toggled on and then off again. The quote must still be listed after
            // both postbacks.
            mine = AsManager("MyQuotes.aspx", "", Host.PostBack(mine.Body, Target(mine.Body, "lnkEditMode")));
            mine = AsManager("MyQuotes.aspx", "", Host.PostBack(mine.Body, Target(mine.Body, "lnkEditMode")));
            Assert.True(mine.Status == 200, mine.Body);
            // The seeded document is named after the line id, so the text from that file name
            // onwards starts at this quote's item.
            string item = mine.Body.Substring(mine.Body.IndexOf(request.OrderDetailId + ".pdf"));
            // The price is searched only before the item's accept link, so a price belonging to a
            // later item cannot satisfy the check.
            Assert.Contains(">12.50<", item.Substring(0, item.IndexOf("AcceptHyperLink")));
            Assert.Contains("Jobticket.aspx?orderDetailId=" + request.OrderDetailId + "&", item); // its job ticket
            // Target is looked up in the item's text, so the accept link posted is this quote's
            // and not the first one on the page.
            var accepted = AsManager("MyQuotes.aspx", "", Host.PostBack(mine.Body, Target(item, "AcceptHyperLink")));
            Assert.True(accepted.Status == 302 && accepted.Location.EndsWith("MyQuotes.aspx"), accepted.Status + accepted.Body);
            Assert.Equal("12.50|with lamination|True|False", site.Host.Run<string>(request.Quote));
            // Once accepted, the quote drops out of the MyQuotes list.
            Assert.DoesNotContain(request.OrderDetailId + ".pdf", AsManager("MyQuotes.aspx").Body);
        }


        [Fact]
        public void QuoteOnAPaperOriginalsOrderIsAcceptedOnMyQuotes()
        {
            // With Paper set, the line has no document. The file name search used above therefore
            // has nothing to find.
            var request = site.Host.Run<QuoteRequest>(new QuoteRequest { Paper = true }.Place);
            var page = AsManager("Manager/Pricing/quotecreator.aspx", "id=" + request.OrderId);
            AsManager("Manager/Pricing/quotecreator.aspx", "id=" + request.OrderId, Host.PostBack(page.Body, "",
                Field(page.Body, "QuoteTextBox") + "=7.25&" + Field(page.Body, "QuoteNotesTextBox") + "=posted originals&" + Field(page.Body, "SubmitButton") + "=Submit"));

            var mine = AsManager("MyQuotes.aspx");
            // The item is located by the line id held as a field value, since no file name is
            // shown.
            string item = mine.Body.Substring(mine.Body.IndexOf("value=\"" + request.OrderDetailId + "\""));
            Assert.Contains(">7.25<", item.Substring(0, item.IndexOf("AcceptHyperLink")));
            var accepted = AsManager("MyQuotes.aspx", "", Host.PostBack(mine.Body, Target(item, "AcceptHyperLink")));
            Assert.True(accepted.Status == 302 && accepted.Location.EndsWith("MyQuotes.aspx"), accepted.Status + accepted.Body);
            Assert.Equal("7.25|posted originals|True|False", site.Host.Run<string>(request.Quote));
        }

        [Fact]
        public void UploadedPdfOrderedInQuoteModeWaitsForTheManagersQuoteThatTheShopperAcceptsOnMyQuotes()
        {
            // The test uses a portal made through the portals page with the host name
            // "<name>.example". The manager signs in as that portal's "<name>admin" user. The
            // shopper's cookie is issued for a user name that is registered only later, inside
            // Licensed.
            string name = PortalFromThePortalsPage(site), host = name + ".example", manager = site.Host.SignIn(name + "admin"), user = "q" + Guid.NewGuid().ToString("N").Substring(0, 12), shopper = site.Host.SignIn(user);
            // Sends to the new portal's host name. It is a GET when no form is given and a POST
            // otherwise. Unlike AsManager, the form comes before the query.
            Response As(string cookie, string page, string form = null, string query = "") => site.Host.Send(form == null ? "GET" : "POST", page, query, host, form, cookie);
            site.Host.Run(new CheckoutTests.UploadShop { Host = host }.Open);
            var request = Licensed(() =>
            {
                // the portal's administrator picks Quotes on Payment setup
                var setup = As(manager, "Admin/PaymentSetup.aspx");
                Assert.Contains(">Quotes<", setup.Body);
                // The pricing mode list posts back with itself as the event target. Its value for
                // the Quotes option is manual.
                As(manager, "Admin/PaymentSetup.aspx", Host.PostBack(setup.Body, Uri.UnescapeDataString(Field(setup.Body, "pricingmodeDropDown")), Field(setup.Body, "pricingmodeDropDown") + "=manual"));

                // a visitor registers, uploads a PDF and orders it from the library: its one product, the town, confirm
                Assert.Equal(302, SiteRows.Register(site, host, user).Status);
                // Uploads a three-page PDF into the shopper's library, where the link below finds
                // it.
                SiteRows.Upload(site, host, shopper, "Poster.pdf", "application/pdf", ServiceTests.AsciiPdf(3));
                // Reads the first document type link from the library page and decodes its &amp;
                // separators. The Location that link answers with drops its leading '/' and is
                // split at '?' into a page and a query.
                string[] options = As(shopper, "ChooseDocumentType.aspx", null, Regex.Match(As(shopper, "Libraries.aspx").Body, "ChooseDocumentType.aspx\\?([^\"]*)\"").Groups[1].Value.Replace("&amp;", "&")).Location.Substring(1).Split('?');
                var page = As(shopper, options[0], null, options[1]);
                // Ten copies are ordered. The Next button must lead to the basket.
                Assert.Equal("/basket.aspx", As(shopper, options[0], Host.PostBack(page.Body, null, Field(page.Body, "NumberOfCopies") + "=10&" + Field(page.Body, "nextButton") + "=Next"), options[1]).Location);
                page = As(shopper, "Basket.aspx");
                // The basket's Next button is an image button, so its click is posted as .x and .y
                // coordinates.
                Assert.Equal("/Delivery.aspx", As(shopper, "Basket.aspx", Host.PostBack(page.Body, null, "ctl00$ContentPlaceHolder1$nextButton.x=1&ctl00$ContentPlaceHolder1$nextButton.y=1")).Location);
                page = As(shopper, "Delivery.aspx");
                // The town field and the Next button share a naming container. The button's name
                // is made by swapping the field's suffix, for example "…$deliveryPart$c0" becomes
                // "…$nextButton".
                string town = Regex.Match(page.Body, "name=\"([^\"]*deliveryPart\\$c0)\"").Groups[1].Value, next = town.Replace("deliveryPart$c0", "nextButton");
                Assert.Equal("/Confirmation.aspx", As(shopper, "Delivery.aspx", Host.PostBack(page.Body, null, town + "=York&" + next + ".x=1&" + next + ".y=1")).Location);
                page = As(shopper, "Confirmation.aspx");
                Assert.Contains("Your order has been placed.", As(shopper, "Confirmation.aspx", Host.PostBack(page.Body, null, Field(page.Body, "UxButtonConfirm") + "=Confirm")).Body);
                // The order id comes from the hidden field of the confirmation page fetched before
                // confirming, not from the confirmed response.
                string id = Regex.Match(page.Body, "name=\"[^\"]*orderIdHidden\" value=\"([^\"]+)\"").Groups[1].Value;
                // The SQL casts the id to text, and the result is read back with ToString. The
                // carrier then holds the order and line ids as strings, like those from Place.
                return new QuoteRequest { OrderId = id, OrderDetailId = Scalar("SELECT \"OrderDetailId\"::text FROM \"OrderDetail\" WHERE \"OrderId\" = @p0", new Guid(id)).ToString() };
            });
            // "|True" means there is no saved quote yet, giving an empty first part, and the order
            // is awaiting a quote.
            Assert.Equal("|True", site.Host.Run<string>(request.Quote)); // it waits for a quote

            // the Manager quotes it from the quote requests on the Manager home
            var quoted = Licensed(() =>
            {
                Assert.Contains("href=\"Pricing/QuoteRequests.aspx\"", As(manager, "Manager/Default.aspx").Body);
                var requests = As(manager, "Manager/Pricing/QuoteRequests.aspx");
                // The create link on the requests page redirects to the quote creator for this
                // order.
                Assert.Equal("/Manager/Pricing/quotecreator.aspx?id=" + request.OrderId, As(manager, "Manager/Pricing/QuoteRequests.aspx", Host.PostBack(requests.Body, Target(requests.Body, "createQuoteLink"))).Location);
                var page = As(manager, "Manager/Pricing/quotecreator.aspx", null, "id=" + request.OrderId);
                Assert.True(page.Body.Contains(">Poster<") && page.Body.Contains(">Leaflet<"), page.Body); // the line shows its document and product
                var sent = As(manager, "Manager/Pricing/quotecreator.aspx", Host.PostBack(page.Body, "", Field(page.Body, "QuoteTextBox") + "=40.00&" + Field(page.Body, "QuoteNotesTextBox") + "=ten posters&" + Field(page.Body, "SubmitButton") + "=Submit"), "id=" + request.OrderId);
                Assert.True(sent.Status == 302 && sent.Location.EndsWith("QuoteRequests.aspx"), sent.Status + sent.Body); // the quote e-mail went out
                return As(manager, "Manager/Pricing/QuoteRequests.aspx");
            });
            // After quoting, the request has left the list, so no create link remains.
            Assert.True(quoted.Status == 200 && !quoted.Body.Contains("createQuoteLink"), quoted.Body);
            Assert.Equal("40.00|ten posters||False", site.Host.Run<string>(request.Quote));

            // the shopper reaches MyQuotes from the tabs and accepts the quote
            var mine = Licensed(() =>
            {
                // The shopper's home page must link to MyQuotes, which is how the shopper reaches
                // it.
                Assert.Contains("href=\"/MyQuotes.aspx\"", As(shopper, "Default.aspx").Body);
                return As(shopper, "MyQuotes.aspx");
            });
            string item = mine.Body.Substring(mine.Body.IndexOf("value=\"" + request.OrderDetailId + "\""));
            Assert.Contains(">40.00<", item.Substring(0, item.IndexOf("AcceptHyperLink")));
            var accepted = Licensed(() => As(shopper, "MyQuotes.aspx", Host.PostBack(mine.Body, Target(item, "AcceptHyperLink"))));
            Assert.True(accepted.Status == 302 && accepted.Location.EndsWith("MyQuotes.aspx"), accepted.Status + accepted.Body);
            Assert.Equal("40.00|ten posters|True|False", site.Host.Run<string>(request.Quote));
            // The accepted quote's line id must no longer appear on the shopper's MyQuotes page.
            Assert.DoesNotContain(request.OrderDetailId, Licensed(() => As(shopper, "MyQuotes.aspx")).Body);
        }


        // ---- reports (033) ----

        [Fact]
        public void ReportCreatedFromTheListRunsAndExportsItsRows()
        {
            // HostPrintedLine records a host line as printed now, so a report on printed jobs can
            // find its short id.
            string shortId = site.Host.Run<string>(HostPrintedLine), portal = site.Host.Run<string>(HostPortalId), name = "n" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var list = AsManager("Manager/Reports/Reports.aspx");
            var created = AsManager("Manager/Reports/Reports.aspx", "", Host.PostBack(list.Body, "", Field(list.Body, "CreateNewButton") + "=New"));
            // New sends the manager to the report designer scoped to the host portal.
            Assert.True(created.Status == 302 && created.Location.EndsWith("NewReport.aspx?PortalID=" + portal), created.Status + created.Body);
            var page = AsManager("Manager/Reports/NewReport.aspx", "PortalID=" + portal);

            var saved = AsManager("Manager/Reports/NewReport.aspx", "PortalID=" + portal, Host.PostBack(page.Body, "",
                Field(page.Body, "NewQueryNameTextBox") + "=" + name + "&" + Field(page.Body, "NewQueryDescriptionTextBox") + "=printed jobs"
                + "&" + FieldOf(page.Body, "DatePrinted") + "&" + FieldOf(page.Body, "ShortOrderId") + "&" + Field(page.Body, "SaveQueryButton") + "=Save"));
            Assert.True(saved.Status == 302 && saved.Location.EndsWith("reports.aspx"), saved.Status + saved.Body);
            list = AsManager("Manager/Reports/Reports.aspx");
            string row = Regex.Match(list.Body, "<tr[^>]*>(?:(?!</tr>).)*" + name + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
            // Field is looked up in the report's own row, so the Run button pressed belongs to
            // this report.
            var toReport = AsManager("Manager/Reports/Reports.aspx", "", Host.PostBack(list.Body, "", Field(row, "RunButton") + "=Run"));
            string query = toReport.Location.Substring(toReport.Location.IndexOf('?') + 1);
            page = AsManager("Manager/Reports/ViewReport.aspx", query);
            // The report page opens with the "Last month" period offered.
            Assert.Contains("Last month", page.Body);

            // A 2000–2099 range is entered in the date inputs, which covers a line printed today
            // whatever the current month.
            var run = AsManager("Manager/Reports/ViewReport.aspx", query, Host.PostBack(page.Body, "",
                Field(page.Body, "FromDatePicker\\$dateInput") + "=2000-01-01&" + Field(page.Body, "ToDatePicker\\$dateInput") + "=2099-01-01"
                + "&" + Field(page.Body, "RunQueryButton") + "=Run"));
            Assert.Contains(shortId, run.Body);
            var csv = AsManager("Manager/Reports/ViewReport.aspx", query, Host.PostBack(run.Body, "", Field(run.Body, "ExportButton") + "=Export"));

            // The export must hold a row with the current year, then later a comma and the short
            // id. The printed date therefore comes before the id in the row.
            Assert.Matches(DateTime.Today.ToString("yyyy") + ".*," + shortId, csv.Body);
        }

        [Fact]
        public void SavedReportForAMonthListsEveryJobPrintedThatMonthAsTheDesignerDoes()
        {
            // The first line is printed in June but was submitted in May.
            string submittedBefore = site.Host.Run<string>(new PrintedOn { Day = new DateTime(2001, 6, 15), Submitted = new DateTime(2001, 5, 20), Required = new DateTime(2001, 6, 20) }.Line);
            // The second line is printed in June and has no required date.
            string notRequired = site.Host.Run<string>(new PrintedOn { Day = new DateTime(2001, 6, 3) }.Line);
            // The third line is submitted and required in June but printed on July 2. The
            // assertions require it to stay out, so the report must filter on the printed date.
            string after = site.Host.Run<string>(new PrintedOn { Day = new DateTime(2001, 7, 2), Submitted = new DateTime(2001, 6, 28), Required = new DateTime(2001, 6, 29) }.Line);
            // june is a format string. Filled with the To field's name, "From=" + june gives
            // "From=2001-06-01&To=2001-06-30".
            string portal = site.Host.Run<string>(HostPortalId), name = "d" + Guid.NewGuid().ToString("N").Substring(0, 10), june = "2001-06-01&{0}=2001-06-30";
            var page = AsManager("Manager/Reports/NewReport.aspx", "PortalID=" + portal);
            string fields = FieldOf(page.Body, "DatePrinted") + "&" + FieldOf(page.Body, "ShortOrderId") + "&" + Field(page.Body, "FromDatePicker\\$dateInput") + "="
                + string.Format(june, Field(page.Body, "ToDatePicker\\$dateInput"));
            // This is a test run in the designer, kept for comparison with the saved report.
            var test = AsManager("Manager/Reports/NewReport.aspx", "PortalID=" + portal, Host.PostBack(page.Body, "", fields + "&" + Field(page.Body, "RunQueryButton") + "=Run"));
            // The save is posted from the original designer page with the same fields, so the
            // stored report has the same columns and dates as the test run.
            AsManager("Manager/Reports/NewReport.aspx", "PortalID=" + portal, Host.PostBack(page.Body, "", fields + "&" + Field(page.Body, "NewQueryNameTextBox") + "=" + name + "&" + Field(page.Body, "SaveQueryButton") + "=Save"));

            var list = AsManager("Manager/Reports/Reports.aspx");
            string row = Regex.Match(list.Body, "<tr[^>]*>(?:(?!</tr>).)*" + name + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
            var toReport = AsManager("Manager/Reports/Reports.aspx", "", Host.PostBack(list.Body, "", Field(row, "RunButton") + "=Run"));
            string query = toReport.Location.Substring(toReport.Location.IndexOf('?') + 1);
            page = AsManager("Manager/Reports/ViewReport.aspx", query);
            // The viewer also posts the host portal in its selector, together with June's dates.
            var run = AsManager("Manager/Reports/ViewReport.aspx", query, Host.PostBack(page.Body, "", Field(page.Body, "FromDatePicker\\$dateInput") + "="
                + string.Format(june, Field(page.Body, "ToDatePicker\\$dateInput")) + "&" + Field(page.Body, "PortalSelector1\\$DropDownList1") + "=" + portal + "&" + Field(page.Body, "RunQueryButton") + "=Run"));

            // Collects the short ids made by NewOrderLine ("M" plus ten hex digits) and sorts
            // them. The comparison then ignores row order.
            string[] Jobs(string body) => Regex.Matches(body, ">(M[0-9a-f]{10})<").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(j => j).ToArray();
            // The saved report must list exactly the jobs that the designer's test run listed.
            Assert.Equal(Jobs(test.Body), Jobs(run.Body));
            Assert.Contains(submittedBefore, Jobs(run.Body));
            Assert.Contains(notRequired, Jobs(run.Body));
            Assert.DoesNotContain(after, Jobs(run.Body));
        }

        [Fact]
        public void OrderReportFieldSetIsSavedForThePortal()
        {
            string portal = site.Host.Run<string>(HostPortalId);
            string name = "o" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var page = AsManager("Manager/Reports/OrderReports.aspx", "portalid=" + portal);
            Assert.True(page.Status == 200, page.Body);
            // The order field tree must include Order Number. CheckBoxOf ticks that node by its
            // text.
            Assert.Contains("Order Number", page.Body);

            var saved = AsManager("Manager/Reports/OrderReports.aspx", "portalid=" + portal, Host.PostBack(page.Body, "",
                Field(page.Body, "UxTextboxReportName") + "=" + name + "&" + Field(page.Body, "UxTextboxReportDescription") + "=orders by number"
                + "&" + CheckBoxOf(page.Body, "Order Number") + "&" + Field(page.Body, "UxButtonSave") + "=Save"));

            Assert.True(saved.Status == 200, saved.Body);
            // The saved field set holds the single column behind Order Number.
            Assert.Equal("[Order].ShortOrderId", site.Host.Run<string>(new FieldSet { Name = name }.Fields));
        }

        /// <summary>A price part of the host portal in a new section that contains prices; returns its name.</summary>
        static string HostPricePart()
        {
            // The host portal id, found through the website whose Url is "localhost".
            Guid portalId = new Guid(HostPortalId());
            // ContainsPrices is set, which is the kind of section the pricing home lists.
            var section = new Zalrivex.Skyline.EntityClasses.PriceSectionEntity { PriceSectionId = Guid.NewGuid(), PortalId = portalId, Name = "S" + Guid.NewGuid().ToString("N").Substring(0, 8), ContainsPrices = true };
            var part = new Zalrivex.Skyline.EntityClasses.PricePartEntity { PricePartId = Guid.NewGuid(), PortalId = portalId, PriceSectionId = section.PriceSectionId, Name = "P" + Guid.NewGuid().ToString("N").Substring(0, 10), PricePartQuery = "<price></price>" };
            using (var adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter())
            {
                // The section is saved before the part that names its id.
                adapter.SaveEntity(section);
                adapter.SaveEntity(part);
            }
            // The name is "P" plus ten hex digits, so later lookups by name find only this part.
            return part.Name;
        }

        /// <summary>Reads a price part's formula inside the site (a serializable carrier of its name).</summary>
        [Serializable]
        class PricePart { public string Name; public string Query() => PricePartQuery(Name); }

        /// <summary>"formula|portal id" of the price part of that name (null when there is none).</summary>
        static string PricePartQuery(string name)
        {
            // Runs inside the site and fetches price parts by exact name.
            var parts = new Zalrivex.Skyline.HelperClasses.EntityCollection(new Zalrivex.Skyline.FactoryClasses.PricePartEntityFactory());
            var filter = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket(Zalrivex.Skyline.HelperClasses.PricePartFields.Name == name);
            using (var adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter())
                adapter.FetchEntityCollection(parts, filter);
            // Only the first part fetched is read. The result is its formula and portal id joined
            // by "|", or null when no part has that name.
            return parts.Count == 0 ? null : ((Zalrivex.Skyline.EntityClasses.PricePartEntity)parts[0]).PricePartQuery + "|" + ((Zalrivex.Skyline.EntityClasses.PricePartEntity)parts[0]).PortalId;
        }

        /// <summary>The page a redirect sends the manager to (a Location relative to the Pricing folder).</summary>
        /// <summary>The formula editor of a new price section, reached from the pricing home: the editor and its query.</summary>
        (Response, string) EditorOfANewSection(string scope, string name)
        {
            // Opens the section list of the given portal through the price functions image button
            // on the pricing home.
            var home = AsManager("Manager/Pricing/Default.aspx", scope);
            var sections = Follow(AsManager("Manager/Pricing/Default.aspx", scope, Host.PostBack(home.Body, "", Image(home.Body, "imgPriceFunctions"))));
            // Adds a section under the given name and checks that the list shows it.
            sections = AsManager("Manager/Pricing/PriceSections.aspx", scope, Host.PostBack(sections.Body, "", Field(sections.Body, "NewSectionTextbox") + "=" + name + "&" + Field(sections.Body, "SubmitButton") + "=Submit"));
            Assert.Contains(name, sections.Body);
            // The section's add button redirects to the formula editor. The editor's query comes
            // from that Location.
            var toEditor = AsManager("Manager/Pricing/PriceSections.aspx", scope, Host.PostBack(sections.Body, Target(sections.Body, "imgAddNew")));
            // The query after '?' is returned so that each later editor postback goes to the same
            // section.
            return (Follow(toEditor), toEditor.Location.Substring(toEditor.Location.IndexOf('?') + 1));
        }

        Response Follow(Response redirect)
        {
            // Accepts only a redirect. Any other status fails with the body as its message.
            Assert.True(redirect.Status == 302, redirect.Status + redirect.Body);
            // Only the text after the last '/' is kept and is requested under Manager/Pricing. For
            // "/Manager/Pricing/PriceSections.aspx?portalid=x" this gives the page
            // PriceSections.aspx with the query portalid=x.
            string location = redirect.Location.Substring(redirect.Location.LastIndexOf('/') + 1);
            var page = AsManager("Manager/Pricing/" + location.Split('?')[0], location.Contains("?") ? location.Substring(location.IndexOf('?') + 1) : "");
            Assert.True(page.Status == 200, page.Body);
            return page;
        }

        /// <summary>Clicks the link of that text in the control whose id ends in <paramref name="id"/> (a tool bar button, a tree node).</summary>
        Response Click(Response page, string query, string id, string text)
        {
            // Finds an anchor whose __doPostBack call names a target ending in the id and has the
            // given text. The quotes may be plain or written as &#39;. The target and the argument
            // are both captured, and the text is escaped so that "(" and ")" match literally.
            var link = Regex.Match(page.Body, "__doPostBack\\((?:&#39;|')([^&']*" + id + ")(?:&#39;|'),(?:&#39;|')([^&']*)(?:&#39;|')\\)[^>]*>" + Regex.Escape(text) + "<");
            Assert.True(link.Success, text + " in " + page.Body);
            // Posts the link's target and its argument back to the editor under the section's
            // query.
            var next = AsManager("Manager/Pricing/PricePartCreator.aspx", query, Host.PostBack(page.Body, link.Groups[1].Value, "__EVENTARGUMENT=" + Uri.EscapeDataString(link.Groups[2].Value)));
            Assert.True(next.Status == 200, next.Body);
            return next;
        }

        /// <summary>The price of a job of ten copies with the portal's price formulas.</summary>
        [Serializable]
        class Priced
        {
            /// <summary>
            /// The portal id as a string, read inside the site.
            /// </summary>
            public string Portal;
            public decimal Price()
            {
                bool error;
                Guid portalId = new Guid(Portal);
                // Prices a ten-copy job from OrderTests.Jdf using every formula of the portal. The
                // expected totals in the tests are per-copy values times ten.
                return Zalrivex.Skyline.BusinessLayer.PricingManager.CalculateBasketItemPrice(OrderTests.Jdf(10), portalId, Zalrivex.Skyline.BusinessLayer.PricingManager.GetAllPricingFormulas(portalId), out error);
            }
        }

        static string HostGlobalPricing()
        {
            using (var context = new SkylineEntities())
            {
                Guid portalId = new Guid(HostPortalId());
                // Returns the host's pricing.useglobalpricing setting, or null when the portal has
                // none.
                return context.Configurations.Where(c => c.PortalId == portalId && c.Key == "pricing.useglobalpricing").Select(c => c.Value).FirstOrDefault();
            }
        }

        static string WaitingApprovalLine() => ApprovalLine(null);

        /// <summary>A line waiting for approval that its approver passed on to the admin (level 2).</summary>
        static string Level2Line()
        {
            // Starts from an ordinary waiting line.
            string shortId = ApprovalLine(null);
            using (var context = new SkylineEntities())
            {
                Guid orderId = context.Orders.Single(o => o.ShortOrderId == shortId).OrderId;
                // A level 2 row assigns the line to the admin user as approver. That moves it to
                // the second tab of the approval page.
                context.ApproverL2Orders.Add(new ApproverL2Orders { JobId = Guid.NewGuid(), ApproverId = context.Users.First(u => u.UserName == "admin").UserId,
                    OrderDetailId = context.OrderDetails.Single(od => od.OrderId == orderId).OrderDetailId, date = DateTime.Now });
                context.SaveChanges();
            }
            return shortId;
        }
        static string DeclinedLine() => ApprovalLine(false);

        /// <summary>An order of the host portal with one line that needed approval (undecided, or decided as given); returns the order's short id.</summary>
        static string ApprovalLine(bool? approved)
        {
            // The line is at a new status shown on the print station, with no payment state.
            string shortId = NewOrderLine(true, false, null);
            using (var context = new SkylineEntities())
            {
                Guid orderId = context.Orders.Single(o => o.ShortOrderId == shortId).OrderId;
                var line = context.OrderDetails.Single(od => od.OrderId == orderId);
                // Only an undecided line is flagged as needing approval. false gives a declined
                // line, and true would give an approved one.
                line.ApprovalRequired = approved == null;
                line.Approved = approved;
                context.SaveChanges();
            }
            return shortId;
        }


        /// <summary>A new host order line recorded as printed now (submitted now, no required date); returns the order's short id.</summary>
        static string HostPrintedLine() => new PrintedOn { Day = DateTime.Now }.Line();

        /// <summary>A new host order line recorded as printed on that day as the live orders page records it, submitted on Submitted (else that day) and required on Required.</summary>
        [Serializable]
        class PrintedOn
        {
            /// <summary>
            /// The printed date. It also stands in for the submitted date when Submitted is null.
            /// </summary>
            public DateTime Day;
            /// <summary>
            /// Required may stay null, which gives a line with no required date.
            /// </summary>
            public DateTime? Submitted, Required;
            public string Line()
            {
                string shortId = NewOrderLine(true, false, null);
                using (var context = new SkylineEntities())
                {
                    var order = context.Orders.Single(o => o.ShortOrderId == shortId);
                    // The printed record is filled from the new order and its only line. The
                    // portal id is passed as a string.
                    var printed = new Zalrivex.Skyline.DatabaseLayer.HelperClasses.OrderDetailFields { OrderDetailId = context.OrderDetails.Single(od => od.OrderId == order.OrderId).OrderDetailId,
                        OrderId = order.OrderId, PortalId = order.PortalId.ToString(), ShortOrderId = shortId, PrintedDate = Day, DateSubmitted = Submitted ?? Day, DateRequired = Required };
                    // The assertion expects SavePrintedTracking to return an empty string.
                    Assert.Equal("", Zalrivex.Skyline.DatabaseLayer.Helpers.PrintStationProxyHelper.SavePrintedTracking(printed, context));
                }
                return shortId;
            }
        }

        /// <summary>The posted field ("name=value") that ticks the report field of that name.</summary>
        static string FieldOf(string html, string field)
        {
            // Matches a checkbox of the FieldsList group whose label has that text. The field text
            // goes into the pattern as given.
            var box = Regex.Match(html, "name=\"([^\"]*FieldsList\\$\\d+)\" value=\"([^\"]*)\"[^>]*/><label[^>]*>" + field + "<");
            // Both name and value are escaped, since the names contain '$'.
            return Uri.EscapeDataString(box.Groups[1].Value) + "=" + Uri.EscapeDataString(box.Groups[2].Value);
        }

        /// <summary>Reads an order report field set of the host portal inside the site.</summary>
        [Serializable]
        class FieldSet
        {
            /// <summary>
            /// The field set's name, looked up for the host portal.
            /// </summary>
            public string Name;
            public string Fields()
            {
                using (var context = new SkylineEntities())
                    return Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetReportQuery(Name, new Guid(HostPortalId()), context);
            }
        }

        /// <summary>The posted field ("name=value") that ticks the tree node with that text.</summary>
        static string CheckBoxOf(string html, string text)
        {
            // Matches a checkbox followed by an anchor with exactly the given text. This is the
            // shape of a node in the order field tree.
            var box = Regex.Match(html, "<input type=\"checkbox\" name=\"([^\"]*)\" value=\"([^\"]*)\"[^>]*/><a[^>]*>" + Regex.Escape(text) + "</a>");
            return Uri.EscapeDataString(box.Groups[1].Value) + "=" + Uri.EscapeDataString(box.Groups[2].Value);
        }

        /// <summary>
        /// Moving the line to a status flagged Printed records one printing. Moving it to that
        /// status again must be refused with a message and must add no further record.
        /// </summary>
        [Fact]
        public void APrintedStatusRecordsTheJobAsPrintedOnceAndRefusesASecondTime()
        {
            var line = new LiveOrder { Printed = true };
            // The returned carrier holds the ids of the new line and of its target status.
            line = site.Host.Run<LiveOrder>(line.Place);
            var page = AsManager("Manager/Orders.aspx");
            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(line.ShortId, page.Body);

            // The first change moves the line to the new status and leaves exactly one printed
            // tracking row.
            var first = AsManager("Manager/Orders.aspx", "", ChangeStatus(page.Body, line));
            Assert.True(first.Status == 200, first.Body);
            Assert.Equal(line.NewStatusId, site.Host.Run<string>(line.StatusNow));
            Assert.Equal(1, site.Host.Run<int>(line.Printings));

            // The second change is posted from the page returned by the first, with the line
            // already at the printed status.
            var second = AsManager("Manager/Orders.aspx", "", ChangeStatus(first.Body, line));
            Assert.Contains("Already marked as printed", second.Body);
            Assert.Equal(1, site.Host.Run<int>(line.Printings));
        }

        /// <summary>The postback that ticks the line's row, picks its new status and presses Change.</summary>
        static string ChangeStatus(string html, LiveOrder line)
        {
            // Picks out the table row that holds this line's id, using the same tempered pattern
            // as the other row searches.
            string row = Regex.Match(html, "<tr[^>]*>(?:(?!</tr>).)*" + line.OrderDetailId + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
            // The row's client select checkbox is ticked with "on". Its name is escaped because it
            // holds '$' separators.
            string tick = Uri.EscapeDataString(Regex.Match(row, "name=\"([^\"]*S_ClientSelectColumn)\"").Groups[1].Value) + "=on";
            // The status combo is given the target status id, and the Change button is pressed.
            return Host.PostBack(html, "", tick + "&" + Field(html, "UxComboBoxChangeStatus") + "=" + line.NewStatusId + "&" + Field(html, "UxButtonChange") + "=Change");
        }

        /// <summary>
        /// The status is hidden from the print station.
        /// </summary>
        static string HiddenLine() => NewOrderLine(false, false, null);
        static string ShownLine() => NewOrderLine(true, false, null);
        /// <summary>
        /// The status is shown on the print station, and the order awaits payment with
        /// PaymentStatus "Pending".
        /// </summary>
        static string PendingPaymentLine() => NewOrderLine(true, true, "Pending");
        /// <summary>
        /// Single requires exactly one website with the Url "localhost". Its portal is the host
        /// portal used throughout.
        /// </summary>
        static string HostPortalId() { using (var context = new SkylineEntities()) return context.Websites.Single(w => w.Url == "localhost").PortalId.ToString(); }

        /// <summary>An order of another portal (any portal that is not the host's).</summary>
        static string OtherPortalLine()
        {
            // The order starts in the host portal and is then moved.
            string shortId = NewOrderLine(true, true, "Pending");
            using (var context = new SkylineEntities())
            {
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                var order = context.Orders.Single(o => o.ShortOrderId == shortId);
                // The order is moved to the first portal that is not the host's. This needs at
                // least one other portal to exist. The line and its status stay as made for the
                // host.
                order.PortalId = context.Portals.First(p => p.PortalId != host).PortalId;
                context.SaveChanges();
            }
            return shortId;
        }

        /// <summary>An order of the host portal with one line at a new status; returns the order's short id.</summary>
        static string NewOrderLine(bool showPrintStation, bool awaitingPayment, string paymentStatus)
        {
            using (var context = new SkylineEntities())
            {
                // The order, its status and its line all belong to the host portal and to the
                // admin user.
                Guid portalId = context.Websites.Single(w => w.Url == "localhost").PortalId;
                Guid userId = context.Users.First(u => u.UserName == "admin").UserId;
                // "M" plus ten hex digits. This is the shape that the report test's Jobs pattern
                // looks for.
                string shortId = "M" + Guid.NewGuid().ToString("N").Substring(0, 10);
                // Each line gets its own status, named "S" plus the short id. That makes the
                // status unique and lets a test find it among the options.
                var status = new OrderDetailStatus { OrderDetailStatusId = Guid.NewGuid(), PortalId = portalId, StatusName = "S" + shortId, ShowPrintStation = showPrintStation, DisplayOrder = 99 };
                var order = new Order { OrderId = Guid.NewGuid(), PortalId = portalId, ShortOrderId = shortId, OrderDate = DateTime.Now, UserId = userId, AwaitingPayment = awaitingPayment, PaymentStatus = paymentStatus };
                context.OrderDetailStatus.Add(status);
                context.Orders.Add(order);
                // Each order gets exactly one line. Callers then use Single to find it by order
                // id.
                context.OrderDetails.Add(new OrderDetail { OrderDetailId = Guid.NewGuid(), OrderId = order.OrderId, OrderDetailStatusId = status.OrderDetailStatusId });
                context.SaveChanges();
                return shortId;
            }
        }
    }

    /// <summary>A quote request of the host portal: an order of the admin awaiting a quote, with one line.</summary>
    [Serializable]
    public class QuoteRequest
    {
        /// <summary>
        /// Ids are kept as strings and parsed back into Guids inside Quote.
        /// </summary>
        public string OrderId, OrderDetailId;
        public bool Paper; // paper originals: the line has no document

        /// <summary>
        /// Runs inside the site and creates a product, an order awaiting a quote, and one line.
        /// </summary>
        public QuoteRequest Place()
        {
            using (var context = new SkylineEntities())
            {
                Guid portalId = context.Websites.Single(w => w.Url == "localhost").PortalId;
                Guid userId = context.Users.First(u => u.UserName == "admin").UserId;
                var product = new Product { ProductId = Guid.NewGuid(), PortalId = portalId, Name = "Q" + Guid.NewGuid().ToString("N").Substring(0, 10), ProductXml = "<product/>" };
                var order = new Order { OrderId = Guid.NewGuid(), PortalId = portalId, ShortOrderId = "Q" + Guid.NewGuid().ToString("N").Substring(0, 10), OrderDate = DateTime.Now, UserId = userId, AwaitingQuote = true };
                Guid detailId = Guid.NewGuid();
                // The document is named after the line id. The quote tests find the item on
                // MyQuotes by this file name.
                var document = new Document { DocumentId = Guid.NewGuid(), FileName = detailId + ".pdf", OriginalExtension = ".pdf", FinalExtension = ".pdf", CreatedDate = DateTime.Now, UpdateDate = DateTime.Now, UploadedBy = userId };
                // The line takes the first status in the table. It has no document when Paper is
                // set.
                var detail = new OrderDetail { OrderDetailId = detailId, OrderId = order.OrderId, ProductID = product.ProductId, DocumentId = Paper ? (Guid?)null : document.DocumentId, OrderDetailStatusId = context.OrderDetailStatus.First().OrderDetailStatusId };
                // The document row is added only when the line refers to it.
                if (!Paper) context.Documents.Add(document);
                context.Products.Add(product);
                context.Orders.Add(order);
                context.OrderDetails.Add(detail);
                context.SaveChanges();
                // The new carrier holds only the two ids. Paper is not copied to it.
                return new QuoteRequest { OrderId = order.OrderId.ToString(), OrderDetailId = detail.OrderDetailId.ToString() };
            }
        }

        /// <summary>"quote|notes|approved|" of the line's saved quote (empty when none) and whether the order still awaits a quote.</summary>
        public string Quote()
        {
            // The line's saved quote is fetched by its line id.
            var quotes = new Zalrivex.Skyline.HelperClasses.EntityCollection(new Zalrivex.Skyline.FactoryClasses.PriceQuoteEntityFactory());
            var filter = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket(Zalrivex.Skyline.HelperClasses.PriceQuoteFields.OrderDetailId == new Guid(OrderDetailId));
            using (var adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter())
                adapter.FetchEntityCollection(quotes, filter);
            // The first quote found is formatted with two decimals in the invariant culture, so
            // 12.5 gives "12.50", and its notes and approval follow. With no quote the first part
            // is empty.
            string saved = quotes.Count == 0 ? "" : ((Zalrivex.Skyline.EntityClasses.PriceQuoteEntity)quotes[0]).Quote.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "|" + ((Zalrivex.Skyline.EntityClasses.PriceQuoteEntity)quotes[0]).QuoteNotes + "|" + ((Zalrivex.Skyline.EntityClasses.PriceQuoteEntity)quotes[0]).Approved;
            using (var context = new SkylineEntities())
            {
                Guid id = new Guid(OrderId);
                // Whether the order still awaits a quote is appended after "|". An unquoted order
                // reads "|True".
                return saved + "|" + context.Orders.Single(o => o.OrderId == id).AwaitingQuote;
            }
        }
    }

    /// <summary>An order line of the host portal placed at one new status, with a second new status to move it to.</summary>
    [Serializable]
    public class LiveOrder
    {
        /// <summary>
        /// Ids are kept as strings, so the carrier can be returned from Run and queried again
        /// later.
        /// </summary>
        public string ShortId, OrderDetailId, NewStatusId;
        public bool Printed; // the new status counts as printed (marked "*" on the page)

        /// <summary>
        /// Runs inside the site and creates two statuses, both shown on the print station. Only the
        /// second one takes the Printed flag.
        /// </summary>
        public LiveOrder Place()
        {
            using (var context = new SkylineEntities())
            {
                Guid portalId = context.Websites.Single(w => w.Url == "localhost").PortalId;
                Guid userId = context.Users.First(u => u.UserName == "admin").UserId;
                var status = new OrderDetailStatus { OrderDetailStatusId = Guid.NewGuid(), PortalId = portalId, StatusName = "L" + Guid.NewGuid().ToString("N").Substring(0, 8), ShowPrintStation = true, DisplayOrder = 99 };
                var next = new OrderDetailStatus { OrderDetailStatusId = Guid.NewGuid(), PortalId = portalId, StatusName = "N" + Guid.NewGuid().ToString("N").Substring(0, 8), ShowPrintStation = true, Printed = Printed, DisplayOrder = 99 };
                // The order uses an "L" prefix, unlike NewOrderLine's "M". The report test's Jobs
                // pattern does not pick these up.
                var order = new Order { OrderId = Guid.NewGuid(), PortalId = portalId, ShortOrderId = "L" + Guid.NewGuid().ToString("N").Substring(0, 10), OrderDate = DateTime.Now, UserId = userId };
                var detail = new OrderDetail { OrderDetailId = Guid.NewGuid(), OrderId = order.OrderId, OrderDetailStatusId = status.OrderDetailStatusId };
                context.OrderDetailStatus.Add(status);
                context.OrderDetailStatus.Add(next);
                context.Orders.Add(order);
                context.OrderDetails.Add(detail);
                context.SaveChanges();
                // The line starts at the first status. NewStatusId is the status that ChangeStatus
                // moves it to.
                return new LiveOrder { ShortId = order.ShortOrderId, OrderDetailId = detail.OrderDetailId.ToString(), NewStatusId = next.OrderDetailStatusId.ToString(), Printed = Printed };
            }
        }

        public int Printings()
        {
            using (var context = new SkylineEntities())
            {
                Guid id = new Guid(OrderDetailId);
                // Counts the printed tracking rows of the line. The printed-status test expects
                // this count to stay at one.
                return context.PrintedTrackings.Count(pt => pt.OrderDetailId == id);
            }
        }

        public string StatusNow()
        {
            using (var context = new SkylineEntities())
            {
                Guid id = new Guid(OrderDetailId);
                // The line's current status id, compared with NewStatusId after a change.
                return context.OrderDetails.Single(od => od.OrderDetailId == id).OrderDetailStatusId.ToString();
            }
        }
    }
}
