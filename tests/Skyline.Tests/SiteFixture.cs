/*
 * Supplies one host, built over the site folder, that xUnit shares across every test class in the
 * "site" collection, so the site starts once for all of them.
 */
using System;
using System.IO;
using Skyline.TestHost;
using Xunit;

namespace Skyline.Tests
{
    /// <summary>One in-process host over web/ for all site tests.</summary>
    public class SiteFixture
    {
        public static readonly string WebDir = FindWebDir();
        public Host Host { get; } = Host.Create(WebDir);

        static string FindWebDir()
        {
            // Walks up from the test binaries' folder until a folder holds web/Web.config. Running
            // out of parents leaves dir null, and the next line then throws
            // DirectoryNotFoundException.
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "web", "Web.config"))) dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir ?? throw new DirectoryNotFoundException("web/"), "web");
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }
}
