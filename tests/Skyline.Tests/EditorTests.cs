/*
 * Drives the site's editing pages end to end: the publisher editor, its admin pages, the template
 * browser, the recolour preview, user forms and the delivery address page. Each test first builds
 * rows with an ...InSite method that runs inside the site's host through site.Host.Run, either
 * directly or through the serializable In class that carries up to two strings. It then signs a
 * user in, sends GET or postback requests with site.Host.Send wrapped in Licensed, and checks the
 * returned HTML, the database or files on disk. ChiliStandIn serves a second Host behind an
 * HttpListener on a free loopback port and keeps its data as XML files under the temp folder. The
 * single ChiliConfig row is shared by every publisher test, so the constructor snapshots it and
 * Dispose writes it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Xml.Linq;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using static Skyline.Tests.SiteRows;

namespace Skyline.Tests
{
    /// <summary>
    /// The document-editing pages: the Chili publisher pages (through the stand-in server, hosted in
    /// its own in-process host behind a local HTTP listener), the address and the user forms pages.
    /// </summary>
    [Collection("site")]
    public class EditorTests : IDisposable
    {
        /// <summary>
        /// Shared by every test class in the "site" collection, so rows made here persist for the
        /// other classes in that collection.
        /// </summary>
        readonly SiteFixture site;
        /// <summary>
        /// Snapshot of the ChiliConfig row as ChiliConfigInSite formats it; "" records that no row
        /// existed when the test began.
        /// </summary>
        readonly string chiliConfig;
        /// <summary>
        /// xUnit builds a new instance for each test, so the snapshot is taken before each test's
        /// body changes the row.
        /// </summary>
        public EditorTests(SiteFixture site) { this.site = site; chiliConfig = site.Host.Run(ChiliConfigInSite); }

        /// <summary>Puts the one ChiliConfig row, which the Chili tests point at their server, back as the test found it.</summary>
        public void Dispose() => site.Host.Run(new In(chiliConfig).RestoreChiliConfig);

        /// <summary>The ChiliConfig row's server settings, "url|environment|user|password|proxy" ("" when there is none).</summary>
        static string ChiliConfigInSite()
        {
            // A new context for each call, disposed when the block ends; nothing is cached between
            // calls.
            using (var context = new SkylineEntities())
            {
                // Only the first row is read; the Chili pages in these tests rely on a single row.
                var c = context.ChiliConfigs.FirstOrDefault();
                // string.Join renders a null UseProxy as "", and a bool as "True" or "False",
                // which RestoreChiliConfigInSite parses back; the password is field index 3.
                return c == null ? "" : string.Join("|", c.WsUrl, c.WsEnvironment, c.WsUser, c.WsPassword, c.UseProxy);
            }
        }

        /// <summary>
        /// Writes the snapshot from ChiliConfigInSite back; when the row is gone by now there is
        /// nothing to restore, so it returns without saving.
        /// </summary>
        internal static void RestoreChiliConfigInSite(string saved)
        {
            using (var context = new SkylineEntities())
            {
                var c = context.ChiliConfigs.FirstOrDefault();
                if (c == null) return;
                // For a non-empty snapshot this yields five parts in the order url, environment,
                // user, password, proxy.
                string[] v = saved.Split('|');
                // An empty snapshot means the row was created during the test (SignedUpUserInSite
                // adds one when none exists), so it is deleted; otherwise each field is written
                // back and "" restores a null UseProxy.
                if (saved == "") context.ChiliConfigs.Remove(c);
                else { c.WsUrl = v[0]; c.WsEnvironment = v[1]; c.WsUser = v[2]; c.WsPassword = v[3]; c.UseProxy = v[4] == "" ? (bool?)null : bool.Parse(v[4]); }
                context.SaveChanges();
                // Same pairing as in SignedUpUserInSite and WrongChiliPasswordInSite: each save of
                // the ChiliConfig row is followed by this call.
                Global.ClearSessionVariables();
            }
        }

        // ---- Chili publisher ----

        [Fact]
        public void ChiliEditorOpensAWorkingCopyOfTheTemplate()
        {
            // Start returns the one shared server; the new environment keeps this test's documents
            // apart from those of other tests.
            var chili = ChiliStandIn.Start();
            string environment = chili.NewEnvironment();
            // Writes an item file whose name attribute is "Greeting card" (the last "\" segment)
            // with two page elements, and returns its GUID.
            string templateId = chili.AddDocument(environment, "Cards\\Greeting card", 2);
            // SignedUpUser returns "host|userName"; index 0 is the portal's host, index 1 the user
            // to sign in as.
            string[] hostAndUser = site.Host.Run(new In(chili.Url, environment).SignedUpUser).Split('|');
            site.Host.Run(new In(hostAndUser[0], templateId).AssignWorkspace, hostAndUser[0]);

            // The name query value "Greeting" is what the copy's path is built from, as checked
            // below.
            var r = Licensed(() => site.Host.Send("GET", "ChiliEditor.aspx", "id=" + templateId + "&name=Greeting", hostAndUser[0], null, site.Host.SignIn(hostAndUser[1])));

            Assert.True(r.Status == 200, r.Body);
            // The editor link carries the opened document's 36-character GUID; an empty match
            // means no editor link was rendered at all.
            string copyId = Regex.Match(r.Body, "editor\\.ashx\\?doc=([0-9a-f-]{36})").Groups[1].Value;
            Assert.NotEqual("", copyId);
            // A different id proves the page opened a new copy rather than the template itself.
            Assert.NotEqual(templateId, copyId);
            // The ampersand appears HTML-encoded because the link sits in an attribute of the
            // rendered markup.
            Assert.Contains("&amp;enable3D=true", r.Body);
            // The copy's item file on the ChiliStandIn server records where it was saved, ending
            // in the name passed in the query string.
            Assert.Equal("orders\\skyline\\Greeting", (string)chili.Item(environment, copyId).Attribute("path"));
            // The site also keeps a ChiliTemp row keyed by the copy's id.
            Assert.True(site.Host.Run(new In(copyId).ChiliTempRecorded));
        }

        [Fact]
        public void EnvironmentsPageLinksAPortalMadeOnThePortalsPageAgainWithItsChiliTabs()
        {
            // The environment is only needed so the server settings and the portal link have a
            // real environment to point at.
            var chili = ChiliStandIn.Start();
            string environment = chili.NewEnvironment();
            site.Host.Run(new In(chili.Url, environment).SignedUpUser); // the server's settings
            // The portal is created through the portals page itself; the ".example" suffix turns
            // the returned value into the host the In lookups match on Websites.Url.
            string host = SiteTestBase.PortalFromThePortalsPage(site) + ".example";
            // The name is also prefixed so its row sorts first, and Link's regex finds the row by
            // this exact name.
            string portalName = site.Host.Run(new In(host).PortalName);

            string admin = site.Host.SignIn("admin");
            // Two postbacks per call: the portal row's EditButton puts the row into edit mode,
            // then UpdateButton saves the dropdown choice; the returned page is the starting point
            // of the next call, so its viewstate carries over.
            Response Link(Response page, string to)
            {
                // Singleline lets .*? cross lines, and the lazy match stops at the first
                // EditButton after the name, which is that row's button; quotes may come raw or as
                // &#39;.
                string edit = Regex.Match(page.Body, ">" + portalName + "<.*?__doPostBack\\((?:&#39;|')([^&']*EditButton)", RegexOptions.Singleline).Groups[1].Value;
                var form = site.Host.Send("POST", "Admin/Chili/Environments.aspx", "", "localhost", Host.PostBack(page.Body, edit), admin);
                // The dropdown's full rendered name, including its container prefixes, is needed
                // as the form key.
                string list = Regex.Match(form.Body, "name=\"([^\"]*EnvironmentDropDown)\"").Groups[1].Value;
                string update = Regex.Match(form.Body, "__doPostBack\\((?:&#39;|')([^&']*UpdateButton)").Groups[1].Value;
                // Both key and chosen value are escaped because the rendered name contains
                // characters such as "$".
                return site.Host.Send("POST", "Admin/Chili/Environments.aspx", "", "localhost", Host.PostBack(form.Body, update, Uri.EscapeDataString(list) + "=" + Uri.EscapeDataString(to)), admin);
            }
            // Order matters: unlink while never linked, link, unlink, link again, each step
            // starting from the page the previous one returned.
            var (none, r, unlinked, linked) = Licensed(() =>
            {
                var never = Link(site.Host.Send("GET", "Admin/Chili/Environments.aspx", "", "localhost", null, admin), "Not Linked");
                var page = Link(never, environment);
                var off = Link(page, "Not Linked");
                return (never, page, off, Link(off, environment));
            });

            // Not Linked on a portal that has no link leaves it unlinked
            Assert.True(none.Status == 200, none.Body);
            // The cell after the name holding only whitespace before the next tag shows no
            // environment is linked.
            Assert.Matches(portalName + "</td><td[^>]*>\\s*<", none.Body);
            Assert.True(r.Status == 200, r.Body);
            Assert.Matches(portalName + "</td><td[^>]*>\\s*" + environment, r.Body);
            Assert.True(unlinked.Status == 200, unlinked.Body);
            Assert.Matches(portalName + "</td><td[^>]*>\\s*<", unlinked.Body);
            Assert.True(linked.Status == 200, linked.Body);
            Assert.Matches(portalName + "</td><td[^>]*>\\s*" + environment, linked.Body);
            // A single environment after relinking; a leftover or duplicate ChiliPortal row would
            // show up joined with "|".
            Assert.Equal(environment, site.Host.Run(new In(host).Environment));
            // Ordinal order puts "en-GB" before "en-us" because 'G' (71) sorts before 'u' (117).
            Assert.Equal("en-GB|en-us", site.Host.Run(new In(host).ChiliTabs)); // one for each language of the portal
        }

        [Fact]
        public void EnvironmentsPageSaysWhenTheServerRefusesTheLogin()
        {
            var chili = ChiliStandIn.Start();
            string environment = chili.NewEnvironment();
            site.Host.Run(new In(chili.Url, environment).SignedUpUser);
            // Runs after SignedUpUser because WrongChiliPasswordInSite uses First and needs the
            // row to exist.
            site.Host.Run(WrongChiliPasswordInSite);

            var r = Licensed(() => site.Host.Send("GET", "Admin/Chili/Environments.aspx", "", "localhost", null, site.Host.SignIn("admin")));

            Assert.True(r.Status == 200, r.Body);
            // The message is matched exactly, including the two spaces before "Invalid".
            Assert.Contains("Unable to connect to the Chili Server. Please check the settings in Admin / Chili Server.  Invalid user name or password", r.Body);
            // No environments grid is rendered when the login fails.
            Assert.DoesNotContain("<table", r.Body);
        }

        [Fact]
        public void ServerDetailsPageKeepsThePasswordOutOfThePageAndSavesWithoutRetypingIt()
        {
            var chili = ChiliStandIn.Start();
            // The environment is created inline; the test only needs the stored settings and the
            // password SignedUpUserInSite writes.
            site.Host.Run(new In(chili.Url, chili.NewEnvironment()).SignedUpUser); // the server's settings, with its password
            string admin = site.Host.SignIn("admin");

            var (page, saved) = Licensed(() =>
            {
                var details = site.Host.Send("GET", "Admin/Chili/ServerDetails.aspx", "", "localhost", null, admin);
                // The Save button's rendered name, used below as the posted button key.
                string save = Regex.Match(details.Body, "name=\"([^\"]*UxButtonSave)\"").Groups[1].Value;
                // An empty event target with the button's name=value pair submits as a click of
                // Save; only the button pair is added to what Host.PostBack takes from the page.
                return (details, site.Host.Send("POST", "Admin/Chili/ServerDetails.aspx", "", "localhost", Host.PostBack(details.Body, "", Uri.EscapeDataString(save) + "=Save"), admin));
            });

            Assert.True(page.Status == 200, page.Body);
            // The stored password text must not appear anywhere in the rendered details page.
            Assert.DoesNotContain("secret", page.Body);
            // A successful save redirects to the admin home page.
            Assert.Equal("302 /Admin/Default.aspx", saved.Status + " " + saved.Location);
            // Field index 3 of the ChiliConfigInSite output is the password, which the save must
            // leave unchanged although it was never posted back.
            Assert.Equal("secret", site.Host.Run(ChiliConfigInSite).Split('|')[3]);
        }

        [Fact]
        public void FolderPageStoresTheServersFoldersForTheStorefront()
        {
            var chili = ChiliStandIn.Start();
            string environment = chili.NewEnvironment();
            // A nested document makes the server report a subfolder, Cards\Christmas, under Cards.
            chili.AddDocument(environment, "Cards\\Christmas\\Robin", 1);
            chili.AddDocument(environment, "Flyers\\A5", 1);
            string[] hostAndUser = site.Host.Run(new In(chili.Url, environment).SignedUpUser).Split('|');
            // The folder page is visited as the portal's own user, who is given the Administrator
            // role first.
            site.Host.Run(new In(hostAndUser[0], hostAndUser[1]).MakeAdministrator, hostAndUser[0]);

            var r = Licensed(() => site.Host.Send("GET", "Admin/Chili/Folder.aspx", "", hostAndUser[0], null, site.Host.SignIn(hostAndUser[1])));

            Assert.True(r.Status == 200, r.Body);
            // Rows come back sorted by path as "path/parent": "Cards" and "Flyers" have no parent
            // ("-"), and "Cards\Christmas" has parent "Cards".
            Assert.Equal("Cards/-|Cards\\Christmas/Cards|Flyers/-", site.Host.Run(new In(environment).Folders));
            Assert.Contains("Christmas", r.Body);
        }

        [Fact]
        public void TemplateBrowserOpensAFolderWithThePortalsTemplates()
        {
            var chili = ChiliStandIn.Start();
            string environment = chili.NewEnvironment();
            string robin = chili.AddDocument(environment, "Cards\\Robin", 1);
            string holly = chili.AddDocument(environment, "Cards\\Holly", 1);
            chili.AddDocument(environment, "Flyers\\A5", 1);
            string[] hostAndUser = site.Host.Run(new In(chili.Url, environment).SignedUpUser).Split('|');
            // Only Robin becomes a product of the portal; Holly exists on the server but is not
            // assigned, and the Flyers document is just another folder's content.
            site.Host.Run(new In(hostAndUser[0], robin).ShowFoldersAndAssign);
            string cookie = site.Host.SignIn(hostAndUser[1]);

            var opened = Licensed(() =>
            {
                var page = site.Host.Send("GET", "Chili.aspx", "", hostAndUser[0], null, cookie);
                Assert.True(page.Status == 200, page.Body);
                // Before a folder is opened no document editor link is shown.
                Assert.DoesNotContain("ChiliEditor.aspx", page.Body);
                // The inner match isolates the anchor whose title is Cards; the outer one pulls
                // that anchor's ItemLink postback target.
                string cards = Regex.Match(Regex.Match(page.Body, "<a[^>]*title=\"Cards\"[^>]*>").Value, "__doPostBack\\((?:&#39;|')([^'&]*ItemLink)").Groups[1].Value;
                Assert.NotEqual("", cards);
                // The postback must reuse the session the GET started, so its ASP.NET_SessionId
                // cookie is appended to the sign-in cookie; the match stops at ";" or a line
                // break.
                string session = cookie + "; " + Regex.Match(page.Headers["Set-Cookie"], "ASP.NET_SessionId=[^;\\n]*").Value;
                return site.Host.Send("POST", "Chili.aspx", "", hostAndUser[0], Host.PostBack(page.Body, cards), session);
            });

            Assert.True(opened.Status == 200, opened.Body);
            // The assigned template appears as an editor link carrying its id and name, with the
            // ampersand HTML-encoded.
            Assert.Contains("/ChiliEditor.aspx?id=" + robin + "&amp;name=Robin", opened.Body);
            // Holly's id must not appear, since it is not one of the portal's products.
            Assert.DoesNotContain(holly, opened.Body);
            // The preview source points under the environment's download.aspx with Robin's id;
            // HtmlDecode turns "&amp;" back into "&" before the URL is fetched.
            string image = HttpUtility.HtmlDecode(Regex.Match(opened.Body, "src=\"([^\"]*/" + environment + "/download\\.aspx[^\"]*id=" + robin + "[^\"]*)\"").Groups[1].Value);
            // The fetched preview text names the document, its size and page.
            Assert.Contains("Robin (medium, page 1)", new WebClient().DownloadString(image));
        }

        [Fact]
        public void AdminChiliPageShowsEachClickedDocumentWithItsPreviewImage()
        {
            var chili = ChiliStandIn.Start();
            string environment = chili.NewEnvironment();
            chili.AddDocument(environment, "Cards\\Robin", 1);
            chili.AddDocument(environment, "Cards\\Holly", 2);
            site.Host.Run(new In(chili.Url, environment).SignedUpUser);
            string admin = site.Host.SignIn("admin");

            // Clicks a tree node by its visible text: the match captures the tree's postback
            // target and the node's event argument, which is posted as __EVENTARGUMENT.
            Response Click(Response page, string name)
            {
                var link = Regex.Match(page.Body, "__doPostBack\\((?:&#39;|')([^'&]*tree)(?:&#39;|'),(?:&#39;|')([^'&]*)(?:&#39;|')\\)[^>]*>" + name + "<");
                // On failure the whole page is shown, which makes a renamed or missing node easy
                // to see.
                Assert.True(link.Success, page.Body);
                return site.Host.Send("POST", "Admin/Chili.aspx", "", "localhost", Host.PostBack(page.Body, link.Groups[1].Value, "__EVENTARGUMENT=" + Uri.EscapeDataString(link.Groups[2].Value)), admin);
            }
            // Holly is clicked on the page Robin's click returned, so the second postback carries
            // the first one's state.
            var (robin, holly) = Licensed(() =>
            {
                var home = site.Host.Send("GET", "Admin/Default.aspx", "", "localhost", null, admin);
                // The admin home page must link to the Chili page.
                Assert.Contains("href=\"Chili.aspx\"", home.Body);
                var page = site.Host.Send("GET", "Admin/Chili.aspx", "", "localhost", null, admin);
                Assert.True(page.Status == 200, page.Body);
                var first = Click(page, "Robin");
                return (first, Click(first, "Holly"));
            });

            Assert.True(robin.Status == 200, robin.Body);
            // After a click the node's name is followed by the preview image served from
            // ChiliPreview.aspx.
            Assert.Matches(">Robin</span>\\s*<img[^>]*src=\"ChiliPreview\\.aspx\"", robin.Body);
            Assert.True(holly.Status == 200, holly.Body);
            Assert.Matches(">Holly</span>\\s*<img[^>]*src=\"ChiliPreview\\.aspx\"", holly.Body);
        }

        /// <summary>The portal's environment shows its top folders Cards and Flyers, and the document is one of its products.</summary>
        internal static void ShowFoldersAndAssignInSite(string host, string documentId)
        {
            using (var context = new SkylineEntities())
            {
                // Single throws when the host matches no website or more than one.
                Guid portalId = context.Websites.Single(w => w.Url == host).PortalId;
                // The portal must already be linked to exactly one environment, as
                // SignedUpUserInSite does.
                string environment = context.ChiliPortals.Single(p => p.PortalId == portalId).Environment;
                foreach (string folder in new[] { "Cards", "Flyers" })
                    context.ChiliFolders.Add(new ChiliFolder { ChiliFolderId = Guid.NewGuid(), Environment = environment, FolderName = folder, Path = folder, Title = folder, Selected = true });
                // ProductId is a fresh GUID; only the document and portal tie this product row to
                // the test.
                context.ChiliProducts.Add(new ChiliProduct { ChiliProductId = Guid.NewGuid(), PortalId = portalId, DocumentId = new Guid(documentId), ProductId = Guid.NewGuid() });
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Points the site's one ChiliConfig row at the given server and environment, creates a
        /// portal linked to that environment and a user on it, and returns "host|userName".
        /// </summary>
        internal static string SignedUpUserInSite(string chiliUrl, string environment)
        {
            using (var context = new SkylineEntities())
            {
                var config = context.ChiliConfigs.FirstOrDefault();
                // When no row exists one is created; the constructor's snapshot is then "" and
                // Dispose deletes this row again.
                if (config == null)
                    context.ChiliConfigs.Add(config = new ChiliConfig { ChiliConfigId = Guid.NewGuid() });
                config.WsUrl = chiliUrl;
                config.WsEnvironment = environment;
                // These credentials match the user file NewEnvironment writes for every
                // environment.
                config.WsUser = "skyline";
                config.WsPassword = "secret";
                config.UseProxy = false;
                var website = NewPortal(context);
                context.ChiliPortals.Add(new ChiliPortal { ChiliPortalId = Guid.NewGuid(), PortalId = website.PortalId, Environment = environment });
                context.SaveChanges();
                Global.ClearSessionVariables();
                // The row changes are saved before NewUser runs, so the user is created against a
                // saved portal.
                return website.Url + "|" + NewUser(context, website, out _);
            }
        }

        static void WrongChiliPasswordInSite()
        {
            using (var context = new SkylineEntities())
            {
                // First throws when no ChiliConfig row exists, so a server must have been set up
                // beforehand.
                context.ChiliConfigs.First().WsPassword = "wrong";
                context.SaveChanges();
                Global.ClearSessionVariables();
            }
        }

        internal static void AssignWorkspaceInSite(string host, string documentId)
        {
            using (var context = new SkylineEntities())
            {
                Guid portalId = context.Websites.Single(w => w.Url == host).PortalId;
                // The workspace is tied to the template and the portal with a fresh GUID and the
                // value "Simple".
                ChiliHelper.AddWorkspaceToDocument(context, new Guid(documentId), Guid.NewGuid(), "Simple", portalId);
            }
        }

        internal static bool ChiliTempRecordedInSite(string copyId)
        {
            using (var context = new SkylineEntities())
            {
                // Parsed outside the query, so the query compares against a value instead of a
                // constructor call it would have to translate; a malformed id throws here.
                Guid id = new Guid(copyId);
                return context.ChiliTemps.Any(t => t.ChiliTempId == id);
            }
        }

        /// <summary>The portal's name, made to sort first, so that portals others add meanwhile don't move its row in a grid of all portals.</summary>
        internal static string PortalNameInSite(string host)
        {
            using (var context = new SkylineEntities())
            {
                Guid portalId = context.Websites.Single(w => w.Url == host).PortalId;
                var portal = context.Portals.Single(p => p.PortalId == portalId);
                // Each call adds another leading "0": a name N becomes "0N".
                portal.PortalName = "0" + portal.PortalName;
                context.SaveChanges();
                return portal.PortalName;
            }
        }

        /// <summary>The environments the portal is linked to, joined by "|".</summary>
        internal static string EnvironmentInSite(string host)
        {
            using (var context = new SkylineEntities())
            {
                Guid portalId = context.Websites.Single(w => w.Url == host).PortalId;
                // Materialised with ToList before joining, so the join runs in memory.
                return string.Join("|", context.ChiliPortals.Where(p => p.PortalId == portalId).Select(p => p.Environment).ToList());
            }
        }

        /// <summary>The languages of the portal's Chili tabs, joined by "|".</summary>
        internal static string ChiliTabsInSite(string host)
        {
            using (var context = new SkylineEntities())
            {
                Guid portalId = context.Websites.Single(w => w.Url == host).PortalId;
                // Sorted after ToList, in memory and ordinal, so the joined order is stable across
                // database collations.
                return string.Join("|", context.Tabs.Where(t => t.PortalId == portalId && t.Name == "Chili").Select(t => t.Language).ToList().OrderBy(l => l, StringComparer.Ordinal));
            }
        }

        internal static void MakeAdministratorInSite(string host, string userName)
        {
            // The membership application name is "skyline:" plus the host without ".test", e.g.
            // "p1.test" gives "skyline:p1"; UserWithAddressInSite builds the same string for
            // UserManager.Update.
            HttpContext.Current.Items["ApplicationName"] = "skyline:" + host.Replace(".test", "");
            // The role is created only on first use and reused by later tests.
            if (!Roles.RoleExists("Administrator"))
                Roles.CreateRole("Administrator");
            Roles.AddUserToRole(userName, "Administrator");
        }

        /// <summary>The environment's folders as "path/parent path" ("-" for none), by path.</summary>
        internal static string FoldersInSite(string environment)
        {
            using (var context = new SkylineEntities())
            {
                // ToList first, then sorting and formatting in memory; a null ParentFolderName is
                // written as "-".
                return string.Join("|", context.ChiliFolders.Where(f => f.Environment == environment).ToList()
                    .OrderBy(f => f.Path).Select(f => f.Path + "/" + (f.ParentFolderName ?? "-")));
            }
        }

        // ---- recolour preview (Recolour.aspx) ----

        [Fact]
        public void PickedColourReplacesTheWhiteOfThePage()
        {
            // The setup returns "host|user|documentId|documentsDirectory".
            string[] hostUserDocument = site.Host.Run(UserWithDocumentInSite).Split('|');
            string cookie = site.Host.SignIn(hostUserDocument[1]);

            // The first load shows the unrecoloured preview of page 1.
            var page = Licensed(() => site.Host.Send("GET", "Recolour.aspx", "DocId=" + hostUserDocument[2], hostUserDocument[0], null, cookie));
            Assert.True(page.Status == 200, page.Body);
            Assert.Contains("/Documents/" + hostUserDocument[2] + "/Temp/Preview/00001.jpg", page.Body);
            // The picker's postback target plus its posted value "%23FF0000", the URL-encoded
            // "#FF0000", select red.
            string picker = Regex.Match(page.Body, "<select[^>]*name=\"([^\"]*UxColourPicker)\"").Groups[1].Value;
            var r = Licensed(() => site.Host.Send("POST", "Recolour.aspx", "DocId=" + hostUserDocument[2], hostUserDocument[0],
                Host.PostBack(page.Body, picker, HttpUtility.UrlEncode(picker) + "=%23FF0000"), cookie));

            Assert.True(r.Status == 200, r.Body);
            Assert.Contains("/Documents/" + hostUserDocument[2] + "/Temp/Colour/00001.jpg", r.Body);
            // The generated image is served back through the site as a JPEG.
            Assert.Equal("image/jpeg", Licensed(() => site.Host.Send("GET", "Documents/" + hostUserDocument[2] + "/Temp/Colour/00001.jpg", "", hostUserDocument[0], null, cookie)).Headers["Content-Type"]);
            // The file is read straight from the documents directory on disk rather than through
            // the site.
            using (var image = new System.Drawing.Bitmap(Path.Combine(hostUserDocument[3], hostUserDocument[2], "Temp", "Colour", "00001.jpg")))
            {
                // A pixel near the corner should have turned from white to red; the loose
                // thresholds allow for JPEG compression.
                var corner = image.GetPixel(2, 2);
                Assert.True(corner.R > 200 && corner.G < 60 && corner.B < 60, corner.ToString());
            }
        }

        [Fact]
        public void NextOnTheLastPageKeepsThePage()
        {
            string[] hostUserDocument = site.Host.Run(UserWithDocumentInSite).Split('|');
            string cookie = site.Host.SignIn(hostUserDocument[1]);
            var page = Licensed(() => site.Host.Send("GET", "Recolour.aspx", "DocId=" + hostUserDocument[2], hostUserDocument[0], null, cookie));
            // The Next button's rendered name, posted below as a button click with no event
            // target.
            string next = Regex.Match(page.Body, "name=\"([^\"]*btnNext)\"").Groups[1].Value;

            var r = Licensed(() => site.Host.Send("POST", "Recolour.aspx", "DocId=" + hostUserDocument[2], hostUserDocument[0],
                Host.PostBack(page.Body, null, HttpUtility.UrlEncode(next) + "=Next"), cookie));

            // The document has one page (WritePdf with 1), so Next on it must still show page 1's
            // preview.
            Assert.True(r.Status == 200, r.Body);
            Assert.Contains("/Documents/" + hostUserDocument[2] + "/Temp/Preview/00001.jpg", r.Body);
        }

        static string UserWithDocumentInSite()
        {
            using (var context = new SkylineEntities())
            {
                string documents = DocumentTests.DocumentDirectory();
                var website = NewPortal(context);
                string userName = NewUser(context, website, out Guid userId);
                // A unique temp folder keeps parallel runs from sharing the source file.
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "Leaflet.pdf");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                DocumentTests.WritePdf(file, 1);
                string id = DocumentManager.AddDocumentAndCreateThumbnail(file, userId, context);
                // The source folder is removed once the call returns; the tests read only from the
                // documents directory afterwards.
                Directory.Delete(Path.GetDirectoryName(file), true);
                // Any non-GUID result is shown as the failure message.
                Assert.True(Guid.TryParse(id, out _), id);
                return website.Url + "|" + userName + "|" + id + "|" + documents;
            }
        }

        // ---- user forms (UserForms.aspx) ----

        [Fact]
        public void UserFormsListsTheFormsForAllUsersAndThoseAssignedToTheUser()
        {
            string[] hostAndUser = site.Host.Run(UserWithFormsInSite).Split('|');

            var r = Licensed(() => site.Host.Send("GET", "UserForms.aspx", "", hostAndUser[0], null, site.Host.SignIn(hostAndUser[1])));

            Assert.True(r.Status == 200, r.Body);
            // A form assigned to all users is listed for everyone.
            Assert.Contains(">Everybody's form</a>", r.Body);
            // An "AssignedUsers" form is listed because an allocation row names this user.
            Assert.Contains(">My form</a>", r.Body);
            // A form allocated only to another user must not appear at all.
            Assert.DoesNotContain("Someone else's form", r.Body);
        }

        [Fact]
        public void FilledInFormIsSavedUnderAutomate()
        {
            string[] hostUserForm = site.Host.Run(UserWithOneFieldFormInSite).Split('|');
            string cookie = site.Host.SignIn(hostUserForm[1]);

            var page = Licensed(() => site.Host.Send("GET", "Forms.aspx", "formid=" + hostUserForm[2], hostUserForm[0], null, cookie));
            Assert.True(page.Status == 200, page.Body);
            // The field's and the submit button's rendered names are needed as form keys.
            string field = Regex.Match(page.Body, "name=\"([^\"]*FormField1)\"").Groups[1].Value;
            string submit = Regex.Match(page.Body, "name=\"([^\"]*uxButtonSubmit)\"").Groups[1].Value;
            // The field's value and the submit button are posted together, with no event target.
            var r = Licensed(() => site.Host.Send("POST", "Forms.aspx", "formid=" + hostUserForm[2], hostUserForm[0],
                Host.PostBack(page.Body, null, HttpUtility.UrlEncode(field) + "=Blue&" + HttpUtility.UrlEncode(submit) + "=Submit"), cookie));

            Assert.True(r.Status == 200, r.Body);
            // The confirmation message set on the form includes the portal's name.
            Assert.Contains("Thanks, " + hostUserForm[3], r.Body);
            // Submissions land under WebDir/Automate/<portal name>/<form name>, and the form name
            // is "Colours" plus the portal name.
            string folder = Path.Combine(SiteFixture.WebDir, "Automate", hostUserForm[3], "Colours" + hostUserForm[3]);
            // Exactly one XML file must have been written for the single submission.
            var saved = XElement.Load(Directory.GetFiles(folder, "*.xml").Single());
            Assert.Equal(hostUserForm[1], (string)saved.Attribute("Username"));
            // The section named after the field carries the submitted value.
            Assert.Equal("Blue", (string)saved.Elements("section").Single(e => (string)e.Attribute("name") == "Favourite").Attribute("value"));
            // Deletes the portal's whole Automate folder, the parent of the form's folder.
            Directory.Delete(Path.GetDirectoryName(folder), true);
        }

        static string UserWithOneFieldFormInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string userName = NewUser(context, website, out _);
                string portalName = context.Portals.Single(p => p.PortalId == website.PortalId).PortalName;
                Guid formId = Guid.NewGuid();
                // The form is open to all users, and its confirmation message is what the submit
                // test looks for.
                context.UserForms.Add(new UserForm { FormId = formId, PortalId = website.PortalId, FormName = "Colours" + portalName, AssignedTo = "AllUsers", ConfirmationMessage = "Thanks, " + portalName });
                // One mandatory text box named Favourite, the section name checked in the saved
                // XML.
                context.UserFormsFields.Add(new UserFormsField { FieldId = Guid.NewGuid(), FormId = formId, FieldName = "Favourite", FieldCaption = "Favourite colour", FieldType = "TextBox", DisplayOrder = 1, Mandatory = true });
                context.SaveChanges();
                return website.Url + "|" + userName + "|" + formId + "|" + portalName;
            }
        }

        static string UserWithFormsInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string userName = NewUser(context, website, out Guid userId);
                Guid mine = Guid.NewGuid(), theirs = Guid.NewGuid();
                // Visible to every user of the portal.
                context.UserForms.Add(new UserForm { FormId = Guid.NewGuid(), PortalId = website.PortalId, FormName = "Everybody's form", AssignedTo = "AllUsers" });
                // Visible only to users with an allocation row; this one gets the signed-in user's
                // id.
                context.UserForms.Add(new UserForm { FormId = mine, PortalId = website.PortalId, FormName = "My form", AssignedTo = "AssignedUsers" });
                context.UserForms.Add(new UserForm { FormId = theirs, PortalId = website.PortalId, FormName = "Someone else's form", AssignedTo = "AssignedUsers" });
                context.UserFormsUserAllocation.Add(new UserFormsUserAllocation { UserFormsUserAllocationId = Guid.NewGuid(), FormId = mine, UserId = userId });
                // Allocated to an unrelated random user id, so the signed-in user must not see it.
                context.UserFormsUserAllocation.Add(new UserFormsUserAllocation { UserFormsUserAllocationId = Guid.NewGuid(), FormId = theirs, UserId = Guid.NewGuid() });
                context.SaveChanges();
                return website.Url + "|" + userName;
            }
        }

        // ---- delivery address (UserAdmin/ChangeAddress.aspx) ----

        [Fact]
        public void ChangedAddressIsSavedOnTheUser()
        {
            string[] hostUserId = site.Host.Run(UserWithAddressInSite).Split('|');
            string cookie = site.Host.SignIn(hostUserId[1]);

            var page = Licensed(() => site.Host.Send("GET", "UserAdmin/ChangeAddress.aspx", "", hostUserId[0], null, cookie));
            Assert.True(page.Status == 200, page.Body);
            Assert.Contains("value=\"1 Old Road\"", page.Body);
            // The naming-container prefix of controls inside the page's content placeholder.
            string p = "ctl00$ContentPlaceHolder1$";
            // The address's first control is posted as "12 High Street", with "+" encoding spaces,
            // together with the Save button.
            var r = Licensed(() => site.Host.Post("UserAdmin/ChangeAddress.aspx", Host.PostBack(page.Body, null,
                p + "userAddress$c0=12+High+Street&" + p + "btnSave=Save"), hostUserId[0], cookie));

            // A successful save answers with a redirect.
            Assert.True(r.Status == 302, r.Body);
            // The user's stored delivery XML must now hold the new address.
            Assert.Contains("value=\"12 High Street\"", site.Host.Run(new In(hostUserId[2]).DeliveryXml));
        }

        static string UserWithAddressInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string userName = NewUser(context, website, out Guid userId);
                // Gives the user delivery XML with an Address text box; the application name
                // follows the same "skyline:" plus host without ".test" pattern as
                // MakeAdministratorInSite.
                UserManager.Update(userId, "skyline:" + website.Url.Replace(".test", ""), userName, "<order><part type=\"Delivery\"><control type=\"textbox\" name=\"Address\" value=\"1 Old Road\" /></part></order>", Guid.NewGuid());
                return website.Url + "|" + userName + "|" + userId;
            }
        }

        /// <summary>
        /// Reads the stored delivery XML for the given user id; the GUID constructor throws on a
        /// malformed id.
        /// </summary>
        internal static string DeliveryXmlInSite(string userId) => UserManager.GetUser(new Guid(userId)).DeliveryXml;

        // ---- shared ----

        T Licensed<T>(Func<T> request) => SiteRows.Licensed(site, request);
    }

    /// <summary>The values a test hands to its method in the site's AppDomain (a delegate to a serializable object crosses it).</summary>
    [Serializable]
    class In
    {
        /// <summary>
        /// Either value may be null; the one-argument constructor leaves b null.
        /// </summary>
        readonly string a, b;
        public In(string a, string b = null) { this.a = a; this.b = b; }
        /// <summary>
        /// Each method forwards its stored strings to a static method on EditorTests, so Host.Run
        /// can be given a parameterless delegate.
        /// </summary>
        public string SignedUpUser() => EditorTests.SignedUpUserInSite(a, b);
        public void RestoreChiliConfig() => EditorTests.RestoreChiliConfigInSite(a);
        public void AssignWorkspace() => EditorTests.AssignWorkspaceInSite(a, b);
        public bool ChiliTempRecorded() => EditorTests.ChiliTempRecordedInSite(a);
        public string PortalName() => EditorTests.PortalNameInSite(a);
        public string Environment() => EditorTests.EnvironmentInSite(a);
        public string ChiliTabs() => EditorTests.ChiliTabsInSite(a);
        /// <summary>
        /// Opens its own context and hands it to StorefrontBTests.LibraryWithDocument together with
        /// both values.
        /// </summary>
        public void LibraryWithDocument() { using (var context = new SkylineEntities()) StorefrontBTests.LibraryWithDocument(context, a, b); }
        public void MakeAdministrator() => EditorTests.MakeAdministratorInSite(a, b);
        public void ShowFoldersAndAssign() => EditorTests.ShowFoldersAndAssignInSite(a, b);
        public string Folders() => EditorTests.FoldersInSite(a);
        public string DeliveryXml() => EditorTests.DeliveryXmlInSite(a);
    }

    /// <summary>
    /// The Chili publisher stand-in (stubs/ChiliPublisher), as start.sh serves it at /chili: an
    /// in-process host over its folder behind an HTTP listener on 127.0.0.1, started once. Its data
    /// are the stand-in's folder (&lt;temp&gt;/skyline-chili): each test makes its own environment.
    /// </summary>
    class ChiliStandIn
    {
        /// <summary>
        /// The one server shared by all tests, created on the first call to Start.
        /// </summary>
        static ChiliStandIn started;
        readonly Host host;
        readonly HttpListener listener = new HttpListener();
        public readonly string Url;
        /// <summary>
        /// Root folder of the server's data, with one subfolder per environment.
        /// </summary>
        static readonly string Data = Path.Combine(Path.GetTempPath(), "skyline-chili");

        /// <summary>
        /// Under the lock only the first caller constructs the server; later callers get the same
        /// instance.
        /// </summary>
        public static ChiliStandIn Start()
        {
            lock (Data)
                return started ?? (started = new ChiliStandIn());
        }

        ChiliStandIn()
        {
            // The server's site folder sits in a stubs folder beside the web folder's parent
            // directory.
            string dir = Path.Combine(Path.GetDirectoryName(SiteFixture.WebDir), "stubs", "ChiliPublisher");
            // Copies the test-host assembly into the server's bin folder, overwriting any older
            // copy, before Host.Create is called on that folder.
            File.Copy(typeof(Host).Assembly.Location, Path.Combine(dir, "bin", Path.GetFileName(typeof(Host).Assembly.Location)), true);
            host = Host.Create(dir);
            // Port 0 lets the OS choose a free loopback port, which is read back and then released
            // for the HttpListener to take.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // HttpListener prefixes must end with "/"; only paths under /chili/ are answered.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/chili/");
            listener.Start();
            // The service URL that SignedUpUserInSite stores as WsUrl.
            Url = "http://127.0.0.1:" + port + "/chili/main.asmx";
            // A background thread, so it does not keep the test process alive after the run.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                // GetContext blocks until a request arrives; each one is handled on the thread
                // pool so a slow request does not stop the loop from accepting the next.
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    var request = context.Request;
                    // The body is always read, but passed on only for POST.
                    string body = new StreamReader(request.InputStream).ReadToEnd();
                    var headers = new Dictionary<string, string>();
                    // SOAPAction is the one request header forwarded, and only when present.
                    if (request.Headers["SOAPAction"] != null) headers["SOAPAction"] = request.Headers["SOAPAction"];
                    // The path is made relative to the server's folder, e.g. "/chili/main.asmx"
                    // becomes "main.asmx", and the query loses its leading "?".
                    var r = host.Send(request.HttpMethod, request.Url.AbsolutePath.Substring("/chili/".Length), request.Url.Query.TrimStart('?'), "127.0.0.1",
                        request.HttpMethod == "POST" ? body : null, null, request.ContentType, headers);
                    context.Response.StatusCode = r.Status;
                    // The content type is copied only when the server's response sets one.
                    if (r.Headers.TryGetValue("Content-Type", out string type)) context.Response.ContentType = type;
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(r.Body);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                });
            }
        }

        /// <summary>A new environment with the user skyline/secret.</summary>
        public string NewEnvironment()
        {
            // "Env" plus the first 12 hex digits of a fresh GUID, unique for each test.
            string environment = "Env" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Directory.CreateDirectory(Path.Combine(Data, environment, "Users"));
            // The user file named after the user holds its password as an attribute, matching the
            // credentials SignedUpUserInSite stores.
            new XElement("user", new XAttribute("password", "secret")).Save(Path.Combine(Data, environment, "Users", "skyline.xml"));
            return environment;
        }

        /// <summary>A document at the path (folders split by "\") with the given pages; its id.</summary>
        public string AddDocument(string environment, string path, int pages)
        {
            string id = Guid.NewGuid().ToString();
            Directory.CreateDirectory(Path.Combine(Data, environment, "Documents"));
            // For "Cards\Christmas\Robin" the name is "Robin" and the full path is kept; pages=2
            // writes two page elements, and pages=0 would write none.
            new XElement("item", new XAttribute("id", id), new XAttribute("name", path.Split('\\').Last()), new XAttribute("path", path),
                new XElement("definition", new XElement("document", Enumerable.Range(1, pages).Select(p => new XElement("page")))))
                .Save(Path.Combine(Data, environment, "Documents", id + ".xml"));
            return id;
        }

        /// <summary>
        /// Loads the document's item file as the server last saved it; a missing id throws.
        /// </summary>
        public XElement Item(string environment, string id) => XElement.Load(Path.Combine(Data, environment, "Documents", id + ".xml"));
    }
}
