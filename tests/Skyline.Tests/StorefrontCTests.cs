/*
 * Drives the storefront's smaller pages through an in-process site host and checks the status,
 * headers, body or database rows each one leaves: error and licence notices, portal expiry,
 * thumbnails, previews and downloads, the printer driver, account activation, payment
 * notifications, the admin editors, maintenance and checkout hand-offs. Each test first seeds rows
 * or files with a static "...InSite" helper run inside the site through site.Host.Run, which
 * returns ids joined by pipes for the test to split. The test then sends GET or POST requests,
 * mostly wrapped in Licensed, and reads results back with Scalar. Form posts are built from the
 * page just fetched with Host.PostBack and Field, so the requests inside a test must run in order.
 * Changes to shared host-portal settings, licence state or files are undone in finally blocks or
 * reset helpers.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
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
using static Skyline.Tests.Core;
using static Skyline.Tests.SiteRows;

namespace Skyline.Tests
{
    /// <summary>The storefront's smaller pages: notices, previews and thumbnails, editors.</summary>
    [Collection("site")]
    public class StorefrontCTests
    {
        /// <summary>
        /// Fixture shared by every class in the "site" collection; xUnit runs the tests of one
        /// collection one at a time, so the host's static state and host-portal rows are not
        /// touched by two tests at once.
        /// </summary>
        readonly SiteFixture site;
        public StorefrontCTests(SiteFixture site) { this.site = site; }

        // ---- error pages ----

        [Fact]
        public void ErrorPageShowsTheMessageEncodedWithPipesAsLineBreaks()
        {
            // The message goes in URL-encoded and holds a pipe, an ampersand and double quotes.
            // The page turns the pipe into a line break and HTML-encodes the rest, so "Disk
            // full|Tom & \"Jerry\"" must come back as "Disk full<br/>Tom &amp; &quot;Jerry&quot;".
            var r = Licensed(() => site.Host.Get("Error/Error.aspx", "error=" + HttpUtility.UrlEncode("Disk full|Tom & \"Jerry\"")));

            Assert.Equal(200, r.Status);
            Assert.Contains("Disk full<br/>Tom &amp; &quot;Jerry&quot;", r.Body);
        }

        [Fact]
        public void AzureErrorPageShowsTheMessageOutsideTheLicenceCheck()
        {
            // not a BasePage: it answers with the licence check still shut
            var r = site.Host.Get("Error/AzureError.aspx", "error=" + HttpUtility.UrlEncode("Sign-in & \"refused\""));

            Assert.Equal(200, r.Status);
            // Same encoding check as the BasePage error page, but the message has no pipe, so only
            // the entity encoding of the ampersand and quotes is tested.
            Assert.Contains("Sign-in &amp; &quot;refused&quot;", r.Body);
        }

        // ---- licence notices (the licence stays in force) ----

        [Fact]
        public void LicenceErrorPageNamesTheFault()
        {
            // Both notices are requested outside Licensed; each id picks one fixed sentence, and
            // each assertion looks only for its own sentence in its own response.
            var trial = site.Host.Get("LicenceError.aspx", "id=trialexpired");
            var os = site.Host.Get("LicenceError.aspx", "id=OperatingSystemNotLicenced");

            Assert.Contains("Your trial period has expired.", trial.Body);
            Assert.Contains("You are not licenced to run Skyline on the current Operating System.", os.Body);
        }

        [Fact]
        public void TrialExpiredPageIsShownBehindTheLicenceCheck()
        {
            // Sent without Licensed, yet a 200 with the trial text is expected, so this page must
            // answer while the licence check is still shut.
            var r = site.Host.Get("Licensing/TrialExpired.aspx");

            Assert.Equal(200, r.Status);
            Assert.Contains("Your trial licence has expired.", r.Body);
        }

        [Fact]
        public void LicenceMismatchPageShowsThisMachineBesideTheLicence()
        {
            // Checked before any licence is set: the "+" in the query decodes to a space and the
            // message is echoed as given.
            var unlicensed = site.Host.Get("Licence_Error.aspx", "message=No+licence");
            Assert.Contains("No licence", unlicensed.Body);

            // Swaps in a licence read for a made-up machine and returns that machine's name; the
            // finally puts back an empty LicenseDetails so later tests never see it.
            string licensedMachine = site.Host.Run(SetLicenceOfAnotherMachineInSite);
            try
            {
                var r = site.Host.Get("Licence_Error.aspx", "message=" + HttpUtility.UrlEncode("Machine & \"changed\""));

                    Assert.Contains("Machine &amp; &quot;changed&quot;", r.Body);
                // The host runs in this process, so Environment.MachineName is the machine the
                // page reports; it prints this name, one space, the licensed name and a line
                // break.
                Assert.Contains(Environment.MachineName + " " + licensedMachine + "<br />", r.Body);
            }
            finally { site.Host.Run(ClearLicenceInSite); }
        }

        // ---- portal expiry ----

        [Fact]
        public void ExpiredPortalIsSentToTheNoticeWhichShowsTheDate()
        {
            // Creates a portal whose expiry is yesterday and returns its host name, which is sent
            // as the request host so the request resolves to that portal.
            string host = site.Host.Run(ExpiredPortalInSite);

            var home = Licensed(() => site.Host.Get("Login.aspx", host: host));
            // A sign-in page on an expired portal is answered with a redirect whose query carries
            // the expiry as Date=.
            Assert.Equal(302, home.Status);
            Assert.StartsWith("/PortalExpired.aspx?Date=", home.Location);
            // Everything after the "?" of the redirect becomes the query of the follow-up request,
            // sent to the same portal host.
            var notice = Licensed(() => site.Host.Get("PortalExpired.aspx", home.Location.Substring(home.Location.IndexOf('?') + 1), host));

            // The expected text rebuilds what the page renders: the value after the first "=" is
            // URL-decoded, HTML-encoded, then placed into the "Expired since {0}." translation
            // saved by the helper.
            Assert.Contains("Expired since " + HttpUtility.HtmlEncode(HttpUtility.UrlDecode(home.Location.Substring(home.Location.IndexOf('=') + 1))) + ".", notice.Body);
        }

        // ---- previews and thumbnails ----

        [Fact]
        public void ThumbnailServesTheStoredPageImage()
        {
            // Stores a one-page PDF the way the upload service does and returns its document id.
            string documentId = site.Host.Run(StoredDocumentInSite);

            var r = site.Host.Get("Thumbnail.aspx", "docid=" + documentId);

            Assert.Equal(200, r.Status);
            // Only the part before the first ";" of Content-Type is compared, so a charset suffix
            // does not matter. The length check asks for a real image body rather than matching
            // exact bytes.
            Assert.Equal("image/jpg", r.Headers["Content-Type"].Split(';')[0]);
            Assert.True(r.Body.Length > 100);
        }

        [Fact]
        public void UploadedZipIsShownWithTheZipPicture()
        {
            // The helper answers "host|user"; signing in that user gives the cookie for the
            // portal's pages.
            string[] hostUser = site.Host.Run(UploaderInSite).Split('|');
            string host = hostUser[0], cookie = site.Host.SignIn(hostUser[1]);

            // The library tile of a zip shows the stock zip picture rather than a rendered page
            // image.
            var library = Licensed(() => UploadThenOpenLibraries(host, cookie, "Artwork.zip", "application/zip", "PK\u0005\u0006" + new string('\0', 18))); // an empty zip
            Assert.Contains("src=\"/images/zipbig.png\"", library.Body);

            // ordering it shows the same picture through the thumbnail page
            string documentId = Regex.Match(library.Body, "ChooseDocumentType.aspx\\?did=([0-9a-f-]{36})").Groups[1].Value;
            // The id is read from the tile's ChooseDocumentType link (36 hex and dash characters);
            // if the link is absent the id is empty and the thumbnail request carries an empty
            // docid.
            var thumbnail = Licensed(() => site.Host.Send("GET", "Thumbnail.aspx", "docid=" + documentId, host, null, cookie));
            // For a zip the thumbnail page answers with a GIF rather than the JPEG sent for a
            // stored PDF.
            Assert.Equal("image/gif", thumbnail.Headers["Content-Type"].Split(';')[0]);
            Assert.StartsWith("GIF8", thumbnail.Body);
        }

        [Fact]
        public void UploadedPdfsTileShowsItsDetailsAndItsPreviewLinkOpensItsPages()
        {
            string[] hostUser = site.Host.Run(UploaderInSite).Split('|');
            string host = hostUser[0], cookie = site.Host.SignIn(hostUser[1]);

            // ServiceTests.AsciiPdf supplies the PDF body as a string for the upload post.
            var library = Licensed(() => UploadThenOpenLibraries(host, cookie, "Leaflet.pdf", "application/pdf", ServiceTests.AsciiPdf()));
            // The quotes around the id may come out HTML-encoded or raw, so the pattern accepts
            // &#39; or an apostrophe on each side.
            string documentId = Regex.Match(library.Body, "href=\"javascript:DocumentPreview\\((?:&#39;|')([0-9a-f-]{36})(?:&#39;|')\\)\">Preview</a>").Groups[1].Value;
            // Reads the page's own DocumentPreview function: group 1 is the page path and group 2
            // is the query up to where the id is appended. The test then follows whatever URL the
            // page builds.
            var target = Regex.Match(library.Body, "function DocumentPreview\\(id\\) \\{ window\\.open\\('([^'?]*)\\?([^']*)' \\+ id\\); \\}").Groups;
            // Fails with the whole library body as the message when either the id or the function
            // is missing, before the preview request is built from empty values.
            Assert.True(documentId != "" && target[1].Success, library.Body);
            var preview = Licensed(() => site.Host.Send("GET", target[1].Value, target[2].Value + documentId, host, null, cookie));

            // Reads the created date as DD/MM/YYYY and the file size from the document's row,
            // joined by a pipe, so the tile can be compared with stored values.
            string[] row = Scalar("SELECT concat(to_char(\"CreatedDate\", 'DD/MM/YYYY'), '|', \"FileSize\") FROM \"Document\" WHERE \"DocumentId\" = @p0", new Guid(documentId)).Split('|');
            Assert.Contains("Created: </span>" + row[0] + "</li>", library.Body); // the portal's en-GB date
            Assert.Contains("Pages: </span>1</li>", library.Body);
            // The size is formatted by LibraryManager.FileSizeDisplay from the same stored byte
            // count, so the test does not fix the display format itself.
            Assert.Contains("Size: </span>" + LibraryManager.FileSizeDisplay(int.Parse(row[1])) + "</li>", library.Body);
            Assert.Contains("Owner: </span>" + hostUser[1] + "</li>", library.Body);
            // The preview page must point its image at the first rendered page, 00001.jpg, under
            // the document's Preview folder.
            Assert.True(preview.Status == 200 && preview.Body.Contains("src=\"/Documents/" + documentId + "/Preview/00001.jpg\""), preview.Body);
        }

        /// <summary>Uploads one file through Upload.aspx, then opens the Libraries tab.</summary>
        Response UploadThenOpenLibraries(string host, string cookie, string fileName, string contentType, string content)
        {
            // Upload posts the file as the signed-in user; the Libraries request reuses the same
            // host and cookie, so the listing is that uploader's own library.
            Upload(site, host, cookie, fileName, contentType, content);
            return site.Host.Send("GET", "Libraries.aspx", "", host, null, cookie);
        }

        [Fact]
        public void PreviewMissingPageSaysThePdfIsMissing()
        {
            // Opened as the host administrator outside Licensed.
            var r = SignedIn("PreviewMissing.aspx");

            // Compared against the translated resource, not a literal, so a change of wording in
            // the resource keeps the test in step.
            Assert.Contains(Zalrivex.Skyline.Translations.Website.PDFNotFound, r.Body);
        }

        [Fact]
        public void PreviewShowsTheFirstPageAndThePlaceOrderHandOff()
        {
            string documentId = site.Host.Run(StoredDocumentInSite);

            // Page 2 and continuetoorder are asked for, yet the first thumbnail shown is page 1,
            // type 1 of the document.
            var r = Licensed(() => SignedIn("Preview.aspx", "did=" + documentId + "&pg=2&continuetoorder=true"));

            Assert.Contains("Thumbnail.aspx?docid=" + documentId + "&page=1&type=1", r.Body);
            Assert.Contains("function ChangeImage(url) { document.getElementById('PreviewImage').src = url; }", r.Body);
            Assert.Contains("<img id=\"PreviewImage\"", r.Body);
            // Pins the Close call exactly as rendered, with did, a space, the encoded ampersand
            // and pg=2 inside encoded quotes; any change in that markup fails the assertion.
            Assert.Contains("Close(&#39;did=" + documentId + " &amp;pg=2&#39;)", r.Body);
            // With continuetoorder=true the page also carries the translated place-order text.
            Assert.Contains(Zalrivex.Skyline.Translations.Website.PlaceOrder, r.Body);
        }

        [Fact]
        public void PdfDownloadSendsTheStoredFileUnderTheDocumentsName()
        {
            string documentId = site.Host.Run(StoredDocumentInSite);

            // The file name in Content-Disposition is the one StoredDocumentInSite gave the PDF in
            // the temp folder before it was moved into the library.
            var r = SignedIn("FileTypes/pdf.aspx", "docid=" + documentId);

            Assert.Equal("application/pdf", r.Headers["Content-Type"].Split(';')[0]);
            Assert.Contains("filename=\"Flyer.pdf\"", r.Headers["Content-Disposition"]);
            Assert.StartsWith("%PDF", r.Body);
        }

        [Fact]
        public void OrderDetailPreviewShowsTheOrderedOptions()
        {
            // The order line's OrderId and status id are fresh GUIDs with no rows added for them;
            // the paper value sits in its ProductXml.
            string orderDetailId = site.Host.Run(OrderDetailWithOptionsInSite);

            var r = Licensed(() => SignedIn("OrderDetailPreview.aspx", "ID=" + orderDetailId));

            Assert.Equal(200, r.Status);
            // "Gloss 170gsm" is the value of the Paper text box in the line's ProductXml.
            Assert.Contains("Gloss 170gsm", r.Body);
            Assert.Contains(Zalrivex.Skyline.Translations.Website.CloseThisWindow, r.Body);
        }

        // ---- the printer driver (Downloads, ~/downloaddriver.aspx, ~/SkylineDriver/Default.aspx) ----

        [Fact]
        public void PrinterDriverIsDownloadedFromTheDownloadsTab()
        {
            // The helper answers "package folder|printer name"; the finally removes the folder so
            // the zip does not stay in the site tree.
            string[] package = site.Host.Run(HostDriverPackageInSite).Split('|');
            try
            {
                // The four pages are fetched in this order as the host administrator, and the
                // indexes below follow it: 0 home, 1 Downloads, 2 the driver page, 3 the driver
                // download.
                var pages = new[] { "Default.aspx", "Downloads.aspx", "downloaddriver.aspx", "SkylineDriver/Default.aspx" }.Select(page => Licensed(() => AsAdmin(page))).ToArray();

                Assert.Contains("href=\"Downloads.aspx\">Downloads</a>", pages[0].Body);
                // The link text on the Downloads tab is the portal's driver.printername setting,
                // taken from what the helper returned rather than hard-coded.
                Assert.Contains("href=\"downloaddriver.aspx\">" + package[1] + "</a>", pages[1].Body);
                Assert.Contains("Manager/PrintStation/PrintStation.exe", pages[1].Body);
                // The Downloads tab also shows two numbers in parentheses separated by a slash;
                // only that shape is checked.
                Assert.Matches(@"\(\d+/\d+\)", pages[1].Body);
                string[] user = site.Host.Run(UploaderInSite).Split('|');
                var other = Licensed(() => SignedIn("Downloads.aspx", "", user[0], user[1]));
                // A user of another portal still gets the Downloads tab, but without the
                // PrintStation download, so that link is shown to the host administrator only.
                Assert.True(other.Status == 200 && !other.Body.Contains("PrintStation.exe"), other.Body);
                Assert.Contains("href=\"SkylineDriver/Default.aspx\">Download the printer driver</a>", pages[2].Body);
                Assert.Equal("application/zip", pages[3].Headers["Content-Type"].Split(';')[0]);
                // The download must be the package's zip unchanged; the file is read as text so it
                // compares with the response body string.
                Assert.Equal(File.ReadAllText(Path.Combine(package[0], "SkylineCloudPrinter.zip")), pages[3].Body);
            }
            finally { Directory.Delete(package[0], true); }
        }

        // ---- Azure sign-in: the accounts sharing the signed-in e-mail (~/AzureUserSelection.aspx) ----

        [Fact]
        public void AzureUserSelectionOffersTheAccountsOfTheEmail()
        {
            // The page is built and run inside the site with a hand-made context and session,
            // because its account list comes from session values set by the sign-in flow.
            string body = site.Host.Run(AzureUserSelectionInSite);

            Assert.Contains("<span id=\"lblEmail\">anna@example.test</span>", body);
            // Each match becomes a radio button whose value is its generated GUID, whose onclick
            // copies that value into hdnSelectedUserId, and whose label is the user name followed
            // by the last login in parentheses.
            Assert.Matches("<input type=\"radio\" name=\"azureUser\" value='[0-9a-f-]{36}' onclick=\"document.getElementById\\('hdnSelectedUserId'\\).value = this.value;\" />anna-old \\(2024-05-01 09:30\\)", body);
            // The second account's label ends the list, closed with </label>.
            Assert.Contains(" />anna-new (2024-05-02 10:00)</label>", body);
            Assert.Contains("value=\"Continue\"", body);
        }

        static string AzureUserSelectionInSite()
        {
            // SimpleWorkerRequest writes the response into this StringWriter, and the returned
            // body is read from it.
            var output = new StringWriter();
            var context = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("AzureUserSelection.aspx", "", output));
            var session = new System.Web.SessionState.SessionStateItemCollection();
            // Each "name|time" string becomes an anonymous object with a new UserId, the user name
            // and the last-login text, the shape the page reads from AzureEmailMatches.
            session["AzureEmailMatches"] = new[] { "anna-old|2024-05-01 09:30", "anna-new|2024-05-02 10:00" }
                .Select(user => new { UserId = Guid.NewGuid().ToString(), UserName = user.Split('|')[0], LastLoginDate = user.Split('|')[1] }).ToList();
            session["AzureUserName"] = "anna@tenant.example";
            session["AzureEmailAddress"] = "anna@example.test";
            // Session id "s", 20-minute timeout, new session, cookie mode, in-process and not
            // read-only, attached to the context before the page runs.
            System.Web.SessionState.SessionStateUtility.AddHttpSessionStateToContext(context, new System.Web.SessionState.HttpSessionStateContainer("s", session,
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, System.Web.SessionState.SessionStateMode.InProc, false));
            // Set before the page is created so any code that reads HttpContext.Current finds this
            // context and its session.
            HttpContext.Current = context;
            ((IHttpHandler)System.Web.Compilation.BuildManager.CreateInstanceFromVirtualPath("~/AzureUserSelection.aspx", typeof(System.Web.UI.Page))).ProcessRequest(context);
            // Flushes the buffered response into the StringWriter; without it the output may still
            // be empty when read.
            context.Response.Flush();
            return output.ToString();
        }

        // ---- account activation from the e-mail link ----

        [Fact]
        public void ActivationLinkSwitchesTheAccountOnOnce()
        {
            // The returned code is the user's id encrypted with LicenseHelper.Encryption, the
            // value the activation link carries.
            string code = site.Host.Run(InactiveUserInSite);

            // The three requests run in this order: the first switches the user on, the second
            // sees it already on, and the third adds "x" in front of the code so it no longer
            // names a valid user. The query key agXyadek is the one the activation page reads.
            var first = Licensed(() => site.Host.Get("Driver/Activation.aspx", "agXyadek=" + HttpUtility.UrlEncode(code)));
            var again = Licensed(() => site.Host.Get("Driver/Activation.aspx", "agXyadek=" + HttpUtility.UrlEncode(code)));
            var altered = Licensed(() => site.Host.Get("Driver/Activation.aspx", "agXyadek=" + HttpUtility.UrlEncode("x" + code)));

            Assert.Contains("Your user account is now activated", first.Body);
            // the second visit finds the row switched on
            Assert.Contains("This user is already activated", again.Body);
            Assert.Contains("The user ID is not valid", altered.Body);
        }

        // ---- payments: PayPal hand-off and notification, WPM notification (stand-ins, unpaid) ----

        [Fact]
        public void PayPalHandOffPostsTheOrderToPayPalWithTheNotifyAddress()
        {
            // o is "host|order id|short order id|PayPal e-mail|user name", split by index in the
            // assertions below.
            var o = site.Host.Run(PayPalOrderInSite).Split('|');

            // Signed in as the order's own user on its own portal host; the amount comes from the
            // query string, not from the order row.
            var r = Licensed(() => SignedIn("PaymentControls/PayPalPost.aspx", "orderId=" + o[1] + "&amount=12.50", o[0], o[4]));

            Assert.Contains("action=\"https://www.paypal.com/cgi-bin/webscr\"", r.Body);
            Assert.Contains("name=\"business\" value=\"" + o[3] + "\"", r.Body);
            Assert.Contains("name=\"item_name_1\" value=\"order ID: " + o[2] + "\"", r.Body);
            Assert.Contains("name=\"amount_1\" value=\"12.50\"", r.Body);
            // The notify address is built from the request's host name over http with the fixed
            // receiver page path.
            Assert.Contains("name=\"notify_url\" value=\"http://" + o[0] + "/PaypalReceiver/PayPalIPNReceiver.aspx\"", r.Body);
            // The order id travels in PayPal's custom field, which is how a later notification is
            // tied back to the order.
            Assert.Contains("name=\"custom\" value=\"" + o[1] + "\"", r.Body);
            Assert.Contains("ctlForm.submit();", r.Body);
        }

        [Fact]
        public void PayPalNotificationConfirmedByPayPalMarksTheCartPaid()
        {
            var o = site.Host.Run(PayPalOrderInSite).Split('|');

            // The receiver's verification answer is taken from the static Answer field of
            // PayPal.Server; the finally sets it back to INVALID so no later test sees
            // notifications accepted.
            site.Host.SetStatic("PayPal.Server", "Answer", "VERIFIED");
            try
            {
                // a payment of less than the order's 12.50 leaves it unpaid
                site.Host.Post("PaypalReceiver/PayPalIPNReceiver.aspx", Notification(o, "Completed", "cart", "1.00"), o[0]);
                // "t|t|f||" reads as pending, awaiting payment, not received, no status and no
                // transaction id, so a 1.00 payment against 12.50 changes nothing.
                Assert.Equal("t|t|f||", PaymentState(o[1]));
                site.Host.Post("PaypalReceiver/PayPalIPNReceiver.aspx", Notification(o, "Completed", "cart", "12.50"), o[0]);
            }
            finally { site.Host.SetStatic("PayPal.Server", "Answer", "INVALID"); }

            // After the full 12.50 the flags flip and the transaction id is "T" plus the short
            // order id that Notification put in txn_id; for short id P123 the state would be
            // "f|f|t|completed|TP123".
            Assert.Equal("f|f|t|completed|T" + o[2], PaymentState(o[1]));
        }

        [Fact]
        public void WpmNotificationOfSuccessMarksTheOrderPaidAndIsAcknowledged()
        {
            var o = site.Host.Run(PayPalOrderInSite).Split('|');

            // another portal's notification of the same order number leaves this portal's order unpaid
            site.Host.Send("POST", "wpm/wpmdata.aspx", "", "localhost", WpmNotification(o[2], "1"), null, "text/xml", null);
            // That notification went to localhost, the host portal, while the order belongs to the
            // new portal, so its state is still "t|t|f||".
            Assert.Equal("t|t|f||", PaymentState(o[1]));
            // The same notification, now sent to the order's own host.
            var r = site.Host.Send("POST", "wpm/wpmdata.aspx", "", o[0], WpmNotification(o[2], "1"), null, "text/xml", null);

            Assert.Equal("application/xml", r.Headers["Content-Type"].Split(';')[0]);
            // The acknowledgement echoes the request's msgid, "m" plus the short order id, with a
            // validation value of 1.
            Assert.Contains("<wpmmessagevalidation msgid=\"m" + o[2] + "\"><validation>1</validation>", r.Body);
            // Pending and awaiting flags are cleared, while PaymentReceived stays false and no
            // status or transaction id is written.
            Assert.Equal("f|f|f||", PaymentState(o[1]));
        }

        // ---- editors: configuration, translations, block colour (smallparts) ----

        [Fact]
        public void ConfigEditorSavesAHostSettingAsThisPortalsOverrideAndDeletesIt()
        {
            // The key is "Sp<unique>.Colour"; the part before the first dot is passed as the
            // editor's id to list that group of keys.
            string key = site.Host.Run(GlobalSettingInSite);
            string prefix = key.Substring(0, key.IndexOf('.'));
            var saved = Licensed(() =>
            {
                var list = AsAdmin("ConfigEditor.aspx", null, "id=" + prefix);
                Assert.True(list.Status == 200, list.Body);
                // RowCommand finds the postback target of the key's EditButton, and PostBack
                // resends the list page's form state with it.
                var edit = AsAdmin("ConfigEditor.aspx", Host.PostBack(list.Body, RowCommand(list.Body, key, "EditButton")), "id=" + prefix);
                Assert.True(edit.Status == 200, edit.Body);
                // A string setting is edited in a text box prefilled with the host default.
                Assert.Matches("<input type=\"text\" value=\"global-value\" name=\"[^\"]*\\$ConfigValue\"", edit.Body); // a text setting: a text box
                // Field gives the rendered name of the ConfigValue box, so the new value posts
                // under the name the grid gave it, together with the row's UpdateButton.
                return AsAdmin("ConfigEditor.aspx", Host.PostBack(edit.Body, RowCommand(edit.Body, "ConfigValue", "UpdateButton"), Field(edit.Body, "ConfigValue") + "=portal-value"), "id=" + prefix);
            });

            Assert.True(saved.Status == 200, saved.Body);
            // Saving from a portal writes that portal's own row, while the row with no portal
            // keeps the host default.
            Assert.Equal("portal-value", HostSetting(key));
            Assert.Equal("global-value", Scalar("SELECT \"Value\" FROM \"Configuration\" WHERE \"Key\" = @p0 AND \"PortalId\" IS NULL", key));

            // btn11 is posted with .x and .y values as an image button click is, from the page
            // shown after the save.
            string delete = Field(saved.Body, "btn11");
            var deleted = Licensed(() => AsAdmin("ConfigEditor.aspx", Host.PostBack(saved.Body, "", delete + ".x=1&" + delete + ".y=1"), "id=" + prefix));
            Assert.True(deleted.Status == 200, deleted.Body);
            // With the portal's row deleted, the editor shows the host default again.
            Assert.Contains("global-value", deleted.Body);
            Assert.Null(HostSetting(key));
        }

        [Fact]
        public void CssEditorSavesTheBlockColourAsThePagesCssText()
        {
            // ns is "namespace id|namespace name"; the editor takes the id while the stored text
            // is keyed by the name.
            string ns = site.Host.Run(PageNamespaceInSite);
            var saved = Licensed(() =>
            {
                string query = "namespace=" + ns.Split('|')[0] + "&key=LeftBarCSS";
                var page = AsAdmin("CSSEditor.aspx", null, query);
                Assert.True(page.Status == 200, page.Body);
                // %23 is the URL encoding of "#", so the posted colour is #A1B2C3 along with the
                // Apply button.
                return AsAdmin("CSSEditor.aspx", Host.PostBack(page.Body, "", "customBGColour=%23A1B2C3&ApplyStyleButton=Apply"), query);
            });

            Assert.True(saved.Status == 200, saved.Body);
            // After a save the page answers with script that closes the editor and reloads its
            // opener.
            Assert.Contains("CloseOnReload();", saved.Body);
            // The stored CSS text is compared exactly, including the two spaces after "<style",
            // and is read as the host portal's text for the LeftBarCSS key.
            Assert.Equal("<style  type='text/css'>#LeftBar { background-color:#A1B2C3; } </style>", HostText(ns.Split('|')[1], "LeftBarCSS"));
        }

        [Fact]
        public void TranslationPageSavesAnEditedTextForThisPortal()
        {
            string ns = site.Host.Run(PageNamespaceInSite);
            string name = ns.Split('|')[1];
            // Adds a default text with no PortalId for the new namespace so the translation grid
            // has one row to edit; Scalar serves here to run the insert.
            Scalar("INSERT INTO \"Localisation\" (\"LocalisationId\", \"Namespace\", \"Key\", \"Value\", \"Type\") VALUES (@p0, @p1, 'TitleLabel', 'Old title', 'Label')", Guid.NewGuid(), name);
            var saved = Licensed(() =>
            {
                string query = "pid=" + ns.Split('|')[0];
                var page = AsAdmin("Translation.aspx", null, query);
                Assert.True(page.Status == 200, page.Body);
                // The grid's postback name is taken from the first __doPostBack call whose target
                // ends in GridView1, with either quote form.
                string grid = Regex.Match(page.Body, "__doPostBack\\((?:&#39;|')([^&']*GridView1)").Groups[1].Value;
                // %24 is "$", so the event argument is Edit$0: edit the first grid row.
                var edit = AsAdmin("Translation.aspx", Host.PostBack(page.Body, grid, "__EVENTARGUMENT=Edit%240"), query);
                Assert.True(edit.Status == 200, edit.Body);
                // Update$0 saves row 0 with the value typed into its txtLanguage box.
                return AsAdmin("Translation.aspx", Host.PostBack(edit.Body, grid, "__EVENTARGUMENT=Update%240&" + Field(edit.Body, "txtLanguage") + "=New+title"), query);
            });

            Assert.True(saved.Status == 200, saved.Body);
            // The edit lands as a host-portal row, leaving the default row without a portal
            // untouched.
            Assert.Equal("New title", HostText(name, "TitleLabel"));
        }

        [Fact]
        public void JobTicketShowsTheOrderLineWithItsOrderNumberAndOwner()
        {
            // line is "order line id|short order id" for a line of the host administrator with a
            // tracking row.
            string[] line = site.Host.Run(JobTicketLineInSite).Split('|');

            var r = Licensed(() => AsAdmin("Printstation/Jobticket.aspx", null, "orderDetailId=" + line[0]));

            Assert.True(r.Status == 200, r.Body);
            // The job ticket shows the order's short number along with the paper chosen in the
            // line's ProductXml.
            Assert.Contains(line[1], r.Body);
            Assert.Contains("Gloss 170gsm", r.Body);
        }

        // ---- account codes at checkout ----

        [Fact]
        public void DirectoryAccountPageShowsTheRefusedLookupAndSavesTheTypedCodeToTheBasket()
        {
            // user is "user name|basket item id"; the finally removes the host's account settings
            // folder so other checkouts do not pick it up.
            string[] user = site.Host.Run(BasketUserWithDirectorySettingsInSite).Split('|');
            try
            {
                string cookie = site.Host.SignIn(user[0]);
                var page = Licensed(() => site.Host.Send("GET", "Accounts/Obteren/Account.aspx", "", "localhost", null, cookie));
                Assert.True(page.Status == 200, page.Body);
                // Apostrophes in the body are turned into &#39; so the message matches whether the
                // page encodes them or not.
                Assert.Contains("Unable to find the &#39;extensionAttribute1&#39; details for the user &#39;" + user[0] + "&#39;", page.Body.Replace("'", "&#39;"));

                // With TextBoxEditable true the user types CC-4711 and presses Next, posted over
                // the page's own form state.
                var next = Licensed(() => site.Host.Send("POST", "Accounts/Obteren/Account.aspx", "", "localhost", Host.PostBack(page.Body, "", Field(page.Body, "UxAccountCode") + "=CC-4711&" + Field(page.Body, "UxButtonNext") + "=Next"), cookie));
                Assert.True(next.Status == 302, next.Body);
                // The basket line gets the typed code, with the AccountName and AccountDescription
                // values of settings.xml ("department" and "costCentreName") as its name and
                // description.
                Assert.Equal("CC-4711|department|costCentreName", Scalar("SELECT concat(\"BillingCode\", '|', \"BillingCodeName\", '|', \"BillingCodeDescription\") FROM \"BasketItem\" WHERE \"ItemId\" = @p0", new Guid(user[1])));
            }
            finally { site.Host.Run(RemoveHostAccountSettingsInSite); }
        }

        [Fact]
        public void AccountPageSendsToDorbeNorWhoseFirstLoadEndsInA500FromSqlClient()
        {
            // Redirect.txt names the folder to send the account step to, and that folder's Sql.txt
            // points at a closed port; the finally removes both files and the account settings.
            string user = site.Host.Run(BasketUserSentToDorbeNorInSite);
            try
            {
                string cookie = site.Host.SignIn(user);
                var account = Licensed(() => site.Host.Send("GET", "Account.aspx", "", "localhost", null, cookie));
                // Account.aspx redirects to Account.aspx inside the folder named in Redirect.txt.
                Assert.Equal("/Accounts/DorbeNor/Account.aspx", account.Location);
                var page = Licensed(() => site.Host.Send("GET", "Accounts/DorbeNor/Account.aspx", "", "localhost", null, cookie));
                Assert.Equal(500, page.Status); // the lists query the accounts database as the page loads: SQL Server, not reached here
                // The error page names the SqlClient data provider as the source of the exception.
                Assert.Contains("Exception origin (name of application or object): Core .Net SqlClient Data Provider.", page.Body);
            }
            finally { site.Host.Run(RemoveDorbeNorSqlInSite); }
        }

        // ---- maintenance (008's page; ~/Admin/Maintenance.aspx) ----

        [Fact]
        public void MaintenanceDeletesTheDocumentFoldersNoDocumentOwns()
        {
            // kept is the id of a stored document whose folder must survive the cleanup.
            string kept = site.Host.Run(StoredDocumentInSite);
            // folders is "document folder|orphaned folder", the orphan being a new GUID folder
            // with a page image that no Document row matches.
            string[] folders = site.Host.Run(OrphanedFolderInSite).Split('|');
            var deleted = Licensed(() =>
            {
                var page = AsAdmin("Admin/Maintenance.aspx");
                Assert.True(page.Status == 200, page.Body);
                // Find has to run first: the Delete post is built from the page that shows the
                // found count.
                var found = AsAdmin("Admin/Maintenance.aspx", Host.PostBack(page.Body, "", Field(page.Body, "UxButtonFindOrphanedDocus") + "=Find"));
                Assert.Matches("Found [0-9]+ orphaned documents", found.Body);
                return AsAdmin("Admin/Maintenance.aspx", Host.PostBack(found.Body, "", Field(found.Body, "UxButtonDelete") + "=Delete"));
            });

            Assert.Contains("All ophaned documents deleted", deleted.Body);
            Assert.False(Directory.Exists(folders[1]));
            // Only the folder without a document goes; the stored document's folder under the same
            // root stays.
            Assert.True(Directory.Exists(Path.Combine(folders[0], kept)));
        }

        [Fact]
        public void MaintenanceListsThePortalsDocumentsAndDeletesTheSelectedOne()
        {
            // doc is "document id|document folder" for a document uploaded by a new host-portal
            // user.
            string[] doc = site.Host.Run(HostPortalDocumentInSite).Split('|');
            var deleted = Licensed(() =>
            {
                var page = AsAdmin("Admin/Maintenance.aspx");
                var list = AsAdmin("Admin/Maintenance.aspx", Host.PostBack(page.Body, "", Field(page.Body, "UxButtonList") + "=List"));
                Assert.True(list.Status == 200, list.Body);
                // RowCheckBox finds the select box in the grid row showing the document id, and it
                // is posted as ticked along with Delete Selected.
                return AsAdmin("Admin/Maintenance.aspx", Host.PostBack(list.Body, "", RowCheckBox(list.Body, doc[0]) + "=on&" + Field(list.Body, "UxButtonDeleteSelected") + "=Delete"));
            });

            Assert.True(deleted.Status == 200, deleted.Body);
            Assert.Contains("All selected documents deleted OK", deleted.Body);
            // Scalar gives null when no row is left, so the document's row is gone as well as its
            // folder.
            Assert.Null(Scalar("SELECT \"FileName\" FROM \"Document\" WHERE \"DocumentId\" = @p0", new Guid(doc[0])));
            Assert.False(Directory.Exists(doc[1]));
        }

        [Fact]
        public void MaintenanceSavesTheScheduleSettingOnlyWithThePassword()
        {
            // Sets the host's Maintenance.Enabled to False and the retention to 11 so the test
            // starts from known values.
            site.Host.Run(ResetMaintenanceSettingInSite);
            var page = Licensed(() => AsAdmin("Admin/Maintenance.aspx"));
            // The save form ends with the password field's name and "=", so each post only appends
            // a password: the check box ticked, period 5 and the Save button.
            string save = Field(page.Body, "UxCheckBoxMaintenanceEnabled") + "=on&" + Field(page.Body, "UxDropDownMaintenencePeriod") + "=5&" + Field(page.Body, "UxButtonSaveMaintenance") + "=Save&" + Field(page.Body, "UxTextBoxPassword") + "=";

            // Both posts reuse the first page's form state; with the wrong password the setting
            // stays "False".
            Licensed(() => AsAdmin("Admin/Maintenance.aspx", Host.PostBack(page.Body, "", save + "wrong")));
            string refused = HostSetting("Maintenance.Enabled");
            // The password is URL-encoded because it is appended raw to the form body.
            Licensed(() => AsAdmin("Admin/Maintenance.aspx", Host.PostBack(page.Body, "", save + HttpUtility.UrlEncode("<MAINTENANCE_PASSWORD>"))));
            string saved = HostSetting("Maintenance.Enabled");
            string retention = HostSetting("Maintenance.Documents.Retention.Value");
            // Reset runs before the assertions, so a failed assertion still leaves the host
            // settings as they started.
            site.Host.Run(ResetMaintenanceSettingInSite);

            Assert.Equal("False", refused);
            Assert.Equal("True", saved);
            // The retention becomes 5, the value picked in the period drop-down, replacing the 11
            // set by the reset.
            Assert.Equal("5", retention);
        }

        [Fact]
        public void MaintenanceIntegrityCheckCountsAndDeletesTheTickedRowsWithEmptyKeys()
        {
            // The status row has Guid.Empty as its PortalId, which the integrity check counts in
            // OrderDetailStatus.
            string statusId = site.Host.Run(StatusWithoutPortalInSite);
            var cleared = Licensed(() =>
            {
                var page = AsAdmin("Admin/Maintenance.aspx");
                // The password and Check button go with both posts; the second post adds the
                // chosen result list and the delete tick.
                string password = Field(page.Body, "UxTextBoxPassword") + "=" + HttpUtility.UrlEncode("<MAINTENANCE_PASSWORD>") + "&" + Field(page.Body, "UxButtonCheckDatabase") + "=Check";
                var check = AsAdmin("Admin/Maintenance.aspx", Host.PostBack(page.Body, "", password));
                Assert.Matches("[0-9]+ records found in the table OrderDetailStatus", check.Body);
                return AsAdmin("Admin/Maintenance.aspx", Host.PostBack(check.Body, "", password + "&" + Field(check.Body, "UxListBoxResutls") + "=orderDetailStatuses&" + Field(check.Body, "UxCheckBoxDeleteResults") + "=on"));
            });

            Assert.Contains("Click the Check button again to check for any remaining errors", cleared.Body);
            // Checking again with orderDetailStatuses selected and delete ticked removes the
            // empty-key row.
            Assert.Null(Scalar("SELECT \"StatusName\" FROM \"OrderDetailStatus\" WHERE \"OrderDetailStatusId\" = @p0", new Guid(statusId)));
        }

        [Fact]
        public void MaintenanceShowsTheFilesOfThePortalsProductImageFolder()
        {
            // file is "full path|file name"; the finally deletes the picture from the site's image
            // folder even if the request fails.
            string[] file = site.Host.Run(ProductImageInSite).Split('|');
            Response r;
            try
            {
                r = Licensed(() =>
            {
                var page = AsAdmin("Admin/Maintenance.aspx");
                // The radio group's name is found whether name comes before or after the value
                // attribute; group 0 is skipped and the first matched alternative is taken.
                string group = Regex.Match(page.Body, "name=\"([^\"]*)\"[^>]*value=\"uxRadioButtonProduct\"|value=\"uxRadioButtonProduct\"[^>]*name=\"([^\"]*)\"").Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
                // The group name is escaped because rendered control names hold "$" and similar
                // characters.
                return AsAdmin("Admin/Maintenance.aspx", Host.PostBack(page.Body, "", Uri.EscapeDataString(group) + "=uxRadioButtonProduct&" + Field(page.Body, "UxButtonLoadImages") + "=Load"));
                });
            }
            finally { File.Delete(file[0]); }

            Assert.True(r.Status == 200, r.Body);
            // Each file of the folder is listed as the text of a link.
            Assert.Contains(">" + file[1] + "</a>", r.Body);
        }

        // ---- order a library item (LibraryItemProduct pop-up) ----

        [Fact]
        public void LibraryTilesOrderOpensLibraryItemProductWhoseOrderPutsTheDocumentInTheBasketWithItsAdditionalFields()
        {
            // Uses a portal taken from the portals page; its host is the name plus ".example" and
            // its administrator is the name plus "admin".
            string name = SiteTestBase.PortalFromThePortalsPage(site), host = name + ".example", cookie = site.Host.SignIn(name + "admin");
            Licensed(() => UploadThenOpenLibraries(host, cookie, "Flyer.pdf", "application/pdf", ServiceTests.AsciiPdf(2)));
            // Save finds the administrator's only uploaded document, which is why the upload comes
            // first, and returns "product id|document id".
            string[] saved = site.Host.Run(new SavedJobTicket { Host = host, UserName = name + "admin" }.Save).Split('|');
            var ordered = Licensed(() =>
            {
                // the tile's Order link calls the master page's openRadWindow, which opens the pop-up
                var library = site.Host.Send("GET", "Libraries.aspx", "", host, null, cookie);
                // The Order link carries the product id, the document id and a page count as three
                // quoted arguments.
                var link = Regex.Match(library.Body, "href=\"javascript:openRadWindow\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;,&#39;(\\d+)&#39;\\);[^\"]*\">Order<", RegexOptions.IgnoreCase).Groups;
                // Reads openRadWindow's body: group 1 is the page path, group 2 the query before
                // the product id, and groups 3 and 4 the text placed between product id, document
                // id and pages.
                var target = Regex.Match(library.Body, "function openRadWindow\\(productId, docId, pages\\) \\{ window\\.open\\('([^'?]*)\\?([^']*)' \\+ productId \\+ '([^']*)' \\+ docId \\+ '([^']*)' \\+ pages\\); \\}").Groups;
                Assert.True(link[1].Value == saved[0] && link[2].Value == saved[1] && target[1].Success, library.Body);
                // Rebuilds the URL exactly as the function does, prefix, product id, separator,
                // document id, separator, page count.
                string query = target[2].Value + link[1].Value + target[3].Value + link[2].Value + target[4].Value + link[3].Value;
                var page = site.Host.Send("GET", target[1].Value, query, host, null, cookie);
                Assert.True(page.Status == 200, page.Body);
                Assert.Contains("Flyer product", page.Body);
                // An empty NumberOfCopies is refused with the Required label; the accepted post is
                // then built from the refused page's form state.
                var refused = site.Host.Send("POST", target[1].Value, query, host, Host.PostBack(page.Body, "UxButtonOrder", "NumberOfCopies="), cookie);
                Assert.Matches("id=\"uxLabelRequired\"[^>]*>Required</span>", refused.Body);
                return site.Host.Send("POST", target[1].Value, query, host, Host.PostBack(refused.Body, "UxButtonOrder", "NumberOfCopies=25"), cookie);
            });

            Assert.True(ordered.Status == 200, ordered.Body);
            Assert.Matches("function closePopup\\(\\) \\{(?s:.*)</head>(?s:.*)closePopup\\(\\)", ordered.Body); // the pop-up defines what its answer calls
            Assert.Contains("//<![CDATA[\nclosePopup();Sys.Application.initialize();", ordered.Body); // each statement ended, before Mono's own
            // Amount=25 is the typed number of copies, 200 is value2 of the selected option 2, and
            // Cover colour=Blue is the document's additional field carried onto the basket line.
            Assert.Equal("Amount=25|200|Cover colour=Blue", site.Host.Run(new OrderedLine { DocumentId = saved[1] }.Read));
        }

        // ---- delivery address from an outside database (055, a portal's own ~/Delivery/<PortalId>/ page) ----

        [Fact]
        public void CheckoutGoesToThePortalsOwnDeliveryPage()
        {
            // o is "host|user|portal id|delivery folder"; the finally deletes the portal's copied
            // delivery page folder.
            string[] o = site.Host.Run(PortalWithOwnDeliveryPageInSite).Split('|');
            try
            {
                string cookie = site.Host.SignIn(o[1]);
                var checkout = Licensed(() =>
                {
                    var basket = site.Host.Send("GET", "Basket.aspx", "", o[0], null, cookie);
                    // Next on the basket posts over the basket page's own form state.
                    return site.Host.Send("POST", "Basket.aspx", "", o[0], Host.PostBack(basket.Body, null, Field(basket.Body, "ContentPlaceHolder1\\$nextButton") + "=Next"), cookie);
                });
                // The page opens its OLE DB source on every first load (see the README's limits), so here it
                // is only built: unlicensed, it stops at the check.
                var page = site.Host.Send("GET", "Delivery/" + o[2] + "/Delivery.aspx", "", o[0], null, cookie);

                Assert.True(checkout.Status == 302, checkout.Body);
                // Checkout redirects to Delivery.aspx inside the folder named after the portal id.
                Assert.EndsWith("/Delivery/" + o[2] + "/Delivery.aspx", checkout.Headers["Location"]);
                Assert.True(page.Status == 302, page.Body);
                // Sent outside Licensed, the portal's own page stops at the licence check and
                // redirects to License.aspx.
                Assert.Contains("/Licensing/License.aspx", page.Headers["Location"]);
            }
            finally { Directory.Delete(o[3], true); }
        }

        // ---- helpers ----

        /// <summary>Sends a request to the host portal as its signed-in administrator.</summary>
        Response AsAdmin(string page, string form = null, string query = "")
        {
            // Runs before every admin request so the settings the host portal's pages read exist
            // and the cached global configuration is current. Each call also signs in afresh.
            site.Host.Run(HostPortalSettingsInSite);
            // No form means a GET; any form string, even empty, makes it a POST.
            return site.Host.Send(form == null ? "GET" : "POST", page, query, "localhost", form, site.Host.SignIn("admin"));
        }

        /// <summary>The settings every signed-in page of the host portal reads.</summary>
        static void HostPortalSettingsInSite()
        {
            using (var context = new SkylineEntities())
            {
                // The host portal is the website whose Url is "localhost".
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                // Each setting is added only when the host has no row for it, so repeated calls
                // from AsAdmin add nothing more.
                foreach (var setting in new[] { new[] { "Pricing.Mode", "Off" }, new[] { "Portal.Timezone", "Europe/London" } })
                    if (!context.Configurations.Any(c => c.PortalId == host && c.Key == setting[0]))
                        context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = host, Key = setting[0], Value = setting[1] });
                context.SaveChanges();
                // Reloads Global.GlobalConfigs from the database so pages see rows added since the
                // cache was filled.
                Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);
            }
        }

        /// <summary>A host default (no portal) that portals may see and change: its key.</summary>
        static string GlobalSettingInSite()
        {
            using (var context = new SkylineEntities())
            {
                // Unique() keeps the key distinct each time; the "Sp<unique>" part before the dot
                // is the id the editor filters on.
                string key = "Sp" + Unique() + ".Colour";
                // No PortalId makes it a host default; PortalCanView lets a portal's editor list
                // it and save its own value.
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), Key = key, Value = "global-value", DataType = "string", PortalCanView = true });
                context.SaveChanges();
                return key;
            }
        }

        /// <summary>A registered page class name: "its id|its name".</summary>
        static string PageNamespaceInSite()
        {
            string name = "Zalrivex.Skyline.Web.Pages.Sp" + Unique();
            // Saves the class name, then finds its entity by that name to learn the id.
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
                // Order, status, line and tracking row all share the host portal and the
                // administrator; Unique() keeps the short number and status name distinct.
                var order = new Order { OrderId = Guid.NewGuid(), PortalId = host, ShortOrderId = "J" + Unique(), OrderDate = DateTime.Now, UserId = admin };
                var status = new OrderDetailStatus { OrderDetailStatusId = Guid.NewGuid(), PortalId = host, StatusName = "Printing" + Unique() };
                var line = new OrderDetail { OrderDetailId = Guid.NewGuid(), OrderId = order.OrderId, OrderDetailStatusId = status.OrderDetailStatusId,
                    ProductXml = "<product><part type=\"paper\"><control type=\"textbox\" name=\"Paper\" value=\"Gloss 170gsm\" /></part></product>" };
                context.Orders.Add(order);
                context.OrderDetailStatus.Add(status);
                context.OrderDetails.Add(line);
                // The tracking row links the line, its order, the status, the portal and the user,
                // with a quantity of 3.
                context.JobTicketTrackings.Add(new JobTicketTracking { TrackingId = Guid.NewGuid(), OrderDetailId = line.OrderDetailId, OrderId = order.OrderId, PortalId = host, UserId = admin, OrderDetailStatusId = status.OrderDetailStatusId, DocumentQuantity = 3 });
                context.SaveChanges();
                // The line id goes in the query of the job ticket page, and the short number is
                // looked for in its body.
                return line.OrderDetailId + "|" + order.ShortOrderId;
            }
        }

        /// <summary>A host-portal user with one basket line, and the host's directory settings pointing at a closed port: "user name|item id".</summary>
        static string BasketUserWithDirectorySettingsInSite()
        {
            using (var context = new SkylineEntities())
            {
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                // A user with ApplicationName "skyline:host", the host portal's user set, with one
                // empty basket line.
                var user = new User { UserId = Guid.NewGuid(), UserName = "sfc" + Unique(), ApplicationName = "skyline:host" };
                var basket = new Basket { BasketId = Guid.NewGuid(), UserId = user.UserId, PortalId = host };
                var item = new BasketItem { ItemId = Guid.NewGuid(), BasketId = basket.BasketId };
                context.Users.Add(user);
                context.Baskets.Add(basket);
                context.BasketItems.Add(item);
                context.SaveChanges();
                // The host portal's account settings live in ~/Accounts/<portal id>/settings.xml.
                string folder = HttpContext.Current.Server.MapPath("~/Accounts/" + host);
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "settings.xml"), "<AccountSettings><DomainName>127.0.0.1:1</DomainName><DomainUser>reader</DomainUser><DomainPassword>secret</DomainPassword>"
                    + "<AccountCode>extensionAttribute1</AccountCode><AccountName>department</AccountName><AccountDescription>costCentreName</AccountDescription>"
                    + "<TextBoxEditable>true</TextBoxEditable><AccountCodeMandatory>true</AccountCodeMandatory><RedirectAutomatically>true</RedirectAutomatically></AccountSettings>");
                return user.UserName + "|" + item.ItemId;
            }
        }

        /// <summary>A host-portal user with one basket line, the account page sent to Dorbe Nor's, whose Sql.txt names a closed port: the user name.</summary>
        static string BasketUserSentToDorbeNorInSite()
        {
            // Redirect.txt holds the name of the folder the account step is sent to.
            File.WriteAllText(HttpContext.Current.Server.MapPath("~/Accounts/Redirect.txt"), "DorbeNor");
            // Sql.txt starts with a connection string to a closed port, then one SELECT for each
            // column list, all from the Clients table.
            File.WriteAllLines(HttpContext.Current.Server.MapPath("~/Accounts/DorbeNor/Sql.txt"), new[] { "Server=127.0.0.1,1;Database=accounts;User ID=reader;Password=secret;Connect Timeout=2" }
                .Concat(new[] { "Client", "JobCode, JobDesc", "ProjectCode, ProjectDesc", "JobOffice", "JobOffice", "ClientName LIKE {0}", "ClientCode LIKE {0}" }.Select(columns => "SELECT " + columns + " FROM Clients")));
            // Reuses the directory helper for the user and basket line and returns only the user
            // name; that helper's settings folder is left too.
            return BasketUserWithDirectorySettingsInSite().Split('|')[0];
        }

        /// <summary>
        /// Also removes the host account settings folder, which the basket user helper wrote.
        /// </summary>
        static void RemoveDorbeNorSqlInSite()
        {
            RemoveHostAccountSettingsInSite();
            File.Delete(HttpContext.Current.Server.MapPath("~/Accounts/Redirect.txt"));
            File.Delete(HttpContext.Current.Server.MapPath("~/Accounts/DorbeNor/Sql.txt"));
        }

        /// <summary>The host portal's printer driver package, as the driver settings page leaves it (a zip in ~/SkylineDriver/portal id), and its name: "folder|printer name".</summary>
        static string HostDriverPackageInSite()
        {
            using (var context = new SkylineEntities())
            {
                // The package sits under ~/SkylineDriver/<host portal id>.
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                string folder = HttpContext.Current.Server.MapPath("~/SkylineDriver/" + host);
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, "SkylineCloudPrinter.zip"), new byte[] { 0x50, 0x4B, 5, 6 }.Concat(new byte[18]).ToArray()); // an empty zip
                // The printer name is added only if missing, so the returned value is whatever the
                // host already had when a row exists.
                if (!context.Configurations.Any(c => c.PortalId == host && c.Key == "driver.printername"))
                    context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = host, Key = "driver.printername", Value = "Skyline Printer" });
                context.SaveChanges();
                return folder + "|" + context.Configurations.Single(c => c.PortalId == host && c.Key == "driver.printername").Value;
            }
        }

        static void RemoveHostAccountSettingsInSite()
        {
            using (var context = new SkylineEntities())
            {
                // The folder is found from the host portal's id; nothing is deleted when it does
                // not exist.
                string folder = HttpContext.Current.Server.MapPath("~/Accounts/" + context.Websites.Single(w => w.Url == "localhost").PortalId);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        /// <summary>The host portal's own value of a setting.</summary>
        static string HostSetting(string key) => Scalar("SELECT \"Value\" FROM \"Configuration\" WHERE \"Key\" = @p0 AND \"PortalId\" = (SELECT \"PortalId\" FROM \"Website\" WHERE \"Url\" = 'localhost')", key);

        /// <summary>A translated text of a namespace, the host portal's.</summary>
        static string HostText(string ns, string key) => Scalar("SELECT \"Value\" FROM \"Localisation\" WHERE \"Namespace\" = @p0 AND \"Key\" = @p1 AND \"PortalId\" = (SELECT \"PortalId\" FROM \"Website\" WHERE \"Url\" = 'localhost')", ns, key);

        /// <summary>A document folder that no document owns: "the document folder|the orphaned folder".</summary>
        static string OrphanedFolderInSite()
        {
            using (var context = new SkylineEntities())
            {
                // DocumentHelper.GetDocumentFolder gives the root that holds one folder per
                // document id.
                string folder = DocumentHelper.GetDocumentFolder(context);
                string orphan = Path.Combine(folder, Guid.NewGuid().ToString());
                Directory.CreateDirectory(orphan);
                // A page image inside the orphan so the folder is not empty.
                File.WriteAllText(Path.Combine(orphan, "00001.jpg"), "left behind");
                return folder + "|" + orphan;
            }
        }

        /// <summary>A document of a new host-portal user with its folder: "document id|its folder".</summary>
        static string HostPortalDocumentInSite()
        {
            using (var context = new SkylineEntities())
            {
                // The user gets no library; the document is tied to it only through UploadedBy.
                var user = new User { UserId = Guid.NewGuid(), UserName = "sfc" + Unique(), ApplicationName = "skyline:host" };
                var document = new Document { DocumentId = Guid.NewGuid(), FileName = "old-" + Unique() + ".pdf", UploadedBy = user.UserId, CreatedDate = DateTime.Now, UpdateDate = DateTime.Now, FinalExtension = ".pdf" };
                context.Users.Add(user);
                context.Documents.Add(document);
                context.SaveChanges();
                // The document's folder under the documents root is named after its id, as the
                // maintenance delete expects.
                string folder = Path.Combine(DocumentHelper.GetDocumentFolder(context), document.DocumentId.ToString());
                Directory.CreateDirectory(folder);
                return document.DocumentId + "|" + folder;
            }
        }

        static void ResetMaintenanceSettingInSite()
        {
            using (var context = new SkylineEntities())
            {
                // Both values are saved as the host portal's own settings.
                ConfigHelper.SaveConfigString("Maintenance.Enabled", "False", context.Websites.Single(w => w.Url == "localhost").PortalId, context);
                ConfigHelper.SaveConfigString("Maintenance.Documents.Retention.Value", "11", context.Websites.Single(w => w.Url == "localhost").PortalId, context);
            }
        }

        /// <summary>An order status row that belongs to no portal (an empty key): its id.</summary>
        static string StatusWithoutPortalInSite()
        {
            using (var context = new SkylineEntities())
            {
                // Guid.Empty as PortalId is the empty key that the integrity check looks for.
                var status = new OrderDetailStatus { OrderDetailStatusId = Guid.NewGuid(), PortalId = Guid.Empty, StatusName = "Orphan" + Unique() };
                context.OrderDetailStatus.Add(status);
                context.SaveChanges();
                return status.OrderDetailStatusId.ToString();
            }
        }

        /// <summary>A picture in the host portal's product image folder: "its path|its name".</summary>
        static string ProductImageInSite()
        {
            using (var context = new SkylineEntities())
            {
                // The image folder is ~/images/Products/<host portal id>.
                string folder = HttpContext.Current.Server.MapPath("~/images/Products/" + context.Websites.Single(w => w.Url == "localhost").PortalId);
                Directory.CreateDirectory(folder);
                // Unique() keeps the file name new each run, so the listing check finds this file
                // only.
                string name = "sp" + Unique() + ".png";
                File.WriteAllBytes(Path.Combine(folder, name), new byte[] { 137, 80, 78, 71 });
                return Path.Combine(folder, name) + "|" + name;
            }
        }

        /// <summary>
        /// The job ticket saved with the user's uploaded document (its only one), as the options page saves it: a product of
        /// the portal, a chosen custom option, and an additional-field answer: "product id|document id".
        /// </summary>
        [Serializable]
        class SavedJobTicket
        {
            /// <summary>
            /// Run takes a function with no arguments, so the inputs ride on the instance's fields;
            /// the Serializable mark lets the instance be serialized along with its Save delegate.
            /// </summary>
            public string Host, UserName;

            /// <summary>
            /// Seeds a product, a title for the first custom document option and an additional
            /// field, then saves the options XML with the document.
            /// </summary>
            public string Save()
            {
                using (var context = new SkylineEntities())
                {
                    // Single throws when the host or user name matches no row or more than one,
                    // and the document lookup needs exactly one upload by that user.
                    Guid portalId = context.Websites.Single(w => w.Url == Host).PortalId, userId = context.Users.Single(u => u.UserName == UserName).UserId;
                    Guid documentId = context.Documents.Single(d => d.UploadedBy == userId).DocumentId;
                    var product = new Product { ProductId = Guid.NewGuid(), PortalId = portalId, Name = "Flyer product", Description = "A5 flyer", ProductXml = "<product/>" };
                    context.Products.Add(product);
                    // Gives CustomDocumentOptions1 the title "Finish" for this portal.
                    context.ProductElementTitles.Add(new ProductElementTitle { ProductElementTitleId = Guid.NewGuid(), PortalId = portalId, ElementType = "CustomDocumentOptions1", Title = "Finish" });
                    // The additional field answer that the ordered basket line must carry over.
                    context.DocumentAdditionalFields.Add(new DocumentAdditionalField { ID = Guid.NewGuid(), AdditionalFieldId = Guid.NewGuid(), DocumentId = documentId, AdditionalFieldName = "Cover colour", AdditionalFieldValue = "Blue", ControlId = 7 });
                    context.SaveChanges();
                    // selected='2' picks the option whose value2 is 200, the value later read from
                    // the basket line.
                    BasketManager.SaveProductXmlWithDocument(documentId, "<product><part type='paper'><control element='CustomDocumentOptions1'><options selected='2'><option value='1' value2='100'>One</option>"
                        + "<option value='2' value2='200'>Two</option></options></control></part></product>", product.ProductId);
                    return product.ProductId + "|" + documentId;
                }
            }
        }

        /// <summary>The basket line of a document: "Amount=<ordered amount>|<custom option 1>|<additional field>=<value>", or "".</summary>
        [Serializable]
        class OrderedLine
        {
            /// <summary>
            /// Set before Read runs, as a string because the delegate carries no arguments.
            /// </summary>
            public string DocumentId;
            /// <summary>
            /// Returns "" when the document has no basket line yet; otherwise amount, custom option
            /// 1 and the additional fields joined by commas.
            /// </summary>
            public string Read()
            {
                using (var context = new SkylineEntities())
                {
                    Guid id = new Guid(DocumentId);
                    // SingleOrDefault throws if the document is on more than one basket line.
                    var item = context.BasketItems.SingleOrDefault(i => i.DocumentId == id);
                    if (item == null) return "";
                    // The ordered amount is the Amount attribute of the only ComponentLink in the
                    // line's JDF.
                    var amount = System.Xml.Linq.XDocument.Parse(item.Jdf).Descendants("ComponentLink").Single().Attribute("Amount").Value;
                    // Fields are matched by their BasketId against the item's ItemId; ToList runs
                    // the query before the strings are joined in memory.
                    var fields = context.BasketItemAdditionalFields.Where(f => f.BasketId == item.ItemId).ToList().Select(f => f.AdditionalFieldName + "=" + f.AdditionalFieldValue);
                    return "Amount=" + amount + "|" + item.CustomDocumentOption1 + "|" + string.Join(",", fields);
                }
            }
        }

        /// <summary>
        /// A portal whose folder ~/Delivery/&lt;PortalId&gt;/ holds its own delivery page (a copy of
        /// ~/Delivery/Delivery.aspx), with a user and one basket line: "host|user|portal id|the folder".
        /// </summary>
        static string PortalWithOwnDeliveryPageInSite()
        {
            using (var context = new SkylineEntities())
            {
                // NewPortal and NewUser make a portal with a user of its own.
                var website = NewPortal(context);
                string userName = NewUser(context, website, out Guid userId);
                var product = new Product { ProductId = Guid.NewGuid(), PortalId = website.PortalId, Name = "Flyer", ProductXml = "<product/>" };
                context.Products.Add(product);
                context.SaveChanges();
                // The basket line's JDF orders 10 copies of a four-page flyer for the product.
                BasketManager.AddItem(context, userId, Guid.Empty, product.ProductId,
                    "<JDF ID='id_0' DescriptiveName='Flyer'><ResourcePool><Component ID='OutputComponent' DescriptiveName='flyer.pdf' ReaderPageCount='4'/></ResourcePool><ResourceLinkPool><ComponentLink Amount='10'/></ResourceLinkPool></JDF>",
                    "<order/>", true, website.PortalId, "flyer-" + userName, 4, false);
                string folder = HttpContext.Current.Server.MapPath("~/Delivery/" + website.PortalId);
                Directory.CreateDirectory(folder);
                // Copies the stock delivery page into the portal's own folder so checkout chooses
                // it.
                File.Copy(HttpContext.Current.Server.MapPath("~/Delivery/Delivery.aspx"), Path.Combine(folder, "Delivery.aspx"));
                return website.Url + "|" + userName + "|" + website.PortalId + "|" + folder;
            }
        }

        /// <summary>The name of the select check box in the grid row that shows the text.</summary>
        static string RowCheckBox(string html, string text)
        {
            // Looks only inside the grid row that shows the text, accepts name before or after
            // type, and escapes the name for the form body.
            return Uri.EscapeDataString(Regex.Match(Row(html, text), "<input[^>]*type=\"checkbox\"[^>]*name=\"([^\"]*)\"|<input[^>]*name=\"([^\"]*)\"[^>]*type=\"checkbox\"").Groups.Cast<Group>().Skip(1).First(g => g.Success).Value);
        }

        /// <summary>A GET by a signed-in user, as the storefront's own pages open these.</summary>
        Response SignedIn(string page, string query = "", string host = "localhost", string user = "admin") => site.Host.Send("GET", page, query, host, null, site.Host.SignIn(user));

        /// <summary>
        /// Runs the request through SiteRows.Licensed with this test's fixture.
        /// </summary>
        Response Licensed(Func<Response> request) => SiteRows.Licensed(site, request);

        /// <summary>The licence as read for another machine (isLicensed stays as it is): the licensed machine name.</summary>
        static string SetLicenceOfAnotherMachineInSite()
        {
            // Only the licence details change; the licensed flag stays as it was.
            Global.License = new LicenseHelper.LicenseDetails { MachineName = "licensed-" + Unique(), CpuId = "cpu", DriveId = "drive", MacAddress = "mac" };
            return Global.License.MachineName;
        }

        /// <summary>
        /// Resets the licence to empty details after the mismatch test.
        /// </summary>
        static void ClearLicenceInSite() => Global.License = new LicenseHelper.LicenseDetails();

        /// <summary>A portal that expired yesterday, its notice text translated: its host name.</summary>
        static string ExpiredPortalInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                // The expiry is set one day back from now, so the portal is already expired.
                context.Portals.Single(p => p.PortalId == website.PortalId).ExpiryDate = DateTime.Now.AddDays(-1);
                context.SaveChanges();
                // Saves the notice text for the portal in en-GB with a {0} placeholder, into which
                // the page writes the expiry.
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
                // The user's ApplicationName is "skyline:" plus the portal's Url, tying the user
                // to that portal.
                var user = new User { UserId = Guid.NewGuid(), UserName = "sfc" + Unique(), ApplicationName = "skyline:" + website.Url };
                context.Users.Add(user);
                context.SaveChanges();
                // Creates the user's library, then sets it as the default one the moved document
                // goes into.
                Guid libraryId = LibraryManager.SetLibraryAndUserLibrary(user.UserId, user.UserName, false);
                LibraryManager.SetupDefaultLibrary(user.UserId, libraryId, context);

                // The documents directory setting points at a folder in the system temp path,
                // created on the next line.
                Zalrivex.Skyline.EntityLayer.Configuration.Global.Add("Document.Directory", Path.Combine(Path.GetTempPath(), "skyline-documents"));
                Directory.CreateDirectory(ConfigurationManager.GetDefaultValue("Document.Directory"));
                // The PDF is written to ~/Temp/<user id>, the folder that
                // MoveTempDocumentsToUserLibrary takes files from.
                string temp = Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), user.UserId.ToString());
                Directory.CreateDirectory(temp);
                using (var pdf = new PdfDocument())
                {
                    // One blank page, so the stored document has a single page.
                    pdf.AddPage();
                    pdf.Save(Path.Combine(temp, "Flyer.pdf"));
                }
                // Moves the temp file into the library and returns the new document's id; the
                // emptied temp folder is then removed.
                string documentId = DocumentManager.MoveTempDocumentsToUserLibrary(user.UserId, context);
                Directory.Delete(temp, true);
                return documentId;
            }
        }

        /// <summary>A user of a new portal that lets its users upload, with a default library: "host|user".</summary>
        static string UploaderInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string userName = NewUser(context, website, out Guid userId);
                // Creates the library and makes it the user's default, so uploads have somewhere
                // to go.
                LibraryManager.SetupDefaultLibrary(userId, LibraryManager.SetLibraryAndUserLibrary(userId, userName, false), context);
                // Uploads are stored under the same temp documents folder as StoredDocumentInSite
                // uses.
                Zalrivex.Skyline.EntityLayer.Configuration.Global.Add("Document.Directory", Path.Combine(Path.GetTempPath(), "skyline-documents"));
                return website.Url + "|" + userName;
            }
        }

        /// <summary>An order line whose job options chose a paper: its id.</summary>
        static string OrderDetailWithOptionsInSite()
        {
            using (var context = new SkylineEntities())
            {
                // Random order and status ids; only the line row itself is added.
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
                // Inactive is set so the first activation has something to switch on.
                var user = new User { UserId = Guid.NewGuid(), UserName = "sfc" + Unique(), ApplicationName = "skyline:host", Inactive = true };
                context.Users.Add(user);
                context.SaveChanges();
                // The returned code is the encrypted user id that the activation page decodes.
                return LicenseHelper.Encryption.Encrypt(user.UserId.ToString());
            }
        }

        /// <summary>
        /// Builds an IPN form body: txn_id is "T" plus the short order id, custom is the order id,
        /// with the gross, status and type given, in GBP.
        /// </summary>
        static string Notification(string[] order, string status, string txnType, string gross) =>
            "txn_id=T" + order[2] + "&receiver_email=" + HttpUtility.UrlEncode(order[3]) + "&payment_status=" + status + "&txn_type=" + txnType + "&custom=" + order[1] + "&mc_gross=" + gross + "&mc_currency=GBP";

        /// <summary>
        /// Builds the notification XML: the msgid is "m" plus the short order id, and the
        /// transaction reference is the short order id with the given success flag.
        /// </summary>
        static string WpmNotification(string shortOrderId, string success) =>
            "<wpmpaymentrequest msgid=\"m" + shortOrderId + "\"><transactionreference>" + shortOrderId + "</transactionreference><transaction><success>" + success + "</success></transaction></wpmpaymentrequest>";

        /// <summary>A portal set up for PayPal with an order of 12.50 awaiting payment: "host|orderId|shortOrderId|payPalEmail".</summary>
        static string PayPalOrderInSite()
        {
            using (var context = new SkylineEntities())
            {
                // The portal is set up with PayPal as its payment provider in GBP and this e-mail
                // as the receiving account.
                var website = NewPortal(context);
                string email = "shop" + Unique() + "@example.test";
                PaymentProviderManager.AddPortalPaymentProvider((ushort)Zalrivex.Skyline.Library.Enums.PaymentProvider.PayPal, website.PortalId, email, "GBP");
                string user = NewUser(context, website, out Guid userId);
                // The order waits for confirmation and payment at a price of 12.50, the threshold
                // the notification tests check against.
                var order = new Order { OrderId = Guid.NewGuid(), PortalId = website.PortalId, ShortOrderId = "P" + Unique(), OrderDate = DateTime.Now, UserId = userId, PendingConfirmation = true, AwaitingPayment = true, Price = 12.50m };
                context.Orders.Add(order);
                context.SaveChanges();
                return website.Url + "|" + order.OrderId + "|" + order.ShortOrderId + "|" + email + "|" + user;
            }
        }

        /// <summary>An order's "pending confirmation|awaiting payment|payment received|payment status|PayPal transaction" (booleans as PostgreSQL writes them).</summary>
        static string PaymentState(string orderId) => Scalar("SELECT concat(\"PendingConfirmation\", '|', \"AwaitingPayment\", '|', \"PaymentReceived\", '|', \"PaymentStatus\", '|', \"PayPalTxnID\") FROM \"Order\" WHERE \"OrderId\" = @p0", new Guid(orderId));
    }
}
