/*
 * Checks where the site sends requests before any portal or licence is set up. An unknown host
 * name is redirected to the no-portal page, whose reload button returns to the start page. The
 * default host goes through the login page to the licence page. There, a multipart upload of a
 * wrongly named file is refused by its file name.
 */
using System.Linq;
using System.Web;
using Skyline.TestHost;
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
            // The no-portal page names the host it could not match.
            Assert.Contains("no-such-portal.example", page.Body);

            // UxButtonRelaod=Reload posts that button's click along with the hidden postback
            // fields taken from the page.
            var reload = site.Host.Post("NoPortal.aspx", Skyline.TestHost.Host.PostBack(page.Body, "", "UxButtonRelaod=Reload"), "no-such-portal.example");
            Assert.Equal(302, reload.Status);
            Assert.Equal("/Default.aspx", reload.Location); // which sends this host back here, as above
        }

        [Fact]
        public void UnlicensedSiteLandsOnLicencePage()
        {
            var r = site.Host.Get("Default.aspx");
            Assert.Contains("/Login.aspx", r.Location);
            r = site.Host.Get("Login.aspx");
            Assert.Equal(302, r.Status);
            Assert.Contains("/Licensing/License.aspx", r.Location);

            var page = site.Host.Get("Licensing/License.aspx");
            Assert.Equal(200, page.Status);
            Assert.Contains("tbSerial", page.Body);

            // the licence file is uploaded through the page, which takes only skyline.lic
            string upload = System.Text.RegularExpressions.Regex.Match(page.Body, "name=\"([^\"]*\\$Upload)\"").Groups[1].Value;
            // Each url-encoded name=value pair from the page's postback fields becomes a form-data
            // part with its name and value decoded. A file part named licence.txt is added
            // alongside them.
            var parts = Host.PostBack(page.Body, null).Split('&').Select(f => f.Split('=')).Select(f => "name=\"" + HttpUtility.UrlDecode(f[0]) + "\"\r\n\r\n" + HttpUtility.UrlDecode(f[1]))
                .Concat(new[] { "name=\"" + upload + "\"; filename=\"licence.txt\"\r\n\r\nnot a licence" });
            // The parts are joined with the boundary b and closed with --b--. The refusal message
            // shows the page rejects the file by name before its content matters.
            var refused = site.Host.Send("POST", "Licensing/License.aspx", "", "localhost", "--b\r\nContent-Disposition: form-data; " + string.Join("\r\n--b\r\nContent-Disposition: form-data; ", parts) + "\r\n--b--\r\n", null, "multipart/form-data; boundary=b", null);
            Assert.Contains("The Skyline license file name is not correct", refused.Body);
        }
    }
}
