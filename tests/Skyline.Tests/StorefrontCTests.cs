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
using Configuration = Zalrivex.Skyline.EntityFramework.Configuration;
using Basket = Zalrivex.Skyline.EntityFramework.Basket;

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

        // ---- editors: configuration, translations, block colour (smallparts) ----

        [Fact]
        public void ConfigEditorSavesAHostSettingAsThisPortalsOverride()
        {
            string key = site.Host.Run(GlobalSettingInSite);
            string prefix = key.Substring(0, key.IndexOf('.'));
            var saved = Licensed(() =>
            {
                var list = AsAdmin("ConfigEditor.aspx", null, "id=" + prefix);
                Assert.True(list.Status == 200, list.Body);
                var edit = AsAdmin("ConfigEditor.aspx", Host.PostBack(list.Body, RowCommand(list.Body, key, "EditButton")), "id=" + prefix);
                Assert.True(edit.Status == 200, edit.Body);
                return AsAdmin("ConfigEditor.aspx", Host.PostBack(edit.Body, RowCommand(edit.Body, "ConfigValue", "UpdateButton"), Field(edit.Body, "ConfigValue") + "=portal-value"), "id=" + prefix);
            });

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Equal("portal-value", site.Host.Run(new SettingOf { Key = key, OfHostPortal = true }.Read));
            Assert.Equal("global-value", site.Host.Run(new SettingOf { Key = key }.Read));
        }

        [Fact]
        public void CssEditorSavesTheBlockColourAsThePagesCssText()
        {
            string ns = site.Host.Run(PageNamespaceInSite);
            var saved = Licensed(() =>
            {
                string query = "namespace=" + ns.Split('|')[0] + "&key=LeftBarCSS";
                var page = AsAdmin("CSSEditor.aspx", null, query);
                Assert.True(page.Status == 200, page.Body);
                return AsAdmin("CSSEditor.aspx", Host.PostBack(page.Body, "", "customBGColour=%23A1B2C3&ApplyStyleButton=Apply"), query);
            });

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Contains("CloseOnReload();", saved.Body);
            Assert.Equal("<style  type='text/css'>#LeftBar { background-color:#A1B2C3; } </style>", site.Host.Run(new TextOf { Namespace = ns.Split('|')[1], Key = "LeftBarCSS" }.Read));
        }

        [Fact]
        public void TranslationPageSavesAnEditedTextForThisPortal()
        {
            string ns = site.Host.Run(PageNamespaceInSite);
            string name = ns.Split('|')[1];
            site.Host.Run(new TextOf { Namespace = name, Key = "TitleLabel", Value = "Old title" }.SaveGlobal);
            var saved = Licensed(() =>
            {
                string query = "pid=" + ns.Split('|')[0];
                var page = AsAdmin("Translation.aspx", null, query);
                Assert.True(page.Status == 200, page.Body);
                string grid = System.Text.RegularExpressions.Regex.Match(page.Body, "__doPostBack\\((?:&#39;|')([^&']*GridView1)").Groups[1].Value;
                var edit = AsAdmin("Translation.aspx", Host.PostBack(page.Body, grid, "__EVENTARGUMENT=Edit%240"), query);
                Assert.True(edit.Status == 200, edit.Body);
                return AsAdmin("Translation.aspx", Host.PostBack(edit.Body, grid, "__EVENTARGUMENT=Update%240&" + Field(edit.Body, "txtLanguage") + "=New+title"), query);
            });

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Equal("New title", site.Host.Run(new TextOf { Namespace = name, Key = "TitleLabel" }.Read));
        }

        [Fact]
        public void DocumentPreviewMarksTheDocumentPreviewed()
        {
            string documentId = site.Host.Run(StoredDocumentInSite);

            var r = Licensed(() => AsAdmin("DocumentPreview.aspx", null, "DocId=" + documentId));

            Assert.True(r.Status == 200, r.Body);
            Assert.True(site.Host.Run(new Previewed { DocumentId = documentId }.Read));
        }

        [Fact]
        public void JobTicketShowsTheOrderLineWithItsOrderNumberAndOwner()
        {
            string[] line = site.Host.Run(JobTicketLineInSite).Split('|');

            var r = Licensed(() => AsAdmin("Printstation/Jobticket.aspx", null, "orderDetailId=" + line[0]));

            Assert.True(r.Status == 200, r.Body);
            Assert.Contains(line[1], r.Body);
            Assert.Contains("Gloss 170gsm", r.Body);
        }

        // ---- account codes at checkout ----

        [Fact]
        public void DirectoryAccountPageShowsTheRefusedLookupAndSavesTheTypedCodeToTheBasket()
        {
            string[] user = site.Host.Run(BasketUserWithDirectorySettingsInSite).Split('|');
            try
            {
                string cookie = site.Host.SignIn(user[0]);
                var page = Licensed(() => site.Host.Send("GET", "Accounts/Obteren/Account.aspx", "", "localhost", null, cookie));
                Assert.True(page.Status == 200, page.Body);
                Assert.Contains("Unable to find the &#39;extensionAttribute1&#39; details for the user &#39;" + user[0] + "&#39;", page.Body.Replace("'", "&#39;"));

                var next = Licensed(() => site.Host.Send("POST", "Accounts/Obteren/Account.aspx", "", "localhost", Host.PostBack(page.Body, "", Field(page.Body, "UxAccountCode") + "=CC-4711&" + Field(page.Body, "UxButtonNext") + "=Next"), cookie));
                Assert.True(next.Status == 302, next.Body);
                Assert.Equal("CC-4711|department|costCentreName", site.Host.Run(new BillingOf { ItemId = user[1] }.Read));
            }
            finally { site.Host.Run(RemoveHostAccountSettingsInSite); }
        }

        // ---- helpers ----

        /// <summary>Sends a request to the host portal as its signed-in administrator.</summary>
        Response AsAdmin(string page, string form = null, string query = "")
        {
            site.Host.Run(HostPortalSettingsInSite);
            return site.Host.Send(form == null ? "GET" : "POST", page, query, "localhost", form, site.Host.SignIn("admin"));
        }

        static string RowCommand(string html, string text, string command)
        {
            var row = System.Text.RegularExpressions.Regex.Matches(html, "<tr[^>]*>((?!<tr).)*?</tr>", System.Text.RegularExpressions.RegexOptions.Singleline).Cast<System.Text.RegularExpressions.Match>().First(m => m.Value.Contains(text)).Value;
            return System.Text.RegularExpressions.Regex.Match(row, "__doPostBack\\(&#39;([^&]*" + System.Text.RegularExpressions.Regex.Escape(command) + ")&#39;|__doPostBack\\('([^']*" + System.Text.RegularExpressions.Regex.Escape(command) + ")'").Groups.Cast<System.Text.RegularExpressions.Group>().Skip(1).First(g => g.Success).Value;
        }

        static string Field(string html, string id) => Uri.EscapeDataString(System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value);

        /// <summary>The settings every signed-in page of the host portal reads.</summary>
        static void HostPortalSettingsInSite()
        {
            using (var context = new SkylineEntities())
            {
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                foreach (var setting in new[] { new[] { "Pricing.Mode", "Off" }, new[] { "Portal.Timezone", "Europe/London" } })
                    if (!context.Configurations.Any(c => c.PortalId == host && c.Key == setting[0]))
                        context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = host, Key = setting[0], Value = setting[1] });
                context.SaveChanges();
                Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);
            }
        }

        /// <summary>A host default (no portal) that portals may see and change: its key.</summary>
        static string GlobalSettingInSite()
        {
            using (var context = new SkylineEntities())
            {
                string key = "Sp" + Unique() + ".Colour";
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), Key = key, Value = "global-value", DataType = "string", PortalCanView = true });
                context.SaveChanges();
                return key;
            }
        }

        /// <summary>A registered page class name: "its id|its name".</summary>
        static string PageNamespaceInSite()
        {
            string name = "Zalrivex.Skyline.Web.Pages.Sp" + Unique();
            NamespaceManager.SaveNamespace(name);
            var entity = NamespaceManager.GetNamespaces().Cast<Zalrivex.Skyline.EntityClasses.NamespaceEntity>().Single(n => n.Name == name);
            return entity.NamespaceId + "|" + name;
        }

        /// <summary>An ordered line of the host administrator with its tracking row: "line id|order number".</summary>
        static string JobTicketLineInSite()
        {
            using (var context = new SkylineEntities())
            {
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                Guid admin = context.Users.First(u => u.UserName == "admin" && u.ApplicationName == "skyline:host").UserId;
                var order = new Order { OrderId = Guid.NewGuid(), PortalId = host, ShortOrderId = "J" + Unique(), OrderDate = DateTime.Now, UserId = admin };
                var status = new OrderDetailStatus { OrderDetailStatusId = Guid.NewGuid(), PortalId = host, StatusName = "Printing" + Unique() };
                var line = new OrderDetail { OrderDetailId = Guid.NewGuid(), OrderId = order.OrderId, OrderDetailStatusId = status.OrderDetailStatusId,
                    ProductXml = "<product><part type=\"paper\"><control type=\"textbox\" name=\"Paper\" value=\"Gloss 170gsm\" /></part></product>" };
                context.Orders.Add(order);
                context.OrderDetailStatus.Add(status);
                context.OrderDetails.Add(line);
                context.JobTicketTrackings.Add(new JobTicketTracking { TrackingId = Guid.NewGuid(), OrderDetailId = line.OrderDetailId, OrderId = order.OrderId, PortalId = host, UserId = admin, OrderDetailStatusId = status.OrderDetailStatusId, DocumentQuantity = 3 });
                context.SaveChanges();
                return line.OrderDetailId + "|" + order.ShortOrderId;
            }
        }

        /// <summary>A host-portal user with one basket line, and the host's directory settings pointing at a closed port: "user name|item id".</summary>
        static string BasketUserWithDirectorySettingsInSite()
        {
            using (var context = new SkylineEntities())
            {
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                var user = new User { UserId = Guid.NewGuid(), UserName = "sfc" + Unique(), ApplicationName = "skyline:host" };
                var basket = new Basket { BasketId = Guid.NewGuid(), UserId = user.UserId, PortalId = host };
                var item = new BasketItem { ItemId = Guid.NewGuid(), BasketId = basket.BasketId };
                context.Users.Add(user);
                context.Baskets.Add(basket);
                context.BasketItems.Add(item);
                context.SaveChanges();
                string folder = HttpContext.Current.Server.MapPath("~/Accounts/" + host);
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "settings.xml"), "<AccountSettings><DomainName>127.0.0.1:1</DomainName><DomainUser>reader</DomainUser><DomainPassword>secret</DomainPassword>"
                    + "<AccountCode>extensionAttribute1</AccountCode><AccountName>department</AccountName><AccountDescription>costCentreName</AccountDescription>"
                    + "<TextBoxEditable>true</TextBoxEditable><AccountCodeMandatory>true</AccountCodeMandatory><RedirectAutomatically>true</RedirectAutomatically></AccountSettings>");
                return user.UserName + "|" + item.ItemId;
            }
        }

        static void RemoveHostAccountSettingsInSite()
        {
            using (var context = new SkylineEntities())
            {
                string folder = HttpContext.Current.Server.MapPath("~/Accounts/" + context.Websites.Single(w => w.Url == "localhost").PortalId);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        /// <summary>A basket line's billing code, name and description.</summary>
        [Serializable]
        class BillingOf
        {
            public string ItemId;
            public string Read()
            {
                using (var context = new SkylineEntities())
                {
                    Guid id = new Guid(ItemId);
                    var item = context.BasketItems.Single(i => i.ItemId == id);
                    return item.BillingCode + "|" + item.BillingCodeName + "|" + item.BillingCodeDescription;
                }
            }
        }

        [Serializable]
        class Previewed
        {
            public string DocumentId;
            public bool Read()
            {
                using (var context = new SkylineEntities())
                {
                    return DocumentHelper.DocumentPreviewed(context, new Guid(DocumentId));
                }
            }
        }

        /// <summary>Reads a setting's value: the host portal's own row, or the host default.</summary>
        [Serializable]
        class SettingOf
        {
            public string Key;
            public bool OfHostPortal;
            public string Read()
            {
                using (var context = new SkylineEntities())
                {
                    Guid? portal = OfHostPortal ? context.Websites.Single(w => w.Url == "localhost").PortalId : (Guid?)null;
                    return context.Configurations.Where(c => c.Key == Key && c.PortalId == portal).Select(c => c.Value).SingleOrDefault();
                }
            }
        }

        /// <summary>A translated text of a namespace: the host portal's, read in its language; or saved as a global text.</summary>
        [Serializable]
        class TextOf
        {
            public string Namespace;
            public string Key;
            public string Value;
            public string Read()
            {
                using (var context = new SkylineEntities())
                {
                    Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                    return context.Localisations.Where(l => l.PortalId == host && l.Namespace == Namespace && l.Key == Key).Select(l => l.Value).SingleOrDefault();
                }
            }
            public void SaveGlobal()
            {
                using (var context = new SkylineEntities())
                {
                    context.Localisations.Add(new Localisation { LocalisationId = Guid.NewGuid(), Namespace = Namespace, Key = Key, Value = Value, Type = "Label" });
                    context.SaveChanges();
                }
            }
        }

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
