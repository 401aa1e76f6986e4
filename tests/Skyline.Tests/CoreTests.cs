using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using Npgsql;
using PdfSharp.Pdf;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using Configuration = Zalrivex.Skyline.EntityFramework.Configuration;

namespace Skyline.Tests
{
    /// <summary>The site core (001): the PDF handler and the gatekeeping of the page bases.</summary>
    [Collection("site")]
    public class CoreTests
    {
        readonly SiteFixture site;
        public CoreTests(SiteFixture site) { this.site = site; }

        // ---- PDF handler (*.pdf?id=) ----

        [Fact]
        public void StoredDocumentDownloadsAsPdf()
        {
            string id = site.Host.Run(StoredDocumentInSite);

            var r = site.Host.Get("pdf.pdf", "id=" + id + "&PrintStationId=" + Guid.NewGuid());

            Assert.Equal(200, r.Status);
            Assert.StartsWith("%PDF", r.Body);
            Assert.Equal("attachment;filename=Brochure.pdf", r.Headers["Content-Disposition"]);
        }

        static string StoredDocumentInSite()
        {
            using (var context = new SkylineEntities())
            {
                // The global documents folder (written only when missing), then the settings list the
                // site keeps, reloaded as the configuration pages do after a change.
                Zalrivex.Skyline.EntityLayer.Configuration.Global.Add("Document.Directory", Path.Combine(Path.GetTempPath(), "skyline-documents"));
                Directory.CreateDirectory(ConfigurationManager.GetDefaultValue("Document.Directory"));

                var website = NewPortal(context, null);
                var portal = context.Portals.Single(p => p.PortalId == website.PortalId);
                var user = new User { UserId = Guid.NewGuid(), UserName = "core" + Guid.NewGuid().ToString("N"), ApplicationName = "skyline:" + portal.PortalName.ToLower() };
                context.Users.Add(user);
                context.SaveChanges();
                UserManager.InitDefaultLibrary(user.UserName, user.UserId, context);

                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "Brochure.pdf");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (var pdf = new PdfDocument())
                {
                    pdf.AddPage();
                    pdf.Save(file);
                }

                string id = DocumentManager.AddDocumentAndCreateThumbnail(file, user.UserId, context);
                Directory.Delete(Path.GetDirectoryName(file), true);
                Assert.True(Guid.TryParse(id, out _), id);
                return id;
            }
        }

        // ---- page gatekeeping ----

        [Fact]
        public void AdminPageLetsInOnlyAdministrators()
        {
            string[] made = site.Host.Run(PortalAdministratorInSite).Split('|');
            string host = made[0], user = site.Host.SignIn(made[2]);

            var visitor = Licensed(() => site.Host.Send("GET", "Admin/ChiliUsers.aspx", "", host, null, user));
            var admin = Licensed(() => site.Host.Send("GET", "Admin/ChiliUsers.aspx", "", host, null, site.Host.SignIn(made[1])));

            Assert.Equal("302 /default.aspx", visitor.Status + " " + visitor.Location);
            var home = Follow(visitor, host, user);
            Assert.True(home.Status == 200 && home.Body.Contains("action=\"Default.aspx\""), home.Body);
            Assert.Equal(200, admin.Status);
        }

        [Fact]
        public void ExpiredPasswordLandsOnChangePassword()
        {
            string[] hostAndCookie = site.Host.Run(UserWithExpiredPasswordInSite).Split('|');
            hostAndCookie[1] = site.Host.SignIn(hostAndCookie[1]);

            var r = Licensed(() => site.Host.Send("GET", "Default.aspx", "", hostAndCookie[0], null, hostAndCookie[1]));

            Assert.Equal(302, r.Status);
            Assert.StartsWith("/UserAdmin/changePassword.aspx?reason=", r.Location);
            var page = Follow(r, hostAndCookie[0], hostAndCookie[1]);
            Assert.True(page.Status == 200 && page.Body.Contains("changePasswordSubmitButton"), page.Body);
        }

