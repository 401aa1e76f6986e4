using System;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.EntityFramework;

namespace Skyline.Tests
{
    /// <summary>The admin pages of 032, 022, 013, 015, 026, 027 and 031, driven as the signed-in host administrator.</summary>
    [Collection("site")]
    public class AdminBTests
    {
        const string Global = "Zalrivex.Skyline.Web.Pages.Global";
        readonly SiteFixture site;
        public AdminBTests(SiteFixture site) { this.site = site; }

        Response AsAdmin(string page, string query, string form = null)
        {
            string admin = site.Host.SignIn("admin");
            return form == null ? site.Host.Send("GET", page, query, "localhost", null, admin)
                : site.Host.Send("POST", page, query, "localhost", form, admin);
        }

        T Licensed<T>(Func<T> run)
        {
            site.Host.SetStatic(Global, "isLicensed", true);
            try { return run(); }
            finally { site.Host.SetStatic(Global, "isLicensed", false); }
        }

        [Fact]
        public void PortalTimezoneIsSavedForTheChosenPortal()
        {
            string portal = site.Host.Run(NewPortal);
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/PortalTimezone.aspx", "portalid=" + portal);
                Assert.True(page.Status == 200, page.Body);
                string button = Name(page.Body, "UxButtonSelect");
                return AsAdmin("Admin/PortalTimezone.aspx", "portalid=" + portal, Host.PostBack(page.Body, "",
                    Name(page.Body, "UxDropdownTimeZones") + "=Europe%2FParis&" + button + ".x=1&" + button + ".y=1"));
            });

            Assert.True(saved.Status == 302, saved.Body);
            Assert.Equal("Europe/Paris", Setting(portal, "Portal.Timezone"));
        }

        [Fact]
        public void DeliveryTemplateIsListedAndDeletedFromItsPage()
        {
            string[] made = site.Host.Run(NewPortalWithTemplate).Split('|');
            string portal = made[0], id = made[1], name = made[2];
            var deleted = Licensed(() =>
            {
                var page = AsAdmin("Admin/DeliveryTemplates.aspx", "portalid=" + portal);
                Assert.True(page.Status == 200, page.Body);
                Assert.Contains(name, page.Body);
                string target = Regex.Match(page.Body, "__doPostBack\\(&#39;([^&]*confirmButton)&#39;|__doPostBack\\('([^']*confirmButton)'").Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
                return AsAdmin("Admin/DeliveryTemplates.aspx", "portalid=" + portal, Host.PostBack(page.Body, target));
            });

            Assert.True(deleted.Status == 200, deleted.Body);
            Assert.DoesNotContain(name, deleted.Body);
            Assert.False(TemplateExists(id));
        }

        static string Name(string html, string id) => Uri.EscapeDataString(Regex.Match(html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value);

        /// <summary>A portal of its own (with its website and the settings its pages read), as the site's lists know it.</summary>
        static string NewPortal()
        {
            using (var context = new SkylineEntities())
            {
                var portal = new Portal { PortalId = Guid.NewGuid(), PortalName = "Adb" + Guid.NewGuid().ToString("N").Substring(0, 12), Culture = "en-GB", MembershipProviderName = "Database" };
                context.Portals.Add(portal);
                context.Websites.Add(new Website { WebsiteId = Guid.NewGuid(), PortalId = portal.PortalId, Url = portal.PortalName.ToLower() + ".test" });
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Portal.Timezone", Value = "Europe/London" });
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Pricing.Mode", Value = "Off" });
                context.SaveChanges();
                Zalrivex.Skyline.Web.Pages.Global.GlobalWebsites = context.Websites.ToList();
                Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetGlobalConfigs(context);
                return portal.PortalId.ToString();
            }
        }

        /// <summary>A new portal with a delivery template of its own: "portal|template|name".</summary>
        static string NewPortalWithTemplate()
        {
            string portal = NewPortal();
            string name = "Tpl" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Guid id = Zalrivex.Skyline.BusinessLayer.DeliveryTemplateManager.Add(name, name + " address", "<product name=\"" + name + "\" />", new Guid(portal));
            return portal + "|" + id + "|" + name;
        }

        static bool TemplateExists(string id) =>
            Scalar("SELECT COUNT(*) FROM \"DeliveryTemplate\" WHERE \"DeliveryTemplateId\" = @a", new Guid(id), null).ToString() != "0";

        static string Setting(string portal, string key) =>
            (string)Scalar("SELECT \"Value\" FROM \"Configuration\" WHERE \"PortalId\" = @a AND \"Key\" = @b", new Guid(portal), key);

        static object Scalar(string sql, Guid a, string b)
        {
            using (var connection = new NpgsqlConnection("Host=127.0.0.1;Port=5432;Database=skyline;Username=skyline;Password=skyline"))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("a", a);
                if (b != null) command.Parameters.AddWithValue("b", b);
                return command.ExecuteScalar();
            }
        }
    }
}
