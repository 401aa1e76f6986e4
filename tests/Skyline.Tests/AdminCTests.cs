/*
 * End-to-end tests of site admin pages, each run as the administrator. A test loads a page, picks
 * a portal by posting back, and posts the page's own field names with new values. It then checks
 * what was stored by running a Setting method through the site host or by querying the database.
 * Names, portals and themes come from new GUIDs, so tests do not meet each other's data. Files or
 * folders a test creates on disk are removed in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.EntityFramework;

namespace Skyline.Tests
{
    /// <summary>The admin pages of 009 and 006 brought in last (theme CSS, smart calendar, portal websites, portal delivery template, order statuses), driven as the host administrator.</summary>
    [Collection("site")]
    public class AdminCTests : SiteTestBase
    {
        /// <summary>
        /// Full postback name of the admin footer's submit button. It is percent-escaped where it
        /// is posted, since its $ separators cannot go raw into the body.
        /// </summary>
        const string Footer = "ctl00$ContentPlaceHolder1$AdminFooter1$SubmitButton";
        public AdminCTests(SiteFixture site) : base(site) { }

        /// <summary>
        /// Wraps each admin request of this class in Licensed, so the tests call AsAdmin directly,
        /// where AdminFormsTests wraps whole sequences instead.
        /// </summary>
        protected override Response AsAdmin(string page, string form = null, string query = "") => Licensed(() => base.AsAdmin(page, form, query));

        // ---- EditThemeAdv (009): the theme's Advanced.css ----

        [Fact]
        public void EditThemeAdvWritesTheThemesAdvancedCss()
        {
            // A theme name of "T" plus ten hex digits from a new GUID, so no existing theme folder
            // is touched.
            string theme = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The theme's Advanced.css is written before the page is read, so the page has known
            // content, body {}, to show.
            string css = Path.Combine(SiteDir(), "App_Themes", theme, "Advanced.css");
            Directory.CreateDirectory(Path.GetDirectoryName(css));
            File.WriteAllText(css, "body {}");
            try
            {
                var themes = FromMenu("Themes.aspx");
                // Takes this theme's EditThemeAdv link from the Themes page, and sends its query
                // part, after the '?', with both requests below. If the link is missing, Value is
                // empty and Split('?')[1] throws, failing the test at that point.
                string link = Regex.Match(themes.Body, "href=\"(EditThemeAdv.aspx\\?id=" + theme + ")\"").Groups[1].Value;
                var page = AsAdmin("Admin/EditThemeAdv.aspx", null, link.Split('?')[1]);
                // The page puts the current CSS in an input's value attribute.
                Assert.Contains("value=\"body {}\"", page.Body);

                // Posts the new CSS, percent-escaped, together with the footer button as if it had
                // been clicked.
                var saved = AsAdmin("Admin/EditThemeAdv.aspx", Host.PostBack(page.Body, "", Field(page.Body, "CSSTextBox") + "=" + Uri.EscapeDataString("h1 { color: red; }") + "&" + Uri.EscapeDataString(Footer) + "=Submit"), link.Split('?')[1]);

                // Either a plain reply or a redirect counts; what matters is the file's content,
                // checked next.
                Assert.True(saved.Status == 200 || saved.Status == 302, saved.Body);
                // The posted text must replace the whole file, leaving nothing of body {}.
                Assert.Equal("h1 { color: red; }", File.ReadAllText(css));
            }
            finally { Directory.Delete(Path.GetDirectoryName(css), true); }
        }

        // ---- PortalWatermark (006): the picked portal's watermark ----

        [Fact]
        public void WatermarkIsSavedForThePickedPortal()
        {
            // A new portal made through the site host; Run hands back its id as a string.
            string portal = site.Host.Run<string>(NewPortal);
            var page = FromMenu("PortalWatermark.aspx");
            // The angle list must offer 45°, written in the page as the entity &#176;.
            Assert.Contains(">45&#176;<", page.Body);
            // Posts the portal choice; the save below is built from this reply, the picked
            // portal's page.
            var picked = AsAdmin("Admin/PortalWatermark.aspx", PickPortal(page.Body, portal));

            // Posts text DRAFT, angle 45, font size 24 and opacity 50, then clicks Save.
            var saved = AsAdmin("Admin/PortalWatermark.aspx", Host.PostBack(picked.Body, "", Field(picked.Body, "TextBoxWatermark") + "=DRAFT&" + Field(picked.Body, "ddlAngle") + "=45&"
                + Field(picked.Body, "ddlFontSize") + "=24&" + Field(picked.Body, "ddlFontOpacity") + "=50&" + Field(picked.Body, "ButtonSave") + "=Save"));

            Assert.True(saved.Status == 200, saved.Body);
            // Watermark joins Text, FontFamily, Size, Alpha and Red, so this expects DRAFT, 45,
            // 24, 50 and 255 in those columns in that order.
            Assert.Equal("DRAFT|45|24|50|255", site.Host.Run<string>(new Setting { Portal = portal }.Watermark));
        }

        // ---- PortalThemes (009): the themes listed, one applied to the picked portal ----

        [Fact]
        public void ThemeIsListedAndAppliedToThePickedPortal()
        {
            string portal = site.Host.Run<string>(NewPortal);
            string theme = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // An empty folder under App_Themes is all the test creates for the page to list the
            // theme.
            Directory.CreateDirectory(Path.Combine(SiteDir(), "App_Themes", theme));
            try
            {
                var page = FromMenu("PortalThemes.aspx");
                // The new theme must appear as an option value.
                Assert.Contains("value=\"" + theme + "\"", page.Body);
                var picked = AsAdmin("Admin/PortalThemes.aspx", PickPortal(page.Body, portal));

                // Chooses the theme in ThemesList and clicks Apply, starting from the picked
                // portal's page.
                var applied = AsAdmin("Admin/PortalThemes.aspx", Host.PostBack(picked.Body, "", Field(picked.Body, "ThemesList") + "=" + theme + "&" + Field(picked.Body, "ApplyThemeButton") + "=Apply"));

                Assert.True(applied.Status == 200, applied.Body);
                // ThemeManager.Selected reads back the theme stored for the portal.
                Assert.Equal(theme, site.Host.Run<string>(new Setting { Portal = portal }.Theme));
            }
            finally { Directory.Delete(Path.Combine(SiteDir(), "App_Themes", theme)); }
        }

        // ---- SmartCalendar (009): delivery-date calendar settings of the chosen portal ----

        [Fact]
        public void SmartCalendarSavesThePickedPortalsCapacity()
        {
            string portal = site.Host.Run<string>(NewPortal);
            // Seeds one Configuration row for the portal, so the check below can tell that picking
            // loads this portal's own texts. @p0 is the row id and @p1 the portal id.
            Scalar("INSERT INTO \"Configuration\" (\"ConfigurationId\", \"PortalId\", \"Key\", \"Value\", \"PortalCanView\") VALUES (@p0, @p1, 'SmartCalendar.DateAvailableText', 'Free to print', true)", Guid.NewGuid(), new Guid(portal));
            var page = AsAdmin("Admin/SmartCalendar.aspx");
            Assert.True(page.Status == 200, page.Body);
            var picked = AsAdmin("Admin/SmartCalendar.aspx", PickPortal(page.Body, portal));
            Assert.True(picked.Status == 200, picked.Body);
            Assert.Contains("Free to print", picked.Body); // the picked portal's own texts, which the save writes back

            // Posts 40 jobs a day, an amber threshold of 20 and a red threshold of 5.
            var saved = AsAdmin("Admin/SmartCalendar.aspx", Host.PostBack(picked.Body, "", Field(picked.Body, "UxTextboxJobsPerDay") + "=40&"
                + Field(picked.Body, "UxNumericTextBoxAmber") + "=20&" + Field(picked.Body, "UxNumericTextBoxRed") + "=5&" + Field(picked.Body, "UxButtonSave") + "=Save"));

            Assert.True(saved.Status == 200, saved.Body);
            // Calendar reads PrintCapacity, ThresholdAmber and ThresholdRed in that order, so jobs
            // per day must land in PrintCapacity. A missing key gives null, which string.Join
            // writes as empty, as in 40||5.
            Assert.Equal("40|20|5", site.Host.Run<string>(new Setting { Portal = portal }.Calendar));
        }

        // ---- EditPortal (006): the portal's websites ----

        [Fact]
        public void EditPortalAddsAWebsiteToThePortal()
        {
            string portal = site.Host.Run<string>(NewPortal);
            // A website address of "w", ten lower-case hex digits and ".test", unique per run.
            string url = "w" + Guid.NewGuid().ToString("N").Substring(0, 10) + ".test";
            // The portal is chosen by its pid query value, which is sent with both requests.
            var page = AsAdmin("Admin/EditPortal.aspx", null, "pid=" + portal);
            Assert.True(page.Status == 200, page.Body);

            // The address is posted in upper case; txtNewWebite is the page's own field name.
            var added = AsAdmin("Admin/EditPortal.aspx", Host.PostBack(page.Body, "", Field(page.Body, "txtNewWebite") + "=" + url.ToUpper()
                + "&" + Field(page.Body, "btnAddWebsite") + "=Add"), "pid=" + portal);

            Assert.True(added.Status == 200, added.Body);
            // The reply must list the address in lower case, although the form posted it in upper
            // case.
            Assert.Contains(url, added.Body);
            // Checks that the website is stored under this portal.
            Assert.Equal(portal, site.Host.Run<string>(new Setting { Portal = url }.PortalOfWebsite));
        }

        // ---- PortalDeliveryTemplates (006): the portal's delivery template ----

        [Fact]
        public void PortalDeliveryTemplateIsSelectedForThePickedPortal()
        {
            // NewPortalWithTemplate runs through the site host and returns "portalId|template
            // name": index 0 is the portal and index 1 the template.
            string[] portalAndTemplate = site.Host.Run<string>(NewPortalWithTemplate).Split('|');
            var page = AsAdmin("Admin/PortalDeliveryTemplates.aspx");
            Assert.True(page.Status == 200, page.Body);
            var picked = AsAdmin("Admin/PortalDeliveryTemplates.aspx", PickPortal(page.Body, portalAndTemplate[0]));
            // Picking the portal lists its template by name.
            Assert.Contains(portalAndTemplate[1], picked.Body);

            // Takes the full name of the first radSelect radio in the reply. It goes to PostBack
            // as its second argument and is also posted as a field, with radSelect as its value.
            string radio = Regex.Match(picked.Body, "name=\"([^\"]*radSelect)\"").Groups[1].Value;
            var selected = AsAdmin("Admin/PortalDeliveryTemplates.aspx", Host.PostBack(picked.Body, radio, Uri.EscapeDataString(radio) + "=radSelect"));

            Assert.True(selected.Status == 200, selected.Body);
            // DeliveryTemplateManager.Selected gives the portal's chosen template, whose name must
            // be the one created.
            Assert.Equal(portalAndTemplate[1], site.Host.Run<string>(new Setting { Portal = portalAndTemplate[0] }.DeliveryTemplate));
        }

        // ---- OrderStatuses (006): the picked portal's custom statuses ----

        [Fact]
        public void CustomStatusIsAddedAndEditedForThePickedPortal()
        {
            string portal = site.Host.Run<string>(NewPortal);
            // Status name: "S" plus ten hex digits.
            string name = "S" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var page = FromMenu("OrderStatuses.aspx");
            Assert.True(page.Status == 200, page.Body);
            // The create button must read "Create new status"; the pattern accepts its id either
            // before or after the value attribute.
            Assert.Matches("SubmitNewStatusButton\"[^>]*value=\"Create new status\"|value=\"Create new status\"[^>]*SubmitNewStatusButton", page.Body);
            var picked = AsAdmin("Admin/OrderStatuses.aspx", PickPortal(page.Body, portal));
            // picking a portal gives it its quote statuses and its Paper Originals Received status
            Assert.Contains("Waiting for Quote", picked.Body);
            Assert.Contains("Paper Originals Received", picked.Body);
            // a status without a name is refused with its message
            var unnamed = AsAdmin("Admin/OrderStatuses.aspx", Host.PostBack(picked.Body, "", Field(picked.Body, "SubmitNewStatusButton") + "=Create"));
            Assert.Contains("Enter a name for the new status.", unnamed.Body);

            // Posts the name and the end-user text Shown, built from the picked portal's page
            // rather than from the refused reply.
            var added = AsAdmin("Admin/OrderStatuses.aspx", Host.PostBack(picked.Body, "", Field(picked.Body, "StatusNameTextbox") + "=" + name
                + "&" + Field(picked.Body, "EndUserDisplayTextbox") + "=Shown&" + Field(picked.Body, "SubmitNewStatusButton") + "=Create"));
            Assert.True(added.Status == 200, added.Body);
            // CustomStatuses joins name, end-user display and InitialStatus for each status, with
            // ';' between statuses. A single entry means the quote statuses and Paper Originals
            // Received are not among what GetCustomPortalStatuses returns.
            Assert.Equal(name + "|Shown|False", site.Host.Run<string>(new Setting { Portal = portal }.CustomStatuses));

            // Finds the grid's edit button name inside a __doPostBack call, whose quote may come
            // HTML-encoded as &#39; or plain.
            string edit = Regex.Match(added.Body, "__doPostBack\\((?:&#39;|')([^'&]*grdStatuses[^'&]*EditButton)").Groups[1].Value;
            // Posting back with that name and no fields opens the row for editing; the next step
            // reads NameTextbox and UpdateButton from this reply.
            var editing = AsAdmin("Admin/OrderStatuses.aspx", Host.PostBack(added.Body, edit, ""));
            // Renames the status to the name plus x and clears its end-user text.
            var edited = AsAdmin("Admin/OrderStatuses.aspx", Host.PostBack(editing.Body, "", Field(editing.Body, "NameTextbox") + "=" + name + "x&"
                + Field(editing.Body, "EndUserDisplayTextBox") + "=&" + Field(editing.Body, "UpdateButton") + "=Update"));
            Assert.True(edited.Status == 200, edited.Body);
            // Expects the new name, an empty display text and InitialStatus True after the update.
            Assert.Equal(name + "x||True", site.Host.Run<string>(new Setting { Portal = portal }.CustomStatuses));
        }

        // ---- PortalUserPages (032): the picked portal's custom pages and their order ----

        [Fact]
        public void PortalUserPageIsSelectedAndOrderedForThePickedPortal()
        {
            string portal = site.Host.Run<string>(NewPortal);
            // Name of a new custom page: "M" plus ten hex digits.
            string menu = "M" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // Setting.Portal carries the page name here, not a portal id; AddGlobalMenu adds the
            // page with no portal.
            site.Host.Run(new Setting { Portal = menu }.AddGlobalMenu);
            var page = AsAdmin("Admin/PortalUserPages.aspx");
            Assert.True(page.Status == 200, page.Body);
            var picked = AsAdmin("Admin/PortalUserPages.aspx", PickPortal(page.Body, portal));
            // Row isolates the grid row that names the page, so the chkSelect checkbox found
            // belongs to that page.
            string check = Regex.Match(Row(picked.Body, menu), "name=\"([^\"]*chkSelect)\"").Groups[1].Value;

            // Posts the checkbox as on, with its name also passed to PostBack, to link the page to
            // the portal.
            var selected = AsAdmin("Admin/PortalUserPages.aspx", Host.PostBack(picked.Body, check, Uri.EscapeDataString(check) + "=on"));
            Assert.True(selected.Status == 200, selected.Body);
            // After selection, the same row holds an order text box, whose full name is taken for
            // the save.
            string order = Regex.Match(Row(selected.Body, menu), "name=\"([^\"]*OrderGridTextBox)\"").Groups[1].Value;
            // Sets the order to 7 and clicks Save.
            var saved = AsAdmin("Admin/PortalUserPages.aspx", Host.PostBack(selected.Body, "", Uri.EscapeDataString(order) + "=7&" + Field(selected.Body, "SaveOrderButton") + "=Save"));

            Assert.True(saved.Status == 200, saved.Body);
            // PortalMenus lists name:order for each link to this portal, so exactly one link with
            // order 7 is expected.
            Assert.Equal(menu + ":7", site.Host.Run<string>(new Setting { Portal = portal }.PortalMenus));
        }

        /// <summary>The grid row (html) that names <paramref name="text"/>.</summary>
        static string Row(string html, string text) => html.Split(new[] { "<tr" }, StringSplitOptions.None).First(r => r.Contains(text));

        /// <summary>A new portal with a delivery template of its own: "portalId|template name".</summary>
        static string NewPortalWithTemplate()
        {
            // The portal comes first, so the template can point at it.
            string portal = NewPortal();
            // A template for that portal with a unique name and a minimal ProductXml.
            var template = new Zalrivex.Skyline.EntityClasses.DeliveryTemplateEntity { DeliveryTemplateId = Guid.NewGuid(), PortalId = new Guid(portal), Name = "D" + Guid.NewGuid().ToString("N").Substring(0, 10), ProductXml = "<product/>" };
            // Saved through the site's data access adapter, which is disposed after the single
            // save.
            using (var adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter())
                adapter.SaveEntity(template);
            return portal + "|" + template.Name;
        }

        /// <summary>Reads what a page stored for a portal (or website), inside the site.</summary>
        [Serializable]
        class Setting
        {
            /// <summary>
            /// A portal id as a GUID string for most methods; PortalOfWebsite reads it as a website
            /// address and AddGlobalMenu as a page name.
            /// </summary>
            public string Portal;

            /// <summary>"capacity|amber|red" of the portal's smart calendar.</summary>
            public string Calendar()
            {
                using (var context = new SkylineEntities())
                {
                    Guid id = new Guid(Portal);
                    // The three keys are read in this order; each gives its first stored value for
                    // the portal, or null when absent.
                    return string.Join("|", new[] { "SmartCalendar.PrintCapacity", "SmartCalendar.ThresholdAmber", "SmartCalendar.ThresholdRed" }
                        .Select(key => context.Configurations.Where(c => c.PortalId == id && c.Key == key).Select(c => c.Value).FirstOrDefault()));
                }
            }

            public string PortalOfWebsite()
            {
                using (var context = new SkylineEntities())
                    return context.Websites.Single(w => w.Url == Portal).PortalId.ToString();
            }

            /// <summary>"name|end user display|initial" of each custom status of the portal.</summary>
            public string CustomStatuses() => string.Join(";", Zalrivex.Skyline.BusinessLayer.OrderDetailStatusManager.GetCustomPortalStatuses(new Guid(Portal))
                .Select(s => s.StatusName + "|" + s.EndUserDisplay + "|" + s.InitialStatus));

            /// <summary>Adds a custom page named Portal, linked to no portal.</summary>
            public void AddGlobalMenu() => Zalrivex.Skyline.BusinessLayer.MenuManager.Add(Portal, null);

            /// <summary>"name:order" of each custom page linked to the portal.</summary>
            public string PortalMenus()
            {
                Guid id = new Guid(Portal);
                // From the menus Get returns, only their PortalMenu links to this portal are kept,
                // each as name:order, joined with ';'.
                return string.Join(";", Zalrivex.Skyline.BusinessLayer.MenuManager.Get(id, false).Cast<Zalrivex.Skyline.EntityClasses.MenuEntity>()
                    .SelectMany(m => m.PortalMenu.Where(l => l.PortalId == id).Select(l => m.Name + ":" + l.Order)));
            }

            /// <summary>"text|angle|size|opacity|red" of the portal's watermark.</summary>
            public string Watermark()
            {
                // Single expects exactly one watermark for the portal and throws otherwise.
                var w = Zalrivex.Skyline.BusinessLayer.WatermarkManager.GetPortalWatermark(new Guid(Portal)).Cast<Zalrivex.Skyline.EntityClasses.WatermarkEntity>().Single();
                return w.Text + "|" + w.FontFamily + "|" + w.Size + "|" + w.Alpha + "|" + w.Red;
            }

            public string Theme() => Zalrivex.Skyline.BusinessLayer.ThemeManager.Selected(new Guid(Portal));

            public string DeliveryTemplate() => Zalrivex.Skyline.BusinessLayer.DeliveryTemplateManager.Selected(new Guid(Portal)).Name;
        }
    }
}
