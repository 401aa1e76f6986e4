using Xunit;

namespace Skyline.Tests
{
    [Collection("site")]
    public class StartTests
    {
        readonly SiteFixture site;
        public StartTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void UnknownHostLandsOnNoPortal()
        {
            var r = site.Host.Get("Default.aspx", host: "no-such-portal.example");
            Assert.Equal(302, r.Status);
            Assert.Contains("/NoPortal.aspx", r.Location);

            var page = site.Host.Get("NoPortal.aspx", host: "no-such-portal.example");
            Assert.Equal(200, page.Status);
            Assert.Contains("no-such-portal.example", page.Body);

            var reload = site.Host.Post("NoPortal.aspx", Skyline.TestHost.Host.PostBack(page.Body, "", "UxButtonRelaod=Reload"), "no-such-portal.example");
            Assert.Equal(302, reload.Status);
            Assert.Equal("/Default.aspx", reload.Location); // which sends this host back here, as above
        }

        [Fact]
        public void UnlicensedSiteLandsOnLicencePage()
        {
            var r = site.Host.Get("Default.aspx");
            Assert.Equal(302, r.Status);
            Assert.Contains("/Licensing/License.aspx", r.Location);

            var page = site.Host.Get("Licensing/License.aspx");
            Assert.Equal(200, page.Status);
            Assert.Contains("tbSerial", page.Body);
        }
    }
}
