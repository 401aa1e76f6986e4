/*
 * Tests the site's user controls through the pages that place them. Each test first seeds rows
 * inside the site with site.Host.Run, which hands back the values it made joined by '|'. It then
 * signs in and sends GET and POST requests for those pages, each made inside Licensed. Postback
 * forms are built from the rendered markup by Host.PostBack, with control names pulled out by
 * regular expressions, so the tests follow whatever naming-container prefixes the controls render.
 * Results are checked in the response (status, Location, Set-Cookie, body) and, where it matters,
 * by reading the database back through Run with small serializable helper classes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Compilation;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using static Skyline.Tests.SiteRows;

namespace Skyline.Tests
{
    /// <summary>The user controls of 025, 047 and 056, as the pages place them.</summary>
    [Collection("site")]
    public class ControlTests
    {
        /// <summary>
        /// Shared by every test in the xUnit "site" collection, so these tests run one at a time
        /// against the same hosted site and its static state.
        /// </summary>
        readonly SiteFixture site;
        public ControlTests(SiteFixture site) { this.site = site; }

        /// <summary>Every control's markup compiles against its code-behind (a page that places it fails otherwise).</summary>
        [Fact]
        public void EveryControlMarkupCompiles() => site.Host.Run(EveryControlMarkupCompilesInSite);

        /// <summary>
        /// Runs inside the site: gathers every .ascx file under WebControls and
        /// Admin/PaymentProviderControls and compiles each through BuildManager, collecting
        /// failures instead of stopping at the first.
        /// </summary>
        static void EveryControlMarkupCompilesInSite()
        {
            // The physical root of the site, stripped from each file path below to build its
            // virtual path.
            string root = HttpRuntime.AppDomainAppPath;
            // Each physical path becomes an app-relative virtual path: with root "C:\site\" the
            // file "C:\site\WebControls\X.ascx" gives "~/WebControls/X.ascx".
            var failures = Directory.GetFiles(Path.Combine(root, "WebControls"), "*.ascx")
                .Concat(Directory.GetFiles(Path.Combine(root, "Admin", "PaymentProviderControls"), "*.ascx"))
                .Select(f => "~/" + f.Substring(root.Length).TrimStart('/').Replace('\\', '/'))
                .Select(path =>
                {
                    // A successful compile yields null so the Where below drops it, and a failure
                    // yields the path with the exception's message.
                    try { BuildManager.GetCompiledType(path); return null; }
                    catch (Exception e) { return path + ": " + e.Message; }
                })
                .Where(f => f != null)
                .ToList();
            // The failure message lists every broken control, one per line, so a single run
            // reports all of them.
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        }

        // ---- LanguagePicker (the master page, here on Terms.aspx): change language ----

        [Fact]
        public void FlagSwitchesTheLanguageAndGoesHome()
        {
            // The new portal's host name; requests are sent with it as the host so that portal
            // serves them.
            string host = site.Host.Run(PortalSpeakingEnglishAndFrenchInSite);

            var switched = Licensed(() =>
            {
                var page = site.Host.Get("Terms.aspx", host: host);
                Assert.True(page.Status == 200, page.Body);
                // Group 1 is the name of a LanguagePicker1 input whose markup later refers to
                // flags/FR.gif, or "" when there is none, which the next assert catches.
                string flag = Regex.Match(page.Body, "<input[^>]*name=\"([^\"]*LanguagePicker1[^\"]*)\"[^>]*flags/FR\\.gif").Groups[1].Value;
                Assert.NotEqual("", flag);
                Assert.DoesNotContain("flags/GB.gif", page.Body); // the language in use gets no flag
                // An image button's click is posted as its name with ".x" and ".y" coordinates,
                // here both 1, and an empty event target.
                return site.Host.Post("Terms.aspx", Host.PostBack(page.Body, "", Uri.EscapeDataString(flag) + ".x=1&" + Uri.EscapeDataString(flag) + ".y=1"), host);
            });

            // The switch answers with a redirect to the home page and stores the chosen culture in
            // the CulturePref cookie.
            Assert.Equal(302, switched.Status);
            Assert.Equal("/Default.aspx", switched.Location);
            Assert.Contains("CulturePref=fr-FR", switched.Headers["Set-Cookie"]);
        }

        static string PortalSpeakingEnglishAndFrenchInSite()
        {
            using (var context = new SkylineEntities())
            {
                // NewPortal takes settings as "key|value" strings; here the portal offers en-GB
                // and fr-FR and uses en-GB, which is why only the French flag is shown.
                return NewPortal(context, "LookAndFeel.AvailableLanguages|en-GB,fr-FR", "LookAndFeel.Language|en-GB").Url;
            }
        }

        // ---- Tabs (the master page, here on Terms.aspx): the portal's menu tabs ----

        [Fact]
        public void PortalsTabsShowAsTheAdminTitledThemToItsSignedInUsers()
        {
            // Split gives [host, user name, Home tab title].
            string[] hostUserTitle = site.Host.Run(UserOfPortalWithTabsInSite).Split('|');

            // Send takes method, page, query, host, form and cookie; a null form makes a plain GET
            // as the signed-in user.
            var page = Licensed(() => site.Host.Send("GET", "Terms.aspx", "", hostUserTitle[0], null, site.Host.SignIn(hostUserTitle[1])));

            Assert.True(page.Status == 200, page.Body);
            // The Home tab must show its Title, not its Name, in the exact anchor markup, with an
            // empty class.
            Assert.Contains("<a href=\"/Default.aspx\" class=\"\"><span>" + hostUserTitle[2] + "</span></a>", page.Body);
            // The Upload tab row exists, but the portal's Upload.AllowUpload setting is False, so
            // its link must not be rendered.
            Assert.DoesNotContain("/Upload.aspx", page.Body); // the portal lets no one upload
        }

        /// <summary>A user of a new portal with menu tabs on, its Home tab titled and an Upload tab: "host|user|home title".</summary>
        static string UserOfPortalWithTabsInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context, "LookAndFeel.UseMenuTabs|True", "Upload.AllowUpload|False");
                // The title ends with 8 hex digits of a new Guid so it can only match this tab's
                // own text.
                string userName = NewUser(context, website, out Guid userId), title = "Welcome" + Guid.NewGuid().ToString("N").Substring(0, 8);
                context.Tabs.Add(new Tab { TabId = Guid.NewGuid(), PortalId = website.PortalId, Language = "en-GB", Name = "Home", Title = title, Url = "/Default.aspx", Order = 0 });
                context.Tabs.Add(new Tab { TabId = Guid.NewGuid(), PortalId = website.PortalId, Language = "en-GB", Name = "Upload", Title = "Upload", Url = "/Upload.aspx", Order = 1 });
                // Saved before returning so that the later request sees both tabs.
                context.SaveChanges();
                return website.Url + "|" + userName + "|" + title;
            }
        }

        /// <summary>
        /// Follows every menu tab of a portal given its default tabs and checks that each one's
        /// page loads and posts back to itself.
        /// </summary>
        [Fact]
        public void NewPortalsTabsLeadToTheirPages()
        {
            string[] hostUser = site.Host.Run(ApproverOfNewPortalWithDefaultTabsInSite).Split('|');
            string cookie = site.Host.SignIn(hostUser[1]);

            var pages = Licensed(() =>
            {
                var home = site.Host.Send("GET", "Default.aspx", "", hostUser[0], null, cookie);
                Assert.True(home.Status == 200, home.Body);
                // Each menu item gives its href without the leading slash and its caption; every
                // link is requested with the same cookie and reduced to "caption|status|form
                // action".
                return Regex.Matches(home.Body, "<li><a href=\"/([^\"]*)\" class=\"[^\"]*\"><span>([^<]*)</span>").Cast<Match>().Select(tab =>
                {
                    var page = site.Host.Send("GET", tab.Groups[1].Value, "", hostUser[0], null, cookie);
                    // The action is cut at '?', so an action of "Upload.aspx?x=1" would be kept as
                    // "Upload.aspx".
                    return tab.Groups[2].Value + "|" + page.Status + "|" + Regex.Match(page.Body, "<form method=\"post\" action=\"([^\"?]*)").Groups[1].Value;
                }).ToList();
            });

            // each tab's page renders its own form
            Assert.Equal(new[] { "Home|200|Default.aspx", "Upload|200|Upload.aspx", "Paper Originals|200|PaperCopies.aspx", "Libraries|200|Libraries.aspx",
                "Orders|200|Orders.aspx", "Quotes|200|MyQuotes.aspx", "Approval|200|Approval.aspx", "Forms|200|UserForms.aspx" }, pages);
        }

        /// <summary>An approver of a new portal given the default tabs as the portals page does, with its settings showing them all: "host|user".</summary>
        static string ApproverOfNewPortalWithDefaultTabsInSite()
        {
            using (var context = new SkylineEntities())
            {
                // These settings turn on the optional tabs; the eight entries expected above
                // depend on them.
                var website = NewPortal(context, "Upload.ShowPaperOriginalsTab|True", "Upload.ShowOrdersTab|True", "approval.required|on", "UserForms.ShowTab|True", "Pricing.Mode|Manual");
                // Made an Approver, whose menu is expected to include the Approval tab.
                string userName = NewUser(context, website, out Guid userId, "Approver");
                // Creates the default tab rows for both languages, the way the portals page does.
                TabHelper.CheckDefaultTabs(website.PortalId, new[] { "en-GB", "en-us" });
                return website.Url + "|" + userName;
            }
        }

        // ---- PortalSelector (Admin/roles.aspx): pick a portal ----

        [Fact]
        public void PickedPortalsRolesAreListed()
        {
            // Split gives [portal id, role name].
            string[] portalAndRole = site.Host.Run(PortalWithOwnRoleInSite).Split('|');

            var picked = Licensed(() =>
            {
                // The host administrator on localhost first sees the host portal's roles, so the
                // new portal's role must be absent.
                var page = AsAdmin("Admin/roles.aspx", null);
                Assert.True(page.Status == 200, page.Body);
                Assert.DoesNotContain(portalAndRole[1], page.Body);
                // Name of the selector's drop-down list; '$' separates the naming containers in a
                // posted control name.
                string list = Regex.Match(page.Body, "<select[^>]*name=\"([^\"]*PortalSelector1\\$DropDownList1)\"").Groups[1].Value;
                // Posts back with the drop-down as event target and the new portal's id as its
                // value, as picking an entry does.
                return AsAdmin("Admin/roles.aspx", Host.PostBack(page.Body, list, Uri.EscapeDataString(list) + "=" + portalAndRole[0]));
            });

            Assert.True(picked.Status == 200, picked.Body);
            // After the pick the page lists the roles of the chosen portal, which include the new
            // one.
            Assert.Contains(portalAndRole[1], picked.Body);
        }

        [Fact]
        public void EmptyPortalIdOpensTheSelectorEnabled()
        {
            // The query string carries portalid with an empty value; the null form makes this a
            // GET.
            var page = Licensed(() => AsAdmin("Admin/roles.aspx", "portalid=", null));

            Assert.True(page.Status == 200, page.Body);
            // The selector must render without a disabled attribute when portalid is empty.
            Assert.DoesNotMatch("<select[^>]*PortalSelector1\\$DropDownList1[^>]*disabled", page.Body);
        }

        [Fact]
        public void PortalAdministratorsSelectorOffersNoOtherPortal()
        {
            string[] hostAndAdmin = site.Host.Run(PortalAdministratorPayingByStripeInSite).Split('|');

            // Signs in as the new portal's administrator rather than as the host administrator.
            var page = Licensed(() => site.Host.Send("GET", "Admin/roles.aspx", "", hostAndAdmin[0], null, site.Host.SignIn(hostAndAdmin[1])));

            // Both checks together confirm that the roles page rendered for this user before the
            // absence check below.
            Assert.True(page.Status == 200 && page.Body.Contains(">Administrator</td>"), page.Body);
            // No option or text anywhere on the page may carry that portal's id.
            Assert.DoesNotContain("00000000-0000-0000-0000-000000000001", page.Body); // the host portal
        }

        /// <summary>A new portal with a role of its own: "portalId|role".</summary>
        static string PortalWithOwnRoleInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string role = "Role" + Guid.NewGuid().ToString("N").Substring(0, 10);
                // ApplicationName is set in the current request's items before CreateRole:
                // "skyline:" plus the host name without ".test", so a portal at "p1.test" gives
                // "skyline:p1".
                HttpContext.Current.Items["ApplicationName"] = "skyline:" + website.Url.Replace(".test", "");
                System.Web.Security.Roles.CreateRole(role);
                return website.PortalId + "|" + role;
            }
        }

        // ---- UserSearch (Admin/RoleUsers.aspx): find a user and add him to the role ----

        [Fact]
        public void SearchedUserIsAddedToTheRole()
        {
            // Returns a RoleMember object rather than a string, so its InRole method can be run
            // later.
            var member = site.Host.Run(HostUserAndRoleInSite);

            var added = Licensed(() =>
            {
                // The id query value is the role's name.
                var page = AsAdmin("Admin/RoleUsers.aspx", "id=" + member.Role, null);
                Assert.True(page.Status == 200, page.Body);
                // Name of the search box; its sibling controls share its naming prefix, so their
                // names are made by swapping the "txtSearch" suffix.
                string search = Regex.Match(page.Body, "name=\"([^\"]*UserSearch1\\$txtSearch)\"").Groups[1].Value;
                // Searches for 20 characters of the user name starting after "uc", which lie
                // inside its Guid part and should match only this user; posting the Search
                // button's value triggers its click.
                var found = AsAdmin("Admin/RoleUsers.aspx", "id=" + member.Role, Host.PostBack(page.Body, "",
                    Uri.EscapeDataString(search) + "=" + member.User.Substring(2, 20) + "&" + Uri.EscapeDataString(search.Replace("txtSearch", "btnSearch")) + "=Search"));
                Assert.True(found.Status == 200, found.Body);
                string list = search.Replace("txtSearch", "lstResults");
                // The Singleline option lets ".*?" span line breaks, so every option of the
                // results list is captured.
                string results = Regex.Match(found.Body, "<select[^>]*name=\"" + Regex.Escape(list) + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
                // Exactly one option must come back for the search.
                Assert.Single(Regex.Matches(results, "<option"));
                Assert.Contains(">" + member.User + "</option>", results);
                // The option's value is what the list posts when this user is selected.
                string value = Regex.Match(found.Body, "<option[^>]*value=\"([^\"]*)\"[^>]*>" + member.User + "<").Groups[1].Value;
                // Posts the selected user together with the Add button's value, as a click on Add
                // does.
                return AsAdmin("Admin/RoleUsers.aspx", "id=" + member.Role, Host.PostBack(found.Body, "",
                    Uri.EscapeDataString(list) + "=" + value + "&" + Uri.EscapeDataString(search.Replace("txtSearch", "btnAdd")) + "=Add"));
            });

            // The add ends in a redirect, and membership is then checked in the database.
            Assert.True(added.Status == 302, added.Body);
            Assert.True(site.Host.Run(member.InRole));
        }

        /// <summary>A new user of the host portal and a new role of its application, the user not in it.</summary>
        static RoleMember HostUserAndRoleInSite()
        {
            // Names are unique per run: "r" plus 12 hex digits for the role and "uc" plus 32 hex
            // digits for the user.
            var member = new RoleMember { Role = "r" + Guid.NewGuid().ToString("N").Substring(0, 12), User = "uc" + Guid.NewGuid().ToString("N") };
            // The role and the user are made in the host portal's application.
            HttpContext.Current.Items["ApplicationName"] = "skyline:host";
            System.Web.Security.Roles.CreateRole(member.Role);
            Guid userId = Guid.NewGuid();
            // The user is created approved, with userId as its provider key; the status out
            // parameter reports the result.
            System.Web.Security.Membership.CreateUser(member.User, "Secret-1", member.User + "@localhost", null, null, true, userId, out var status);
            Assert.Equal(System.Web.Security.MembershipCreateStatus.Success, status);
            // Passes the same userId that was given to CreateUser.
            UserManager.SetupNewUser(member.User, userId, "Host");
            return member;
        }

        /// <summary>A user of the host portal and a role of its application.</summary>
        [Serializable]
        class RoleMember
        {
            /// <summary>
            /// Filled in where the object is made and read again when InRole runs.
            /// </summary>
            public string User, Role;

            public bool InRole()
            {
                // InRole runs in its own call to Run, so the host application name is set again
                // before the check.
                HttpContext.Current.Items["ApplicationName"] = "skyline:host";
                return System.Web.Security.Roles.IsUserInRole(User, Role);
            }
        }

        // ---- Stripe (Admin/PaymentSetup.aspx): the portal's payment provider settings ----

        [Fact]
        public void StripeKeysAreSavedForThePortalFromPaymentSetup()
        {
            string[] hostAndAdmin = site.Host.Run(PortalAdministratorPayingByStripeInSite).Split('|');
            // secret starts null and receives the secret-key field's name from the first GET; Save
            // needs it, since Uri.EscapeDataString throws on null.
            string host = hostAndAdmin[0], cookie = site.Host.SignIn(hostAndAdmin[1]), secret = null;
            // Posts secret key sk_test_1, the given publishable key and the Save button, with the
            // public-key and button field names made from the secret-key field's name.
            Response Save(Response page, string publicKey) => site.Host.Send("POST", "Admin/PaymentSetup.aspx", "", host, Host.PostBack(page.Body, "",
                Uri.EscapeDataString(secret) + "=sk_test_1&" + Uri.EscapeDataString(secret.Replace("UxSecretKey", "UxPublicKey")) + "=" + publicKey + "&"
                + Uri.EscapeDataString(secret.Replace("UxSecretKey", "UxButtonSave")) + "=Save"), cookie);

            var saved = Licensed(() =>
            {
                var page = site.Host.Send("GET", "Admin/PaymentSetup.aspx", "", host, null, cookie);
                Assert.True(page.Status == 200, page.Body);
                // Found only when the Stripe provider control is placed on the page.
                secret = Regex.Match(page.Body, "name=\"([^\"]*StripeProvider\\$UxSecretKey)\"").Groups[1].Value;
                Assert.NotEqual("", secret);
                Assert.Matches("<a[^>]*href=\"OrderStatuses.aspx\"[^>]*>Order statuses</a>", page.Body);
                // The first save uses a publishable key that starts with "pk_".
                return Save(page, "pk_test_2");
            });
            // Order statuses set to one e-mail per document while the page is open: a bad key's Save shows its message and the load's
            var refused = Licensed(() =>
            {
                // The form is read before the order statuses change, so the save below posts a
                // page loaded under the old setting.
                var page = site.Host.Send("GET", "Admin/PaymentSetup.aspx", "", host, null, cookie);
                var statuses = site.Host.Send("GET", "Admin/OrderStatuses.aspx", "", host, null, cookie);
                string mode = Regex.Match(statuses.Body, "name=\"([^\"]*EmailMode)\"").Groups[1].Value;
                // Sets the order statuses page's EmailMode to one e-mail per document.
                site.Host.Send("POST", "Admin/OrderStatuses.aspx", "", host, Host.PostBack(statuses.Body, "", Uri.EscapeDataString(mode) + "=UxOnePerDocument"), cookie);
                // A key starting with "xk_", which the save must refuse.
                return Save(page, "xk_test_3");
            });

            // The valid save redirects to the admin home page.
            Assert.True(saved.Status == 302, saved.Body);
            Assert.Equal("/Admin/Default.aspx", saved.Location);
            Assert.Contains("alert('The Order Placed email must be set to send One Email Per Order.');", refused.Body);
            Assert.Contains("alert('Invalid Stripe Publishable Key');", refused.Body);
            // Only the first save's keys are stored; the accounts setting, true when the portal
            // was made, reads false after the saves.
            Assert.Equal("sk_test_1|pk_test_2|false", site.Host.Run(new PortalSettings { Host = host }.Stripe));
        }

        /// <summary>An administrator of a new portal that prices by CostManager and takes payment by Stripe, not yet set up: "host|user".</summary>
        static string PortalAdministratorPayingByStripeInSite()
        {
            using (var context = new SkylineEntities())
            {
                // Settings for a CostManager-priced portal that requires payment through Stripe,
                // with no keys stored yet.
                var website = NewPortal(context, "email.OneOrderPlacedEmailPerOrder|True", "Pricing.Mode|CostManager", "checkout.paymentrequired|true", "checkout.payment|stripe", "Accounts.showAccountsScreen|true");
                // NewUser is given the Administrator role, so this user can open the admin pages.
                return website.Url + "|" + NewUser(context, website, out Guid userId, "Administrator");
            }
        }

        // ---- LibraryView + LibraryItem (Libraries.aspx): delete a chosen document ----

        [Fact]
        public void ChosenDocumentIsDeletedFromTheLibraryToolbar()
        {
            // Split gives [host, user, library, doc1 id, doc2 id, name1, name2].
            string[] hostUserLibraryDocs = site.Host.Run(UserWithLibraryOfTwoInSite).Split('|');
            string host = hostUserLibraryDocs[0], cookie = site.Host.SignIn(hostUserLibraryDocs[1]), library = hostUserLibraryDocs[2];

            var deleted = Licensed(() =>
            {
                var page = site.Host.Send("GET", "Libraries.aspx", "lid=" + library, host, null, cookie);
                Assert.True(page.Status == 200, page.Body);
                // Each library item renders a hidId field holding its document id; group 1 is that
                // item's naming prefix, used for its checkbox.
                string item = Regex.Match(page.Body, "name=\"([^\"]*)\\$hidId\"[^>]*value=\"" + hostUserLibraryDocs[3] + "\"").Groups[1].Value;
                Assert.NotEqual("", item);
                // The toolbar's postback target, matched with either a plain or an HTML-encoded
                // quote.
                string toolbar = Regex.Match(page.Body, "__doPostBack\\((?:&#39;|')([^'&]*LibraryView1\\$toolbar)").Groups[1].Value;
                // Posts the first document's checkbox as checked, with the toolbar as event target
                // and argument 1.
                return site.Host.Send("POST", "Libraries.aspx", "lid=" + library, host,
                    Host.PostBack(page.Body, toolbar, Uri.EscapeDataString(item + "$chkDoc") + "=on&__EVENTARGUMENT=1"), cookie);
            });

            Assert.Equal(302, deleted.Status);
            Assert.Equal("/Libraries.aspx?lid=" + library, deleted.Location);
            // State checks both ids in order: the chosen document must be gone and the other kept.
            Assert.Equal("gone|kept", site.Host.Run(new Documents { Ids = hostUserLibraryDocs[3] + "|" + hostUserLibraryDocs[4] }.State));
        }

        [Fact]
        public void LibraryHelpGoesToThePullPrintPageWhenPullPrintIsLicensed()
        {
            // Split gives [host, user, library, name]; the portal has the PullPrint setting on.
            string[] hostUserLibrary = site.Host.Run(PullPrintingUserWithLibraryInSite).Split('|');
            string host = hostUserLibrary[0], cookie = site.Host.SignIn(hostUserLibrary[1]);

            // Sets a static flag inside the site; the finally block clears it again so later tests
            // in the collection see it unset.
            site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "PullPrintLicensed", true);
            try
            {
                var help = Licensed(() =>
                {
                    var page = site.Host.Send("GET", "Libraries.aspx", "lid=" + hostUserLibrary[2], host, null, cookie);
                    // Finds the toolbar button whose image is print-queue-32.png, capturing its
                    // postback target and its argument.
                    var button = Regex.Match(page.Body, "__doPostBack\\((?:&#39;|')([^'&]*LibraryView1\\$toolbar)(?:&#39;|'),(?:&#39;|')(\\d+)(?:&#39;|')[^>]*><img src=\"[^\"]*print-queue-32.png\"");
                    return site.Host.Send("POST", "Libraries.aspx", "lid=" + hostUserLibrary[2], host, Host.PostBack(page.Body, button.Groups[1].Value, "__EVENTARGUMENT=" + button.Groups[2].Value), cookie);
                });
                // That toolbar button redirects to the pull-print page, which is then loaded to
                // confirm it renders.
                Assert.Equal("/pullprint/Default.aspx", help.Location);

                var pullPrint = Licensed(() => site.Host.Send("GET", "pullprint/Default.aspx", "", host, null, cookie));
                Assert.True(pullPrint.Status == 200, pullPrint.Body);
                Assert.Contains("<h1>Pull printing</h1>", pullPrint.Body);
            }
            finally { site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "PullPrintLicensed", false); }
        }

        // ---- QueueSummary (Libraries.aspx): conversion queue status ----

        [Fact]
        public void QueueIsCountedAndTheLibraryReloadsWhenConversionEnds()
        {
            string[] hostUserLibraryDocs = site.Host.Run(UserWithLibraryOfTwoInSite).Split('|');
            string host = hostUserLibraryDocs[0], cookie = site.Host.SignIn(hostUserLibraryDocs[1]), library = hostUserLibraryDocs[2];
            // Puts the first document back into the "queue" status before the page is read.
            site.Host.Run(new Documents { Ids = hostUserLibraryDocs[3] }.Queue);

            var reloaded = Licensed(() =>
            {
                var page = site.Host.Send("GET", "Libraries.aspx", "lid=" + library, host, null, cookie);
                Assert.True(page.Status == 200, page.Body);
                // The queue summary counts the one queued document.
                Assert.Contains("1 document in the conversion queue", page.Body);
                Assert.DoesNotContain("New documents are available", page.Body);
                // The conversion finishes between the render and the postback, so the next request
                // sees no queued document.
                site.Host.Run(new Documents { Ids = hostUserLibraryDocs[3] }.Complete);
                // An empty event target posts the form as it stands.
                return site.Host.Send("POST", "Libraries.aspx", "lid=" + library, host, Host.PostBack(page.Body, ""), cookie); // the timer's tick
            });

            // The library page reloads itself by redirecting to the same library.
            Assert.Equal(302, reloaded.Status);
            Assert.Equal("/Libraries.aspx?lid=" + library, reloaded.Location);
        }

        // ---- UploadQueue (Upload.aspx): the user's conversion queue ----

        [Fact]
        public void UploadPageListsTheUsersDocumentsInConversion()
        {
            string[] hostUserLibraryDocs = site.Host.Run(UserWithLibraryOfTwoInSite).Split('|');
            string host = hostUserLibraryDocs[0], cookie = site.Host.SignIn(hostUserLibraryDocs[1]);
            // Only the first document is queued; the second stays complete.
            site.Host.Run(new Documents { Ids = hostUserLibraryDocs[3] }.Queue);

            var page = Licensed(() => site.Host.Send("GET", "Upload.aspx", "", host, null, cookie));

            Assert.True(page.Status == 200, page.Body);
            // With ids included, entries 5 and 6 are the two file names; the queued one must be
            // listed and the finished one not.
            Assert.Contains(hostUserLibraryDocs[5], page.Body);
            Assert.DoesNotContain(hostUserLibraryDocs[6], page.Body);
        }

        // ---- pager (Libraries.aspx): page through a library ----

        [Fact]
        public void NextPageShowsTheRestOfTheLibrary()
        {
            // Without ids, the eleven file names start at entry 3.
            string[] hostUserLibraryDocs = site.Host.Run(UserWithLibraryOfElevenInSite).Split('|');
            string host = hostUserLibraryDocs[0], cookie = site.Host.SignIn(hostUserLibraryDocs[1]), library = hostUserLibraryDocs[2];
            var names = hostUserLibraryDocs.Skip(3).ToList();

            var pages = Licensed(() =>
            {
                var first = site.Host.Send("GET", "Libraries.aspx", "lid=" + library, host, null, cookie);
                Assert.True(first.Status == 200, first.Body);
                // Postback target of the pager's Next link.
                string next = Regex.Match(first.Body, "__doPostBack\\((?:&#39;|')([^'&]*Pager1\\$lnkNext)").Groups[1].Value;
                // The first page and the page after Next are returned together.
                return new[] { first, site.Host.Send("POST", "Libraries.aspx", "lid=" + library, host, Host.PostBack(first.Body, next), cookie) };
            });

            // Eleven documents make two pages.
            Assert.Contains("1 / 2", pages[0].Body);
            Assert.Matches("Pager1\\$lnkNext[^>]*>Next</a>", pages[0].Body);
            Assert.Contains("2 / 2", pages[1].Body);
            // The first page shows ten of the eleven names.
            Assert.Equal(10, names.Count(n => pages[0].Body.Contains(n)));
            // The second page shows exactly the names the first left out, in the same order.
            Assert.Equal(names.Where(n => !pages[0].Body.Contains(n)), names.Where(n => pages[1].Body.Contains(n)));
        }

        // ---- LibraryView (Libraries.aspx): switch to the details view (the grid) and back ----

        [Fact]
        public void ViewSwitchShowsTheDetailsGridAndBackTheTiles()
        {
            string[] hostUserLibraryDocs = site.Host.Run(UserWithLibraryOfTwoInSite).Split('|');
            string host = hostUserLibraryDocs[0], cookie = site.Host.SignIn(hostUserLibraryDocs[1]), library = hostUserLibraryDocs[2];

            var pages = Licensed(() =>
            {
                var tiles = site.Host.Send("GET", "Libraries.aspx", "lid=" + library, host, null, cookie);
                // ClickView builds the postback of the toolbar button captioned "Details view".
                var switched = site.Host.Send("POST", "Libraries.aspx", "lid=" + library, host, ClickView(tiles.Body, "Details view"), cookie);
                Assert.Equal("/Libraries.aspx?lid=" + library, switched.Location);
                // The chosen view comes back in a LibraryView cookie, which is added to the
                // sign-in cookie for later requests.
                string details = cookie + "; " + Regex.Match(switched.Headers["Set-Cookie"], "LibraryView=[^;]*").Value;
                var grid = site.Host.Send("GET", "Libraries.aspx", "lid=" + library, host, null, details);
                var back = site.Host.Send("POST", "Libraries.aspx", "lid=" + library, host, ClickView(grid.Body, "List view"), details);
                // Switches back to the list view and loads the page with the cookie that click
                // returned.
                return new[] { grid, site.Host.Send("GET", "Libraries.aspx", "lid=" + library, host, null, cookie + "; " + Regex.Match(back.Headers["Set-Cookie"], "LibraryView=[^;]*").Value) };
            });

            // The details view renders GridView1 and still lists the document.
            Assert.True(pages[0].Status == 200 && pages[0].Body.Contains("GridView1") && pages[0].Body.Contains(hostUserLibraryDocs[5]), pages[0].Body);
            Assert.Contains("class=\"checked\">Details view", pages[0].Body);
            // The grid's owner column shows the user name.
            Assert.Contains("<td>" + hostUserLibraryDocs[1] + "</td>", pages[0].Body); // the owner's name, not the id
            // Back in the list view the grid is gone and the document is still shown.
            Assert.True(pages[1].Status == 200 && !pages[1].Body.Contains("GridView1") && pages[1].Body.Contains(hostUserLibraryDocs[5]), pages[1].Body);
        }

        /// <summary>The form a click on the library toolbar's view button with this caption posts.</summary>
        static string ClickView(string html, string caption)
        {
            // Matches a toolbar postback whose anchor text begins with the caption, capturing the
            // target and the argument; quotes may be plain or HTML-encoded.
            var m = Regex.Match(html, "__doPostBack\\((?:&#39;|')([^'&]*toolbar)(?:&#39;|'),(?:&#39;|')(\\d+)(?:&#39;|')\\)\"[^>]*>" + caption + "<");
            return Host.PostBack(html, m.Groups[1].Value, "__EVENTARGUMENT=" + m.Groups[2].Value);
        }

        // ---- Products (ChooseDocumentType.aspx): a shopper picks a product ----

        [Fact]
        public void ShopperSeesThePortalsProductsWithoutReorderOrDelete()
        {
            // Split gives [host, user].
            string[] hostAndUser = site.Host.Run(PortalWithTwoProductsInSite).Split('|');

            var page = Licensed(() => site.Host.Send("GET", "ChooseDocumentType.aspx", "pc=y&n=Paper&pg=3", hostAndUser[0], null, site.Host.SignIn(hostAndUser[1])));

            Assert.True(page.Status == 200 && page.Body.Contains("Flyer") && page.Body.Contains("Poster"), page.Body);
            // None of the reorder or delete buttons may be rendered for the shopper.
            Assert.DoesNotMatch("DeleteButton|MoveUpButton|MoveDownButton", page.Body);
        }

        /// <summary>A user of a new portal with a delivery template and two products: "host|user".</summary>
        static string PortalWithTwoProductsInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string userName = NewUser(context, website, out Guid userId);
                // Incremented before use, so Flyer gets order 1 and Poster order 2.
                int order = 0;
                foreach (string name in new[] { "Flyer", "Poster" })
                {
                    var product = new Product { ProductId = Guid.NewGuid(), PortalId = website.PortalId, Name = name, ProductXml = "<product/>" };
                    context.Products.Add(product);
                    // Links each product to the portal, which is the link the products list reads.
                    context.PortalProducts.Add(new PortalProduct { PortalProductId = Guid.NewGuid(), PortalId = website.PortalId, ProductId = product.ProductId, Order = ++order });
                }
                // Saves the products and their links before adding the delivery template.
                context.SaveChanges();
                // The result of Add is passed to Select with the same portal id.
                DeliveryTemplateManager.Select(DeliveryTemplateManager.Add("Tpl" + Guid.NewGuid().ToString("N").Substring(0, 10), "address", "<product/>", website.PortalId), website.PortalId);
                return website.Url + "|" + userName;
            }
        }

        /// <summary>A user of a new portal with a library of two finished PDFs: "host|user|library|doc1|doc2|name1|name2".</summary>
        static string UserWithLibraryOfTwoInSite() => UserWithLibraryInSite(2, true);

        /// <summary>A user of a new portal with a library of eleven finished PDFs: "host|user|library|name1|...|name11".</summary>
        static string UserWithLibraryOfElevenInSite() => UserWithLibraryInSite(11, false);

        /// <summary>A user of a new portal that pulls its prints, with a library of one finished PDF: "host|user|library|name".</summary>
        static string PullPrintingUserWithLibraryInSite() => UserWithLibraryInSite(1, false, "PullPrint");

        /// <summary>
        /// Makes a portal with the given setting set to True, a user, a library owned by that user
        /// and the given number of complete PDFs, and returns "host|user|library", then the ids
        /// when withIds is set, then the file names.
        /// </summary>
        static string UserWithLibraryInSite(int documents, bool withIds, string setting = "Upload.DisplayGrid")
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context, setting + "|True");
                string userName = NewUser(context, website, out Guid userId);
                // The library is named after its user and owned by that user's id.
                var library = new Library { LibraryId = Guid.NewGuid(), Name = userName, OwnerId = userId };
                context.Libraries.Add(library);
                // File names are "Doc" plus a two-digit number and 8 hex digits, so document 1 is
                // "Doc01-" followed by 8 hex digits.
                var docs = Enumerable.Range(1, documents).Select(i => new Document
                {
                    DocumentId = Guid.NewGuid(), LibraryId = library.LibraryId, FileName = "Doc" + i.ToString("00") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8),
                    OriginalExtension = ".pdf", FinalExtension = ".pdf", StatusId = "complete", CreatedDate = DateTime.Now, UpdateDate = DateTime.Now,
                    FileSize = 12, NumberOfPages = 2, UploadedBy = userId, FileTypeId = 1
                }).ToList();
                // Every document is stored as complete, so none appears in the conversion queue
                // until a test queues it.
                context.Documents.AddRange(docs);
                context.SaveChanges();
                // For two documents with ids this gives seven fields; for eleven without ids it
                // gives fourteen.
                return string.Join("|", new[] { website.Url, userName, library.LibraryId.ToString() }
                    .Concat(withIds ? docs.Select(d => d.DocumentId.ToString()) : new string[0]).Concat(docs.Select(d => d.FileName)));
            }
        }

        /// <summary>The settings of a test's portal, by its host name.</summary>
        [Serializable]
        class PortalSettings
        {
            /// <summary>
            /// The host name of the portal to read.
            /// </summary>
            public string Host;

            /// <summary>"secret key|publishable key|accounts screen", the keys decrypted.</summary>
            public string Stripe()
            {
                using (var context = new SkylineEntities())
                {
                    // Single throws unless exactly one website has this host name.
                    Guid portalId = context.Websites.Single(w => w.Url == Host).PortalId;
                    // The keys are stored encrypted and decrypted here; the accounts setting is
                    // returned as stored.
                    return global::LicenseHelper.Encryption.Decrypt(ConfigHelper.GetConfigString("stripe.secretKey", portalId, context)) + "|"
                        + global::LicenseHelper.Encryption.Decrypt(ConfigHelper.GetConfigString("stripe.publicKey", portalId, context)) + "|"
                        + ConfigHelper.GetConfigString("Accounts.showAccountsScreen", portalId, context);
                }
            }
        }

        /// <summary>Documents of a test, by id ("id|id|..."): their state, or a change of their conversion status.</summary>
        [Serializable]
        class Documents
        {
            /// <summary>
            /// Document ids joined by '|'.
            /// </summary>
            public string Ids;

            /// <summary>
            /// One "kept" or "gone" per id, in the order the ids are given.
            /// </summary>
            public string State()
            {
                using (var context = new SkylineEntities())
                    return string.Join("|", Ids.Split('|').Select(id => new Guid(id)).Select(id => context.Documents.Any(d => d.DocumentId == id) ? "kept" : "gone"));
            }

            /// <summary>
            /// Puts the documents back into the conversion queue.
            /// </summary>
            public void Queue() => SetStatus("queue");

            /// <summary>
            /// Marks the documents as finished converting.
            /// </summary>
            public void Complete() => SetStatus("complete");

            /// <summary>
            /// Single throws for an id with no row, and every change is saved in the one
            /// SaveChanges call.
            /// </summary>
            void SetStatus(string status)
            {
                using (var context = new SkylineEntities())
                {
                    foreach (Guid id in Ids.Split('|').Select(i => new Guid(i)))
                    {
                        var document = context.Documents.Single(d => d.DocumentId == id);
                        document.StatusId = status;
                        // UpdateDate is set along with the status on each change.
                        document.UpdateDate = DateTime.Now;
                    }
                    context.SaveChanges();
                }
            }
        }

        // ---- helpers ----

        /// <summary>A request of the seeded host administrator on localhost (a GET, or a POST of the form).</summary>
        Response AsAdmin(string page, string form) => AsAdmin(page, "", form);

        /// <summary>
        /// Signs in as "admin" on every call and sends the request with host "localhost"; a null
        /// form makes it a GET and any other form a POST.
        /// </summary>
        Response AsAdmin(string page, string query, string form)
        {
            string admin = site.Host.SignIn("admin");
            return site.Host.Send(form == null ? "GET" : "POST", page, query, "localhost", form, admin);
        }

        /// <summary>
        /// Hands the request to SiteRows.Licensed together with this test's fixture.
        /// </summary>
        T Licensed<T>(Func<T> request) => SiteRows.Licensed(site, request);
    }
}
