using System;
using System.Linq;
using Xunit;
using Zalrivex.Skyline.EntityFramework;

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
            site.Host.SetStatic(Global, "isLicensed", true);
            try
            {
                var home = site.Host.Send("GET", "Manager/Default.aspx", "", "localhost", null, null);
                Assert.NotEqual(200, home.Status);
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
}
