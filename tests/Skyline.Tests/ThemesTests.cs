using System;
using System.IO;
using System.Text.RegularExpressions;
using Skyline.TestHost;
using Xunit;

namespace Skyline.Tests
{
    /// <summary>The theme packages page (013 Admin_Themes): cloning a theme folder of ~/App_Themes, driven as the host administrator.</summary>
    [Collection("site")]
    public class ThemesTests
    {
        const string Global = "Zalrivex.Skyline.Web.Pages.Global";
        readonly SiteFixture site;
        public ThemesTests(SiteFixture site) { this.site = site; }

        Response AsAdmin(string form = null)
        {
            string admin = site.Host.SignIn("admin");
            site.Host.SetStatic(Global, "isLicensed", true);
            try { return site.Host.Send(form == null ? "GET" : "POST", "Admin/Themes.aspx", "", "localhost", form, admin); }
            finally { site.Host.SetStatic(Global, "isLicensed", false); }
        }

        static string Field(string html, string id) => Uri.EscapeDataString(Regex.Match(html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value);

        /// <summary>The postback of the clone button: clone <paramref name="source"/> as <paramref name="name"/>.</summary>
        static string Clone(string html, string source, string name) => Host.PostBack(html, "", Field(html, "ThemesDropDown") + "=" + source
            + "&" + Field(html, "NewThemeNameTextbox") + "=" + name + "&" + Field(html, "CloneButton") + "=Clone");

        string Themes() => Path.Combine(site.Host.Run<string>(SiteRoot), "App_Themes");
        static string SiteRoot() => System.Web.Hosting.HostingEnvironment.MapPath("~/");

        static string NewTheme(string themes)
        {
            string theme = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Directory.CreateDirectory(Path.Combine(themes, theme, "images"));
            File.WriteAllText(Path.Combine(themes, theme, "Default.css"), "body {}");
            File.WriteAllText(Path.Combine(themes, theme, "images", "logo.txt"), "logo");
            return theme;
        }

        [Fact]
        public void CloneCopiesTheThemeFolderUnderANewName()
        {
            string themes = Themes();
            string source = NewTheme(themes);
            string clone = "C" + Guid.NewGuid().ToString("N").Substring(0, 10);
            try
            {
                var page = AsAdmin();
                Assert.True(page.Status == 200, page.Body);
                Assert.Contains(source, page.Body);

                var cloned = AsAdmin(Clone(page.Body, source, clone));

                Assert.True(cloned.Status == 200, cloned.Body);
                Assert.Equal("body {}", File.ReadAllText(Path.Combine(themes, clone, "Default.css")));
                Assert.Equal("logo", File.ReadAllText(Path.Combine(themes, clone, "images", "logo.txt")));
            }
            finally
            {
                Directory.Delete(Path.Combine(themes, source), true);
                if (Directory.Exists(Path.Combine(themes, clone))) Directory.Delete(Path.Combine(themes, clone), true);
            }
        }
    }
}
