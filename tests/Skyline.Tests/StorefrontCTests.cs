using System;
using System.IO;
using System.Linq;
using System.Web;
using PdfSharp.Pdf;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;

using Zalrivex.Skyline.Web.Pages;
using Global = Zalrivex.Skyline.Web.Pages.Global;

namespace Skyline.Tests
{
    /// <summary>The storefront's smaller pages (issue 10): notices, previews and thumbnails, editors.</summary>
    [Collection("site")]
    public class StorefrontCTests
    {
        readonly SiteFixture site;
        public StorefrontCTests(SiteFixture site) { this.site = site; }

        // ---- error pages ----

        [Fact]
        public void ErrorPageShowsTheMessageEncodedWithPipesAsLineBreaks()
        {
            var r = Licensed(() => site.Host.Get("Error/Error.aspx", "error=" + HttpUtility.UrlEncode("Disk full|Tom & \"Jerry\"")));

            Assert.Equal(200, r.Status);
            Assert.Contains("Disk full<br/>Tom &amp; &quot;Jerry&quot;", r.Body);
        }

        [Fact]
        public void ErrorPageWithoutAMessageShowsTheMinorErrorText()
        {
            var r = Licensed(() => site.Host.Get("Error/Error.aspx"));

            Assert.Contains(Zalrivex.Skyline.Translations.Website.MinorError, r.Body);
        }

        [Fact]
        public void AzureErrorPageShowsTheMessageOutsideTheLicenceCheck()
        {
            // not a BasePage: it answers with the licence check still shut
            var r = site.Host.Get("Error/AzureError.aspx", "error=" + HttpUtility.UrlEncode("Sign-in & \"refused\""));

            Assert.Equal(200, r.Status);
            Assert.Contains("Sign-in &amp; &quot;refused&quot;", r.Body);
        }

        // ---- licence notices (the licence stays in force) ----

        [Fact]
        public void LicenceErrorPageNamesTheFault()
        {
            var trial = site.Host.Get("LicenceError.aspx", "id=trialexpired");
            var os = site.Host.Get("LicenceError.aspx", "id=OperatingSystemNotLicenced");

            Assert.Contains("Your trial period has expired.", trial.Body);
            Assert.Contains("You are not licenced to run Skyline on the current Operating System.", os.Body);
        }

        [Fact]
        public void LicenceErrorPageRefusesAnUnknownFault()
        {
            var r = site.Host.Get("LicenceError.aspx", "id=NoSuchFault");

            Assert.Equal(500, r.Status);
        }

        [Fact]
        public void TrialExpiredPageIsShownBehindTheLicenceCheck()
        {
            var r = site.Host.Get("Licensing/TrialExpired.aspx");

            Assert.Equal(200, r.Status);
        }

        [Fact]
        public void LicenceMismatchPageShowsThisMachineBesideTheLicence()
        {
            string licensedMachine = site.Host.Run(SetLicenceOfAnotherMachineInSite);
            try
            {
                var r = site.Host.Get("Licence_Error.aspx", "message=" + HttpUtility.UrlEncode("Machine & \"changed\""));

                    Assert.Contains("Machine &amp; &quot;changed&quot;", r.Body);
                Assert.Contains(Environment.MachineName + " " + licensedMachine + "<br />", r.Body);
            }
            finally { site.Host.Run(ClearLicenceInSite); }
        }

        // ---- portal expiry ----

        [Fact]
        public void ExpiredPortalIsSentToTheNoticeWhichShowsTheDate()
        {
            string host = site.Host.Run(ExpiredPortalInSite);

            var home = Licensed(() => site.Host.Get("Default.aspx", host: host));
            var notice = Licensed(() => site.Host.Get("PortalExpired.aspx", "Date=" + HttpUtility.UrlEncode("\"1 May\""), host));

            Assert.Equal(302, home.Status);
            Assert.Contains("/PortalExpired.aspx?Date=", home.Headers["Location"]);
            Assert.Contains("Expired since &quot;1 May&quot;.", notice.Body);
        }

        // ---- previews and thumbnails ----

        [Fact]
        public void ThumbnailServesTheStoredPageImage()
        {
            string documentId = site.Host.Run(StoredDocumentInSite);

            var r = site.Host.Get("Thumbnail.aspx", "docid=" + documentId);

            Assert.Equal(200, r.Status);
            Assert.Equal("image/jpg", r.Headers["Content-Type"].Split(';')[0]);
            Assert.True(r.Body.Length > 100);
        }

        [Fact]
        public void PreviewMissingPageSaysThePdfIsMissing()
        {
            var r = site.Host.Get("PreviewMissing.aspx");

            Assert.Contains(Zalrivex.Skyline.Translations.Website.PDFNotFound, r.Body);
        }

