/*
 * Creates a throwaway theme folder with a stylesheet and a file in an images subfolder. It then
 * asks the admin page to clone that theme under a new name and compares the copied files with the
 * originals. Both folders are deleted afterwards, the clone only if it was made.
 */
using System;
using System.IO;
using Skyline.TestHost;
using Xunit;

namespace Skyline.Tests
{
    /// <summary>The theme packages page (013 Admin_Themes): cloning a theme folder of ~/App_Themes, driven as the host administrator.</summary>
    [Collection("site")]
    public class ThemesTests : SiteTestBase
    {
        public ThemesTests(SiteFixture site) : base(site) { }

        static string NewTheme(string themes)
        {
            // A T plus ten hex characters keeps the name clear of real themes; the nested images
            // file checks that subfolders are copied too.
            string theme = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Directory.CreateDirectory(Path.Combine(themes, theme, "images"));
            File.WriteAllText(Path.Combine(themes, theme, "Default.css"), "body {}");
            File.WriteAllText(Path.Combine(themes, theme, "images", "logo.txt"), "logo");
            return theme;
        }

        [Fact]
        public void CloneCopiesTheThemeFolderUnderANewName()
        {
            string themes = Path.Combine(SiteDir(), "App_Themes");
            string source = NewTheme(themes);
            string clone = "C" + Guid.NewGuid().ToString("N").Substring(0, 10);
            try
            {
                var page = Licensed(() => AsAdmin("Admin/Themes.aspx"));
                Assert.True(page.Status == 200, page.Body);
                // The new folder must already appear among the page's theme choices.
                Assert.Contains(source, page.Body);

                // Field reads each control's posted name from the page. The dropdown picks the
                // source, the textbox gives the new name, and posting the button as =Clone raises
                // the copy.
                var cloned = Licensed(() => AsAdmin("Admin/Themes.aspx", Host.PostBack(page.Body, "", Field(page.Body, "ThemesDropDown") + "=" + source
                    + "&" + Field(page.Body, "NewThemeNameTextbox") + "=" + clone + "&" + Field(page.Body, "CloneButton") + "=Clone")));

                Assert.True(cloned.Status == 200, cloned.Body);
                Assert.Equal("body {}", File.ReadAllText(Path.Combine(themes, clone, "Default.css")));
                Assert.Equal("logo", File.ReadAllText(Path.Combine(themes, clone, "images", "logo.txt")));
            }
            finally
            {
                Directory.Delete(Path.Combine(themes, source), true);
                // The clone folder exists only if the page got as far as copying.
                if (Directory.Exists(Path.Combine(themes, clone))) Directory.Delete(Path.Combine(themes, clone), true);
            }
        }
    }
}
