using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Compilation;
using Xunit;

namespace Skyline.Tests
{
    /// <summary>The user controls of 025, 047 and 056, as the pages place them.</summary>
    [Collection("site")]
    public class ControlTests
    {
        readonly SiteFixture site;
        public ControlTests(SiteFixture site) { this.site = site; }

        /// <summary>Every control's markup compiles against its code-behind (a page that places it fails otherwise).</summary>
        [Fact]
        public void EveryControlMarkupCompiles() => site.Host.Run(EveryControlMarkupCompilesInSite);

        static void EveryControlMarkupCompilesInSite()
        {
            string root = HttpRuntime.AppDomainAppPath;
            var failures = Directory.GetFiles(Path.Combine(root, "WebControls"), "*.ascx")
                .Concat(Directory.GetFiles(Path.Combine(root, "Admin", "PaymentProviderControls"), "*.ascx"))
                .Select(f => "~/" + f.Substring(root.Length).TrimStart('/').Replace('\\', '/'))
                .Select(path =>
                {
                    try { BuildManager.GetCompiledType(path); return null; }
                    catch (Exception e) { return path + ": " + e.Message; }
                })
                .Where(f => f != null)
                .ToList();
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        }
    }
}