        [Fact]
        public void PreviewShowsTheFirstPageAndThePlaceOrderHandOff()
        {
            string documentId = site.Host.Run(StoredDocumentInSite);

            var r = Licensed(() => site.Host.Get("Preview.aspx", "did=" + documentId + "&pg=2&continuetoorder=true"));

            Assert.Contains("Thumbnail.aspx?docid=" + documentId + "&page=1&type=1", r.Body);
            Assert.Contains("Close(&#39;did=" + documentId + " &amp;pg=2&#39;)", r.Body);
            Assert.Contains(Zalrivex.Skyline.Translations.Website.PlaceOrder, r.Body);
        }

        [Fact]
        public void PdfDownloadSendsTheStoredFileUnderTheDocumentsName()
        {
            string documentId = site.Host.Run(StoredDocumentInSite);

            var r = site.Host.Get("FileTypes/pdf.aspx", "docid=" + documentId);

            Assert.Equal("application/pdf", r.Headers["Content-Type"].Split(';')[0]);
            Assert.Contains("filename=\"Flyer.pdf\"", r.Headers["Content-Disposition"]);
            Assert.StartsWith("%PDF", r.Body);
        }

        [Fact]
        public void OrderDetailPreviewShowsTheOrderedOptions()
        {
            string orderDetailId = site.Host.Run(OrderDetailWithOptionsInSite);

            var r = Licensed(() => site.Host.Get("OrderDetailPreview.aspx", "ID=" + orderDetailId));

            Assert.Equal(200, r.Status);
            Assert.Contains("Gloss 170gsm", r.Body);
            Assert.Contains(Zalrivex.Skyline.Translations.Website.CloseThisWindow, r.Body);
        }

        // ---- account activation from the e-mail link ----

        [Fact]
        public void ActivationLinkSwitchesTheAccountOnOnce()
        {
            string code = site.Host.Run(InactiveUserInSite);

            var first = Licensed(() => site.Host.Get("Driver/Activation.aspx", "agXyadek=" + HttpUtility.UrlEncode(code)));
            var again = Licensed(() => site.Host.Get("Driver/Activation.aspx", "agXyadek=" + HttpUtility.UrlEncode(code)));

            Assert.Contains("Your user account is now activated", first.Body);
            // the second visit finds the row switched on
            Assert.Contains("This user is already activated", again.Body);
        }

        [Fact]
        public void ActivationLinkWithAForeignCodeIsRefused()
        {
            var r = Licensed(() => site.Host.Get("Driver/Activation.aspx", "agXyadek=" + HttpUtility.UrlEncode(site.Host.Run(EncryptedNonGuidInSite))));

            Assert.Contains("The user ID is not valid", r.Body);
        }

        // ---- payments: PayPal hand-off and notification, WPM notification (stand-ins, unpaid) ----

        [Fact]
        public void PayPalHandOffPostsTheOrderToPayPalWithTheNotifyAddress()
        {
            var o = site.Host.Run(PayPalOrderInSite).Split('|');

            var r = Licensed(() => site.Host.Get("PaymentControls/PayPalPost.aspx", "orderId=" + o[1] + "&amount=12.50", o[0]));

            Assert.Contains("action=\"https://www.paypal.com/cgi-bin/webscr\"", r.Body);
            Assert.Contains("name=\"business\" value=\"" + o[3] + "\"", r.Body);
            Assert.Contains("name=\"item_name_1\" value=\"order ID: " + o[2] + "\"", r.Body);
            Assert.Contains("name=\"amount_1\" value=\"12.50\"", r.Body);
            Assert.Contains("name=\"notify_url\" value=\"http://" + o[0] + "/PaypalReceiver/PayPalIPNReceiver.aspx\"", r.Body);
            Assert.Contains("name=\"custom\" value=\"" + o[1] + "\"", r.Body);
            Assert.Contains("ctlForm.submit();", r.Body);
        }

        [Fact]
        public void PayPalHandOffWithoutAnOrderGoesHome()
        {
            var r = Licensed(() => site.Host.Get("PaymentControls/PayPalPost.aspx", "amount=5"));

            Assert.Equal(302, r.Status);
            Assert.EndsWith("/default.aspx", r.Headers["Location"]);
        }

        [Fact]
        public void PayPalNotificationThatPayPalDoesNotConfirmLeavesTheOrderUnpaid()
        {
            var o = site.Host.Run(PayPalOrderInSite).Split('|');

            var r = site.Host.Post("PaypalReceiver/PayPalIPNReceiver.aspx", Notification(o, "Completed", "cart"), o[0]);

            Assert.Equal(200, r.Status);
            Assert.Equal("pending:True awaiting:True received:False status: txn:", site.Host.Run(new OrderState { OrderId = o[1] }.Read));
        }

