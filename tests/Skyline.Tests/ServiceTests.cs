/*
 * Calls the site's ASMX services with SOAP requests built by hand from parameter XML fragments,
 * and reads single elements back from the responses with Value. Each test uses fresh names or new
 * Guids for users, portals and elements, so earlier data doesn't get in the way. Register creates
 * a user of the localhost portal that several tests build on. The upload test first makes sure a
 * documents root is configured, then sends a PDF from AsciiPdf in two chunks. ASCII keeps the text
 * body and its byte offsets the same.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Skyline.Tests
{
    /// <summary>
    /// The site's ASMX services, called as their clients call them: a SOAP 1.1 POST with its
    /// SOAPAction through the in-process host.
    /// </summary>
    [Collection("site")]
    public class ServiceTests : SiteTestBase
    {
        public ServiceTests(SiteFixture site) : base(site) { }

        /// <summary>
        /// The namespace for the calls to SkylineWebService and PricingService; FormsCreator.asmx
        /// is called with its own namespace.
        /// </summary>
        const string Tempuri = "http://tempuri.org/";

        /// <summary>
        /// Every call goes through host localhost, the portal these tests work in.
        /// </summary>
        string Call(string service, string ns, string method, string parameters) => Soap(service, ns, "localhost", method, parameters);

        /// <summary>Registers a new user of the host portal through SkylineWebService and returns its id.</summary>
        Guid Register(string name)
        {
            // The password is always pass-<name>, which the sign-in test relies on.
            var xml = Call("SkylineWebService.asmx", Tempuri, "RegisterNewUser",
                "<url>http://localhost/</url><username>" + name + "</username><password>pass-" + name + "</password><email>" + name + "@example.com</email>");
            // The result is a Guid. Guid.Empty is how a refused registration is reported, as the
            // duplicate case below shows.
            return Guid.Parse(Value(xml, "RegisterNewUserResult"));
        }

        [Fact]
        public void RegisteredUserIsFoundInItsPortal()
        {
            // Ten hex characters of a new Guid make the user name differ on each run.
            var name = "svc" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var userId = Register(name);
            Assert.NotEqual(Guid.Empty, userId);

            var xml = Call("SkylineWebService.asmx", Tempuri, "GetUserId", "<username>" + name + "</username><url>http://localhost/</url>");
            Assert.Equal(userId, Guid.Parse(Value(xml, "GetUserIdResult")));
            // The new user's first group name is expected to contain User.
            Assert.Contains("User", Value(Call("SkylineWebService.asmx", Tempuri, "GetFirstUserGroup", "<userId>" + userId + "</userId>"), "GetFirstUserGroupResult"));

            // the same name again is refused, with the reason
            xml = Call("SkylineWebService.asmx", Tempuri, "RegisterNewUser",
                "<url>http://localhost/</url><username>" + name + "</username><password>other-pass</password><email>x@example.com</email>");
            // On a duplicate the id is Guid.Empty and errorMsg carries the reason.
            Assert.Equal(Guid.Empty, Guid.Parse(Value(xml, "RegisterNewUserResult")));
            Assert.Contains("Duplicate", Value(xml, "errorMsg"));
        }

        [Fact]
        public void UploadedPdfMovesIntoTheUserLibrary()
        {
            // The final move into the user library needs a documents root; this adds one when the
            // database has none.
            site.Host.Run(EnsureDocumentDirectory);
            var name = "svc" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var userId = Register(name);

            // the client sends the file in chunks into ~/Temp/<user>, then moves it
            var pdf = Encoding.ASCII.GetBytes(AsciiPdf());
            // Two chunks. For a 301-byte PDF, half is 150, so the chunks are (0,150) and
            // (150,151): the second takes the odd byte.
            int half = pdf.Length / 2;
            foreach (var (offset, count) in new[] { (0, half), (half, pdf.Length - half) })
            {
                // Each chunk travels as Base64 text, and offset tells the service where in the
                // file the chunk belongs.
                var chunk = Convert.ToBase64String(pdf, offset, count);
                var ok = Call("SkylineWebService.asmx", Tempuri, "UploadFile",
                    "<fileName>upload.pdf</fileName><buffer>" + chunk + "</buffer><offset>" + offset + "</offset><uploadDir>" + userId + "</uploadDir>");
                Assert.Equal("true", Value(ok, "UploadFileResult"));
            }

            // The move returns the id of the new document, which must then show up in the library
            // listing.
            var documentId = Guid.Parse(Value(Call("SkylineWebService.asmx", Tempuri, "MoveTempDocumentsToUserLibrary", "<userId>" + userId + "</userId>"), "MoveTempDocumentsToUserLibraryResult"));
            // portalId is sent as xsi:nil so that parameter arrives as null.
            var libraryId = Value(Call("SkylineWebService.asmx", Tempuri, "GetUserDefaultLibraryId", "<portalId xsi:nil=\"true\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" /><userId>" + userId + "</userId>"), "GetUserDefaultLibraryIdResult");
            var documents = Call("SkylineWebService.asmx", Tempuri, "GetDocumentsInUserLibrary", "<libraryId>" + libraryId + "</libraryId>");
            Assert.Contains(documentId.ToString(), documents);
        }

        [Fact]
        public void PaperElementIsDefinedForTheForms()
        {
            var portalId = Guid.NewGuid();
            var name = "Paper " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // customXpath and locXml are posted as empty elements.
            var xml = Call("FormsCreator.asmx", "http://skyline.example/", "AddElement",
                "<name>" + name + "</name><type>Paper</type><value>A4 80gsm</value><customXpath></customXpath><portalId>" + portalId + "</portalId><locXml></locXml><order>1</order>");
            var elementId = Value(xml, "AddElementResult");

            Assert.Contains(name, Call("FormsCreator.asmx", "http://skyline.example/", "GetElements", "<portalId>" + portalId + "</portalId>"));
            var papers = Call("SkylineWebService.asmx", Tempuri, "GetPaperGridItems", "<portalId>" + portalId + "</portalId>");
            // Value reads the first ElementId, so this relies on the new portal having only this
            // one paper.
            Assert.Equal(elementId, Value(papers, "ElementId"));
            Assert.Equal("A4 80gsm", Value(papers, "Value"));
        }

        [Fact]
        public void OptionPriceBandsAreMaintained()
        {
            var portalId = Guid.NewGuid();
            var elementId = Guid.NewGuid();
            // Two bands for one option: quantities 1 to 99 at 2.50, and 100 to 2,000,000,000 at
            // 1.75, both with order 4.
            foreach (var (from, to, price) in new[] { (1, 99, "2.50"), (100, 2000000000, "1.75") })
                Assert.Equal("true", Value(Call("PricingService.asmx", Tempuri, "AddBandingItem",
                    "<elementId>" + elementId + "</elementId><portalId>" + portalId + "</portalId><name>Wire</name><value>wire</value><type>Binding</type><price>" + price + "</price><order>4</order><from>" + from + "</from><to>" + to + "</to>"), "AddBandingItemResult"));

            var options = Call("PricingService.asmx", Tempuri, "GetOptionsByPortal", "<portalId>" + portalId + "</portalId>");
            // Each added band is listed as one PricingOptions element for the portal.
            Assert.Equal(2, Regex.Matches(options, "<PricingOptions>").Count);
            var bands = Call("PricingService.asmx", Tempuri, "GetOptionItems", "<elementId>" + elementId + "</elementId><portalId>" + portalId + "</portalId>");
            // The 0* lets prices come back with extra trailing zeros, such as 2.5000. Newlines are
            // removed because the dot does not match them. The bands are expected in QtyFrom
            // order.
            Assert.Matches("<Price>2.50*</Price>.*<QtyFrom>1</QtyFrom>.*<Price>1.750*</Price>.*<QtyFrom>100</QtyFrom>", bands.Replace("\n", ""));

            // deleting the option's bands hands back their order for the option that replaces them
            Assert.Equal("4", Value(Call("PricingService.asmx", Tempuri, "DeleteItems", "<elementId>" + elementId + "</elementId>"), "DeleteItemsResult"));
            Assert.DoesNotContain("<PricingOptions>", Call("PricingService.asmx", Tempuri, "GetOptionsByPortal", "<portalId>" + portalId + "</portalId>"));
        }

        [Fact]
        public void PaperPriceBandsAreMaintained()
        {
            var portalId = Guid.NewGuid();
            var paperId = Guid.NewGuid();
            // One band covers every quantity for printer type 1. The service assigns its own
            // PricingMediaId, read back below.
            Call("PricingService.asmx", Tempuri, "AddMediaBandingItem", "<mediaId>" + paperId + "</mediaId><portalId>" + portalId + "</portalId><from>1</from><to>2000000000</to>" +
                "<colourSingleSided>0.3</colourSingleSided><colourDoubleSided>0.5</colourDoubleSided><monoSingleSided>0.1</monoSingleSided><monoDoubleSided>0.15</monoDoubleSided><mediaCost>0.02</mediaCost><laminatingCost>0</laminatingCost><printerType>1</printerType>");

            var media = Call("PricingService.asmx", Tempuri, "GetMediaByPortal", "<portalId>" + portalId + "</portalId><printerId>1</printerId>");
            // PricingMediaId identifies the new row, while ControlItemId holds the paper id it was
            // added for.
            var mediaId = Value(media, "PricingMediaId");
            Assert.Equal(paperId.ToString(), Value(media, "ControlItemId"));

            // The edit is addressed by PricingMediaId and changes colour single-sided from 0.3 to
            // 0.4.
            Assert.Equal("true", Value(Call("PricingService.asmx", Tempuri, "PricingAddEditSingleMediaItem", "<mediaId>" + mediaId + "</mediaId>" +
                "<colourSingleSided>0.4</colourSingleSided><colourDoubleSided>0.6</colourDoubleSided><monoSingleSided>0.1</monoSingleSided><monoDoubleSided>0.15</monoDoubleSided><mediaCost>0.02</mediaCost><laminatingCost>0</laminatingCost>"), "PricingAddEditSingleMediaItemResult"));
            // StartsWith allows for trailing zeros in the returned decimal.
            Assert.StartsWith("0.4", Value(Call("PricingService.asmx", Tempuri, "GetMediaItem", "<mediaItemId>" + paperId + "</mediaItemId><printerType>1</printerType>"), "ColourSingleSided"));
            // another printer type has its own prices
            Assert.DoesNotContain("<PricingMedia>", Call("PricingService.asmx", Tempuri, "GetMediaItem", "<mediaItemId>" + paperId + "</mediaItemId><printerType>2</printerType>"));

            // Deletes by paper id and printer type, after which the portal lists no media costing
            // for printer 1.
            Call("PricingService.asmx", Tempuri, "DeleteMediaItems", "<mediaId>" + paperId + "</mediaId><printerType>1</printerType>");
            Assert.DoesNotContain("<MediaCosting>", Call("PricingService.asmx", Tempuri, "GetMediaByPortal", "<portalId>" + portalId + "</portalId><printerId>1</printerId>"));
        }

        [Fact]
        public void PriceEditorSignInNeedsPasswordAndManagerRole()
        {
            var name = "svc" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var userId = Register(name);

            var wrong = Call("PricingService.asmx", Tempuri, "ValidateUser", "<username>" + name + "</username><password>wrong-password</password>");
            // A wrong password gives Guid.Empty together with validUser false.
            Assert.Equal(Guid.Empty, Guid.Parse(Value(wrong, "ValidateUserResult")));
            Assert.Equal("false", Value(wrong, "validUser"));

            // a plain user signs in but may not edit prices
            var user = Call("PricingService.asmx", Tempuri, "ValidateUser", "<username>" + name + "</username><password>pass-" + name + "</password>");
            // The right password returns the user's id, yet validUser stays false for this plain
            // user.
            Assert.Equal(userId, Guid.Parse(Value(user, "ValidateUserResult")));
            Assert.Equal("false", Value(user, "validUser"));
        }

        /// <summary>The documents root (global setting Document.Directory), when the database has none yet.</summary>
        static void EnsureDocumentDirectory()
        {
            using (var context = new Zalrivex.Skyline.EntityFramework.SkylineEntities())
            {
                // Only a global setting, one with a null PortalId, counts; if one exists it is
                // left untouched.
                if (context.Configurations.Any(c => c.Key == "Document.Directory" && c.PortalId == null)) return;
                var dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "skyline-documents");
                System.IO.Directory.CreateDirectory(dir);
                // PortalId is not set, so the row is the global setting that the check above looks
                // for.
                context.Configurations.Add(new Zalrivex.Skyline.EntityFramework.Configuration { ConfigurationId = Guid.NewGuid(), Key = "Document.Directory", Value = dir });
                context.SaveChanges();
            }
        }

        /// <summary>A one-page PDF with a correct cross-reference table.</summary>
        /// <summary>A PDF of blank pages written in ASCII only (the test host sends bodies as UTF-8).</summary>
        internal static string AsciiPdf(int pages = 1)
        {
            // Objects are numbered from 1: the catalog is 1, the page tree is 2, and the pages
            // follow from 3. For pages = 2, Kids is [3 0 R 4 0 R] and Count is 2.
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(3, pages).Select(n => n + " 0 R")) + "] /Count " + pages + " >>",
            }.Concat(Enumerable.Repeat("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] >>", pages)).ToArray();
            var sb = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                // Records each object's byte offset. sb.Length equals the byte count only because
                // every character is ASCII.
                offsets.Add(sb.Length);
                sb.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = sb.Length;
            // The table starts with object 0 as the free-list head, so it has objects.Length + 1
            // entries: 4 for a single page.
            sb.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            // Each offset is written as ten digits with generation 00000 and marked in use.
            foreach (var o in offsets) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
            // startxref points back to where the xref keyword begins, measured before the table
            // was written.
            sb.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return sb.ToString();
        }
    }
}
