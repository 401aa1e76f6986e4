/*
 * Tests the print station web service, and the converter and document drop-in services, by posting
 * SOAP calls to them on a portal's host name. MakePortal runs inside the site and builds a portal
 * with a staff user, a customer and a confirmed order of two jobs, each with a small PDF in a
 * per-portal temp folder. It returns their values joined by '|', which NewPortal parses into a
 * Portal record. Each test makes its own portal, so ids can be looked for in responses as plain
 * text, sent through Call and Soap and read with Value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Configuration = Zalrivex.Skyline.EntityFramework.Configuration;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Skyline.Tests
{
    /// <summary>
    /// The print station's server (printstation.asmx), called as the print-station program calls
    /// it: SOAP 1.1 POSTs with their SOAPAction, on the host name of the portal they work for.
    /// </summary>
    [Collection("site")]
    public class PrintStationServiceTests : SiteTestBase
    {
        public PrintStationServiceTests(SiteFixture site) : base(site) { }

        /// <summary>
        /// Namespace of printstation.asmx's methods, used by Call for the body and the SOAPAction.
        /// </summary>
        const string Ns = "http://printservice.example/";

        /// <summary>Calls a web method of printstation.asmx on the host and returns the SOAP response.</summary>
        string Call(string host, string method, string parameters) => Soap("printstation.asmx", Ns, host, method, parameters);

        /// <summary>A new portal as the print station meets it (see NewPortalInSite).</summary>
        class Portal
        {
            /// <summary>
            /// Host name, staff user name, the password both users share, and the customer's user
            /// name.
            /// </summary>
            public string Host, Staff, Password, Customer;
            /// <summary>
            /// Ids of the portal, the staff user, the order, its two jobs and the portal's Printed
            /// and Complete statuses.
            /// </summary>
            public Guid PortalId, StaffId, OrderId, Job1, Job2, Printed, Complete;
        }

        Portal NewPortal(bool autoAssign)
        {
            // The cast gives the conditional operator a delegate type; the fields come back in the
            // order MakePortal joins them, so both must change together.
            var f = site.Host.Run(autoAssign ? (Func<string>)NewAutoAssigningPortalInSite : NewPortalInSite).Split('|');
            return new Portal
            {
                Host = f[0], PortalId = Guid.Parse(f[1]), Staff = f[2], Password = f[3], StaffId = Guid.Parse(f[4]), Customer = f[5],
                OrderId = Guid.Parse(f[6]), Job1 = Guid.Parse(f[7]), Job2 = Guid.Parse(f[8]), Printed = Guid.Parse(f[9]), Complete = Guid.Parse(f[10])
            };
        }

        [Fact]
        public void StaffSignInNeedsThePasswordAndAStaffRole()
        {
            var p = NewPortal(false);

            var ok = Call(p.Host, "ValidateUser", "<username>" + p.Staff + "</username><password>" + p.Password + "</password>");
            // Staff with the right password get their user id and flag true.
            Assert.Equal(p.StaffId, Guid.Parse(Value(ok, "ValidateUserResult")));
            Assert.Equal("true", Value(ok, "flag"));

            var wrong = Call(p.Host, "ValidateUser", "<username>" + p.Staff + "</username><password>not-the-password</password>");
            // A wrong password gives Guid.Empty and flag false.
            Assert.Equal(Guid.Empty, Guid.Parse(Value(wrong, "ValidateUserResult")));
            Assert.Equal("false", Value(wrong, "flag"));

            // a customer signs in, but may not work the print station
            var customer = Call(p.Host, "ValidateUser", "<username>" + p.Customer + "</username><password>" + p.Password + "</password>");
            // The customer's password is right, so its id comes back, but without the Staff role
            // the flag is false.
            Assert.NotEqual(Guid.Empty, Guid.Parse(Value(customer, "ValidateUserResult")));
            Assert.Equal("false", Value(customer, "flag"));
        }

        [Fact]
        public void PrintStationRegistersOnceAndJoinsThePortalWhenSetTo()
        {
            var p = NewPortal(true);
            var name = "PS-" + Guid.NewGuid().ToString("N");
            // A station name not seen before does not exist yet.
            Assert.Equal("false", Value(Call(p.Host, "DoesPSExist", "<servername>" + name + "</servername>"), "DoesPSExistResult"));

            // The first GetPrintStationId registers the name; asking again returns the same id, so
            // a station registers only once.
            var id = Guid.Parse(Value(Call(p.Host, "GetPrintStationId", "<servername>" + name + "</servername>"), "GetPrintStationIdResult"));
            Assert.Equal(id, Guid.Parse(Value(Call(p.Host, "GetPrintStationId", "<servername>" + name + "</servername>"), "GetPrintStationIdResult")));
            Assert.Equal("true", Value(Call(p.Host, "DoesPSExist", "<servername>" + name + "</servername>"), "DoesPSExistResult"));
            // The id maps back to the registered name.
            Assert.Equal(name, Value(Call(p.Host, "GetPrintStationName", "<printStationId>" + id + "</printStationId>"), "GetPrintStationNameResult"));
            // the station now serves the portal: its statuses are the station's (for the portal's staff)
            Assert.Contains(p.Printed.ToString(), Call(p.Host, "GetStatusView", "<printstationid>" + id + "</printstationid><CurrentUserGuid>" + p.StaffId + "</CurrentUserGuid>"));

            // a portal that does not assign new stations to itself leaves them unassigned
            var q = NewPortal(false);
            // A station registered through a portal with PrintStation.AutomaticallyAssignToPortal
            // 'false' does not list that portal's statuses.
            var other = Guid.Parse(Value(Call(q.Host, "GetPrintStationId", "<servername>PS-" + Guid.NewGuid().ToString("N") + "</servername>"), "GetPrintStationIdResult"));
            Assert.DoesNotContain(q.Printed.ToString(), Call(q.Host, "GetStatusView", "<printstationid>" + other + "</printstationid><CurrentUserGuid>" + q.StaffId + "</CurrentUserGuid>"));

            // the station keeps its preferences and culture
            Call(p.Host, "StorePrintStationPreferences", "<PrintStationId>" + id + "</PrintStationId><Preferences>columns=3</Preferences>");
            // Preferences and culture are stored per station id and read back as given.
            Call(p.Host, "SavePrintStationCulture", "<PrintStationId>" + id + "</PrintStationId><culture>fr-FR</culture>");
            Assert.Equal("columns=3", Value(Call(p.Host, "GetPrintStationPreferences", "<PrintStationId>" + id + "</PrintStationId>"), "GetPrintStationPreferencesResult"));
            Assert.Equal("fr-FR", Value(Call(p.Host, "GetPrintStationCulture", "<PrintStationId>" + id + "</PrintStationId>"), "GetPrintStationCultureResult"));
        }

        [Fact]
        public void JobQueueShowsTheStationsAndTheFreeJobsOfItsPortals()
        {
            var p = NewPortal(true);
            var ps = Guid.Parse(Value(Call(p.Host, "GetPrintStationId", "<servername>PS-" + Guid.NewGuid().ToString("N") + "</servername>"), "GetPrintStationIdResult"));

            // The station's queue for the staff user: 'assigned' lists jobs moved to this station,
            // 'unassigned' the free jobs of its portals.
            string Queue(bool assigned, bool unassigned) => Call(p.Host, "GetOrdersByPrintstation",
                "<psid>" + ps + "</psid><count>50</count><assigned>" + (assigned ? "true" : "false") + "</assigned><unassigned>" + (unassigned ? "true" : "false") + "</unassigned><currentUserGuid>" + p.StaffId + "</currentUserGuid>");

            // At first both jobs are free.
            var free = Queue(false, true);
            Assert.Contains(p.Job1.ToString(), free);
            Assert.Contains(p.Job2.ToString(), free);

            // Moving job 1 to the station takes it out of the free list and into the station's
            // own.
            Call(p.Host, "MovePrintstation", "<orderdetailid>" + p.Job1 + "</orderdetailid><newprintstationid>" + ps + "</newprintstationid>");
            var mine = Queue(true, false);
            Assert.Contains(p.Job1.ToString(), mine);
            Assert.DoesNotContain(p.Job2.ToString(), mine);
            Assert.DoesNotContain(p.Job1.ToString(), Queue(false, true));

            // another staff user of no portal sees nothing of this station's portals
            Assert.DoesNotContain(p.Job2.ToString(), Call(p.Host, "GetOrdersByPrintstation",
                "<psid>" + ps + "</psid><count>50</count><assigned>true</assigned><unassigned>true</unassigned><currentUserGuid>" + Guid.NewGuid() + "</currentUserGuid>"));

            // a finished job leaves the queue
            Call(p.Host, "UpdateOrderStatus", "<orderdetailid>" + p.Job2 + "</orderdetailid><statusid>" + p.Complete + "</statusid>");
            // Set to the Complete status, job 2 shows in neither list.
            Assert.DoesNotContain(p.Job2.ToString(), Queue(true, true));
        }

        [Fact]
        public void JobDocumentDownloadsAsItsBytes()
        {
            var p = NewPortal(false);
            // The document comes back base64-encoded; its bytes are the text MakePortal wrote for
            // this job.
            var bytes = Convert.FromBase64String(Value(Call(p.Host, "GetDocument", "<orderDetailID>" + p.Job1 + "</orderDetailID>"), "GetDocumentResult"));
            Assert.Equal("%PDF-1.4 job " + p.Job1, Encoding.ASCII.GetString(bytes));

            // an unknown job has no document
            Assert.DoesNotContain("GetDocumentResult>", Call(p.Host, "GetDocument", "<orderDetailID>" + Guid.NewGuid() + "</orderDetailID>"));
        }

        [Fact]
        public void StatusChangeIsTrackedAndReportedAsPrinted()
        {
            var p = NewPortal(false);
            // Moves job 1 to the Printed status.
            Call(p.Host, "UpdateOrderStatus", "<orderdetailid>" + p.Job1 + "</orderdetailid><statusid>" + p.Printed + "</statusid>");

            Assert.Contains(p.Printed.ToString(), Value(Call(p.Host, "GetOrderDetails", "<OrderDetailId>" + p.Job1 + "</OrderDetailId>"), "GetOrderDetailsResult"));
            // The change is kept as a status change of job 1.
            var changes = Call(p.Host, "GetOrderStatusChanges", "<orderDetailId>" + p.Job1 + "</orderDetailId>");
            Assert.Contains("<OrderDetailStatusId>" + p.Printed + "</OrderDetailStatusId>", changes);

            // Dates are sent in the sortable 's' format, which has no time zone.
            string Printed(DateTime from, DateTime to) => Call(p.Host, "GetAllPrintedOrderDetails",
                "<portalId>" + p.PortalId + "</portalId><fromDate>" + from.ToString("s") + "</fromDate><toDate>" + to.ToString("s") + "</toDate>");
            // A window two days either side of now takes in job 1's printing; job 2 was never
            // printed.
            var report = Printed(DateTime.Now.AddDays(-2), DateTime.Now.AddDays(2));
            Assert.Contains(p.Job1.ToString(), report);
            Assert.DoesNotContain(p.Job2.ToString(), report);
            // A window of nine to eight days ago misses it.
            Assert.DoesNotContain(p.Job1.ToString(), Printed(DateTime.Now.AddDays(-9), DateTime.Now.AddDays(-8)));
        }

        [Fact]
        public void PricesAndJobTicketOfTheStationAreStored()
        {
            var p = NewPortal(false);
            // The new ticket is escaped so it travels as text, ProductID is sent as nil, and the
            // price 12.5 is stored with it.
            Call(p.Host, "UpdateJdf", "<orderDetailId>" + p.Job1 + "</orderDetailId><jdfxml>&lt;JDF ID=\"edited\"/&gt;</jdfxml><ProductID xsi:nil=\"true\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" /><Price>12.5</Price>");
            var detail = Value(Call(p.Host, "GetOrderDetails", "<OrderDetailId>" + p.Job1 + "</OrderDetailId>"), "GetOrderDetailsResult");
            Assert.Contains("edited", detail);
            Assert.Contains("<Price>12.5</Price>", detail);

            // SavePricing records the order-level costs and returns the id under which each item's
            // pricing is saved.
            var priceId = Value(Call(p.Host, "SavePricing", "<orderId>" + p.OrderId + "</orderId><deliveryCost>3</deliveryCost><priorityCost>1</priorityCost><deliveryTaxAmount>0.6</deliveryTaxAmount><fullOrderCost>17.1</fullOrderCost><userId>" + p.StaffId + "</userId><AdditionalPrices />"), "SavePricingResult");
            var item = new StringBuilder("<orderPriceId>" + priceId + "</orderPriceId><orderDetailId>" + p.Job1 + "</orderDetailId>");
            // Every named cost of the item is sent as 1.
            foreach (var name in new[] { "bodyMediaCost", "bodyPrintingCost", "bodyLaminatingCost", "bodyLabourCost", "bodyAdditionalCost", "bodyTotalCost", "fCMediaCost", "fCPrintingCost", "fCLaminatingCost", "fCLabourCost", "fCAdditionalCost", "fCTotalCost", "bCMediaCost", "bCPrintingCost", "bCLaminatingCost", "bCLabourCost", "bCAdditionalCost", "bCTotalCost", "bindingCost", "additionalEach", "additional", "productMarkUp", "taxAmount" })
                item.Append("<" + name + ">1</" + name + ">");
            // The item total of 12.5 is what GetOrderToPrintPrice reports for job 1.
            item.Append("<totalItemCost>12.5</totalItemCost><productPrice>10</productPrice><scalingCost>0</scalingCost>");
            Call(p.Host, "SaveOrderItemPricing", item.ToString());

            // The latest price tracking of job 1 shows the order's full cost, 17.1.
            Assert.Contains("<FullOrderCost>17.1</FullOrderCost>", Call(p.Host, "GetLatestPriceTrackingInfo", "<orderDetailId>" + p.Job1 + "</orderDetailId>"));
            var prices = Call(p.Host, "GetOrderToPrintPrice", "<orderId>" + p.OrderId + "</orderId>");
            Assert.Contains("<OrderDetailId>" + p.Job1 + "</OrderDetailId>", prices);
            Assert.Contains("<TotalItemCost>12.5</TotalItemCost>", prices);
        }

        [Fact]
        public void CompletedOrderReportsListTheOrderAndItsUnpricedJobs()
        {
            var p = NewPortal(false);
            // The portal is found from the request's host name, so the host is passed to Run.
            site.Host.Run(CompleteOrdersOfPortalInSite, p.Host);

            string Report(string method, int fromDays, int toDays) => Call(p.Host, method,
                "<portalId>" + p.PortalId + "</portalId><fromDate>" + DateTime.Now.AddDays(fromDays).ToString("s") + "</fromDate><toDate>" + DateTime.Now.AddDays(toDays).ToString("s") + "</toDate>");

            // Today's window takes in the completed order, a window of nine to eight days ago does
            // not, and the summary counts one order.
            Assert.Contains(p.OrderId.ToString(), Report("GetCompletedOrders", -1, 1));
            Assert.DoesNotContain(p.OrderId.ToString(), Report("GetCompletedOrders", -9, -8));
            Assert.Contains("<Orders>1</Orders>", Report("GetCompletedOrdersSummary", -1, 1));
            // Neither job has had item pricing saved, so both are listed as unpriced.
            var unpriced = Report("GetCompletedJobsWithoutPrice", -1, 1);
            Assert.Contains(p.Job1.ToString(), unpriced);
            Assert.Contains(p.Job2.ToString(), unpriced);
        }

        [Fact]
        public void StatusEmailIsSentThroughThePortalsTemplate()
        {
            var p = NewPortal(false);
            var subject = "Status " + Guid.NewGuid().ToString("N");
            // Created up front so GetFiles does not throw when no mail has been written yet.
            Directory.CreateDirectory("/tmp/skyline-mail");
            Call(p.Host, "ApplyEmailTemplateAndSendEmail", "<toEmail>customer@example.com</toEmail><subject>" + subject + "</subject><body>Your job is printed</body><portalId>" + p.PortalId + "</portalId>");

            // The subject is unique, so SingleOrDefault gives null when the mail was not sent and
            // throws if it was sent twice.
            var mail = Directory.GetFiles("/tmp/skyline-mail", "*.eml").Select(File.ReadAllText).SingleOrDefault(m => m.Contains(subject));
            Assert.NotNull(mail);
            Assert.Contains("customer@example.com", mail);
        }

        [Fact]
        public void PrintLocationsAreKeptPerStation()
        {
            var p = NewPortal(false);
            // A new station for the location.
            var ps = Value(Call(p.Host, "GetPrintStationId", "<servername>PS-" + Guid.NewGuid().ToString("N") + "</servername>"), "GetPrintStationIdResult");
            var location = Guid.NewGuid();
            Call(p.Host, "AddPrintLocation", "<ent><PrintLocationId>" + location + "</PrintLocationId><PrintStationId>" + ps + "</PrintStationId><Name>Reprographics</Name></ent>");
            // Updating by the same location id renames it.
            Call(p.Host, "UpdatePrintLocation", "<ent><PrintLocationId>" + location + "</PrintLocationId><PrintStationId>" + ps + "</PrintStationId><Name>Post room</Name></ent>");
            Assert.Contains("<Name>Post room</Name>", Call(p.Host, "GetPrintLocations", "<id>" + ps + "</id>"));

            // Once deleted by its own id, the location no longer shows for the station.
            Call(p.Host, "DeletePrintLocation", "<id>" + location + "</id>");
            Assert.DoesNotContain(location.ToString(), Call(p.Host, "GetPrintLocations", "<id>" + ps + "</id>"));
        }

        // ---- converter callbacks and the external document drop-in (External.asmx, ConverterService.asmx) ----

        const string ExternalNs = "http://service.example/", Tempuri = "http://tempuri.org/";

        [Fact]
        public void DroppedInDocumentIsQueuedForTheConverterWhichReportsItDone()
        {
            var p = NewPortal(false);
            // A PostScript file, sent base64-encoded with its name.
            string file = "<bytes>" + Convert.ToBase64String(Encoding.ASCII.GetBytes("%!PS dropped")) + "</bytes><filename>dropped.ps</filename>";
            // the user's name alone drops nothing into the user's library; with the password it does
            Assert.NotEqual(200, site.Host.Send("POST", "External.asmx", "", p.Host, "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<AddDocumentWithUsername xmlns=\"" + ExternalNs + "\"><username>" + p.Customer + "</username>" + file + "</AddDocumentWithUsername></soap:Body></soap:Envelope>",
                null, "text/xml; charset=utf-8", new Dictionary<string, string> { { "SOAPAction", "\"" + ExternalNs + "AddDocumentWithUsername\"" } }).Status);
            // With the password the file lands in the portal's upload folder as its only .ps file,
            // named by its new document id.
            Soap("External.asmx", ExternalNs, p.Host, "AddDocumentWithUsernamePassword", "<username>" + p.Customer + "</username><password>" + p.Password + "</password>" + file);
            var dropped = Assert.Single(Directory.GetFiles(Path.Combine(Path.GetTempPath(), "skyline-ps-" + p.PortalId), "*.ps"));
            Assert.Equal("%!PS dropped", File.ReadAllText(dropped));
            var id = Path.GetFileNameWithoutExtension(dropped);
            // The converter's job list now holds the document.
            Assert.Contains(id, Soap("External.asmx", ExternalNs, p.Host, "GetConverterJobs", ""));

            // the converter reports the document converted, with its colour analysis
            Assert.StartsWith("dropped", Value(Soap("External.asmx", ExternalNs, p.Host, "DocumentStatusChange",
                "<documentId>" + id + "</documentId><fileSize>2048</fileSize><numberPages>3</numberPages><originalExtn>.ps</originalExtn><status>complete</status>"), "DocumentStatusChangeResult"));
            Assert.Equal("true", Value(Soap("External.asmx", ExternalNs, p.Host, "SaveColourAnalysis", "<documentId>" + id + "</documentId><monoPages>2</monoPages><colourPages>1</colourPages>"), "SaveColourAnalysisResult"));
            Assert.DoesNotContain(id, Soap("External.asmx", ExternalNs, p.Host, "GetConverterJobs", ""));

            // callbacks for a document that is not there change nothing
            Assert.Equal("false", Value(Soap("External.asmx", ExternalNs, p.Host, "SaveColourAnalysis", "<documentId>" + Guid.NewGuid() + "</documentId><monoPages>1</monoPages><colourPages>0</colourPages>"), "SaveColourAnalysisResult"));
            Assert.Contains("<DocumentStatusChangeResult />", Soap("External.asmx", ExternalNs, p.Host, "DocumentStatusChange",
                "<documentId>" + Guid.NewGuid() + "</documentId><fileSize>1</fileSize><numberPages>1</numberPages><originalExtn>.ps</originalExtn><status>complete</status>"));
        }

        [Fact]
        public void ConverterFindsTheUserAndPortalByNameAndFilesTheDocument()
        {
            var p = NewPortal(false);
            // The host is the lower-cased portal name plus '.test', so removing '.test' and adding
            // 'skyline:' in front gives the membership application name MakePortal sets.
            var app = "skyline:" + p.Host.Replace(".test", "");
            // Called on localhost: the portal comes from appName, not from the host, and the same
            // e-mail under another application name finds no user.
            Assert.Equal(p.StaffId, Guid.Parse(Value(Soap("ConverterService.asmx", Tempuri, "localhost", "GetUserIdByEmail", "<email>" + p.Staff + "@localhost</email><appName>" + app + "</appName>"), "GetUserIdByEmailResult")));
            Assert.Equal(Guid.Empty, Guid.Parse(Value(Soap("ConverterService.asmx", Tempuri, "localhost", "GetUserIdByEmail", "<email>" + p.Staff + "@localhost</email><appName>skyline:host</appName>"), "GetUserIdByEmailResult")));
            Assert.Equal(p.PortalId, Guid.Parse(Value(Soap("ConverterService.asmx", Tempuri, "localhost", "GetPortalIdFromName", "<appName>" + app + "</appName>"), "GetPortalIdFromNameResult")));

            // A converted file outside the site's folders.
            var source = Path.Combine(Path.GetTempPath(), "converted-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(source, "%PDF-1.4 converted");
            var destination = Path.Combine(Path.GetTempPath(), "skyline-ps-" + p.PortalId, "in");
            var id = Value(Soap("ConverterService.asmx", Tempuri, "localhost", "AddDocumentToSkyline",
                "<userId>" + p.StaffId + "</userId><portalId>" + p.PortalId + "</portalId><path>" + source + "</path><destination>" + destination + "</destination>"), "AddDocumentToSkylineResult");
            // The source is moved, not copied, into the destination as <new document id>.pdf, and
            // the document joins the converter's job list.
            Assert.False(File.Exists(source));
            Assert.Equal("%PDF-1.4 converted", File.ReadAllText(Path.Combine(destination, id + ".pdf")));
            Assert.Contains(id, Soap("External.asmx", ExternalNs, p.Host, "GetConverterJobs", ""));
        }

        // ---- rows made inside the site ----

        static string NewPortalInSite() => MakePortal(false);
        static string NewAutoAssigningPortalInSite() => MakePortal(true);

        /// <summary>
        /// A portal (host name, statuses, a documents folder) with a staff user (serving it at the
        /// print stations) and a customer, and
        /// a confirmed order of the customer with two jobs at the initial status, each with its PDF.
        /// </summary>
        static string MakePortal(bool autoAssign)
        {
            // Everything is saved through one context, disposed at the end.
            using (var context = new SkylineEntities())
            {
                var portal = new Zalrivex.Skyline.EntityFramework.Portal { PortalId = Guid.NewGuid(), PortalName = "Ps" + Guid.NewGuid().ToString("N").Substring(0, 12), Culture = "en-GB", MembershipProviderName = "Database" };
                var website = new Website { WebsiteId = Guid.NewGuid(), PortalId = portal.PortalId, Url = portal.PortalName.ToLower() + ".test" };
                // A temp folder per portal serves as both its document and its upload directory.
                var documents = Path.Combine(Path.GetTempPath(), "skyline-ps-" + portal.PortalId);
                Directory.CreateDirectory(documents);
                context.Portals.Add(portal);
                context.Websites.Add(website);
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Portal.Timezone", Value = "Europe/London" });
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Document.Directory", Value = documents });
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Upload.Directory", Value = documents });
                // Whether a newly registered print station is assigned to this portal.
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "PrintStation.AutomaticallyAssignToPortal", Value = autoAssign ? "true" : "false" });
                context.SaveChanges();
                // The site's static lists of websites and settings are reloaded, so requests on
                // the new host name find the portal and its settings.
                Zalrivex.Skyline.Web.Pages.Global.GlobalWebsites = context.Websites.ToList();
                Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);
                // Gives the portal its statuses, which are read back below.
                OrderDetailStatusManager.AddAllSystemStatusesToPortal(portal.PortalId);

                string password = "Secret-" + Guid.NewGuid();
                string staff = "ps" + Guid.NewGuid().ToString("N"), customer = "ps" + Guid.NewGuid().ToString("N");
                string url = "http://" + website.Url + "/";
                // Registered on the portal's URL; a Guid.Empty result means failure, and the error
                // becomes the assert's message.
                Guid staffId = UserManager.RegisterNewUser(context, url, staff, password, staff + "@localhost", out string error);
                Assert.True(staffId != Guid.Empty, error);
                Guid customerId = UserManager.RegisterNewUser(context, url, customer, password, customer + "@localhost", out error);
                Assert.True(customerId != Guid.Empty, error);
                // The Roles calls below act on this portal's membership application, so the name
                // is set first; the role is created only when missing.
                HttpContext.Current.Items["ApplicationName"] = "skyline:" + portal.PortalName.ToLower();
                if (!Roles.RoleExists("Staff"))
                    Roles.CreateRole("Staff");
                Roles.AddUserToRole(staff, "Staff");

                var statuses = context.OrderDetailStatus.Where(s => s.PortalId == portal.PortalId).ToList();
                // First throws if the portal lacks an initial, printed or complete status.
                Guid initial = statuses.First(s => s.InitialStatus).OrderDetailStatusId;
                Guid printed = statuses.First(s => s.Printed).OrderDetailStatusId;
                Guid complete = statuses.First(s => s.Complete).OrderDetailStatusId;

                // the staff user serves the portal at the print stations
                using (var adapter = new DataAccessAdapter())
                    adapter.SaveEntity(new PrintStationStaffPortalEntity(Guid.NewGuid()) { UserId = staffId, PortalId = portal.PortalId });

                // ShortOrderId is 'PS' and a random number below 100000.
                var order = new Order { OrderId = Guid.NewGuid(), PortalId = portal.PortalId, UserId = customerId, ShortOrderId = "PS" + new Random().Next(100000), OrderDate = DateTime.Now };
                context.Orders.Add(order);
                var jobs = new List<Guid>();
                for (int i = 0; i < 2; i++)
                {
                    // A finished 1-page PDF document for each job.
                    var document = new Document { DocumentId = Guid.NewGuid(), FileName = "job" + i, FinalExtension = ".pdf", OriginalExtension = ".pdf", StatusId = "complete", CreatedDate = DateTime.Now, UpdateDate = DateTime.Now, NumberOfPages = 1 };
                    var job = new OrderDetail { OrderDetailId = Guid.NewGuid(), OrderId = order.OrderId, DocumentId = document.DocumentId, OrderDetailStatusId = initial, Price = 5 };
                    context.Documents.Add(document);
                    context.OrderDetails.Add(job);
                    Directory.CreateDirectory(Path.Combine(documents, document.DocumentId.ToString()));
                    File.WriteAllText(Path.Combine(documents, document.DocumentId.ToString(), document.DocumentId + ".pdf"), "%PDF-1.4 job " + job.OrderDetailId);
                    jobs.Add(job.OrderDetailId);
                }
                context.SaveChanges();

                // The field order is the one NewPortal parses.
                return string.Join("|", website.Url, portal.PortalId, staff, password, staffId, customer, order.OrderId, jobs[0], jobs[1], printed, complete);
            }
        }

        /// <summary>Completes the orders of the portal of the request's host name.</summary>
        static void CompleteOrdersOfPortalInSite()
        {
            using (var context = new SkylineEntities())
            {
                // The portal is resolved from the request, whose host name the caller passed to
                // Run.
                Guid portalId = ApplicationManager.PortalId(context);
                foreach (var order in context.Orders.Where(o => o.PortalId == portalId).ToList())
                {
                    // Marked complete as of now, so the completed-order reports find it in a
                    // window around today.
                    order.OrderComplete = true;
                    order.CompletedDate = DateTime.Now;
                }
                context.SaveChanges();
            }
        }
    }
}
