/*
 * Exercises ordering and approval by running static methods inside the hosted site through
 * site.Host.Run, each on a fresh portal built by NewPortal, whose administrator does the ordering.
 * The helpers put documents into the basket with BasketManager.AddItem and turn the basket into an
 * order with BasketManager.CreateOrder. The tests then read the saved rows back through a new
 * SkylineEntities context. Pricing is checked both from PricingProduct rows and from Price Manager
 * formulas, and order numbers are checked per portal. Sent mail is looked for as files under
 * MailDir whose text contains the recipient's address, which stays unique because every name comes
 * from NewName.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Setup.Database;

namespace Skyline.Tests
{
    /// <summary>Pricing a basket item, adding to the basket and placing an order, approving order lines.</summary>
    [Collection("site")]
    public class OrderTests
    {
        /// <summary>
        /// Shared by every test of the "site" collection; its Host runs the static ...InSite
        /// methods inside the site.
        /// </summary>
        readonly SiteFixture site;
        public OrderTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Mail sent by the site is expected to appear here as files; MailsTo searches them by
        /// address.
        /// </summary>
        const string MailDir = "/tmp/skyline-mail";

        /// <summary>
        /// 'T' plus the first 12 hex digits of a new GUID, 13 characters in all, so portal, user,
        /// product and file names do not collide between tests that share one database.
        /// </summary>
        static string NewName() => "T" + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// A portal with the rows PortalManager.Add makes (portal, website, administrator, the system
        /// statuses), the e-mail settings of Admin_EmailSettings, and the request's membership
        /// application set to the portal's as PortalHttpModule sets it. The administrator orders here.
        /// </summary>
        static Guid NewPortal(out Guid userId)
        {
            // The administrator's name is the portal name with 'a' in front; its password and
            // e-mail are built from it at the CreateUser call.
            string name = NewName(), admin = "a" + name;
            HttpContext http = HttpContext.Current;
            // Set before the Membership call below, so the administrator is created in this
            // portal's application; a portal named 'T0a1b2c3d4e5f' gives 'skyline:t0a1b2c3d4e5f'.
            http.Items["ApplicationName"] = "skyline:" + name.ToLower();
            var ef = ContextFactory.GetEfContextPerRequest();
            var portal = new Portal { PortalId = Guid.NewGuid(), PortalName = name, MembershipProviderName = "Database" };
            ef.Portals.Add(portal);
            ef.Websites.Add(new Website { WebsiteId = Guid.NewGuid(), PortalId = portal.PortalId, Url = name.ToLower() + ".example" });
            // Saved before the user is set up, since SetupNewUser is handed only the portal's
            // name.
            ef.SaveChanges();
            userId = Guid.NewGuid();
            MembershipCreateStatus status;
            Membership.CreateUser(admin, "secret-" + admin, admin + "@example.com", null, null, true, userId, out status);
            // Stops the test here if the user could not be made, instead of failing later on a
            // missing user.
            Assert.Equal(MembershipCreateStatus.Success, status);
            UserManager.SetupNewUser(admin, userId, name);
            // Gives the portal its order statuses; the initial one is what a placed order line is
            // expected to carry.
            OrderDetailStatusManager.AddAllSystemStatusesToPortal(portal.PortalId);
            // the e-mail keys spelled as Email.SendEmail reads a portal's settings
            ConfigurationManager.Update(portal.PortalId, "127.0.0.1", "email.smtpserver");
            // The order-placed and approval mails that the tests look for are sent with this
            // server and this sender address.
            ConfigurationManager.Update(portal.PortalId, "orders@example.com", "Email.FromAddress");
            return portal.PortalId;
        }

        /// <summary>A job ticket of 20 pages, double sided on A4, in the given number of copies.</summary>
        internal static string Jdf(int copies) =>
            "<JDF ID='id_0' DescriptiveName='Flyer'>" +
            "<ResourcePool><Component ID='OutputComponent' DescriptiveName='flyer.pdf' ReaderPageCount='20'/></ResourcePool>" +
            "<ResourceLinkPool><ComponentLink Amount='" + copies + "'/></ResourceLinkPool>" +
            "<JDF ID='id_100001'><ResourcePool><LayoutIntent Sides='TwoSidedHeadToHead' NumberUp='1 1'/>" +
            "<MediaIntent DescriptiveName='A4 80gsm'/></ResourcePool></JDF></JDF>";

        /// <summary>
        /// Saves a product with an empty product XML at once, so its id can be used by basket items
        /// and PricingProduct rows.
        /// </summary>
        static Guid NewProduct(SkylineEntities ef, Guid portalId)
        {
            var product = new Product { ProductId = Guid.NewGuid(), PortalId = portalId, Name = "Flyer " + NewName(), ProductXml = "<product/>" };
            ef.Products.Add(product);
            ef.SaveChanges();
            return product.ProductId;
        }

        /// <summary>
        /// Saves an uploaded document owned by the given user, with 20 pages, the same count as the
        /// ticket's ReaderPageCount.
        /// </summary>
        static Guid NewDocument(SkylineEntities ef, Guid userId)
        {
            var document = new Document
            {
                DocumentId = Guid.NewGuid(), FileName = NewName() + ".pdf", UploadedBy = userId,
                CreatedDate = DateTime.Now, UpdateDate = DateTime.Now, NumberOfPages = 20, FileTypeId = 1
            };
            ef.Documents.Add(document);
            ef.SaveChanges();
            return document.DocumentId;
        }

        /// <summary>
        /// Puts one document per entry into the user's basket as ChooseOptions does, then places the
        /// order as Confirmation.PlaceOrder does. Returns the order id.
        /// </summary>
        static Guid PlaceOrder(SkylineEntities ef, Guid portalId, Guid userId, string approvalRequired, int lines, out string orderNumber)
        {
            // One product is shared by every line of the order.
            Guid productId = NewProduct(ef, portalId);
            // Each pass adds a new document with its own 10-copy ticket, so 'lines' basket items
            // become that many order lines; the approval test relies on getting two.
            for (int i = 0; i < lines; i++)
                BasketManager.AddItem(ef, userId, NewDocument(ef, userId), productId, Jdf(10), "<order/>", false, portalId, string.Empty, 20, false);
            Guid orderId;
            // The mask 'SKY-#####' zero-pads the portal's next number, and 12.5 becomes the
            // order's Price; approvalRequired is passed through as the text 'on' or 'off'.
            orderNumber = BasketManager.CreateOrder(userId, portalId, approvalRequired, "SKY-#####", "Off", 12.5m, out orderId,
                UserManager.Get(userId).Email, portalId, string.Empty, string.Empty, false, ef, false);
            return orderId;
        }

        /// <summary>A user of the portal's application, as registration makes one, with an approval level as ApprovalUsers sets it.</summary>
        static Guid NewUser(string portalName, int? approvalLevel, SkylineEntities ef)
        {
            // Named with a 'u' in front so it cannot clash with a portal administrator's name,
            // which starts with 'a'.
            string name = "u" + NewName();
            Guid userId = Guid.NewGuid();
            MembershipCreateStatus status;
            Membership.CreateUser(name, "secret-" + name, name + "@example.com", null, null, true, userId, out status);
            Assert.Equal(MembershipCreateStatus.Success, status);
            UserManager.SetupNewUser(name, userId, portalName);
            // The approval level is written straight onto the User row that SetupNewUser made;
            // Single throws unless exactly one such row exists.
            ef.Users.Single(u => u.UserId == userId).ApprovalLevel = approvalLevel;
            ef.SaveChanges();
            return userId;
        }

        /// <summary>A Price Manager formula as Admin_PricePartCreator writes it.</summary>
        internal static string Formula(string name, string tokens) => "<price name='" + name + "'>" + tokens + "</price>";

        /// <summary>
        /// For example, Number("5") gives &lt;control controltype='numberbox' value='5'
        /// controlwidth='40'/&gt;, a constant inside a formula.
        /// </summary>
        internal static string Number(string value) => "<control controltype='numberbox' value='" + value + "' controlwidth='40'/>";

        /// <summary>
        /// Matches any file whose whole text contains the address, so a count is per recipient only
        /// while addresses are unique; a missing directory counts as no mail.
        /// </summary>
        static string[] MailsTo(string address) =>
            Directory.Exists(MailDir) ? Directory.GetFiles(MailDir).Where(f => File.ReadAllText(f).Contains(address)).ToArray() : new string[0];

        /// <summary>
        /// Each [Fact] hands its static ...InSite body to site.Host.Run, which runs it inside the
        /// site.
        /// </summary>
        [Fact]
        public void OrderIsPlacedFromTheBasketAndMailed() => site.Host.Run(OrderIsPlacedFromTheBasketAndMailedInSite);

        static void OrderIsPlacedFromTheBasketAndMailedInSite()
        {
            Guid userId;
            Guid portalId = NewPortal(out userId);
            var ef = ContextFactory.GetEfContextPerRequest();
            string email = UserManager.Get(userId).Email;

            Guid productId = NewProduct(ef, portalId);
            // 20 pages and the 10-copy ticket; these reach the basket item as Pages 20 and
            // Quantity 10, asserted next.
            BasketManager.AddItem(ef, userId, NewDocument(ef, userId), productId, Jdf(10), "<order/>", false, portalId, string.Empty, 20, false);
            var basket = BasketManager.GetBasket(userId, ef);
            Assert.Equal(20, basket.Single().Pages);
            Assert.Equal(10, basket.Single().Quantity);

            Guid orderId;
            string orderNumber = BasketManager.CreateOrder(userId, portalId, "off", "SKY-#####", "Off", 12.5m, out orderId,
                email, portalId, string.Empty, string.Empty, false, ef, false);
            // After confirmation the order must no longer be pending, which is checked on
            // PendingConfirmation below.
            BasketManager.SetOrderConfirmed(orderId);

            // A new portal's first order takes number 1, padded to the five # of the mask:
            // SKY-00001.
            Assert.Equal("SKY-00001", orderNumber);
            Guid website = ef.Websites.Single(w => w.PortalId == portalId).WebsiteId;
            // Single fails if the website shows more or fewer than one order, and that order must
            // carry its one line.
            var byWebsite = OrderManager.GetOrdersAndOrderDetailsByWebsite(website, false).Cast<Zalrivex.Skyline.EntityClasses.OrderEntity>().Single();
            Assert.True(byWebsite.OrderId == orderId && byWebsite.OrderDetail.Count == 1);
            Assert.Equal(orderId, OrderManager.GetOrdersAndOrderDetailsByPortal(portalId, false).Cast<Zalrivex.Skyline.EntityClasses.OrderEntity>().Single().OrderId);
            Guid placed = OrderDetailStatusManager.GetOrderDetailInitialStatus(portalId);
            // A new context reads what was saved, not entities held by the per-request context.
            using (var check = new SkylineEntities())
            {
                var order = check.Orders.Single(o => o.OrderId == orderId);
                Assert.False(order.PendingConfirmation);
                Assert.Equal(12.5m, order.Price);
                var detail = check.OrderDetails.Single(od => od.OrderId == orderId);
                Assert.Equal(placed, detail.OrderDetailStatusId);
                Assert.False(detail.ApprovalRequired);
                // DocumentQuantity carries the ticket's 10 copies.
                Assert.Equal(10, check.JobTicketTrackings.Single(t => t.OrderDetailId == detail.OrderDetailId).DocumentQuantity);
                Assert.Equal(placed, check.OrderStatusTrackings.Single(t => t.OrderDetailId == detail.OrderDetailId).OrderDetailStatusId);

                string error;
                // The error text is the assert's message, so a failed send shows why.
                Assert.True(BasketManager.SendOrderPlacedEmail(ef, detail.OrderDetailId, placed, portalId, userId, orderNumber, out error), error);
            }
            // Exactly one mail reached the administrator's unique address: the order-placed mail
            // sent just above.
            Assert.Single(MailsTo(email));
        }

        [Fact]
        public void BasketItemIsPricedFixedAndCalculated() => site.Host.Run(BasketItemIsPricedFixedAndCalculatedInSite);

        static void BasketItemIsPricedFixedAndCalculatedInSite()
        {
            Guid userId;
            Guid portalId = NewPortal(out userId);
            var ef = ContextFactory.GetEfContextPerRequest();
            ConfigurationManager.Update(portalId, "False", "Library.ColourAnalysis");

            // fixed: (2.00 + 20% tax) * 10 copies + 5.00 markup
            Guid fixedProduct = NewProduct(ef, portalId);
            ef.PricingProducts.Add(new PricingProduct { PricingProductId = Guid.NewGuid(), ProductId = fixedProduct, FixedPrice = true, PriceEach = 2m, TaxRate = 20, Markup = 5 });
            // calculated: 20 mono sides at 0.05 and 10 sheets of A4 80gsm at 0.01 a copy
            Guid calculatedProduct = NewProduct(ef, portalId);
            ef.PricingProducts.Add(new PricingProduct { PricingProductId = Guid.NewGuid(), ProductId = calculatedProduct, CalculatedPrice = true, TaxRate = 20, Markup = 5 });
            // The paper's Name equals the ticket's MediaIntent DescriptiveName, 'A4 80gsm'.
            var paper = new ProductControlItem { ControlItemId = Guid.NewGuid(), PortalId = portalId, Name = "A4 80gsm" };
            ef.ProductControlItems.Add(paper);
            // The quantity band 1 to 1000 takes in the ticket's 10 copies.
            ef.PricingMedias.Add(new PricingMedia
            {
                PricingMediaId = Guid.NewGuid(), ControlItemId = paper.ControlItemId, PortalId = portalId, PrinterType = 1,
                QtyFrom = 1, QtyTo = 1000, MonoDoubleSided = 0.05m, MediaCost = 0.01m
            });
            ef.SaveChanges();

            // Fixed price: 2.00 plus 20% tax is 2.40 each, times 10 copies is 24.00, plus the
            // markup of 5 is 29.00; the last argument compares to 6 decimal places.
            Assert.Equal(29.0, PricingManager.GetSimplePrice(Guid.Empty, Jdf(10), fixedProduct, ef, portalId, false, Guid.Empty).TotalCost, 6);
            // Calculated price: 20 sides at 0.05 is 1.00 and 10 sheets at 0.01 is 0.10, so 1.10 a
            // copy; times 10 copies is 11.00, plus 20% tax is 13.20, plus the markup of 5 is
            // 18.20.
            Assert.Equal(18.2, PricingManager.GetSimplePrice(Guid.Empty, Jdf(10), calculatedProduct, ef, portalId, false, Guid.Empty).TotalCost, 6);
        }

        [Fact]
        public void PriceManagerFormulaPricesBasketItem() => site.Host.Run(PriceManagerFormulaPricesBasketItemInSite);

        static void PriceManagerFormulaPricesBasketItemInSite()
        {
            Guid userId;
            Guid portalId = NewPortal(out userId);
            // 1.50 a copy from more than 5 copies, else 2.00; 20% tax
            PricingManager.AddNewPricePart("productprice", Formula("productprice",
                "<if displaytext='if'><jdf name='jdfdocumentquantity' displaytext='Quantity'/><operator type='&gt;'/>" + Number("5") +
                "<then displaytext='then'/><return displaytext='return'/>" + Number("1.5") +
                "<else displaytext='else'/><return displaytext='return'/>" + Number("2") + "</if>"), null, portalId);
            // The tax part is a constant formula returning 20.
            PricingManager.AddNewPricePart("producttaxrate", Formula("producttaxrate", "<return displaytext='return'/>" + Number("20")), null, portalId);

            // All of the portal's formulas, the two parts above among them, go to the calculator
            // in one table.
            Hashtable parts = PricingManager.GetAllPricingFormulas(portalId);
            bool error;
            // 10 copies is more than 5, so 1.50 each gives 15.00, and 20% tax makes 18.00.
            Assert.Equal(18m, PricingManager.CalculateBasketItemPrice(Jdf(10), portalId, parts, out error));
            Assert.False(error);
            // 3 copies is not more than 5, so 2.00 each gives 6.00, and 20% tax makes 7.20.
            Assert.Equal(7.2m, PricingManager.CalculateBasketItemPrice(Jdf(3), portalId, parts, out error));
            Assert.False(error);
        }

        [Fact]
        public void OrderNumbersRunOnPerPortalFromTheLastNumberSet() => site.Host.Run(OrderNumbersRunOnPerPortalFromTheLastNumberSetInSite);

        static void OrderNumbersRunOnPerPortalFromTheLastNumberSetInSite()
        {
            Guid userId;
            // Two portals, to show that each keeps its own sequence of numbers.
            Guid portalId = NewPortal(out userId), otherPortalId = NewPortal(out userId);

            // Sets the portal's last given number to 41, so the next masked number is 42.
            OrderNumberManager.AddOrderNumber(portalId, 41);
            // Each # takes a digit with zero padding and the rest of the mask, '/A' included, is
            // kept: 42 becomes SKY-00042/A.
            Assert.Equal("SKY-00042/A", OrderNumberManager.GetMaskedOrderNumber(portalId, "SKY-#####/A"));
            // A mask without # gets the number appended: 43 gives SKY-43.
            Assert.Equal("SKY-43", OrderNumberManager.GetMaskedOrderNumber(portalId, "SKY-"));
            // An empty mask gives the bare number; each of the three calls above used up one
            // number, so GetLastOrderNumber reports 44.
            Assert.Equal("44", OrderNumberManager.GetMaskedOrderNumber(portalId, string.Empty));
            Assert.Equal(44, OrderNumberManager.GetLastOrderNumber(portalId));
            // a portal that has given no number starts at 1
            Assert.Equal("1", OrderNumberManager.GetMaskedOrderNumber(otherPortalId, null));
        }

        [Fact]
        public void OrderLinesAreApprovedAndRejected() => site.Host.Run(OrderLinesAreApprovedAndRejectedInSite);

        static void OrderLinesAreApprovedAndRejectedInSite()
        {
            Guid userId;
            Guid portalId = NewPortal(out userId);
            var ef = ContextFactory.GetEfContextPerRequest();
            string portalName = ef.Portals.Single(p => p.PortalId == portalId).PortalName;
            // An approver at level 1 in the same portal.
            Guid approverId = NewUser(portalName, 1, ef);
            string orderNumber;
            // Two lines, both placed with approval required ('on').
            Guid orderId = PlaceOrder(ef, portalId, userId, "on", 2, out orderNumber);
            var lines = ef.OrderDetails.Where(od => od.OrderId == orderId).Select(od => od.OrderDetailId).ToList();
            // Before any decision, the approver may act on each line.
            Assert.All(lines, line => Assert.True(OrderManager.JobIsStillValid(line, approverId, portalId, ef)));

            // The first line is approved and the second rejected; the empty argument names no
            // second-level approver, and each decision mails the customer with the given text.
            Assert.True(OrderManager.Approve(ef, lines[0], userId, approverId, string.Empty, "fine", portalId, "Your order was approved", "Approved " + orderNumber));
            Assert.True(OrderManager.Reject(ef, lines[1], userId, approverId, string.Empty, "no budget", portalId, "Your order was declined", "Declined " + orderNumber));

            using (var check = new SkylineEntities())
            {
                var approved = check.OrderDetails.Single(od => od.OrderDetailId == lines[0]);
                var rejected = check.OrderDetails.Single(od => od.OrderDetailId == lines[1]);
                Assert.True(approved.Approved);
                Assert.False(approved.ApprovalRequired);
                Assert.Equal(approverId, approved.Approver1);
                // ApprovalNotes begin with the decision, and on rejection they carry the given
                // note.
                Assert.StartsWith("Approved", approved.ApprovalNotes);
                Assert.False(rejected.Approved);
                Assert.Contains("no budget", rejected.ApprovalNotes);
            }
            // A decided line is no longer open to the approver.
            Assert.False(OrderManager.JobIsStillValid(lines[0], approverId, portalId, ef));
            string email = UserManager.Get(userId).Email;
            // One mail per decision reached the customer, told apart by the text that holds the
            // order number.
            Assert.Contains(MailsTo(email), f => File.ReadAllText(f).Contains("Approved " + orderNumber));
            Assert.Contains(MailsTo(email), f => File.ReadAllText(f).Contains("Declined " + orderNumber));
        }

        [Fact]
        public void LineNeedingTwoLevelsIsNotApprovedByTheFirst() => site.Host.Run(LineNeedingTwoLevelsIsNotApprovedByTheFirstInSite);

        static void LineNeedingTwoLevelsIsNotApprovedByTheFirstInSite()
        {
            Guid userId;
            Guid portalId = NewPortal(out userId);
            var ef = ContextFactory.GetEfContextPerRequest();
            // Lines of this portal now need two levels of approval.
            ConfigurationManager.Update(portalId, "2", "Approvers.ApprovalLevel");
            string portalName = ef.Portals.Single(p => p.PortalId == portalId).PortalName;
            Guid firstId = NewUser(portalName, 1, ef), secondId = NewUser(portalName, 2, ef);
            string orderNumber;
            Guid orderId = PlaceOrder(ef, portalId, userId, "on", 1, out orderNumber);
            Guid line = ef.OrderDetails.Single(od => od.OrderId == orderId).OrderDetailId;

            // the first level passes the line to a second level approver, as Approval.aspx does
            ef.ApproverL2Orders.Add(new ApproverL2Orders { JobId = Guid.NewGuid(), ApproverId = secondId, OrderDetailId = line, date = DateTime.Now });
            ef.SaveChanges();
            // The first approver approves with the second approver's id as the next one; the
            // result is not checked here, only its effects below.
            OrderManager.Approve(ef, line, userId, firstId, secondId.ToString(), "fine", portalId, "Please approve " + orderNumber, "Level 2 " + orderNumber);

            // After the first level the line still needs approval, the second approver may now act
            // on it, and one mail went to that approver.
            Assert.True(ef.OrderDetails.Single(od => od.OrderDetailId == line).ApprovalRequired);
            Assert.True(OrderManager.JobIsStillValid(line, secondId, portalId, ef));
            Assert.Single(MailsTo(UserManager.Get(secondId).Email));

            // true approves at the second level.
            Assert.True(OrderManager.Level2Approve(ef, line, userId, secondId, true, "agreed", portalId, "Your order was approved", "Approved " + orderNumber));
            using (var check = new SkylineEntities())
            {
                var detail = check.OrderDetails.Single(od => od.OrderDetailId == line);
                Assert.False(detail.ApprovalRequired);
                Assert.True(detail.Approved);
                Assert.Equal(firstId, detail.Approver1);
                Assert.Equal(secondId, detail.Approver2);
                // The notes gain a 'Level 2: Approved' entry, and both approvers are recorded.
                Assert.Contains("Level 2: Approved", detail.ApprovalNotes);
            }
            // With both levels done, the line is closed to the second approver as well.
            Assert.False(OrderManager.JobIsStillValid(line, secondId, portalId, ef));
        }
    }
}
