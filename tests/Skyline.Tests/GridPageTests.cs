using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Xml;
using Xunit;

namespace Skyline.Tests
{
    /// <summary>The XPath settings page: its RadGrid lists ~/configs/xpaths.xml and edits a row in place.</summary>
    [Collection("site")]
    public class GridPageTests
    {
        readonly SiteFixture site;
        public GridPageTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void XPathGridListsTheFileAndItsUpdateCommandSavesTheRow()
        {
            string file = Path.Combine(SiteFixture.WebDir, "configs", "xpaths.xml");
            string name = "GridTest" + Guid.NewGuid().ToString("N");
            string original = File.Exists(file) ? File.ReadAllText(file) : null;
            bool newFolder = !Directory.Exists(Path.GetDirectoryName(file));
            var document = new XmlDocument();
            document.LoadXml(original ?? "<configuration/>");
            var row = document.CreateElement("xpath");
            row.SetAttribute("name", name);
            row.SetAttribute("value", "/JDF/Old");
            document.DocumentElement.PrependChild(row);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            document.Save(file);
            string admin = site.Host.SignIn("admin");
            site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", true);
            try
            {
                var list = site.Host.Send("GET", "Admin/xPaths.aspx", "", "localhost", null, admin);
                Assert.Equal(200, list.Status);
                Assert.Contains(name, list.Body);
                Assert.Contains("/JDF/Old", list.Body);

                // The row's Edit command (ItemCommand) opens its editor; Update raises the page's UpdateCommand.
                var edit = site.Host.Post("Admin/xPaths.aspx", PostBack(list.Body, name, "EditButton", null), "localhost", admin);
                Assert.Equal(200, edit.Status);
                string editor = Regex.Match(edit.Body, "name=\"([^\"]*TB_value)\"").Groups[1].Value;
                Assert.NotEmpty(editor);

                var update = site.Host.Post("Admin/xPaths.aspx", PostBack(edit.Body, name, "UpdateButton", editor + "=" + HttpUtility.UrlEncode("/JDF/New")), "localhost", admin);
                Assert.Equal(200, update.Status);

                var saved = new XmlDocument();
                saved.Load(file);
                Assert.Equal("/JDF/New", ((XmlElement)saved.SelectSingleNode("/configuration/xpath[@name='" + name + "']")).GetAttribute("value"));
                Assert.Contains("/JDF/New", update.Body);
            }
            finally
            {
                site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", false);
                if (original == null) File.Delete(file);
                else File.WriteAllText(file, original);
                if (newFolder) Directory.Delete(Path.GetDirectoryName(file));
            }
        }

        /// <summary>The page's hidden fields, the postback target of the named link in the row of <paramref name="rowText"/>, and extra fields.</summary>
        static string PostBack(string html, string rowText, string link, string extra)
        {
            var fields = Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>").Cast<Match>()
                .Select(m => new { Name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value, Value = Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value })
                .Where(f => f.Name.StartsWith("__") && f.Name != "__EVENTTARGET" && f.Name != "__EVENTARGUMENT")
                .ToDictionary(f => f.Name, f => HttpUtility.HtmlDecode(f.Value));
            string rowHtml = html.Substring(html.IndexOf(rowText, StringComparison.Ordinal));
            rowHtml = rowHtml.Substring(0, rowHtml.IndexOf("</tr>", StringComparison.Ordinal));
            fields["__EVENTTARGET"] = Regex.Match(HttpUtility.HtmlDecode(rowHtml), "__doPostBack\\('([^']*\\$" + link + ")'").Groups[1].Value;
            fields["__EVENTARGUMENT"] = "";
            var form = string.Join("&", fields.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value)));
            return extra == null ? form : form + "&" + extra;
        }
    }
}
