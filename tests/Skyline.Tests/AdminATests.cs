using System;
using System.Linq;
using System.Text.RegularExpressions;
using Skyline.TestHost;
using Npgsql;
using Xunit;
using Zalrivex.Skyline.EntityFramework;

namespace Skyline.Tests
{
    /// <summary>The admin pages of 009, 006 and 008, driven as the signed-in host administrator.</summary>
    [Collection("site")]
    public class AdminATests
    {
        const string Global = "Zalrivex.Skyline.Web.Pages.Global";
        const string Footer = "ctl00$ContentPlaceHolder1$AdminFooter1$SubmitButton";
        readonly SiteFixture site;
        public AdminATests(SiteFixture site) { this.site = site; }

        Response AsAdmin(string page, string form = null)
        {
            site.Host.Run(HostPortalSettings);
            string admin = site.Host.SignIn("admin");
            return form == null ? site.Host.Send("GET", page, "", "localhost", null, admin) : site.Host.Post(page, form, "localhost", admin);
        }

        T Licensed<T>(Func<T> run)
        {
            site.Host.SetStatic(Global, "isLicensed", true);
            try { return run(); }
            finally { site.Host.SetStatic(Global, "isLicensed", false); }
        }

        // ---- Admin home ----

        [Fact]
        public void AdminHomeShowsTheMenu()
        {
            var home = Licensed(() => AsAdmin("Admin/Default.aspx"));

            Assert.True(home.Status == 200, home.Body);
            Assert.Contains("Add, edit and delete portals", home.Body);
            Assert.Contains("href=\"Portals.aspx\"", home.Body);
        }

        // ---- Portals: create, the licensed portal count ----

        [Fact]
        public void PortalIsCreatedFromThePortalsPage()
        {
            string name = "a" + Guid.NewGuid().ToString("N").Substring(0, 12);
            int count = PortalCount();
            site.Host.SetStatic(Global, "PortalLicences", count + 1);
            var created = Licensed(() =>
            {
                var page = AsAdmin("Admin/Portals.aspx");
                Assert.True(page.Status == 200, page.Body);
                string form = Host.PostBack(page.Body, "", Field(page.Body, "nameTextBox") + "=" + name
                    + "&" + Field(page.Body, "urlTextBox") + "=" + name + ".example"
                    + "&" + Field(page.Body, "adminUsernameTextBox") + "=" + name + "admin"
                    + "&" + Field(page.Body, "adminEmailTextBox") + "=" + name + "@mail.example"
                    + "&" + Field(page.Body, "adminPasswordTextBox") + "=secret-" + name
                    + "&" + Field(page.Body, "ConfirmPasswordTextbox") + "=secret-" + name
                    + "&" + Uri.EscapeDataString(Footer) + "=Submit");
                return AsAdmin("Admin/Portals.aspx", form);
            });

            Assert.True(created.Status == 200, created.Body);
            // stored with its first letter capitalised, its url in lower case
            Assert.Equal(name + ".example", WebsiteOf("A" + name.Substring(1)));
        }

        [Fact]
        public void PortalsPageRefusesANewPortalAtTheLicensedCount()
        {
            int count = PortalCount();
            site.Host.SetStatic(Global, "PortalLicences", count);
            var page = Licensed(() => AsAdmin("Admin/Portals.aspx"));

            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(count + "/" + count, page.Body);
            Assert.DoesNotContain("nameTextBox", page.Body);
            Assert.Matches("name=\"" + Regex.Escape(Footer) + "\"[^>]*disabled", page.Body);
        }

        // ---- Users: list, edit (e-mail, not approved) ----

        [Fact]
        public void UserIsListedAndEditedFromTheUsersPage()
        {
            string[] user = site.Host.Run(NewHostUser).Split('|');
            string email = user[0] + "@changed.example";
            var edited = Licensed(() =>
            {
                var list = AsAdmin("Admin/User.aspx");
                Assert.True(list.Status == 200, list.Body);
                Assert.Contains(user[0], list.Body);
                var edit = AsAdmin("Admin/User.aspx", Host.PostBack(list.Body, RowCommand(list.Body, user[0], "EditButton")));
                Assert.True(edit.Status == 200, edit.Body);
                return AsAdmin("Admin/User.aspx", Host.PostBack(edit.Body, RowCommand(edit.Body, "EmailTextBox", "UpdateButton"),
                    Field(edit.Body, "EmailTextBox") + "=" + Uri.EscapeDataString(email) + "&" + Field(edit.Body, "NotApprovedCheckbox") + "=on"));
            });

            Assert.True(edited.Status == 200, edited.Body);
            Assert.Equal(email + "|True", UserState(user[1]));
        }

        // ---- Roles: list, delete ----

        [Fact]
        public void RoleIsListedAndDeletedFromTheRolesPage()
        {
            string role = site.Host.Run(NewHostRole);
            var deleted = Licensed(() =>
            {
                var list = AsAdmin("Admin/roles.aspx");
                Assert.True(list.Status == 200, list.Body);
                Assert.Contains(role, list.Body);
                string button = Regex.Match(list.Body, "<tr[^>]*>(?:(?!</tr>).)*?" + role + "(?:(?!</tr>).)*?name=\"([^\"]*btnDelete)\"", RegexOptions.Singleline).Groups[1].Value;
                return AsAdmin("Admin/roles.aspx", Host.PostBack(list.Body, "", Uri.EscapeDataString(button + ".x") + "=1&" + Uri.EscapeDataString(button + ".y") + "=1"));
            });

            Assert.True(deleted.Status == 200, deleted.Body);
            Assert.DoesNotContain(role, deleted.Body);
            Assert.Equal(0L, Scalar("SELECT count(*) FROM dbo.\"aspnet_Roles\" WHERE \"RoleName\" = @value", role));
        }

