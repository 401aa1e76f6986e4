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
    public class ManagerTests
    {
        const string Global = "Zalrivex.Skyline.Web.Pages.Global";
        readonly SiteFixture site;
        public ManagerTests(SiteFixture site) { this.site = site; }

        Skyline.TestHost.Response AsManager(string page, string query = "")
        {
            string manager = site.Host.SignIn("admin");
            site.Host.SetStatic(Global, "isLicensed", true);
            try { return site.Host.Send("GET", page, query, "localhost", null, manager); }
            finally { site.Host.SetStatic(Global, "isLicensed", false); }
        }

        /// <summary>A postback (form built by Host.PostBack) to a manager page.</summary>
        Skyline.TestHost.Response PostAsManager(string page, string query, string form)
        {
            string manager = site.Host.SignIn("admin");
            site.Host.SetStatic(Global, "isLicensed", true);
            try { return site.Host.Send("POST", page, query, "localhost", form, manager); }
            finally { site.Host.SetStatic(Global, "isLicensed", false); }
        }

        /// <summary>The posted name of the control whose id ends in <paramref name="id"/>, escaped for a form.</summary>
        /// <summary>The postback target (__doPostBack) of the link whose id ends in <paramref name="id"/>.</summary>
        static string Target(string html, string id) => Regex.Match(html, "__doPostBack\\((?:&#39;|')([^&']*" + id + ")(?:&#39;|')").Groups[1].Value;

        static string Field(string html, string id) => Uri.EscapeDataString(Regex.Match(html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value);

        [Fact]
        public void ManagerHomeLinksTheManagerPages()
        {
            var home = AsManager("Manager/Default.aspx");

            Assert.True(home.Status == 200, home.Body);
            Assert.Contains("href=\"Orders.aspx\"", home.Body);
            Assert.Contains("href=\"Reports/OrderReports.aspx\"", home.Body);
        }

        [Fact]
        public void ManagerHomeSendsAUserWhoIsNoManagerAway()
        {
            string name = site.Host.Run(AdminATests.NewHostUser).Split('|')[0], user = site.Host.SignIn(name);
            site.Host.SetStatic(Global, "isLicensed", true);
            try
            {
                var home = site.Host.Send("GET", "Manager/Default.aspx", "", "localhost", null, user);
                Assert.Equal("302 /default.aspx", home.Status + " " + home.Location);
                var landed = site.Host.Send("GET", "default.aspx", "", "localhost", null, user);
                Assert.True(landed.Status == 200, landed.Body);
                Assert.Contains("var UserName=\"" + name + "\"", landed.Body);
            }
            finally { site.Host.SetStatic(Global, "isLicensed", false); }
        }

        [Fact]
        public void HiddenStatusesListsOnlyLinesWhoseStatusThePrintStationHides()
        {
            string hidden = site.Host.Run<string>(HiddenLine);
            string shown = site.Host.Run<string>(ShownLine);

            var page = AsManager("Manager/HiddenStatuses.aspx");

            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(hidden, page.Body);
            Assert.DoesNotContain(shown, page.Body);
        }

        [Fact]
        public void OrderPaymentStatusListsTheOrdersOfTheChosenPortal()
        {
            string order = site.Host.Run<string>(PendingPaymentLine);
            string other = site.Host.Run<string>(OtherPortalLine);

            var page = AsManager("Manager/OrderPaymentStatus.aspx", "portalid=" + site.Host.Run<string>(HostPortalId));

            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(order, page.Body);
            Assert.Contains("Pending", page.Body);
            Assert.DoesNotContain(other, page.Body);
        }

        [Fact]
        public void PricingHomeListsThePortalsPartsThatReturnPrices()
        {
            string part = site.Host.Run<string>(HostPricePart);

            var page = AsManager("Manager/Pricing/Default.aspx", "portalid=" + site.Host.Run<string>(HostPortalId));

            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(part, page.Body);
        }


        // ---- approval overview (005 Approval) ----

        [Fact]
        public void ApprovalListsTheJobsWaitingForApprovalButNotTheDeclined()
        {
            string waiting = site.Host.Run<string>(WaitingApprovalLine);
            string declined = site.Host.Run<string>(DeclinedLine);

            var page = AsManager("Manager/Approval.aspx");

            Assert.True(page.Status == 200, page.Body);
            // the first tab (level 1 approvers) shows; a user with no approver is grouped as " No Approver"
            Assert.Contains(waiting, page.Body);
            Assert.Contains(" No Approver", page.Body);
            Assert.DoesNotContain(declined, page.Body);
        }

        [Fact]
        public void ArchiveOpensForAManager()
        {
            var page = AsManager("Manager/Archive.aspx");

            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(">Host</option>", page.Body);
        }

        // ---- pricing (030) ----

        [Fact]
        public void PricePartCreatorSavesAFormula()
        {
            string portal = site.Host.Run<string>(HostPortalId);
            string section = site.Host.Run<string>(HostConstantSection);
            string name = "f" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string query = "sectid=" + section + "&portalid=" + portal;
            var page = AsManager("Manager/Pricing/PricePartCreator.aspx", query);
            Assert.True(page.Status == 200, page.Body);

            var saved = PostAsManager("Manager/Pricing/PricePartCreator.aspx", query, Host.PostBack(page.Body, "",
                Field(page.Body, "partNameTextBox") + "=" + name + "&" + Field(page.Body, "PriceSectionDropDown") + "=" + section
                + "&" + Field(page.Body, "SaveButton") + "=Save"));

            Assert.True(saved.Status == 200, saved.Body);
            string stored = site.Host.Run<string>(new PricePart { Name = name }.Query);
            Assert.StartsWith("<price name=\"" + name, stored);
        }

        [Fact]
        public void TextConstantIsSavedAsADefaultStringConstant()
        {
            string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var page = AsManager("Manager/Pricing/TextConstants.aspx");
            Assert.True(page.Status == 200, page.Body);

            var saved = PostAsManager("Manager/Pricing/TextConstants.aspx", "", Host.PostBack(page.Body, "",
                Field(page.Body, "stringConstantNameTextbox") + "=" + name + "&" + Field(page.Body, "stringConstantValueTextBox") + "=A4 Gloss"
                + "&" + Field(page.Body, "StringConstantSubmit") + "=Add"));

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Equal("<stringconstant name=\"" + name + "\" constantvalue=\"a4 gloss\"/>", site.Host.Run<string>(new PricePart { Name = name }.Query));
            Assert.Contains(name, saved.Body);
        }

        [Fact]
        public void PortalPricingSwitchesToLocalAndBackToGlobal()
        {
            string part = site.Host.Run<string>(HostPricePart);
            var page = AsManager("Manager/Pricing/PortalorGlobalPricing.aspx");
            Assert.True(page.Status == 200, page.Body);

            var local = PostAsManager("Manager/Pricing/PortalorGlobalPricing.aspx", "", Host.PostBack(page.Body, Target(page.Body, "EditLocallyLink")));
            Assert.True(local.Status == 200, local.Body);
            Assert.Equal("false", site.Host.Run<string>(HostGlobalPricing));
            Assert.NotNull(site.Host.Run<string>(new PricePart { Name = part }.Query));

            var global = PostAsManager("Manager/Pricing/PortalorGlobalPricing.aspx", "", Host.PostBack(local.Body, Target(local.Body, "RevertToGlobalPricingLink")));
            Assert.True(global.Status == 200, global.Body);
            Assert.Equal("true", site.Host.Run<string>(HostGlobalPricing));
            // reverting to global pricing deletes the portal's own price parts
            Assert.Null(site.Host.Run<string>(new PricePart { Name = part }.Query));
        }


        // ---- quotes (030 Admin_QuoteCreator) ----

        [Fact]
        public void QuoteCreatorSavesTheQuoteAndCompletesTheRequest()
        {
            var request = site.Host.Run<QuoteRequest>(new QuoteRequest().Place);
            var page = AsManager("Manager/Pricing/quotecreator.aspx", "id=" + request.OrderId);
            Assert.True(page.Status == 200, page.Body);

            var done = PostAsManager("Manager/Pricing/quotecreator.aspx", "id=" + request.OrderId, Host.PostBack(page.Body, "",
                Field(page.Body, "QuoteTextBox") + "=12.50&" + Field(page.Body, "QuoteNotesTextBox") + "=with lamination"
                + "&" + Field(page.Body, "SubmitButton") + "=Submit"));

            Assert.True(done.Status == 302 && done.Location.EndsWith("QuoteRequests.aspx"), done.Status + done.Body);
            Assert.Equal("12.50|with lamination|False", site.Host.Run<string>(request.Quote));
        }


        // ---- reports (033) ----

        [Fact]
        public void SavedReportRunsForTheChosenPortal()
        {
            string[] report = site.Host.Run<string>(HostPrintedReport).Split('|');
            string portal = site.Host.Run<string>(HostPortalId);
            var page = AsManager("Manager/Reports/ViewReport.aspx", "QueryID=" + report[0]);
            Assert.True(page.Status == 200, page.Body);

            var run = PostAsManager("Manager/Reports/ViewReport.aspx", "QueryID=" + report[0], Host.PostBack(page.Body, "",
                Field(page.Body, "FromDatePicker\\$dateInput") + "=2000-01-01&" + Field(page.Body, "ToDatePicker\\$dateInput") + "=2099-01-01"
                + "&" + Field(page.Body, "PortalSelector1\\$DropDownList1") + "=" + portal + "&" + Field(page.Body, "RunQueryButton") + "=Run"));

            Assert.True(run.Status == 200, run.Body);
            Assert.Contains(report[1], run.Body);
            Assert.Contains(report[2], run.Body);
        }


        [Fact]
        public void NewReportIsSavedAndListedWithTheSavedReports()
        {
            string portal = site.Host.Run<string>(HostPortalId);
            string name = "n" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var page = AsManager("Manager/Reports/NewReport.aspx", "PortalID=" + portal);
            Assert.True(page.Status == 200, page.Body);

            var saved = PostAsManager("Manager/Reports/NewReport.aspx", "PortalID=" + portal, Host.PostBack(page.Body, "",
                Field(page.Body, "NewQueryNameTextBox") + "=" + name + "&" + Field(page.Body, "NewQueryDescriptionTextBox") + "=first field"
                + "&" + Field(page.Body, "FieldsList\\$0") + "=" + Uri.EscapeDataString(Regex.Match(page.Body, "FieldsList\\$0\" value=\"([^\"]*)\"").Groups[1].Value)
                + "&" + Field(page.Body, "SaveQueryButton") + "=Save"));

            Assert.True(saved.Status == 302 && saved.Location.EndsWith("reports.aspx"), saved.Status + saved.Body);
            var list = AsManager("Manager/Reports/Reports.aspx");
            Assert.Contains(name, list.Body);
        }

        [Fact]
        public void OrderReportFieldSetIsSavedForThePortal()
        {
            string portal = site.Host.Run<string>(HostPortalId);
            string name = "o" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var page = AsManager("Manager/Reports/OrderReports.aspx", "portalid=" + portal);
            Assert.True(page.Status == 200, page.Body);
            Assert.Contains("Order Number", page.Body);

            var saved = PostAsManager("Manager/Reports/OrderReports.aspx", "portalid=" + portal, Host.PostBack(page.Body, "",
                Field(page.Body, "UxTextboxReportName") + "=" + name + "&" + Field(page.Body, "UxTextboxReportDescription") + "=orders by number"
                + "&" + CheckBoxOf(page.Body, "Order Number") + "&" + Field(page.Body, "PortalSelector1\\$DropDownList1") + "=" + portal
                + "&" + Field(page.Body, "UxButtonSave") + "=Save"));

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Equal("[Order].ShortOrderId", site.Host.Run<string>(new FieldSet { Name = name }.Fields));
        }

        /// <summary>A price part of the host portal in a new section that contains prices; returns its name.</summary>
        static string HostPricePart()
        {
            Guid portalId = new Guid(HostPortalId());
            var section = new Zalrivex.Skyline.EntityClasses.PriceSectionEntity { PriceSectionId = Guid.NewGuid(), PortalId = portalId, Name = "S" + Guid.NewGuid().ToString("N").Substring(0, 8), ContainsPrices = true };
            var part = new Zalrivex.Skyline.EntityClasses.PricePartEntity { PricePartId = Guid.NewGuid(), PortalId = portalId, PriceSectionId = section.PriceSectionId, Name = "P" + Guid.NewGuid().ToString("N").Substring(0, 10), PricePartQuery = "<price></price>" };
            using (var adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter())
            {
                adapter.SaveEntity(section);
                adapter.SaveEntity(part);
            }
            return part.Name;
        }

        /// <summary>Reads a price part's formula inside the site (a serializable carrier of its name).</summary>
        [Serializable]
        class PricePart { public string Name; public string Query() => PricePartQuery(Name); }

        /// <summary>The stored formula of the price part of that name (null when there is none).</summary>
        static string PricePartQuery(string name)
        {
            var parts = new Zalrivex.Skyline.HelperClasses.EntityCollection(new Zalrivex.Skyline.FactoryClasses.PricePartEntityFactory());
            var filter = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket(Zalrivex.Skyline.HelperClasses.PricePartFields.Name == name);
            using (var adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter())
                adapter.FetchEntityCollection(parts, filter);
            return parts.Count == 0 ? null : ((Zalrivex.Skyline.EntityClasses.PricePartEntity)parts[0]).PricePartQuery;
        }

        /// <summary>A new section of the host portal for parts that return no prices; returns its id.</summary>
        static string HostConstantSection()
        {
            var section = new Zalrivex.Skyline.EntityClasses.PriceSectionEntity { PriceSectionId = Guid.NewGuid(), PortalId = new Guid(HostPortalId()), Name = "C" + Guid.NewGuid().ToString("N").Substring(0, 8), ContainsPrices = false };
            using (var adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter())
                adapter.SaveEntity(section);
            return section.PriceSectionId.ToString();
        }

        static string HostGlobalPricing()
        {
            using (var context = new SkylineEntities())
            {
                Guid portalId = new Guid(HostPortalId());
                return context.Configurations.Where(c => c.PortalId == portalId && c.Key == "pricing.useglobalpricing").Select(c => c.Value).FirstOrDefault();
            }
        }

        static string WaitingApprovalLine() => ApprovalLine(null);
        static string DeclinedLine() => ApprovalLine(false);

        /// <summary>An order of the host portal with one line that needed approval (undecided, or decided as given); returns the order's short id.</summary>
        static string ApprovalLine(bool? approved)
        {
            string shortId = NewOrderLine(true, false, null);
            using (var context = new SkylineEntities())
            {
                Guid orderId = context.Orders.Single(o => o.ShortOrderId == shortId).OrderId;
                var line = context.OrderDetails.Single(od => od.OrderId == orderId);
                line.ApprovalRequired = approved == null;
                line.Approved = approved;
                context.SaveChanges();
            }
            return shortId;
        }


        /// <summary>A printed-tracking row of a new host order line and a saved report of the printed rows; returns "queryId|report name|printed id".</summary>
        static string HostPrintedReport()
        {
            string shortId = NewOrderLine(true, false, null);
            Guid printedId = Guid.NewGuid();
            using (var context = new SkylineEntities())
            {
                Guid orderId = context.Orders.Single(o => o.ShortOrderId == shortId).OrderId;
                Guid detailId = context.OrderDetails.Single(od => od.OrderId == orderId).OrderDetailId;
                using (var adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter())
                    adapter.SaveEntity(new Zalrivex.Skyline.EntityClasses.PrintedTrackingEntity { PrintedTrackingId = printedId, OrderDetailId = detailId });
            }
            var selected = new Zalrivex.Skyline.Report.DataLayer.Reports.SelectCollection();
            selected.Add(new Zalrivex.Skyline.Report.DataLayer.Reports.Select("PrintedTrackingId", "PrintedTrackingEntity", "System.Guid"));
            var query = new Zalrivex.Skyline.Report.DataLayer.Reports.Query(new Zalrivex.Skyline.Report.DataLayer.Reports.FilterCollection(), selected, null);
            string name = "R" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Zalrivex.Skyline.BusinessLayer.ReportQueryManager.SaveReportQuery(query.AsString, name, "printed rows", new Guid(HostPortalId()));
            using (var context = new SkylineEntities())
                return context.ReportQueries.Single(q => q.QueryName == name).ReportQueryId + "|" + name + "|" + printedId;
        }


        /// <summary>Reads an order report field set of the host portal inside the site.</summary>
        [Serializable]
        class FieldSet
        {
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
            var box = Regex.Match(html, "<input type=\"checkbox\" name=\"([^\"]*)\" value=\"([^\"]*)\"[^>]*/><a[^>]*>" + Regex.Escape(text) + "</a>");
            return Uri.EscapeDataString(box.Groups[1].Value) + "=" + Uri.EscapeDataString(box.Groups[2].Value);
        }

        [Fact]
        public void LiveOrdersListsAPlacedOrderAndSavesAStatusChange()
        {
            var line = new LiveOrder();
            line = site.Host.Run<LiveOrder>(line.Place);
            var page = AsManager("Manager/Orders.aspx");
            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(line.ShortId, page.Body);

            var changed = PostAsManager("Manager/Orders.aspx", "", ChangeStatus(page.Body, line));

            Assert.True(changed.Status == 200, changed.Body);
            Assert.Equal(line.NewStatusId, site.Host.Run<string>(line.StatusNow));
        }

        [Fact]
        public void APrintedStatusRecordsTheJobAsPrintedOnceAndRefusesASecondTime()
        {
            var line = new LiveOrder { Printed = true };
            line = site.Host.Run<LiveOrder>(line.Place);
            var page = AsManager("Manager/Orders.aspx");
            Assert.True(page.Status == 200, page.Body);

            var first = PostAsManager("Manager/Orders.aspx", "", ChangeStatus(page.Body, line));
            Assert.True(first.Status == 200, first.Body);
            Assert.Equal(1, site.Host.Run<int>(line.Printings));

            var second = PostAsManager("Manager/Orders.aspx", "", ChangeStatus(first.Body, line));
            Assert.Contains("Already marked as printed", second.Body);
            Assert.Equal(1, site.Host.Run<int>(line.Printings));
        }

        /// <summary>The postback that ticks the line's row, picks its new status and presses Change.</summary>
        static string ChangeStatus(string html, LiveOrder line)
        {
            string row = Regex.Match(html, "<tr[^>]*>(?:(?!</tr>).)*" + line.OrderDetailId + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
            string tick = Uri.EscapeDataString(Regex.Match(row, "name=\"([^\"]*S_ClientSelectColumn)\"").Groups[1].Value) + "=on";
            return Host.PostBack(html, "", tick + "&" + Field(html, "UxComboBoxChangeStatus") + "=" + line.NewStatusId + "&" + Field(html, "UxButtonChange") + "=Change");
        }

        static string HiddenLine() => NewOrderLine(false, false, null);
        static string ShownLine() => NewOrderLine(true, false, null);
        static string PendingPaymentLine() => NewOrderLine(true, true, "Pending");
        static string HostPortalId() { using (var context = new SkylineEntities()) return context.Websites.Single(w => w.Url == "localhost").PortalId.ToString(); }

        /// <summary>An order of another portal (any portal that is not the host's).</summary>
        static string OtherPortalLine()
        {
            string shortId = NewOrderLine(true, true, "Pending");
            using (var context = new SkylineEntities())
            {
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                var order = context.Orders.Single(o => o.ShortOrderId == shortId);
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
                Guid portalId = context.Websites.Single(w => w.Url == "localhost").PortalId;
                Guid userId = context.Users.First(u => u.UserName == "admin").UserId;
                var status = new OrderDetailStatus { OrderDetailStatusId = Guid.NewGuid(), PortalId = portalId, StatusName = "S" + Guid.NewGuid().ToString("N").Substring(0, 8), ShowPrintStation = showPrintStation, DisplayOrder = 99 };
                string shortId = "M" + Guid.NewGuid().ToString("N").Substring(0, 10);
                var order = new Order { OrderId = Guid.NewGuid(), PortalId = portalId, ShortOrderId = shortId, OrderDate = DateTime.Now, UserId = userId, AwaitingPayment = awaitingPayment, PaymentStatus = paymentStatus };
                context.OrderDetailStatus.Add(status);
                context.Orders.Add(order);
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
        public string OrderId, OrderDetailId;

        public QuoteRequest Place()
        {
            using (var context = new SkylineEntities())
            {
                Guid portalId = context.Websites.Single(w => w.Url == "localhost").PortalId;
                Guid userId = context.Users.First(u => u.UserName == "admin").UserId;
                var product = new Product { ProductId = Guid.NewGuid(), PortalId = portalId, Name = "Q" + Guid.NewGuid().ToString("N").Substring(0, 10), ProductXml = "<product/>" };
                var order = new Order { OrderId = Guid.NewGuid(), PortalId = portalId, ShortOrderId = "Q" + Guid.NewGuid().ToString("N").Substring(0, 10), OrderDate = DateTime.Now, UserId = userId, AwaitingQuote = true };
                var detail = new OrderDetail { OrderDetailId = Guid.NewGuid(), OrderId = order.OrderId, ProductID = product.ProductId, OrderDetailStatusId = context.OrderDetailStatus.First().OrderDetailStatusId };
                context.Products.Add(product);
                context.Orders.Add(order);
                context.OrderDetails.Add(detail);
                context.SaveChanges();
                return new QuoteRequest { OrderId = order.OrderId.ToString(), OrderDetailId = detail.OrderDetailId.ToString() };
            }
        }

        /// <summary>"quote|notes|" of the line's saved quote (empty when none) and whether the order still awaits a quote.</summary>
        public string Quote()
        {
            var quotes = new Zalrivex.Skyline.HelperClasses.EntityCollection(new Zalrivex.Skyline.FactoryClasses.PriceQuoteEntityFactory());
            var filter = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket(Zalrivex.Skyline.HelperClasses.PriceQuoteFields.OrderDetailId == new Guid(OrderDetailId));
            using (var adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter())
                adapter.FetchEntityCollection(quotes, filter);
            string saved = quotes.Count == 0 ? "" : ((Zalrivex.Skyline.EntityClasses.PriceQuoteEntity)quotes[0]).Quote.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "|" + ((Zalrivex.Skyline.EntityClasses.PriceQuoteEntity)quotes[0]).QuoteNotes;
            using (var context = new SkylineEntities())
            {
                Guid id = new Guid(OrderId);
                return saved + "|" + context.Orders.Single(o => o.OrderId == id).AwaitingQuote;
            }
        }
    }

    /// <summary>An order line of the host portal placed at one new status, with a second new status to move it to.</summary>
    [Serializable]
    public class LiveOrder
    {
        public string ShortId, OrderDetailId, NewStatusId;
        public bool Printed; // the new status counts as printed (marked "*" on the page)

        public LiveOrder Place()
        {
            using (var context = new SkylineEntities())
            {
                Guid portalId = context.Websites.Single(w => w.Url == "localhost").PortalId;
                Guid userId = context.Users.First(u => u.UserName == "admin").UserId;
                var status = new OrderDetailStatus { OrderDetailStatusId = Guid.NewGuid(), PortalId = portalId, StatusName = "L" + Guid.NewGuid().ToString("N").Substring(0, 8), ShowPrintStation = true, DisplayOrder = 99 };
                var next = new OrderDetailStatus { OrderDetailStatusId = Guid.NewGuid(), PortalId = portalId, StatusName = "N" + Guid.NewGuid().ToString("N").Substring(0, 8), ShowPrintStation = true, Printed = Printed, DisplayOrder = 99 };
                var order = new Order { OrderId = Guid.NewGuid(), PortalId = portalId, ShortOrderId = "L" + Guid.NewGuid().ToString("N").Substring(0, 10), OrderDate = DateTime.Now, UserId = userId };
                var detail = new OrderDetail { OrderDetailId = Guid.NewGuid(), OrderId = order.OrderId, OrderDetailStatusId = status.OrderDetailStatusId };
                context.OrderDetailStatus.Add(status);
                context.OrderDetailStatus.Add(next);
                context.Orders.Add(order);
                context.OrderDetails.Add(detail);
                context.SaveChanges();
                return new LiveOrder { ShortId = order.ShortOrderId, OrderDetailId = detail.OrderDetailId.ToString(), NewStatusId = next.OrderDetailStatusId.ToString(), Printed = Printed };
            }
        }

        public int Printings()
        {
            using (var context = new SkylineEntities())
            {
                Guid id = new Guid(OrderDetailId);
                return context.PrintedTrackings.Count(pt => pt.OrderDetailId == id);
            }
        }

        public string StatusNow()
        {
            using (var context = new SkylineEntities())
            {
                Guid id = new Guid(OrderDetailId);
                return context.OrderDetails.Single(od => od.OrderDetailId == id).OrderDetailStatusId.ToString();
            }
        }
    }
}
