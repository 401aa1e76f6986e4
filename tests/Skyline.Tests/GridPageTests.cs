/*
 * Seeds a uniquely named row into the XPath configuration file, then drives the admin page through
 * list, Edit and Update postbacks. It checks both the file on disk and the page shown after the
 * update. The finally block restores the saved text, or deletes the file when none existed, and
 * removes the folder if the test created it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Skyline.TestHost;
using System.Web;
using System.Xml;
using Xunit;

namespace Skyline.Tests
{
    /// <summary>The XPath settings page: its RadGrid lists ~/configs/xpaths.xml and edits a row in place.</summary>
    [Collection("site")]
    public class GridPageTests : SiteTestBase
    {
        public GridPageTests(SiteFixture site) : base(site) { }

        [Fact]
        public void XPathGridListsTheFileAndItsUpdateCommandSavesTheRow()
        {
            string file = Path.Combine(SiteFixture.WebDir, "configs", "xpaths.xml");
            string name = "GridTest" + Guid.NewGuid().ToString("N");
            // null here records that no file existed, which picks the cleanup branch later.
            string original = File.Exists(file) ? File.ReadAllText(file) : null;
            bool newFolder = !Directory.Exists(Path.GetDirectoryName(file));
            var document = new XmlDocument();
            // With no file, a bare configuration root is started so the page has a document to
            // list.
            document.LoadXml(original ?? "<configuration/>");
            var row = document.CreateElement("xpath");
            row.SetAttribute("name", name);
            row.SetAttribute("value", "/JDF/Old");
            // Prepending puts the new row ahead of any existing rows.
            document.DocumentElement.PrependChild(row);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            document.Save(file);
            try
            {
                var list = Licensed(() => AsAdmin("Admin/xPaths.aspx"));
                Assert.Equal(200, list.Status);
                Assert.Contains(name, list.Body);
                Assert.Contains("/JDF/Old", list.Body);

                // The row's Edit command (ItemCommand) opens its editor; Update raises the page's UpdateCommand.
                var edit = Licensed(() => AsAdmin("Admin/xPaths.aspx", Host.PostBack(list.Body, RowCommand(list.Body, name, "\\$EditButton"))));
                Assert.Equal(200, edit.Status);
                // The row editor's value textbox is the field whose name ends in TB_value.
                string editor = Regex.Match(edit.Body, "name=\"([^\"]*TB_value)\"").Groups[1].Value;
                Assert.NotEmpty(editor);

                // The new value is URL-encoded because it contains slashes.
                var update = Licensed(() => AsAdmin("Admin/xPaths.aspx", Host.PostBack(edit.Body, Target(edit.Body, "\\$UpdateButton"), editor + "=" + HttpUtility.UrlEncode("/JDF/New"))));
                Assert.Equal(200, update.Status);

                var saved = new XmlDocument();
                saved.Load(file);
                // Loads the file again from disk, which proves the update was saved and not only
                // shown.
                Assert.Equal("/JDF/New", ((XmlElement)saved.SelectSingleNode("/configuration/xpath[@name='" + name + "']")).GetAttribute("value"));
                Assert.Contains("/JDF/New", update.Body);
            }
            finally
            {
                // Puts the file back exactly as it was, or removes it when the test created it.
                if (original == null) File.Delete(file);
                else File.WriteAllText(file, original);
                if (newFolder) Directory.Delete(Path.GetDirectoryName(file));
            }
        }
    }
}
