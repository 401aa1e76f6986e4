/*
 * Integration tests that drive the site through site.Host. Setup methods run inside Host.Run,
 * where HttpContext.Current is available, and return pipe-joined strings such as host and user
 * names; the tests split these, turn user names into cookies with Host.SignIn, and send them on
 * requests wrapped in SiteRows.Licensed. Follow replays redirects with the same cookie. Soap wraps
 * parameters in a SOAP 1.1 envelope and fails the test on any non-200 reply. The static Core class
 * gives shared helpers: short unique strings, direct scalar SQL against the database, and regex
 * extraction of grid rows, postback targets and form field names from page HTML.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using Npgsql;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using Configuration = Zalrivex.Skyline.EntityFramework.Configuration;
using static Skyline.Tests.Core;
using static Skyline.Tests.SiteRows;

namespace Skyline.Tests
{
    /// <summary>The site core (001): the gatekeeping of the page bases, the template and portal services.</summary>
    [Collection("site")]
    public class CoreTests
    {
        /// <summary>
        /// Fixture shared by every class in the "site" collection; xUnit injects it and does not
        /// run tests of one collection in parallel, so the host and its database state are used one
        /// test at a time.
        /// </summary>
        readonly SiteFixture site;
        public CoreTests(SiteFixture site) { this.site = site; }

        // ---- page gatekeeping ----

        [Fact]
        public void AdminPageLetsInOnlyAdministrators()
        {
            // Index 0 is the portal host, 1 the administrator and 2 the plain user, in the order
            // PortalAdministratorInSite joins them; only the plain user's cookie is kept, and the
            // administrator is signed in inline below.
            string[] made = site.Host.Run(PortalAdministratorInSite).Split('|');
            string host = made[0], user = site.Host.SignIn(made[2]);

            // Both requests hit the same page on the same host and differ only in the cookie, so
            // the different outcomes come from role membership alone.
            var visitor = Licensed(() => site.Host.Send("GET", "Admin/ChiliUsers.aspx", "", host, null, user));
            var admin = Licensed(() => site.Host.Send("GET", "Admin/ChiliUsers.aspx", "", host, null, site.Host.SignIn(made[1])));

            // Status and location are joined so a failure shows both, for example "200 " when the
            // page let the visitor in.
            Assert.Equal("302 /default.aspx", visitor.Status + " " + visitor.Location);
            var home = Follow(visitor, host, user);
            // The redirect is followed with the visitor's own cookie, and the body goes into the
            // failure message so a wrong page can be read.
            Assert.True(home.Status == 200 && home.Body.Contains("action=\"Default.aspx\""), home.Body);
            Assert.Equal(200, admin.Status);
        }

        [Fact]
        public void ExpiredPasswordLandsOnChangePassword()
        {
            // The array is reused: index 1 starts as the user name and is replaced by that user's
            // sign-in cookie.
            string[] hostAndCookie = site.Host.Run(UserWithExpiredPasswordInSite).Split('|');
            hostAndCookie[1] = site.Host.SignIn(hostAndCookie[1]);

            var r = Licensed(() => site.Host.Send("GET", "Default.aspx", "", hostAndCookie[0], null, hostAndCookie[1]));

            Assert.Equal(302, r.Status);
            // Only the path and the start of the query are checked; the reason value itself is
            // left open.
            Assert.StartsWith("/UserAdmin/changePassword.aspx?reason=", r.Location);
            var page = Follow(r, hostAndCookie[0], hostAndCookie[1]);
            Assert.True(page.Status == 200 && page.Body.Contains("changePasswordSubmitButton"), page.Body);
        }

        /// <summary>
        /// Every page request of this class goes through SiteRows.Licensed with the shared fixture.
        /// </summary>
        Response Licensed(Func<Response> request) => SiteRows.Licensed(site, request);

        /// <summary>Follows a redirect as the browser does, with the same cookie, past the licence check.</summary>
        Response Follow(Response r, string host, string cookie = null)
        {
            // Splitting into at most two parts keeps any later '?' inside the query;
            // "/UserAdmin/changePassword.aspx?reason=x" gives path "UserAdmin/changePassword.aspx"
            // after the trim and query "reason=x", and a location without '?' gets an empty query.
            string[] address = r.Location.Split(new[] { '?' }, 2);
            return Licensed(() => site.Host.Send("GET", address[0].TrimStart('/'), address.Length > 1 ? address[1] : "", host, null, cookie));
        }

        /// <summary>An administrator and a plain user of a new portal: "host|administrator|user".</summary>
        static string PortalAdministratorInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string userName = NewUser(context, website, out _);
                // The item is set before the Roles calls, so they run with the portal's
                // application name; a URL "abc.test" gives "skyline:abc".
                HttpContext.Current.Items["ApplicationName"] = "skyline:" + website.Url.Replace(".test", "");
                // Creating a role that already exists throws, so it is created only when absent.
                if (!Roles.RoleExists("Administrator"))
                    Roles.CreateRole("Administrator");
                Roles.AddUserToRole(userName, "Administrator");
                // The second NewUser call makes the plain user, who is never added to the role.
                return website.Url + "|" + userName + "|" + NewUser(context, website, out _);
            }
        }

        /// <summary>A user of a portal whose passwords expire after 30 days, changed 31 days ago: "host|user".</summary>
        static string UserWithExpiredPasswordInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context, "password_expiry_days|30");
                string userName = NewUser(context, website, out Guid userId);
                // Scalar returns "1" only when RETURNING yields a row, so the assertion proves the
                // user's membership row existed and was changed; 31 days back against a 30-day
                // expiry puts the password one day past due.
                Assert.Equal("1", Scalar("UPDATE dbo.\"aspnet_Membership\" SET \"LastPasswordChangedDate\" = @p0 WHERE \"UserId\" = @p1 RETURNING '1'", DateTime.UtcNow.AddDays(-31), userId));

                return website.Url + "|" + userName;
            }
        }

        // ---- stationery templates (MediaTemplate.asmx, MediaTemplateSilverLight.asmx) ----

        [Fact]
        public void TemplateAddedToANewFolderIsListedForTheBrowser()
        {
            // A fresh portal id and folder name keep the listing from matching rows of other runs.
            Guid portalId = Guid.NewGuid();
            string folder = "Letterheads " + Guid.NewGuid();

            // A nil parentId with index 0 adds the folder at the top level of the portal's tree.
            Soap("MediaTemplate.asmx", "http://skyline.example/", "AddTemplateLibrary",
                "<portalId>" + portalId + "</portalId><name>" + folder + "</name><parentId xsi:nil=\"true\" /><index>0</index>");
            string browser = site.Host.SignIn("admin"); // the template browser runs in the signed-in user's page
            // The user id is random, roles are empty and assignedOnly is false, so the test relies
            // on the folder being listed without any assignment to that user.
            string tree = Soap("MediaTemplateSilverLight.asmx", "http://tempuri.org/", "GetTreeviewTemplateLibraries",
                "<portalId>" + portalId + "</portalId><userId>" + Guid.NewGuid() + "</userId><roles></roles><applicationName></applicationName><assignedOnly>false</assignedOnly>", browser);
            Assert.Contains("<Name>" + folder + "</Name>", tree);
            // The first library id in the reply is taken as the new folder's, which holds because
            // the portal id was just made up.
            string folderId = Regex.Match(tree, "<TemplateLibraryId>(\\d+)</TemplateLibraryId>").Groups[1].Value;

            // The thumbnail bytes 1, 2, 3 encode to "AQID", the value the later assertions look
            // for; the XML payload is escaped so it travels as element text.
            Soap("MediaTemplate.asmx", "http://skyline.example/", "AddTemplate",
                "<templateId>" + Guid.NewGuid() + "</templateId><folderId>" + folderId + "</folderId><productId>" + Guid.NewGuid() + "</productId>" +
                "<thumbnail>" + Convert.ToBase64String(new byte[] { 1, 2, 3 }) + "</thumbnail><title>Blue letterhead</title><description>A4</description>" +
                "<xml>&lt;doc/&gt;</xml><portalId>" + portalId + "</portalId><uploadedBy>" + Guid.NewGuid() + "</uploadedBy>");

            string images = Soap("MediaTemplateSilverLight.asmx", "http://tempuri.org/", "GetTemplateImagesByLibrary", "<libraryid>" + folderId + "</libraryid>", browser);
            Assert.Contains("<Title>Blue letterhead</Title>", images);
            Assert.Contains("<Thumbnail>AQID</Thumbnail>", images);

            // As with the folder, the first template id in the reply is taken as the one just
            // added.
            string templateId = Regex.Match(images, "<MediaTemplateId>(\\d+)</MediaTemplateId>").Groups[1].Value;
            string image = Soap("MediaTemplate.asmx", "http://skyline.example/", "GetLibraryImage", "<templateId>" + templateId + "</templateId>");
            // The thumbnail stored by AddTemplate comes back as the same base64 "AQID".
            Assert.Contains("<GetLibraryImageResult>AQID</GetLibraryImageResult>", image);
        }

        // ---- portal lookup (VortexService.asmx) ----

        [Fact]
        public void PortalIsFoundFromItsAddress()
        {
            string[] parts = site.Host.Run(PortalInSite).Split('|');

            // A full URL with scheme and page is sent, so the lookup must find the portal from the
            // host inside it.
            string known = Soap("VortexService.asmx", "http://tempuri.org/", "GetPortalIdFromUrl", "<portalUrl>http://" + parts[1] + "/Default.aspx</portalUrl>");

            Assert.Contains("<GetPortalIdFromUrlResult>" + parts[0] + "</GetPortalIdFromUrlResult>", known);
        }

        /// <summary>
        /// Returns "portalId|url", split by PortalIsFoundFromItsAddress.
        /// </summary>
        static string PortalInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                return website.PortalId + "|" + website.Url;
            }
        }

        /// <summary>A SOAP 1.1 call as the template clients make it; returns the response body.</summary>
        string Soap(string service, string ns, string method, string parameters, string cookie = null)
        {
            // The envelope declares the xsi namespace so xsi:nil in the parameters resolves;
            // parameters are inserted as raw XML, so callers escape their own values.
            var body = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soap:Body>" +
                "<" + method + " xmlns=\"" + ns + "\">" + parameters + "</" + method + "></soap:Body></soap:Envelope>";
            var r = site.Host.Send("POST", service, "", "localhost", body, cookie, "text/xml; charset=utf-8",
                new System.Collections.Generic.Dictionary<string, string> { { "SOAPAction", "\"" + ns + method + "\"" } });
            // Any non-200 reply, a SOAP fault included, fails the test with status and body.
            Assert.True(r.Status == 200, r.Status + ": " + r.Body);
            return r.Body;
        }
    }

    /// <summary>Setup and request helpers of the core, storefront and payment tests.</summary>
    static class Core
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, and the first 12 are kept.
        /// </summary>
        public static string Unique() => Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>The first value the SQL (its values @p0, @p1, ...) reads from the database, or null.</summary>
        public static string Scalar(string sql, params object[] values)
        {
            // Opens its own connection to the database on each call, apart from the site's code.
            using (var connection = new NpgsqlConnection("Host=127.0.0.1;Port=5432;Database=skyline;Username=skyline;Password=skyline"))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                // Values bind by position: values[0] becomes @p0, values[1] becomes @p1.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("p" + i, values[i]);
                connection.Open();
                // The "as string" cast gives null when there is no row, a database null or a
                // non-string value such as an integer, which is why callers return a text literal
                // like '1'.
                return command.ExecuteScalar() as string;
            }
        }

        /// <summary>The grid row that shows the text.</summary>
        public static string Row(string html, string text)
            => Regex.Matches(html, "<tr[^>]*>((?!<tr).)*?</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(text)).Value;

        /// <summary>The postback target of the command button of the grid row holding this text.</summary>
        public static string RowCommand(string html, string text, string command)
            => Regex.Match(Row(html, text), "__doPostBack\\((?:&#39;|')([^&']*" + Regex.Escape(command) + ")(?:&#39;|')").Groups[1].Value;

        /// <summary>The form name of the control with this id.</summary>
        public static string Field(string html, string id) => Uri.EscapeDataString(Regex.Match(html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value);
    }
}