        static object Scalar(string sql, string value)
        {
            using (var connection = new NpgsqlConnection("Host=127.0.0.1;Port=5432;Database=skyline;Username=skyline;Password=skyline"))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("value", value);
                return command.ExecuteScalar();
            }
        }

        // ---- Quote requests: the host portal's orders awaiting a quote ----

        [Fact]
        public void QuoteRequestIsListedWithItsCreateQuoteLink()
        {
            string order = site.Host.Run(NewQuoteRequest);
            var page = Licensed(() => AsAdmin("Admin/QuoteRequests.aspx"));

            Assert.True(page.Status == 200, page.Body);
            Assert.Matches("(?s)<tr[^>]*>(?:(?!</tr>).)*" + order.Split('|')[0] + "(?:(?!</tr>).)*createQuoteLink", page.Body);
            Assert.DoesNotContain(order.Split('|')[1], page.Body);
        }

        /// <summary>An order of the host portal awaiting a quote and one still pending confirmation: "awaiting|pending".</summary>
        static string NewQuoteRequest()
        {
            using (var context = new SkylineEntities())
            {
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                string[] ids = { "Q" + Guid.NewGuid().ToString("N").Substring(0, 10), "P" + Guid.NewGuid().ToString("N").Substring(0, 10) };
                foreach (var id in ids)
                    context.Orders.Add(new Order { OrderId = Guid.NewGuid(), PortalId = host, ShortOrderId = id, OrderDate = DateTime.Now, AwaitingQuote = true, PendingConfirmation = id[0] == 'P', UserId = Guid.NewGuid() });
                context.SaveChanges();
                return ids[0] + "|" + ids[1];
            }
        }

        /// <summary>A role of its own in the host portal's application.</summary>
        static string NewHostRole()
        {
            string role = "r" + Guid.NewGuid().ToString("N").Substring(0, 12);
            System.Web.HttpContext.Current.Items["ApplicationName"] = "skyline:host";
            System.Web.Security.Roles.CreateRole(role);
            return role;
        }

        /// <summary>A user of the host portal, as registration makes one: "name|id".</summary>
        static string NewHostUser()
        {
            string name = "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Guid userId = Guid.NewGuid();
            System.Web.HttpContext.Current.Items["ApplicationName"] = "skyline:host";
            System.Web.Security.MembershipCreateStatus status;
            System.Web.Security.Membership.CreateUser(name, "secret-" + name, name + "@example.com", null, null, true, userId, out status);
            Assert.Equal(System.Web.Security.MembershipCreateStatus.Success, status);
            Zalrivex.Skyline.BusinessLayer.UserManager.SetupNewUser(name, userId, "Host");
            return name + "|" + userId;
        }

        /// <summary>The membership e-mail and the Inactive flag of a user: "email|inactive".</summary>
        static string UserState(string userId)
        {
            using (var connection = new NpgsqlConnection("Host=127.0.0.1;Port=5432;Database=skyline;Username=skyline;Password=skyline"))
            using (var command = new NpgsqlCommand("SELECT m.\"Email\" || '|' || CASE WHEN u.\"Inactive\" THEN 'True' ELSE 'False' END FROM \"User\" u JOIN dbo.\"aspnet_Membership\" m ON m.\"UserId\" = u.\"UserId\" WHERE u.\"UserId\" = @id", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("id", new Guid(userId));
                return (string)command.ExecuteScalar();
            }
        }

        /// <summary>The postback target of a command link in the grid row that contains <paramref name="text"/>.</summary>
        static string RowCommand(string html, string text, string command)
        {
            var row = Regex.Matches(html, "<tr[^>]*>((?!<tr).)*?</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(text)).Value;
            return Regex.Match(row, "__doPostBack\\(&#39;([^&]*" + command + ")&#39;|__doPostBack\\('([^']*" + command + ")'").Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
        }

        static string Field(string html, string id) => Uri.EscapeDataString(Regex.Match(html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value);

        /// <summary>The settings every signed-in page of the host portal reads (its menu tabs read the pricing mode).</summary>
        static void HostPortalSettings()
        {
            using (var context = new SkylineEntities())
            {
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                foreach (var setting in new[] { new[] { "Pricing.Mode", "Off" }, new[] { "Portal.Timezone", "Europe/London" } })
                    if (!context.Configurations.Any(c => c.PortalId == host && c.Key == setting[0]))
                        context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = host, Key = setting[0], Value = setting[1] });
                context.SaveChanges();
                Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetGlobalConfigs(context);
            }
        }

        int PortalCount() => site.Host.Run(PortalCountInSite);

        static int PortalCountInSite()
        {
            using (var context = new SkylineEntities()) return context.Portals.Count();
        }

        /// <summary>The url of the named portal's website (straight from the database).</summary>
        static string WebsiteOf(string portalName)
        {
            using (var connection = new NpgsqlConnection("Host=127.0.0.1;Port=5432;Database=skyline;Username=skyline;Password=skyline"))
            using (var command = new NpgsqlCommand("SELECT w.\"Url\" FROM \"Website\" w JOIN \"Portal\" p ON p.\"PortalId\" = w.\"PortalId\" WHERE p.\"PortalName\" = @name", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("name", portalName);
                return (string)command.ExecuteScalar();
            }
        }
    }
}