        [Fact]
        public void PayPalNotificationConfirmedByPayPalMarksTheCartPaid()
        {
            var o = site.Host.Run(PayPalOrderInSite).Split('|');

            site.Host.SetStatic("PayPal.Server", "Answer", "VERIFIED");
            try { site.Host.Post("PaypalReceiver/PayPalIPNReceiver.aspx", Notification(o, "Completed", "cart"), o[0]); }
            finally { site.Host.SetStatic("PayPal.Server", "Answer", "INVALID"); }

            Assert.Equal("pending:False awaiting:False received:True status:completed txn:T" + o[2], site.Host.Run(new OrderState { OrderId = o[1] }.Read));
        }

        [Fact]
        public void PayPalPendingNotificationConfirmsTheOrderButAwaitsPayment()
        {
            var o = site.Host.Run(PayPalOrderInSite).Split('|');

            site.Host.SetStatic("PayPal.Server", "Answer", "VERIFIED");
            try { site.Host.Post("PaypalReceiver/PayPalIPNReceiver.aspx", Notification(o, "Pending", "cart") + "&pending_reason=echeck", o[0]); }
            finally { site.Host.SetStatic("PayPal.Server", "Answer", "INVALID"); }

            Assert.Equal("pending:False awaiting:True received:False status:pending-echeck txn:T" + o[2], site.Host.Run(new OrderState { OrderId = o[1] }.Read));
        }

        [Fact]
        public void WpmNotificationOfSuccessMarksTheOrderPaidAndIsAcknowledged()
        {
            var o = site.Host.Run(PayPalOrderInSite).Split('|');

            var r = site.Host.Send("POST", "wpm/wpmdata.aspx", "", o[0], WpmNotification(o[2], "1"), null, "text/xml", null);

            Assert.Equal("application/xml", r.Headers["Content-Type"].Split(';')[0]);
            Assert.Contains("<wpmmessagevalidation msgid=\"m" + o[2] + "\"><validation>1</validation>", r.Body);
            Assert.Equal("pending:False awaiting:False received:False status: txn:", site.Host.Run(new OrderState { OrderId = o[1] }.Read));
        }

        [Fact]
        public void WpmNotificationOfFailureLeavesTheOrderUnpaid()
        {
            var o = site.Host.Run(PayPalOrderInSite).Split('|');

            var r = site.Host.Send("POST", "wpm/wpmdata.aspx", "", o[0], WpmNotification(o[2], "0"), null, "text/xml", null);

            Assert.DoesNotContain("wpmmessagevalidation", r.Body);
            Assert.Equal("pending:True awaiting:True received:False status: txn:", site.Host.Run(new OrderState { OrderId = o[1] }.Read));
        }

        [Fact]
        public void WpmNotificationPageRefusesAGet()
        {
            var r = site.Host.Get("wpm/wpmdata.aspx");

            Assert.Equal(302, r.Status);
            Assert.Contains("/Error/Error.aspx?error=", r.Headers["Location"]);
        }

        // ---- helpers ----

        /// <summary>Sends requests past the licence check (a test's own call), then puts the check back.</summary>
        Response Licensed(Func<Response> request)
        {
            site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", true);
            try { return request(); }
            finally { site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", false); }
        }

        /// <summary>The licence as read for another machine (isLicensed stays as it is): the licensed machine name.</summary>
        static string SetLicenceOfAnotherMachineInSite()
        {
            Global.License = new LicenseHelper.LicenseDetails { MachineName = "licensed-" + Unique(), CpuId = "cpu", DriveId = "drive", MacAddress = "mac" };
            return Global.License.MachineName;
        }

        static void ClearLicenceInSite() => Global.License = null;

        /// <summary>A portal that expired yesterday, its notice text translated: its host name.</summary>
        static string ExpiredPortalInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                context.Portals.Single(p => p.PortalId == website.PortalId).ExpiryDate = DateTime.Now.AddDays(-1);
                context.SaveChanges();
                LocalisationManager.SavePortalTranslation(website.PortalId, "Zalrivex.Skyline.Web.Pages.PortalExpired", "PortalExpiredLabel", "Expired since {0}.", "Label", "en-GB");
                return website.Url;
            }
        }

        /// <summary>A one-page PDF stored in a new user's library as the upload service stores it: its document id.</summary>
        static string StoredDocumentInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                var user = new User { UserId = Guid.NewGuid(), UserName = "sfc" + Unique(), ApplicationName = "skyline:" + website.Url };
                context.Users.Add(user);
                context.SaveChanges();
                Guid libraryId = LibraryManager.SetLibraryAndUserLibrary(user.UserId, user.UserName, false);
                LibraryManager.SetupDefaultLibrary(user.UserId, libraryId, context);

