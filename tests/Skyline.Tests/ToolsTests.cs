/*
 * Runs the desktop tools' SOAP clients against the site's services without a network. The
 * constructor registers HostWebRequest for the skyline-host scheme, so WebRequest.Create on such
 * an address builds a request whose GetResponse passes method, path, query, host, body and headers
 * to the shared in-process host. HostWebResponse turns the host's reply into a stream the client
 * can read. Tests first seed rows through the site's data context, then drive the cost manager
 * sign-in and price save, the forms dialog that finds and saves a portal address, and the print
 * station proxy's job counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.CostManager;
using Zalrivex.Skyline.CostManager.Controls;

namespace Skyline.Tests
{
    /// <summary>
    /// The Windows tools' SOAP clients, as the tools call them, answered by the site's services in
    /// the in-process host: addresses of the scheme skyline-host: reach the host instead of a
    /// server over HTTP.
    /// </summary>
    [Collection("site")]
    public class ToolsTests
    {
        public ToolsTests(SiteFixture site)
        {
            // Static, so every request built by the registered prefix uses this host. It is set
            // again for each test, since xUnit builds the class per test.
            HostWebRequest.Host = site.Host;
            // Registering a prefix that already exists returns false and keeps the first
            // registration, so repeating this for each test changes nothing.
            WebRequest.RegisterPrefix("skyline-host", new HostWebRequest.Creator());
        }

        [Fact]
        public void CostManagerSignsInAndSavesAProductPrice()
        {
            // Adds a product under the host portal's id and returns its unique name so the test
            // can find it.
            var name = HostWebRequest.Host.Run(NewHostProductInSite);

            // the administrator of db/09-seed.sql signs in
            Assert.Null(CtrlLogin.SignIn("skyline-host://localhost", "admin", "skyline-admin"));
            Assert.True(Program.GlobalUser);
            Assert.True(Program.VersionOk);

            // File > Refresh gives the new product its pricing row; the price type row saves it
            Program.WebService.AddExistingPorducts(Program.PortalId);
            // The product is listed only after the refresh above has created its pricing row.
            var product = Program.WebService.GetProductsByPortal(Program.PortalId).Single(p => p.Name == name);
            Assert.True(product.CalculatedPrice);
            // The arguments false, true, 12.75, 3 and 20 are read back below as FixedPrice true,
            // PriceEach 12.75 and TaxRate 20.
            Assert.True(Program.WebService.UpdatePricingProduct(product.PricingProductId, false, true, 12.75m, 3, 20));

            var saved = Program.WebService.GetProductsByPortal(Program.PortalId).Single(p => p.Name == name);
            Assert.True(saved.FixedPrice);
            Assert.Equal(12.75m, saved.PriceEach);
            Assert.Equal(20, saved.TaxRate);
        }

        static string NewHostProductInSite()
        {
            var name = "Tools " + Guid.NewGuid().ToString("N").Substring(0, 10);
            using (var context = new Zalrivex.Skyline.EntityFramework.SkylineEntities())
            {
                context.Products.Add(new Zalrivex.Skyline.EntityFramework.Product { ProductId = Guid.NewGuid(), PortalId = new Guid("00000000-0000-0000-0000-000000000001"), Name = name });
                context.SaveChanges();
            }
            return name;
        }

        [Fact]
        public void ProductFormsDialogConnectsToThePortalAndSavesIt()
        {
            // Port 1 is only part of the address; requests to this origin are answered by the host
            // and never reach the network.
            WebRequest.RegisterPrefix("http://localhost:1/", new HostWebRequest.Creator());
            string path = Zalrivex.Skyline.CostManager.Classes.Global.SettingsPath;
            // Keeps the settings text so the finally block can restore it, or delete a file the
            // test created.
            string kept = File.Exists(path) ? File.ReadAllText(path) : null;
            try
            {
                using (var dialog = new Zalrivex.Skyline.FormsCreator.UI.Dialogs.FrmChangePortal())
                {
                    Control Find(string name) => dialog.Controls.Find(name, true)[0];
                    dialog.Show();
                    // If a failure opens a message box, after 30 seconds the timer closes every
                    // open form other than the dialog, so the wait loop can end.
                    var watchdog = new Timer { Interval = 30000, Enabled = true }; // a failure's message box is closed
                    watchdog.Tick += (s, e) => { foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToList()) box.Close(); };
                    Find("TextBoxPortalUrl").Text = "localhost:1";
                    ((Button)Find("btnTry")).PerformClick();
                    while (Find("LabelError").Text.StartsWith("Looking")) Application.DoEvents();

                    // The wait loop ends once the label no longer starts with Looking; this is the
                    // text it must then hold.
                    Assert.Equal("Skyline portal found OK", Find("LabelError").Text);
                    Assert.True(Find("ButtonOk").Enabled);
                }
                Assert.Equal("http://localhost:1", (string)System.Xml.Linq.XElement.Load(path).Element("PortalName"));
                using (var again = new Zalrivex.Skyline.FormsCreator.UI.Dialogs.FrmChangePortal())
                {
                    // reopened with the saved address (scheme and all), Enter in the address box connects
                    Control FindAgain(string name) => again.Controls.Find(name, true)[0];
                    again.Show();
                    // OnKeyUp is protected, so reflection raises the release of a Return key on
                    // the address box, as pressing Enter would.
                    typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(FindAgain("TextBoxPortalUrl"), new object[] { new KeyEventArgs(Keys.Return) });
                    while (FindAgain("LabelError").Text.StartsWith("Looking")) Application.DoEvents();
                    // Connecting again from the saved address, scheme included, must find the
                    // portal the same way.
                    Assert.Equal("Skyline portal found OK", FindAgain("LabelError").Text);
                }
            }
            finally
            {
                // Restores the settings file, or removes it when none existed before the test.
                if (kept == null) File.Delete(path); else File.WriteAllText(path, kept);
            }
        }

        [Fact]
        public void PrintstationProxyCountsAPortalsJobsByStatus()
        {
            var ids = HostWebRequest.Host.Run(NewJobsAtAStatusInSite).Split('|');
            // The seeding returns "portal|status"; a portal this new holds only the two jobs
            // seeded for it.
            Guid portalId = Guid.Parse(ids[0]), statusId = Guid.Parse(ids[1]);

            // The proxy's address uses the skyline-host scheme, so its calls go to the in-process
            // host.
            var printstation = new Printstation.Printstation { Url = "skyline-host://localhost/printstation.asmx" };
            Assert.Equal(portalId, printstation.GetPortalIDByOrderDetailStatusID(statusId));
            // A window of one day either side of now covers the order stamped DateTime.Now at
            // seeding.
            var queue = printstation.GetCurrentJobsByStatus(portalId, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1));
            var row = Assert.Single(queue.Rows.Cast<System.Data.DataRow>());
            Assert.Equal("Waiting " + statusId, row["StatusName"]);
            // Both jobs share one status, so they come back as a single row with a count of 2.
            Assert.Equal(2, Convert.ToInt32(row["Jobs"]));
        }

        /// <summary>A status of a new portal and a confirmed order with two jobs at it ("portal|status").</summary>
        static string NewJobsAtAStatusInSite()
        {
            Guid portalId = Guid.NewGuid(), statusId = Guid.NewGuid();
            using (var context = new Zalrivex.Skyline.EntityFramework.SkylineEntities())
            {
                context.OrderDetailStatus.Add(new Zalrivex.Skyline.EntityFramework.OrderDetailStatus { OrderDetailStatusId = statusId, PortalId = portalId, StatusName = "Waiting " + statusId, DisplayOrder = 1, InitialStatus = true });
                // ShortOrderId is T plus a random number below 100000.
                var order = new Zalrivex.Skyline.EntityFramework.Order { OrderId = Guid.NewGuid(), PortalId = portalId, UserId = Guid.NewGuid(), ShortOrderId = "T" + new Random().Next(100000), OrderDate = DateTime.Now };
                context.Orders.Add(order);
                for (int i = 0; i < 2; i++)
                    context.OrderDetails.Add(new Zalrivex.Skyline.EntityFramework.OrderDetail { OrderDetailId = Guid.NewGuid(), OrderId = order.OrderId, OrderDetailStatusId = statusId, Price = 1 });
                context.SaveChanges();
            }
            return portalId + "|" + statusId;
        }

        /// <summary>A web request answered by the site in the in-process host.</summary>
        class HostWebRequest : WebRequest
        {
            /// <summary>
            /// Shared by every request the creator makes; set from the test class constructor.
            /// </summary>
            public static Host Host;

            public class Creator : IWebRequestCreate
            {
                public WebRequest Create(Uri uri) => new HostWebRequest(uri);
            }

            readonly Uri uri;
            /// <summary>
            /// Collects what the client writes to the request stream, and GetResponse later reads
            /// it as the body.
            /// </summary>
            readonly MemoryStream body = new MemoryStream();
            HostWebRequest(Uri uri) { this.uri = uri; }

            public override Uri RequestUri => uri;
            public override string Method { get; set; } = "GET";
            public override string ContentType { get; set; }
            public override WebHeaderCollection Headers { get; set; } = new WebHeaderCollection();
            public override int Timeout { get; set; }
            public override bool PreAuthenticate { get; set; }
            public override string ConnectionGroupName { get; set; }
            public override ICredentials Credentials { get; set; }
            public override IWebProxy Proxy { get; set; }
            public override long ContentLength { get; set; }
            /// <summary>
            /// Each call wraps the same body buffer, so the client can dispose the stream it gets
            /// without losing what it wrote.
            /// </summary>
            public override Stream GetRequestStream() => new NonClosingStream(body);

            public override WebResponse GetResponse()
            {
                // Copies the headers into a dictionary; the SOAPAction header the client set
                // travels in it.
                var headers = Headers.AllKeys.ToDictionary(k => k, k => Headers[k]);
                // The path loses its leading slash and the query its '?', and the collected bytes
                // are decoded as UTF-8 text for the host.
                var r = Host.Send(Method, uri.AbsolutePath.TrimStart('/'), uri.Query.TrimStart('?'), uri.Host, Encoding.UTF8.GetString(body.ToArray()), null, ContentType, headers);
                // A 500 is passed through because the client reads a SOAP fault from that body;
                // any other non-200 status becomes a WebException.
                if (r.Status != 200 && r.Status != 500) throw new WebException(r.Status + ": " + r.Body);
                // Falls back to text/xml in UTF-8 when the host's reply names no Content-Type.
                return new HostWebResponse(r.Headers.TryGetValue("Content-Type", out var type) ? type : "text/xml; charset=utf-8", r.Body);
            }

            class NonClosingStream : MemoryStream
            {
                readonly MemoryStream target;
                public NonClosingStream(MemoryStream target) { this.target = target; }
                /// <summary>
                /// Writes go to the shared body, not to this stream's own buffer.
                /// </summary>
                public override void Write(byte[] buffer, int offset, int count) => target.Write(buffer, offset, count);
            }
        }

        class HostWebResponse : WebResponse
        {
            readonly string contentType;
            readonly byte[] body;
            /// <summary>
            /// The body is held as UTF-8 bytes, matching the charset of the default content type.
            /// </summary>
            public HostWebResponse(string contentType, string body) { this.contentType = contentType; this.body = Encoding.UTF8.GetBytes(body); }
            /// <summary>
            /// The setters discard values, so the reported type and length always describe the
            /// stored body.
            /// </summary>
            public override string ContentType { get => contentType; set { } }
            public override long ContentLength { get => body.Length; set { } }
            public override WebHeaderCollection Headers { get; } = new WebHeaderCollection();
            /// <summary>
            /// A new stream on each call, so every read starts from the first byte.
            /// </summary>
            public override Stream GetResponseStream() => new MemoryStream(body);
        }
    }
}