        /// <summary>Sends a request past the licence check (a test's own call), then puts the check back.</summary>
        Response Licensed(Func<Response> request)
        {
            site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", true);
            try { return request(); }
            finally { site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", false); }
        }

        /// <summary>Follows a redirect as the browser does, with the same cookie, past the licence check.</summary>
        Response Follow(Response r, string host, string cookie = null)
        {
            string[] address = r.Location.Split(new[] { '?' }, 2);
            return Licensed(() => site.Host.Send("GET", address[0].TrimStart('/'), address.Length > 1 ? address[1] : "", host, null, cookie));
        }

        /// <summary>An administrator and a plain user of a new portal: "host|administrator|user".</summary>
        static string PortalAdministratorInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context, null);
                string userName = NewUser(context, website);
                HttpContext.Current.Items["ApplicationName"] = "skyline:" + website.Url.Replace(".test", "");
                if (!Roles.RoleExists("Administrator"))
                    Roles.CreateRole("Administrator");
                Roles.AddUserToRole(userName, "Administrator");
                return website.Url + "|" + userName + "|" + NewUser(context, website);
            }
        }

        /// <summary>
        /// A user registered in a portal whose passwords expire after 30 days, whose password was last
        /// changed 31 days ago: its host name and forms sign-in cookie.
        /// </summary>
        static string UserWithExpiredPasswordInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context, null);
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = website.PortalId, Key = "password_expiry_days", Value = "30" });
                context.SaveChanges();
                string userName = NewUser(context, website);

                using (var connection = new NpgsqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["SkylineMembership"].ConnectionString))
                using (var command = new NpgsqlCommand("UPDATE dbo.\"aspnet_Membership\" SET \"LastPasswordChangedDate\" = @Changed WHERE \"UserId\" = @UserId", connection))
                {
                    command.Parameters.AddWithValue("Changed", DateTime.UtcNow.AddDays(-31));
                    command.Parameters.AddWithValue("UserId", UserManager.GetUserId(userName, "skyline:" + website.Url.Replace(".test", "")));
                    connection.Open();
                    Assert.Equal(1, command.ExecuteNonQuery());
                }

                return website.Url + "|" + userName;
            }
        }

        /// <summary>A user registered in the portal of the website, as the site registers users.</summary>
        static string NewUser(SkylineEntities context, Website website)
        {
            string userName = "core" + Guid.NewGuid().ToString("N");
            Guid userId = UserManager.RegisterNewUser(context, "http://" + website.Url + "/", userName, "Secret-" + Guid.NewGuid(), userName + "@localhost", out string error);
            Assert.True(userId != Guid.Empty, error);
            return userName;
        }

        // ---- stationery templates (MediaTemplate.asmx, MediaTemplateSilverLight.asmx) ----

        [Fact]
        public void TemplateAddedToANewFolderIsListedForTheBrowser()
        {
            Guid portalId = Guid.NewGuid();
            string folder = "Letterheads " + Guid.NewGuid();

            Soap("MediaTemplate.asmx", "http://skyline.example/", "AddTemplateLibrary",
                "<portalId>" + portalId + "</portalId><name>" + folder + "</name><parentId xsi:nil=\"true\" /><index>0</index>");
            string browser = site.Host.SignIn("admin"); // the template browser runs in the signed-in user's page
            string tree = Soap("MediaTemplateSilverLight.asmx", "http://tempuri.org/", "GetTreeviewTemplateLibraries",
                "<portalId>" + portalId + "</portalId><userId>" + Guid.NewGuid() + "</userId><roles></roles><applicationName></applicationName><assignedOnly>false</assignedOnly>", browser);
            Assert.Contains("<Name>" + folder + "</Name>", tree);
            string folderId = System.Text.RegularExpressions.Regex.Match(tree, "<TemplateLibraryId>(\\d+)</TemplateLibraryId>").Groups[1].Value;

            Soap("MediaTemplate.asmx", "http://skyline.example/", "AddTemplate",
                "<templateId>" + Guid.NewGuid() + "</templateId><folderId>" + folderId + "</folderId><productId>" + Guid.NewGuid() + "</productId>" +
                "<thumbnail>" + Convert.ToBase64String(new byte[] { 1, 2, 3 }) + "</thumbnail><title>Blue letterhead</title><description>A4</description>" +
                "<xml>&lt;doc/&gt;</xml><portalId>" + portalId + "</portalId><uploadedBy>" + Guid.NewGuid() + "</uploadedBy>");

            string images = Soap("MediaTemplateSilverLight.asmx", "http://tempuri.org/", "GetTemplateImagesByLibrary", "<libraryid>" + folderId + "</libraryid>", browser);
            Assert.Contains("<Title>Blue letterhead</Title>", images);
            Assert.Contains("<Thumbnail>AQID</Thumbnail>", images);

            string templateId = System.Text.RegularExpressions.Regex.Match(images, "<MediaTemplateId>(\\d+)</MediaTemplateId>").Groups[1].Value;
            string image = Soap("MediaTemplate.asmx", "http://skyline.example/", "GetLibraryImage", "<templateId>" + templateId + "</templateId>");
            Assert.Contains("<GetLibraryImageResult>AQID</GetLibraryImageResult>", image);
        }

        // ---- portal lookup (VortexService.asmx) ----

        [Fact]
        public void PortalIsFoundFromItsAddress()
        {
            string[] parts = site.Host.Run(PortalInSite).Split('|');

            string known = Soap("VortexService.asmx", "http://tempuri.org/", "GetPortalIdFromUrl", "<portalUrl>http://" + parts[1] + "/Default.aspx</portalUrl>");

            Assert.Contains("<GetPortalIdFromUrlResult>" + parts[0] + "</GetPortalIdFromUrlResult>", known);
        }

        static string PortalInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context, null);
                return website.PortalId + "|" + website.Url;
            }
        }

        /// <summary>A SOAP 1.1 call as the template clients make it; returns the response body.</summary>
        string Soap(string service, string ns, string method, string parameters, string cookie = null)
        {
            var body = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soap:Body>" +
                "<" + method + " xmlns=\"" + ns + "\">" + parameters + "</" + method + "></soap:Body></soap:Envelope>";
            var r = site.Host.Send("POST", service, "", "localhost", body, cookie, "text/xml; charset=utf-8",
                new System.Collections.Generic.Dictionary<string, string> { { "SOAPAction", "\"" + ns + method + "\"" } });
            Assert.True(r.Status == 200, r.Status + ": " + r.Body);
            return r.Body;
        }

        /// <summary>
        /// A portal signing in through the database, with its own host name and the settings its pages
        /// read (time zone, pricing mode), as the site's website and settings lists know them.
        /// </summary>
        static Website NewPortal(SkylineEntities context, DateTime? expiryDate)
        {
            var portal = new Portal { PortalId = Guid.NewGuid(), PortalName = "Core" + Guid.NewGuid().ToString("N").Substring(0, 12), Culture = "en-GB", MembershipProviderName = "Database", ExpiryDate = expiryDate };
            var website = new Website { WebsiteId = Guid.NewGuid(), PortalId = portal.PortalId, Url = portal.PortalName.ToLower() + ".test" };
            context.Portals.Add(portal);
            context.Websites.Add(website);
            context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Portal.Timezone", Value = "Europe/London" });
            context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Pricing.Mode", Value = "Off" });
            context.SaveChanges();
            Global.GlobalWebsites = context.Websites.ToList();
            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);
            return website;
        }
    }
}