                Zalrivex.Skyline.EntityLayer.Configuration.Global.Add("Document.Directory", Path.Combine(Path.GetTempPath(), "skyline-documents"));
                Directory.CreateDirectory(ConfigurationManager.GetDefaultValue("Document.Directory"));
                string temp = Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), user.UserId.ToString());
                Directory.CreateDirectory(temp);
                using (var pdf = new PdfDocument())
                {
                    pdf.AddPage();
                    pdf.Save(Path.Combine(temp, "Flyer.pdf"));
                }
                string documentId = DocumentManager.MoveTempDocumentsToUserLibrary(user.UserId, context);
                Directory.Delete(temp, true);
                return documentId;
            }
        }

        /// <summary>An order line whose job options chose a paper: its id.</summary>
        static string OrderDetailWithOptionsInSite()
        {
            using (var context = new SkylineEntities())
            {
                var line = new OrderDetail { OrderDetailId = Guid.NewGuid(), OrderId = Guid.NewGuid(), OrderDetailStatusId = Guid.NewGuid(),
                    ProductXml = "<product><part type=\"paper\"><control type=\"textbox\" name=\"Paper\" value=\"Gloss 170gsm\" /></part></product>" };
                context.OrderDetails.Add(line);
                context.SaveChanges();
                return line.OrderDetailId.ToString();
            }
        }

        /// <summary>A switched-off user: the code its activation e-mail carries.</summary>
        static string InactiveUserInSite()
        {
            using (var context = new SkylineEntities())
            {
                var user = new User { UserId = Guid.NewGuid(), UserName = "sfc" + Unique(), ApplicationName = "skyline:host", Inactive = true };
                context.Users.Add(user);
                context.SaveChanges();
                return LicenseHelper.Encryption.Encrypt(user.UserId.ToString());
            }
        }

        static string EncryptedNonGuidInSite() => LicenseHelper.Encryption.Encrypt("not-a-user-" + Unique());

        static string Notification(string[] order, string status, string txnType) =>
            "txn_id=T" + order[2] + "&receiver_email=" + HttpUtility.UrlEncode(order[3]) + "&payment_status=" + status + "&txn_type=" + txnType + "&custom=" + order[1];

        static string WpmNotification(string shortOrderId, string success) =>
            "<wpmpaymentrequest msgid=\"m" + shortOrderId + "\"><transactionreference>" + shortOrderId + "</transactionreference><transaction><success>" + success + "</success></transaction></wpmpaymentrequest>";

        /// <summary>A portal set up for PayPal with an order awaiting payment: "host|orderId|shortOrderId|payPalEmail".</summary>
        static string PayPalOrderInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string email = "shop" + Unique() + "@example.test";
                PaymentProviderManager.AddPortalPaymentProvider((ushort)Zalrivex.Skyline.Library.Enums.PaymentProvider.PayPal, website.PortalId, email, "GBP");
                var order = new Order { OrderId = Guid.NewGuid(), PortalId = website.PortalId, ShortOrderId = "P" + Unique(), OrderDate = DateTime.Now, UserId = Guid.NewGuid(), PendingConfirmation = true, AwaitingPayment = true };
                context.Orders.Add(order);
                context.SaveChanges();
                return website.Url + "|" + order.OrderId + "|" + order.ShortOrderId + "|" + email;
            }
        }

        /// <summary>Reads an order's confirmation and payment state inside the site.</summary>
        [Serializable]
        class OrderState
        {
            public string OrderId;
            public string Read()
            {
                using (var context = new SkylineEntities())
                {
                    Guid id = new Guid(OrderId);
                    var o = context.Orders.Single(x => x.OrderId == id);
                    return "pending:" + o.PendingConfirmation + " awaiting:" + o.AwaitingPayment + " received:" + o.PaymentReceived + " status:" + o.PaymentStatus + " txn:" + o.PayPalTxnID;
                }
            }
        }

        static string Unique() => Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>A portal with its own host name and the settings its pages read.</summary>
        static Website NewPortal(SkylineEntities context)
        {
            var portal = new Portal { PortalId = Guid.NewGuid(), PortalName = "Sfc" + Unique(), Culture = "en-GB", MembershipProviderName = "Database" };
            var website = new Website { WebsiteId = Guid.NewGuid(), PortalId = portal.PortalId, Url = portal.PortalName.ToLower() + ".test" };
            context.Portals.Add(portal);
            context.Websites.Add(website);
            context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Portal.Timezone", Value = "Europe/London" });
            context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "LookAndFeel.Language", Value = "en-GB" });
            context.SaveChanges();
            Global.GlobalWebsites = context.Websites.ToList();
            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);
            return website;
        }
    }
}
