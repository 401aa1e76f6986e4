/*
 * Drives the site's host-administration pages end to end as the signed-in host administrator. Each
 * test seeds its own rows (portals, users, roles, settings) straight into the database or through
 * the site's membership code, fetches a page, builds its postbacks from the HTML that came back,
 * and finally reads the database to check what the page stored. SiteTestBase holds the shared
 * pieces: Licensed switches the site's static licence flag on for one call only, AsAdmin signs in
 * and sends, Field, Target, RowCommand and PickPortal pull posted names and postback targets out
 * of rendered HTML, and Scalar runs parameterised SQL. Names built from fresh GUIDs keep each
 * test's rows apart from those of other tests and earlier runs in the shared database.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Skyline.TestHost;
using Npgsql;
using Xunit;
using Zalrivex.Skyline.EntityFramework;

namespace Skyline.Tests
{
    /// <summary>The admin pages of 009, 006 and 008, driven as the signed-in host administrator.</summary>
    [Collection("site")]
    public class AdminATests : SiteTestBase
    {
        /// <summary>
        /// The posted name of the admin footer's submit button. Forms post it escaped, with the
        /// value Submit, so that the button counts as clicked. PortalFromThePortalsPage in the base
        /// class uses it as well.
        /// </summary>
        internal const string Footer = "ctl00$ContentPlaceHolder1$AdminFooter1$SubmitButton";
        /// <summary>
        /// The tests of the "site" collection share one fixture, so xUnit runs them one after
        /// another against the same hosted site and database.
        /// </summary>
        public AdminATests(SiteFixture site) : base(site) { }

        // ---- Admin home ----

        [Fact]
        public void AdminHomeShowsTheMenu()
        {
            // The request runs inside Licensed, so the site counts as licensed for this page only,
            // and the flag is off again afterwards whatever the outcome.
            var home = Licensed(() => AsAdmin("Admin/Default.aspx"));

            // Passing the body as the message puts the page's HTML in the test output when the
            // status is not 200, which makes a server error readable.
            Assert.True(home.Status == 200, home.Body);
            Assert.Contains("Add, edit and delete portals", home.Body);
            Assert.Contains("href=\"Portals.aspx\"", home.Body);
            // Each entry is the end of an href followed by the link text, so every check proves
            // both the link's target and its wording on the menu.
            foreach (var entry in new[] { "Maintenance.aspx\">Maintenance<", "QuoteRequests.aspx\">Quote requests<", "SmartCalendar.aspx\">Delivery calendar<", "xPaths.aspx\">XPath settings<", "Chili/ServerDetails.aspx\">Chili server<" })
                Assert.Contains("href=\"" + entry, home.Body);
        }

        [Fact]
        public void ChiliEnvironmentsOpenFromTheMenuOnTheServerDetailsOfTheDatabase()
        {
            // FromMenu first asserts that the admin home links to the page and only then requests
            // it, so a link dropped from the menu fails the test.
            var r = Licensed(() => FromMenu("Chili/Environments.aspx"));

            Assert.True(r.Status == 200, r.Body);
            // Either text passes; the test checks only that one of them is rendered.
            Assert.Matches("Chili Server|RadGrid1", r.Body);
        }

        // ---- Portals: create, the licensed portal count ----

        [Fact]
        public void PortalIsCreatedFromThePortalsPage()
        {
            // The portal is made through the real Portals form, and the lowercase name that was
            // typed comes back.
            string name = PortalFromThePortalsPage(site);

            // stored with its first letter capitalised, its url in lower case
            Assert.Equal(name + ".example", Scalar("SELECT w.\"Url\" FROM \"Website\" w JOIN \"Portal\" p ON p.\"PortalId\" = w.\"PortalId\" WHERE p.\"PortalName\" = @p0", "A" + name.Substring(1)));
            // it speaks the languages of its tabs: its library search answers with what its administrator stored
            site.Host.Run(new In(name + "admin", "Poster " + name).LibraryWithDocument);
            // The search is sent to the new portal's own host name and signed in as that portal's
            // administrator, so it runs inside that portal and not the host portal.
            var search = Licensed(() => site.Host.Send("GET", "LibrarySearch.aspx", "Searchtxt=Poster", name + ".example", null, site.Host.SignIn(name + "admin")));
            Assert.True(search.Status == 200, search.Body);
            // The hit is rendered with the search term wrapped in mark tags, followed by the rest
            // of the stored text (the portal name).
            Assert.Contains("<mark>Poster</mark> " + name, search.Body);
        }

        [Fact]
        public void PortalsPageRefusesANewPortalAtTheLicensedCount()
        {
            // Setting the licensed count to exactly the current number of portals leaves no room
            // for one more.
            int count = PortalCount();
            site.Host.SetStatic(Global, "PortalLicences", count);
            var page = Licensed(() => AsAdmin("Admin/Portals.aspx"));

            Assert.True(page.Status == 200, page.Body);
            // The label reads used/licensed. The used number is parsed out and only has to reach
            // the count, because portals created meanwhile raise it: with a count of 40, a label
            // ending "42/40" passes.
            Assert.True(int.Parse(Regex.Match(page.Body, "PortalsUsedLabel\">[^<]*?(\\d+)/" + count + "<").Groups[1].Value) >= count, page.Body); // other test runs may add portals meanwhile
            // With no licence left, the page renders no name box and a disabled footer button.
            Assert.DoesNotContain("nameTextBox", page.Body);
            Assert.Matches("name=\"" + Regex.Escape(Footer) + "\"[^>]*disabled", page.Body);
        }

        [Fact]
        public void PortalsPageRefusesAnEmptyNameAndDifferingPasswords()
        {
            // A fresh name makes the final database check specific to this test's url.
            string name = "v" + Guid.NewGuid().ToString("N").Substring(0, 12);
            site.Host.SetStatic(Global, "PortalLicences", PortalCount() + 100); // room for the portals other test runs add meanwhile
            var refused = Licensed(() =>
            {
                // The form comes from the menu, so its view state and field names are those of a
                // real rendering; both posts below reuse this one page.
                var page = FromMenu("Portals.aspx");
                // submit posts the whole portal form with an empty event target and varies only
                // the portal name and the password confirmation. The footer button's name in the
                // form is what makes the page handle it as a submit.
                Func<string, string, Response> submit = (portal, confirm) => AsAdmin("Admin/Portals.aspx", Host.PostBack(page.Body, "", Field(page.Body, "nameTextBox") + "=" + portal
                    + "&" + Field(page.Body, "urlTextBox") + "=" + name + ".example&" + Field(page.Body, "adminUsernameTextBox") + "=" + name + "admin&" + Field(page.Body, "adminEmailTextBox")
                    + "=" + name + "@mail.example&" + Field(page.Body, "adminPasswordTextBox") + "=secret&" + Field(page.Body, "ConfirmPasswordTextbox") + "=" + confirm + "&" + Uri.EscapeDataString(Footer) + "=Submit"));
                // The first post leaves the name empty and the second posts mismatched passwords,
                // so each one should be stopped by a different validator.
                return new[] { submit("", "secret"), submit(name, "other") };
            });

            // the page comes back with the validators' messages in its summary
            Assert.True(refused[0].Status == 200, refused[0].Body);
            Assert.Contains("<li>Enter the portal name.</li>", refused[0].Body);
            Assert.True(refused[1].Status == 200, refused[1].Body);
            Assert.Contains("<li>The passwords do not match.</li>", refused[1].Body);
            // Neither refused post may have created a website row with this test's url.
            Assert.Equal(0L, Scalar("SELECT count(*) FROM \"Website\" WHERE \"Url\" = @p0", name + ".example"));
        }

        // ---- Portals: edit (expiry date), its websites' link, delete ----

        [Fact]
        public void PortalIsEditedAndDeletedFromThePortalsGrid()
        {
            // NewPortal runs through site.Host.Run, so the cached website and settings lists it
            // reloads are the site's own.
            string portal = site.Host.Run(NewPortal);
            var deleted = Licensed(() =>
            {
                var list = FromMenu("Portals.aspx");
                // The grid links each portal to its edit page with return=1; in the markup the
                // ampersand appears HTML-encoded.
                Assert.Contains("EditPortal.aspx?pid=" + portal + "&amp;return=1", list.Body);
                // The row's edit command is found by the portal id that the row contains, and
                // posting it puts that row into edit mode.
                var edit = AsAdmin("Admin/Portals.aspx", Host.PostBack(list.Body, RowCommand(list.Body, portal, "EditButton")));
                // The row in edit mode is found by the HTTPS check box it contains. Its update
                // command is posted together with the expiry date box.
                var saved = AsAdmin("Admin/Portals.aspx", Host.PostBack(edit.Body, RowCommand(edit.Body, "HttpsCheckBox", "UpdateButton"), Field(edit.Body, "TB_ExpiryDate") + "=2031-01-15"));
                // The stored expiry must equal the posted day exactly, with no time part.
                Assert.Equal(new DateTime(2031, 1, 15), Scalar("SELECT \"ExpiryDate\" FROM \"Portal\" WHERE \"PortalId\" = @p0", portal));
                // The delete goes through the row's confirm button, posted from the page that the
                // save returned.
                return AsAdmin("Admin/Portals.aspx", Host.PostBack(saved.Body, RowCommand(saved.Body, portal, "confirmButton")));
            });

            Assert.True(deleted.Status == 200, deleted.Body);
            Assert.DoesNotContain(portal, deleted.Body);
            // The database check proves the row is gone, not merely hidden from the grid.
            Assert.Equal(0L, Scalar("SELECT count(*) FROM \"Portal\" WHERE \"PortalId\" = @p0", portal));
        }

        // ---- Users: list, edit (e-mail, not approved) ----

        [Fact]
        public void UserIsListedAndEditedFromTheUsersPage()
        {
            // NewHostUser returns "name|id": index 0 is the user name and index 1 the user id.
            string[] user = site.Host.Run(NewHostUser).Split('|');
            string email = user[0] + "@changed.example";
            var edited = Licensed(() =>
            {
                var list = AsAdmin("Admin/User.aspx");
                Assert.True(list.Status == 200, list.Body);
                Assert.Contains(user[0], list.Body);
                // The edit command is taken from the grid row that shows the user's name.
                var edit = AsAdmin("Admin/User.aspx", Host.PostBack(list.Body, RowCommand(list.Body, user[0], "EditButton")));
                Assert.True(edit.Status == 200, edit.Body);
                // The update row is found by its e-mail box. The new e-mail is posted escaped, and
                // the not-approved box is posted as on, which is how a ticked check box posts.
                return AsAdmin("Admin/User.aspx", Host.PostBack(edit.Body, RowCommand(edit.Body, "EmailTextBox", "UpdateButton"),
                    Field(edit.Body, "EmailTextBox") + "=" + Uri.EscapeDataString(email) + "&" + Field(edit.Body, "NotApprovedCheckbox") + "=on"));
            });

            Assert.True(edited.Status == 200, edited.Body);
            // One string joins the membership e-mail and the site user's Inactive flag. A single
            // assertion therefore proves that the e-mail reached the membership table and that
            // "not approved" was stored as Inactive.
            Assert.Equal(email + "|True", Scalar("SELECT m.\"Email\" || '|' || CASE WHEN u.\"Inactive\" THEN 'True' ELSE 'False' END FROM \"User\" u JOIN dbo.\"aspnet_Membership\" m ON m.\"UserId\" = u.\"UserId\" WHERE u.\"UserId\" = @p0", user[1]));
        }

        // ---- Users: filter, delete (the name is free again), add for another portal ----

        [Fact]
        public void UserIsFilteredAndDeletedWithItsMembershipUser()
        {
            // Two users are made: the first is to be deleted and the second stays active, so the
            // filter below has to tell them apart.
            string[] user = site.Host.Run(NewHostUser).Split('|');
            string active = site.Host.Run(NewHostUser).Split('|')[0];
            // Only the first user is made inactive. The column is cast to text so that the id
            // string can be compared as it stands.
            Scalar("UPDATE \"User\" SET \"Inactive\" = true WHERE \"UserId\"::text = @p0", user[1]);
            var deleted = Licensed(() =>
            {
                var list = FromMenu("User.aspx");
                // The NotApproved filter is posted with its load button. The result must list the
                // inactive user and leave out the active one.
                var filtered = AsAdmin("Admin/User.aspx", Host.PostBack(list.Body, "", Field(list.Body, "UxLoad") + "=NotApproved&" + Field(list.Body, "UxButtonLoad") + "=Load"));
                Assert.Contains(user[0], filtered.Body);
                Assert.DoesNotContain(active, filtered.Body);
                // The delete column's command is taken from the filtered list's row that shows the
                // inactive user.
                return AsAdmin("Admin/User.aspx", Host.PostBack(filtered.Body, RowCommand(filtered.Body, user[0], "B_DeleteColumn")));
            });

            Assert.True(deleted.Status == 200, deleted.Body);
            Assert.DoesNotContain(user[0], deleted.Body);
            // The membership user is removed too, so the name is free to be registered again.
            Assert.Equal(0L, Scalar("SELECT count(*) FROM dbo.\"aspnet_Users\" WHERE \"UserName\" = @p0", user[0]));
        }

        [Fact]
        public void UserIsAddedForAnotherPortalWithAGeneratedPasswordListedThereAndWelcomed()
        {
            // The portal comes from the Portals page, so it has its own administrator and
            // membership application. The user name and the welcome subject are unique to this
            // run.
            string host = PortalFromThePortalsPage(site) + ".example", name = "n" + Guid.NewGuid().ToString("N").Substring(0, 12), subject = "Welcome to " + host;
            // The portal id is looked up by the website url. Scalar returns an object, hence the
            // ToString.
            string portal = Scalar("SELECT \"PortalId\"::text FROM \"Website\" WHERE \"Url\" = @p0", host).ToString();
            var listed = Licensed(() =>
            {
                // the portal's own e-mail to new users (Admin -> Custom e-mails)
                var emails = AsAdmin("Admin/CustomEmails.aspx", null, "portalid=" + portal);
                // The portal's welcome e-mail template is edited first, so the mail sent to the
                // new user can be checked against this run's subject and body.
                var edit = AsAdmin("Admin/CustomEmails.aspx", Host.PostBack(emails.Body, RowCommand(emails.Body, "Welcome (to newly registered users)", "EditButton")), "portalid=" + portal);
                // The body holds a {username} placeholder; the mail must carry it replaced by the
                // new user's name.
                AsAdmin("Admin/CustomEmails.aspx", Host.PostBack(edit.Body, Target(edit.Body, "UpdateButton"), Field(edit.Body, "SubjectTextBox") + "=" + Uri.EscapeDataString(subject)
                    + "&" + Field(edit.Body, "EmailEditor") + "=" + Uri.EscapeDataString("<p>Hello {username}</p>")), "portalid=" + portal);
                // PickPortal switches the users page to the new portal before Add is pressed, so
                // the add form opens for that portal.
                var users = AsAdmin("Admin/User.aspx", PickPortal(FromMenu("User.aspx").Body, portal));
                var add = AsAdmin("Admin/User.aspx", Host.PostBack(users.Body, "", Field(users.Body, "UxButtonAddUser") + "=Add"));
                // Add answers with a redirect to the add-user form, with the portal id in the
                // query.
                Assert.EndsWith("/Admin/AddNewUser.aspx?portalid=" + portal, add.Headers["Location"]);
                var form = AsAdmin("Admin/AddNewUser.aspx", null, "portalid=" + portal);
                // The form already shows the edited subject, so it reads the portal's own
                // template.
                Assert.Contains("value=\"" + subject + "\"", form.Body);
                // fields is shared by every post below: the name, the e-mail with its at sign
                // escaped, and the ticked box that sends the welcome mail.
                string fields = Field(form.Body, "UserName") + "=" + name + "&" + Field(form.Body, "Email") + "=" + name + "%40example.com&" + Field(form.Body, "emailnewuser") + "=on&";
                var refused = AsAdmin("Admin/AddNewUser.aspx", Host.PostBack(form.Body, "", fields + Field(form.Body, "Password") + "=secret-1&" + Field(form.Body, "ConfirmPassword") + "=secret-2&" + Field(form.Body, "StepNextButtonButton") + "=Create"), "portalid=" + portal);
                // The mismatched passwords must be refused with the page's message before any user
                // is created.
                Assert.Contains("The passwords do not match.", refused.Body);
                // Generate posts no password of its own. The create post below starts from the
                // page this one returned and also posts no password fields.
                var generated = AsAdmin("Admin/AddNewUser.aspx", Host.PostBack(form.Body, "", fields + Field(form.Body, "uxRadButtonPassword") + "=Generate"), "portalid=" + portal);
                var created = AsAdmin("Admin/AddNewUser.aspx", Host.PostBack(generated.Body, "", fields + Field(generated.Body, "StepNextButtonButton") + "=Create"), "portalid=" + portal);
                Assert.True(created.Status == 200, created.Body);
                Assert.Contains("An e-mail with the sign-in details has been sent to the new user.", created.Body);
                // The users list is fetched again and switched to the portal once more, so the new
                // user is found in that portal's own list.
                return AsAdmin("Admin/User.aspx", PickPortal(AsAdmin("Admin/User.aspx").Body, portal));
            });

            Assert.Contains(name, listed.Body);
            // Exactly one site user of that name must belong to the portal's membership
            // application, whose lowered name is "skyline:" plus the lowercased portal name. The
            // join checks both the site user's application name and the membership user's
            // application.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM \"User\" su JOIN dbo.\"aspnet_Users\" u ON u.\"UserId\" = su.\"UserId\" JOIN dbo.\"aspnet_Applications\" a ON a.\"ApplicationId\" = u.\"ApplicationId\" "
                + "JOIN \"Portal\" p ON 'skyline:' || lower(p.\"PortalName\") = a.\"LoweredApplicationName\" WHERE lower(su.\"ApplicationName\") = a.\"LoweredApplicationName\" AND p.\"PortalId\" = @p1 AND su.\"UserName\" = @p0", name, portal));
            // The mail is read from the test environment's mail folder. Single picks the one file
            // addressed to the new user and fails on none or several. Quoted-printable soft line
            // breaks ("=" at a line end) are removed so the subject and greeting can be matched
            // whole.
            string mail = System.IO.Directory.GetFiles("/tmp/skyline-mail").Select(System.IO.File.ReadAllText).Single(m => m.Contains(name + "@example.com")).Replace("=\r\n", "");
            Assert.Contains("Subject: " + subject, mail);
            Assert.Contains("Hello " + name, mail);
        }

        // ---- Roles: list, delete ----

        [Fact]
        public void RoleIsListedAndDeletedFromTheRolesPage()
        {
            // NewHostRole needs a current HttpContext, so it runs through site.Host.Run.
            string role = site.Host.Run(NewHostRole);
            var deleted = Licensed(() =>
            {
                var list = FromMenu("roles.aspx");
                Assert.True(list.Status == 200, list.Body);
                // Each role name links to its users page with the name as id.
                Assert.Contains("href=\"RoleUsers.aspx?id=" + role + "\">" + role + "<", list.Body);
                // The pattern finds the table row that holds the role without running past that
                // row's end, and takes the posted name of that row's delete button.
                string button = Regex.Match(list.Body, "<tr[^>]*>(?:(?!</tr>).)*?" + role + "(?:(?!</tr>).)*?name=\"([^\"]*btnDelete)\"", RegexOptions.Singleline).Groups[1].Value;
                // An image button posts its click as name.x and name.y coordinates, so both are
                // sent to raise the click.
                return AsAdmin("Admin/roles.aspx", Host.PostBack(list.Body, "", Uri.EscapeDataString(button + ".x") + "=1&" + Uri.EscapeDataString(button + ".y") + "=1"));
            });

            Assert.True(deleted.Status == 200, deleted.Body);
            Assert.DoesNotContain(role, deleted.Body);
            Assert.Equal(0L, Scalar("SELECT count(*) FROM dbo.\"aspnet_Roles\" WHERE \"RoleName\" = @p0", role));
        }

        [Fact]
        public void HostAdministratorSearchesAnotherPortalsUserAddsItToTheRoleAndRemovesIt()
        {
            // A second portal made through the Portals page, plus a fresh name for the user to be
            // created there.
            string host = PortalFromThePortalsPage(site) + ".example", name = "n" + Guid.NewGuid().ToString("N").Substring(0, 12);
            string portal = Scalar("SELECT \"PortalId\"::text FROM \"Website\" WHERE \"Url\" = @p0", host).ToString();
            // A host-portal user for the case where a user of another portal is added.
            string hostUser = site.Host.Run(NewHostUser).Split('|')[0];
            // gone checks one removal: the page lists no cell with the user, the membership tables
            // hold no role for the user, and the site user's ApprovalLevel is null. The remove
            // below sets ApprovalLevel to 1 first, so null proves that the removal cleared it.
            Action<Response, string> gone = (removed, who) =>
            {
                Assert.True(removed.Status == 200, removed.Body);
                Assert.DoesNotMatch("<td[^>]*>\\s*" + who + "\\s*</td>", removed.Body);
                Assert.Equal(0L, Scalar("SELECT count(*) FROM dbo.\"aspnet_UsersInRoles\" ur JOIN dbo.\"aspnet_Users\" u ON u.\"UserId\" = ur.\"UserId\" WHERE u.\"UserName\" = @p0", who));
                Assert.Null(Scalar("SELECT \"ApprovalLevel\" FROM \"User\" WHERE \"UserName\" = @p0", who));
            };
            // The three responses are carried out of the licensed call and checked after it.
            var (found, listed, removed) = Licensed(() =>
            {
                // The user is created through the add form of the other portal, with matching
                // passwords and no welcome mail.
                var form = AsAdmin("Admin/AddNewUser.aspx", null, "portalid=" + portal);
                AsAdmin("Admin/AddNewUser.aspx", Host.PostBack(form.Body, "", Field(form.Body, "UserName") + "=" + name + "&" + Field(form.Body, "Email") + "=" + name + "%40example.com&"
                    + Field(form.Body, "Password") + "=secret-1&" + Field(form.Body, "ConfirmPassword") + "=secret-1&" + Field(form.Body, "StepNextButtonButton") + "=Create"), "portalid=" + portal);
                // The roles page must link to Staff before the Staff users page is opened.
                Assert.Contains("href=\"RoleUsers.aspx?id=Staff\"", FromMenu("roles.aspx").Body);
                // The role page is switched to the other portal before the search, because the
                // user lives there.
                var picked = AsAdmin("Admin/RoleUsers.aspx", PickPortal(AsAdmin("Admin/RoleUsers.aspx", null, "id=Staff").Body, portal), "id=Staff");
                var results = AsAdmin("Admin/RoleUsers.aspx", Host.PostBack(picked.Body, "", Field(picked.Body, "txtSearch") + "=" + name + "&" + Field(picked.Body, "btnSearch") + "=Search"), "id=Staff");
                // The value of the search result's option is what the list posts for that user; it
                // goes back with Add.
                string user = Regex.Match(results.Body, "<option[^>]*value=\"([^\"]*)\"[^>]*>" + name + "<").Groups[1].Value;
                var added = AsAdmin("Admin/RoleUsers.aspx", Host.PostBack(results.Body, "", Field(results.Body, "lstResults") + "=" + user + "&" + Field(results.Body, "btnAdd") + "=Add"), "id=Staff");
                // Adding answers with a redirect.
                Assert.Equal(302, added.Status);
                // The membership row must tie the user to Staff within the other portal's
                // application, named "skyline:" plus the host name without ".example".
                Assert.Equal(1L, Scalar("SELECT count(*) FROM dbo.\"aspnet_UsersInRoles\" ur JOIN dbo.\"aspnet_Users\" u ON u.\"UserId\" = ur.\"UserId\" JOIN dbo.\"aspnet_Roles\" r ON r.\"RoleId\" = ur.\"RoleId\" "
                    + "JOIN dbo.\"aspnet_Applications\" a ON a.\"ApplicationId\" = r.\"ApplicationId\" WHERE u.\"UserName\" = @p0 AND r.\"RoleName\" = 'Staff' AND a.\"LoweredApplicationName\" = @p1", name, "skyline:" + host.Replace(".example", "")));
                // remove marks the site user with ApprovalLevel 1 and then posts the first
                // btnDelete link that follows the user's cell on the given page, which is the
                // delete link of that user's row.
                Func<Response, Response> remove = page =>
                {
                    Scalar("UPDATE \"User\" SET \"ApprovalLevel\" = 1 WHERE \"UserName\" = @p0", name);
                    return AsAdmin("Admin/RoleUsers.aspx", Host.PostBack(page.Body, Target(page.Body.Substring(page.Body.IndexOf("<td>" + name + "</td>")), "btnDelete")), "id=Staff");
                };
                // removed straight from the page that the add's redirect brings back, the portal not picked again
                var back = AsAdmin("Admin/RoleUsers.aspx", null, "id=Staff");
                // The page that the redirect leads to lists the user without the portal being
                // picked again.
                Assert.True(back.Status == 200 && back.Body.Contains("<td>" + name + "</td>"), back.Body);
                gone(remove(back), name);
                // that page's user list offers the host portal's users: one added there joins the Staff of the portal picked before, where he has no Skyline user, and is removed again
                string other = Regex.Match(back.Body, "<option[^>]*value=\"([^\"]*)\"[^>]*>" + hostUser + "<").Groups[1].Value;
                // Adding the host user also answers with a redirect.
                Assert.Equal(302, AsAdmin("Admin/RoleUsers.aspx", Host.PostBack(back.Body, "", Field(back.Body, "lstResults") + "=" + other + "&" + Field(back.Body, "btnAdd") + "=Add"), "id=Staff").Status);
                var listedOther = AsAdmin("Admin/RoleUsers.aspx", null, "id=Staff");
                Assert.True(listedOther.Status == 200 && listedOther.Body.Contains("<td>" + hostUser + "</td>"), listedOther.Body);
                // The host user is removed in the same way, and gone checks that no membership is
                // left.
                gone(AsAdmin("Admin/RoleUsers.aspx", Host.PostBack(listedOther.Body, Target(listedOther.Body.Substring(listedOther.Body.IndexOf("<td>" + hostUser + "</td>")), "btnDelete")), "id=Staff"), hostUser);
                // The first search page is posted again to re-add the portal user, so the last
                // removal starts from a fresh membership.
                Assert.Equal(302, AsAdmin("Admin/RoleUsers.aspx", Host.PostBack(results.Body, "", Field(results.Body, "lstResults") + "=" + user + "&" + Field(results.Body, "btnAdd") + "=Add"), "id=Staff").Status);
                // This time the portal is picked again before the removal, the second way to reach
                // the same delete.
                var again = AsAdmin("Admin/RoleUsers.aspx", PickPortal(AsAdmin("Admin/RoleUsers.aspx", null, "id=Staff").Body, portal), "id=Staff");
                return (results, again, remove(again));
            });

            // found is the search page, and it must offer the user of the other portal.
            Assert.Contains(">" + name + "</option>", found.Body);
            Assert.True(listed.Status == 200 && listed.Body.Contains(name), listed.Body);
            gone(removed, name);
        }

        // ---- Order number: the last order number of a portal ----

        [Fact]
        public void OrderNumberIsSetFromTheOrderNumberPage()
        {
            // The query string is kept whole. Substring(9) later strips the nine characters of
            // "portalid=" to get the id back.
            string portal = "portalid=" + site.Host.Run(NewPortal);
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/OrderNumber.aspx", null, portal);
                Assert.True(page.Status == 200, page.Body);
                // The new last order number is posted with the footer's submit.
                return AsAdmin("Admin/OrderNumber.aspx", Host.PostBack(page.Body, "", Field(page.Body, "LastOrderNumberTextbox") + "=4711&" + Uri.EscapeDataString(Footer) + "=Submit"), portal);
            });

            Assert.True(saved.Status == 200, saved.Body);
            // The column comes back boxed as an int, so it is compared with an int literal; a long
            // would not be equal.
            Assert.Equal(4711, Scalar("SELECT \"Number\" FROM \"OrderNumber\" WHERE \"PortalId\" = @p0", portal.Substring(9)));
        }

        // ---- Portal configuration: a global setting overridden for one portal ----

        [Fact]
        public void SettingIsSavedForOnePortalFromThePortalConfigurationPage()
        {
            string portal = site.Host.Run(NewPortal);
            // The new setting is global and visible to portal admins, so it appears on a portal's
            // configuration list.
            string key = site.Host.Run(NewGlobalSetting);
            var saved = Licensed(() =>
            {
                var list = AsAdmin("Admin/PortalConfiguration.aspx", null, "portalid=" + portal);
                Assert.True(list.Status == 200, list.Body);
                // The edit command of the setting's row is posted on the portal's page, with the
                // portal id in the query.
                var edit = AsAdmin("Admin/PortalConfiguration.aspx", Host.PostBack(list.Body, RowCommand(list.Body, key, "EditButton")), "portalid=" + portal);
                Assert.True(edit.Status == 200, edit.Body);
                // The update row is found by its ConfigValue control, and the new value is posted
                // with it.
                return AsAdmin("Admin/PortalConfiguration.aspx", Host.PostBack(edit.Body, RowCommand(edit.Body, "ConfigValue", "UpdateButton"), Field(edit.Body, "ConfigValue") + "=portal-value"), "portalid=" + portal);
            });

            Assert.True(saved.Status == 200, saved.Body);
            // The parameters bind in argument order, so @p0 is the portal and @p1 the key. The
            // portal gets a row of its own with the new value.
            Assert.Equal("portal-value", Scalar("SELECT \"Value\" FROM \"Configuration\" WHERE \"Key\" = @p1 AND \"PortalId\" = @p0", portal, key));
            // The global row keeps its value: the override adds a portal row and leaves the
            // default untouched.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM \"Configuration\" WHERE \"PortalId\" IS NULL AND \"Value\" = 'global-value' AND \"Key\" = @p0", key));
        }

        // ---- Languages: the languages a portal offers ----

        [Fact]
        public void LanguagesAreSetForOnePortalFromTheLanguagePage()
        {
            string portal = site.Host.Run(NewPortal);
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/Language.aspx", null, "portalid=" + portal);
                Assert.True(page.Status == 200, page.Body);
                // Two languages are chosen in the two drop-downs and posted with the save button.
                return AsAdmin("Admin/Language.aspx", Host.PostBack(page.Body, "", Field(page.Body, "language1") + "=de-de&" + Field(page.Body, "language2") + "=fr-fr&"
                    + Field(page.Body, "submitbtn") + "=Save"), "portalid=" + portal);
            });

            // the page confirms and reloads itself
            Assert.EndsWith("Language.aspx", saved.Headers["Location"]);
            // The portal's available languages are stored comma-joined, in the order of the two
            // drop-downs.
            Assert.Equal("de-de,fr-fr", Scalar("SELECT \"Value\" FROM \"Configuration\" WHERE \"Key\" = 'lookandfeel.availablelanguages' AND \"PortalId\" = @p0", portal));
            // The first drop-down's language becomes the portal's own language.
            Assert.Equal("de-de", Scalar("SELECT \"Value\" FROM \"Configuration\" WHERE \"Key\" = 'lookandfeel.language' AND \"PortalId\" = @p0", portal));
            // the picked portal's default tabs are checked against its new languages
            Assert.Equal(2L, Scalar("SELECT count(DISTINCT \"Language\") FROM \"Tab\" WHERE \"PortalId\" = @p0", portal));
        }

        // ---- Custom pages: a page added to a portal ----

        [Fact]
        public void CustomPageIsAddedFromTheUserPageAndListed()
        {
            // The query string is kept whole, as in the order number test.
            string portal = "portalid=" + site.Host.Run(NewPortal);
            string name = "page" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var listed = Licensed(() =>
            {
                var page = AsAdmin("Admin/UserPage.aspx", null, portal);
                Assert.True(page.Status == 200, page.Body);
                // A custom page needs only its name, and the footer submit creates it.
                var added = AsAdmin("Admin/UserPage.aspx", Host.PostBack(page.Body, "", Field(page.Body, "txtName") + "=" + name + "&" + Uri.EscapeDataString(Footer) + "=Submit"), portal);
                Assert.Equal(302, added.Status);
                // The add redirects to the custom pages list, which is fetched next.
                Assert.Contains("CustomPages.aspx", added.Headers["Location"]);
                return AsAdmin("Admin/CustomPages.aspx", null, portal);
            });

            Assert.True(listed.Status == 200, listed.Body);
            Assert.Contains(name, listed.Body);
            // The page is stored as a menu row that PortalMenu links to a portal, and exactly one
            // such row must carry the name.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM \"Menu\" m JOIN \"PortalMenu\" pm ON pm.\"MenuId\" = m.\"MenuId\" WHERE m.\"Name\" = @p0", name));
        }

        // ---- Tabs: a portal's menu tab renamed ----

        [Fact]
        public void TabTitleIsSetFromTheTabsPage()
        {
            // The portal already has an English Home tab.
            string portal = site.Host.Run(NewPortalWithHomeTab);
            // A second tab with an empty title goes straight into the database. Its ids are Guids,
            // so Scalar sends them typed rather than as untyped strings.
            Scalar("INSERT INTO \"Tab\" (\"TabId\", \"PortalId\", \"Language\", \"Name\", \"Title\", \"Url\", \"Order\") VALUES (@p0, @p1, 'en-GB', 'Orders', '', '/Orders.aspx', 1)", Guid.NewGuid(), new Guid(portal));
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/Tabs.aspx");
                Assert.True(page.Status == 200, page.Body);
                // Choosing the portal posts back with the drop-down as event target, as its
                // automatic postback would. Field returns the name escaped for a form, so it is
                // unescaped for use as the target.
                var tabs = AsAdmin("Admin/Tabs.aspx", Host.PostBack(page.Body, Uri.UnescapeDataString(Field(page.Body, "ddlPortal")), Field(page.Body, "ddlPortal") + "=" + portal));
                Assert.Contains("value=\"Home\"", tabs.Body);
                // Picking Home in the list box posts back the same way and loads that tab into the
                // edit fields.
                var chosen = AsAdmin("Admin/Tabs.aspx", Host.PostBack(tabs.Body, Uri.UnescapeDataString(Field(tabs.Body, "UxRadListBox")), Field(tabs.Body, "UxRadListBox") + "=Home"));
                // The new title is saved from the page where Home is loaded.
                return AsAdmin("Admin/Tabs.aspx", Host.PostBack(chosen.Body, "", Field(chosen.Body, "UxRadTextBoxName") + "=Welcome&" + Field(chosen.Body, "UxButtonSave") + "=Save"));
            });

            Assert.True(saved.Status == 200, saved.Body);
            // Only the Home tab takes the new title.
            Assert.Equal("Welcome", Scalar("SELECT \"Title\" FROM \"Tab\" WHERE \"Name\" = 'Home' AND \"PortalId\" = @p0", portal));
            // a tab without a title keeps none (the list shows it as "Orders*")
            Assert.Equal("", Scalar("SELECT \"Title\" FROM \"Tab\" WHERE \"Name\" = 'Orders' AND \"PortalId\" = @p0", portal));
        }

        /// <summary>A portal of its own with its English home tab: its id.</summary>
        static string NewPortalWithHomeTab()
        {
            // NewPortal saves the portal and reloads the site's caches before the tab is added in
            // a separate context.
            string portal = NewPortal();
            using (var context = new SkylineEntities())
            {
                // Order 0 puts Home first; the tab that the test inserts has order 1.
                context.Tabs.Add(new Tab { TabId = Guid.NewGuid(), PortalId = new Guid(portal), Language = "en-GB", Name = "Home", Title = "Home", Url = "/Default.aspx", Order = 0 });
                context.SaveChanges();
            }
            return portal;
        }

        // ---- External accounts: a portal's account connection listed and deleted ----

        [Fact]
        public void ExternalAccountIsListedAndDeletedFromTheExternalAccountsPage()
        {
            string portal = "portalid=" + site.Host.Run(NewPortal);
            string name = "ext" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The account is inserted with a placeholder connection and statements; only its name
            // is checked on the page.
            NewExternalAccount(name, portal.Substring(9));
            var deleted = Licensed(() =>
            {
                var list = AsAdmin("Admin/ExternalAccounts.aspx", null, portal);
                Assert.True(list.Status == 200, list.Body);
                Assert.Contains(name, list.Body);
                // ConfirmButton1 is the delete command of the account's row.
                return AsAdmin("Admin/ExternalAccounts.aspx", Host.PostBack(list.Body, RowCommand(list.Body, name, "ConfirmButton1")), portal);
            });

            Assert.True(deleted.Status == 200, deleted.Body);
            Assert.DoesNotContain(name, deleted.Body);
            // The row is gone from the database as well as from the list.
            Assert.Equal(0L, Scalar("SELECT count(*) FROM \"ExternalAccount\" WHERE \"Name\" = @p0", name));
        }

        /// <summary>An external accounts connection of the portal, straight into the database.</summary>
        static void NewExternalAccount(string name, string portalId) =>
            Scalar("INSERT INTO \"ExternalAccount\" (\"ExternalAccountId\", \"PortalId\", \"Name\", \"ConnectionString\", \"SelectStatement\", \"SelectOneStatement\") VALUES (gen_random_uuid(), @p0, @p1, 'Provider=none', 'SELECT 1', 'SELECT 1')", portalId, name);

        // ---- Queue: the documents still being converted ----

        [Fact]
        public void UnfinishedDocumentIsListedOnTheQueuePage()
        {
            // The inserted document's status is queued, so the queue page must list it by name.
            string name = NewQueuedDocument();
            var page = Licensed(() => AsAdmin("Admin/Queue.aspx"));

            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(name, page.Body);
        }

        // ---- Role removal: a user taken out of a role ----

        [Fact]
        public void UserIsRemovedFromARoleOnTheRemoveRolesPage()
        {
            // made holds "user|role", a host user who is already in a role of their own.
            string[] made = site.Host.Run(NewHostUserInRole).Split('|');
            var removed = Licensed(() =>
            {
                var page = AsAdmin("Admin/RemoveRoles.aspx");
                Assert.True(page.Status == 200, page.Body);
                // Choosing the role and pressing Display lists that role's users.
                var shown = AsAdmin("Admin/RemoveRoles.aspx", Host.PostBack(page.Body, "", Field(page.Body, "RolesListBox") + "=" + made[1] + "&" + Field(page.Body, "ButtonDisplayRoles") + "=Display"));
                Assert.Contains(made[0], shown.Body);
                // The grid's remove link posts back with the grid as target and "RemoveFromRole$"
                // plus the row index as argument. Its quotes may be HTML-encoded or plain, so both
                // are accepted.
                var command = Regex.Match(shown.Body, "__doPostBack\\((?:&#39;|')([^&']*UsersInRoleGrid)(?:&#39;|'),(?:&#39;|')(RemoveFromRole\\$\\d+)");
                // That command is posted as event target and argument, as the link itself would
                // post it.
                return AsAdmin("Admin/RemoveRoles.aspx", Host.PostBack(shown.Body, command.Groups[1].Value, "__EVENTARGUMENT=" + Uri.EscapeDataString(command.Groups[2].Value)));
            });

            Assert.True(removed.Status == 200, removed.Body);
            // The role has no members left.
            Assert.Equal(0L, Scalar("SELECT count(*) FROM dbo.\"aspnet_UsersInRoles\" ur JOIN dbo.\"aspnet_Roles\" r ON r.\"RoleId\" = ur.\"RoleId\" WHERE r.\"RoleName\" = @p0", made[1]));
        }

        [Fact]
        public void UsersAreAddedToARoleThatOneOfThemIsAlreadyIn()
        {
            string[] made = site.Host.Run(NewHostUserInRole).Split('|');
            // A second host user who is not in the role.
            string other = site.Host.Run(NewHostUser).Split('|')[0];
            var added = Licensed(() =>
            {
                var page = AsAdmin("Admin/RemoveRoles.aspx");
                // Box splits the page at each "<tr", takes the first piece that shows the user's
                // name in a cell, and returns the escaped posted name of its S_Select check box.
                string Box(string user) => Uri.EscapeDataString(Regex.Match(page.Body.Split(new[] { "<tr" }, StringSplitOptions.None).First(r => r.Contains(">" + user + "<")), "name=\"([^\"]*S_Select)\"").Groups[1].Value);
                // Both users' boxes are ticked and posted with the role and Button1. The user who
                // is already a member must not stop the other from being added.
                return AsAdmin("Admin/RemoveRoles.aspx", Host.PostBack(page.Body, "", Field(page.Body, "RolesListBox") + "=" + made[1] + "&" + Box(made[0]) + "=on&" + Box(other) + "=on&" + Field(page.Body, "Button1") + "=Add"));
            });

            Assert.True(added.Status == 200, added.Body);
            // Exactly two members means the existing membership is not duplicated and the new one
            // is added.
            Assert.Equal(2L, Scalar("SELECT count(*) FROM dbo.\"aspnet_UsersInRoles\" ur JOIN dbo.\"aspnet_Roles\" r ON r.\"RoleId\" = ur.\"RoleId\" WHERE r.\"RoleName\" = @p0", made[1]));
        }

        // ---- Default configuration: a global setting edited ----

        [Fact]
        public void GlobalSettingIsEditedFromTheConfigurationPage()
        {
            string key = "admina.global" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The setting has no portal, is visible to the host only, and offers no available
            // values, so the page has to edit it as a plain text box.
            Scalar("INSERT INTO \"Configuration\" (\"ConfigurationId\", \"Key\", \"Value\", \"PortalCanView\", \"HostCanView\", \"DataType\", \"AvailableValues\") VALUES (gen_random_uuid(), @p0, 'old-value', false, true, 'text', '')", key);
            var saved = Licensed(() =>
            {
                var list = AsAdmin("Admin/Configuration.aspx");
                Assert.True(list.Status == 200, list.Body);
                // The edit command is taken from the row that shows the setting's key.
                var edit = AsAdmin("Admin/Configuration.aspx", Host.PostBack(list.Body, RowCommand(list.Body, key, "EditButton")));
                Assert.True(edit.Status == 200, edit.Body);
                Assert.Matches("<input type=\"text\" value=\"old-value\" name=\"[^\"]*\\$ConfigValue\"", edit.Body); // no available values: a text box
                return AsAdmin("Admin/Configuration.aspx", Host.PostBack(edit.Body, RowCommand(edit.Body, "ConfigValue", "UpdateButton"), Field(edit.Body, "ConfigValue") + "=new-value"));
            });

            Assert.True(saved.Status == 200, saved.Body);
            // The global row itself takes the new value.
            Assert.Equal("new-value", Scalar("SELECT \"Value\" FROM \"Configuration\" WHERE \"PortalId\" IS NULL AND \"Key\" = @p0", key));
        }

        // ---- Payment setup: pricing mode, then payment on account ----

        [Fact]
        public void AccountPaymentIsChosenAndSavedOnTheFirstSaveOnANewPortalAndKeptOnTheSecond()
        {
            // The portal comes from the Portals page, so it has its own administrator. admin is
            // that administrator's sign-in cookie.
            string name = PortalFromThePortalsPage(site), host = name + ".example", admin = site.Host.SignIn(name + "admin");
            // Send talks to that portal's payment page on its own host name: a GET without a form,
            // a POST with one.
            Response Send(string form) => site.Host.Send(form == null ? "GET" : "POST", "Admin/PaymentSetup.aspx", "", host, form, admin);
            var (chosen, saved) = Licensed(() =>
            {
                var page = Send(null);
                Assert.True(page.Status == 200, page.Body);
                // The pricing mode is chosen with the drop-down as event target. The provider list
                // is then read from the page that comes back.
                var priced = Send(Host.PostBack(page.Body, Uri.UnescapeDataString(Field(page.Body, "pricingmodeDropDown")), Field(page.Body, "pricingmodeDropDown") + "=CostManager"));
                Assert.True(priced.Status == 200, priced.Body);
                // choice gathers the selections, and every later post repeats all of them.
                string choice = Field(priced.Body, "pricingmodeDropDown") + "=CostManager&" + Field(priced.Body, "PaymentProvidersDropDown") + "=2";
                // Provider 2 is chosen with the provider drop-down as target. The page that comes
                // back is kept as chosen and must offer ShowAccountPageCheckBox.
                var account = Send(Host.PostBack(priced.Body, Uri.UnescapeDataString(Field(priced.Body, "PaymentProvidersDropDown")), choice));
                // The radio list's value 2 joins the selections and is posted with that list as
                // target.
                choice += "&" + Field(account.Body, "RadioButtonList1") + "=2";
                var grid = Send(Host.PostBack(account.Body, Uri.UnescapeDataString(Field(account.Body, "RadioButtonList1")), choice));
                // The final save also ticks the search box, picks exact search, and fills the
                // account code mask (its # signs escaped as %23) and the code label.
                return (account, Send(Host.PostBack(grid.Body, "", choice + "&" + Field(grid.Body, "SearchbuttonCheckBox") + "=on&" + Field(grid.Body, "UxRadioSearchType") + "=exact&" + Field(grid.Body, "uxTextBoxAccountCodeMask") + "=%23%23-%23%23&"
                    + Field(grid.Body, "uxTextBoxAccountCode") + "=Cost+centre&" + Field(grid.Body, "Save") + "=Save")));
            });
            // A second licensed call opens the page again, checks that the first save's values are
            // shown, and saves once more without any change.
            var again = Licensed(() =>
            {
                // The first save's redirect target is followed, and that page must link back to
                // the payment setup.
                Assert.Contains("href=\"PaymentSetup.aspx\"", site.Host.Send("GET", saved.Location.TrimStart('/'), "", host, null, admin).Body);
                var page = Send(null);
                Assert.Contains("value=\"##-##\"", page.Body);
                Assert.Contains("value=\"Cost centre\"", page.Body);
                Assert.Matches("value=\"exact\"[^>]*checked", page.Body);
                // The second save posts only the save button.
                return Send(Host.PostBack(page.Body, "", Field(page.Body, "Save") + "=Save"));
            });

            Assert.True(chosen.Status == 200, chosen.Body);
            Assert.Contains("ShowAccountPageCheckBox", chosen.Body);
            Assert.True(saved.Status == 302, saved.Body);
            // The four settings come back as key=value pairs joined by semicolons and ordered by
            // lowercased key, so one string checks them all. Here the keys keep their stored case.
            Assert.Equal("accounts.accountpagemode=grid;checkout.payment=account;checkout.paymentrequired=false;SearchType=exact", Scalar("SELECT string_agg(\"Key\" || '=' || \"Value\", ';' ORDER BY lower(\"Key\")) "
                + "FROM \"Configuration\" WHERE \"PortalId\" = (SELECT \"PortalId\" FROM \"Website\" WHERE \"Url\" = @p0) AND lower(\"Key\") IN ('checkout.payment', 'checkout.paymentrequired', 'accounts.accountpagemode', 'searchtype')", host));
            Assert.True(again.Status == 302, again.Body);
            // After the second save the account settings are stored as well. These keys are
            // lowercased in the query, so their stored case does not matter.
            Assert.Equal("accounts.accountcodelabel=Cost centre;accounts.accountcodemask=##-##;accounts.hideaccountname=True;accounts.showfilter=True", Scalar("SELECT string_agg(lower(\"Key\") || '=' || \"Value\", ';' ORDER BY lower(\"Key\")) "
                + "FROM \"Configuration\" WHERE \"PortalId\" = (SELECT \"PortalId\" FROM \"Website\" WHERE \"Url\" = @p0) AND lower(\"Key\") IN ('accounts.accountcodelabel', 'accounts.accountcodemask', 'accounts.hideaccountname', 'accounts.showfilter')", host));
        }

        [Fact]
        public void WpmSettingsAreSavedOnTheFirstSaveAfterChoosingWpm()
        {
            // The test changes the host portal's own settings, so it reads them first and puts
            // them back in finally whatever the outcome.
            string before = HostPaymentSettings(null);
            try
            {
                var saved = Licensed(() =>
                {
                    var page = FromMenu("PaymentSetup.aspx");
                    var priced = AsAdmin("Admin/PaymentSetup.aspx", Host.PostBack(page.Body, Uri.UnescapeDataString(Field(page.Body, "pricingmodeDropDown")), Field(page.Body, "pricingmodeDropDown") + "=CostManager"));
                    var wpm = AsAdmin("Admin/PaymentSetup.aspx", Host.PostBack(priced.Body, Uri.UnescapeDataString(Field(priced.Body, "PaymentProvidersDropDown")), Field(priced.Body, "PaymentProvidersDropDown") + "=5"));
                    // p is the common prefix of the posted names in the payment panel, up to and
                    // including the last "$", found through the client id box.
                    string p = Regex.Match(wpm.Body, "name=\"([^\"]*\\$)UxClientId\"").Groups[1].Value;
                    // Each field is written as short name=value. The name gets the prefix, both
                    // parts are escaped, and the split happens at the first "=" only, so a value
                    // may itself contain one.
                    return AsAdmin("Admin/PaymentSetup.aspx", Host.PostBack(wpm.Body, "", string.Join("&", new[] { "UxClientId=11", "UxPathwayId=22", "UxDeptId=33", "UxSharedSecret=s3cret",
                        "UxTextBoxPaymentOption=opt", "UxTextBoxFromEmail=shop@example.com", "UxTextBoxCallbackUrl=https://shop.test/wpm/wpmdata.aspx", "UxTextBoxRedirectbackUrl=https://shop.test/wpmresult.aspx",
                        "UxTextBoxPathwayUrl=https://shop.test/pathway", "UxButtonSave=Save" }.Select(f => Uri.EscapeDataString(p + f.Split('=')[0]) + "=" + Uri.EscapeDataString(f.Substring(f.IndexOf('=') + 1))))));
                });

                Assert.Equal(302, saved.Status);
                // The host portal's payment key now holds the value wpm.
                Assert.Contains("checkout.payment=wpm;", HostPaymentSettings(null));
            }
            finally { HostPaymentSettings(before); }
        }

        /// <summary>The host portal's own payment settings as "key=value;..." (sorted); a non-null argument puts such a list back first.</summary>
        static string HostPaymentSettings(string restore)
        {
            // host is a subquery, spliced into each statement, for the portal whose website url is
            // localhost.
            const string host = "(SELECT \"PortalId\" FROM \"Website\" WHERE \"Url\" = 'localhost')";
            // keys selects the payment settings case-insensitively: the three named keys and every
            // key that starts with "wpm." or "accounts.".
            const string keys = "(lower(\"Key\") IN ('checkout.payment', 'checkout.paymentrequired', 'pricing.mode') OR lower(\"Key\") LIKE 'wpm.%' OR lower(\"Key\") LIKE 'accounts.%')";
            // A list to restore replaces all matching settings. They are deleted first and each
            // entry is inserted again, so an empty list leaves none.
            if (restore != null)
            {
                Scalar("DELETE FROM \"Configuration\" WHERE \"PortalId\" = " + host + " AND " + keys);
                // Each entry is split at its first "=", so a value may contain "=".
                foreach (string setting in restore.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    Scalar("INSERT INTO \"Configuration\" (\"ConfigurationId\", \"PortalId\", \"Key\", \"Value\", \"PortalCanView\") VALUES (gen_random_uuid(), " + host + ", @p0, @p1, false)", setting.Split('=')[0], setting.Substring(setting.IndexOf('=') + 1));
            }
            // A null value reads as empty and no rows give an empty string, so the result can
            // always be passed back as restore.
            return (string)Scalar("SELECT coalesce(string_agg(\"Key\" || '=' || coalesce(\"Value\", ''), ';' ORDER BY lower(\"Key\")), '') FROM \"Configuration\" WHERE \"PortalId\" = " + host + " AND " + keys);
        }

        // ---- Print stations: a portal assigned to a print station ----

        [Fact]
        public void PortalIsAssignedToAPrintStationFromThePrintStationPage()
        {
            string portal = site.Host.Run(NewPortal);
            // The print station is made directly in the database, as a station registering itself
            // would be.
            string station = NewPrintStation();
            var assigned = Licensed(() =>
            {
                var page = AsAdmin("Admin/PrintStation.aspx");
                Assert.True(page.Status == 200, page.Body);
                // The station and the portal are chosen in their drop-downs and linked with the
                // add button.
                return AsAdmin("Admin/PrintStation.aspx", Host.PostBack(page.Body, "", Field(page.Body, "PrintStationDropDown") + "=" + station + "&" + Field(page.Body, "PortalDropDown") + "=" + portal
                    + "&" + Field(page.Body, "AddPortalToPrintStationButton") + "=Add"));
            });

            Assert.True(assigned.Status == 200, assigned.Body);
            // The parameters bind in argument order, so @p0 is the station and @p1 the portal.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM \"PrintStationPortal\" WHERE \"PortalId\" = @p1 AND \"PrintStationId\" = @p0", station, portal));
        }

        /// <summary>A print station of its own, as one registers itself: its id.</summary>
        static string NewPrintStation()
        {
            var id = Guid.NewGuid();
            // The server name is "ps" plus the first ten hex digits of the id, so it is unique to
            // this call.
            Scalar("INSERT INTO \"Printstation\" (\"PrintstationId\", \"ServerName\") VALUES (@p1, @p0)", "ps" + id.ToString("N").Substring(0, 10), id);
            return id.ToString();
        }

        // ---- Delivery address: a delivery type's product XML, checked against the schema ----

        [Fact]
        public void DeliveryTypeIsCreatedFromTheDeliveryAddressPage()
        {
            string name = "dt" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The XML carries its own name and an extra attribute, and the page replaces both with
            // the text boxes' values.
            var saved = Licensed(() => SubmitDeliveryAddress(name, "<product name='old' extra='x'>\n  <part type='delivery'><control name='Town'/></part></product>"));

            Assert.Equal(302, saved.Status);
            // A saved type redirects to the delivery types list.
            Assert.EndsWith("Admin/DeliveryTypes.aspx", saved.Headers["Location"]);
            // the product keeps only its name and description, taken from the text boxes
            Assert.Equal("<product name=\"" + name + "\" description=\"about " + name + "\"><part type=\"delivery\"><control name=\"Town\" /></part></product>",
                Scalar("SELECT \"ProductXml\" FROM \"DeliveryType\" WHERE \"PortalId\" IS NULL AND \"Name\" = @p0", name));
        }

        [Fact]
        public void DeliveryTypeIsCreatedFromIndentedProductXml()
        {
            string name = "di" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // Indentation and a line break inside a tag must be accepted too.
            var saved = Licensed(() => SubmitDeliveryAddress(name, "<product>\n  <part type='delivery'>\n    <control\n      name='Town'/>\n  </part>\n</product>"));

            Assert.True(saved.Status == 302, saved.Body);
            // The stored XML is the same single-line form as in the previous test.
            Assert.Equal("<product name=\"" + name + "\" description=\"about " + name + "\"><part type=\"delivery\"><control name=\"Town\" /></part></product>",
                Scalar("SELECT \"ProductXml\" FROM \"DeliveryType\" WHERE \"PortalId\" IS NULL AND \"Name\" = @p0", name));
        }

        Response SubmitDeliveryAddress(string name, string xml)
        {
            // The page is opened with type=type in the query, and the post keeps the same query.
            var page = AsAdmin("Admin/DeliveryAddress.aspx", null, "type=type");
            Assert.True(page.Status == 200, page.Body);
            // The description is posted as "about+" plus the name, where + stands for a space.
            return AsAdmin("Admin/DeliveryAddress.aspx", Host.PostBack(page.Body, "", Field(page.Body, "txtName") + "=" + name + "&" + Field(page.Body, "txtDescription") + "=about+" + name
                + "&" + Field(page.Body, "txtJDF") + "=" + Uri.EscapeDataString(xml) + "&" + Uri.EscapeDataString(Footer) + "=Submit"), "type=type");
        }

        // ---- Driver settings: the printer driver package of a portal ----

        [Fact]
        public void DriverPackageIsBuiltFromTheDriverSettingsPageAndAUserDownloadsItFromTheDownloadsTab()
        {
            string host = PortalFromThePortalsPage(site) + ".example", user = "d" + Guid.NewGuid().ToString("N").Substring(0, 12);
            string portal = Scalar("SELECT \"PortalId\"::text FROM \"Website\" WHERE \"Url\" = @p0", host).ToString();
            // The build writes its package into a folder named after the portal under the site's
            // SkylineDriver folder, which finally removes.
            string package = System.IO.Path.Combine(SiteFixture.WebDir, "SkylineDriver", portal);
            try
            {
                // The activation code is five groups of five letters, so its reversal is easy to
                // check.
                var built = Licensed(() => SubmitDriverSettings(portal, "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY"));

                Assert.Equal(302, built.Status);
                // A successful build redirects to the admin home.
                Assert.EndsWith("Admin/Default.aspx", built.Headers["Location"]);
                // The printer name is "Driver" plus the first eight characters of the portal id,
                // as posted.
                Assert.Equal("Driver " + portal.Substring(0, 8), Scalar("SELECT \"Value\" FROM \"Configuration\" WHERE \"Key\" = 'driver.printername' AND \"PortalId\" = @p0", portal));
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(package, "SkylineCloudPrinter.zip")));
                // Exactly one settings.xml must lie somewhere under the package folder.
                string settings = System.IO.File.ReadAllText(System.IO.Directory.GetFiles(package, "settings.xml", System.IO.SearchOption.AllDirectories).Single());
                // the serial is the activation code reversed; the upload goes to the portal's url
                Assert.Contains("serial=\"YXWVU-TSRQP-ONMLK-JIHGF-EDCBA\"", settings);
                // The url is the portal's host name over http.
                Assert.Contains("url=\"http://" + host + "\"", settings);

                // the page shows it to the portal's users: one who signs up (once the portal's configuration lets them) and whom
                // the portal's administrator puts in the User role follows the Downloads tab to it
                var download = Licensed(() =>
                {
                    var list = AsAdmin("Admin/PortalConfiguration.aspx", null, "portalid=" + portal);
                    var edit = AsAdmin("Admin/PortalConfiguration.aspx", Host.PostBack(list.Body, RowCommand(list.Body, "Registration - Show Register new user link", "EditButton")), "portalid=" + portal);
                    // The registration link setting is switched on for the portal, after which the
                    // register form is used.
                    AsAdmin("Admin/PortalConfiguration.aspx", Host.PostBack(edit.Body, RowCommand(edit.Body, "ConfigValue", "UpdateButton"), Field(edit.Body, "ConfigValue") + "=on"), "portalid=" + portal);
                    // SiteRows.Register signs the user up on the portal's host, and it must end
                    // with a redirect.
                    Assert.Equal(302, SiteRows.Register(site, host, user).Status);
                    // Replacing ".example" with "admin" turns the host into the administrator's
                    // name: "abc.example" gives "abcadmin".
                    string admin = site.Host.SignIn(host.Replace(".example", "admin"));
                    var users = site.Host.Send("GET", "Admin/ManageRoles.aspx", "", host, null, admin);
                    // Choosing the user in ListBox1 posts back with the list as target, and the
                    // role controls are read from the page that comes back.
                    var roles = site.Host.Send("POST", "Admin/ManageRoles.aspx", "", host, Host.PostBack(users.Body, Uri.UnescapeDataString(Field(users.Body, "ListBox1")), Field(users.Body, "ListBox1") + "=" + user), admin);
                    // The User role is added through the add button.
                    site.Host.Send("POST", "Admin/ManageRoles.aspx", "", host, Host.PostBack(roles.Body, "", Field(roles.Body, "ListBox3") + "=User&" + Field(roles.Body, "NumberOfUsersInRoleButton") + "=Add"), admin);
                    string signedIn = site.Host.SignIn(user);
                    var page = site.Host.Send("GET", "Default.aspx", "", host, null, signedIn);
                    // Each link must appear on the current page. Its href, up to the first quote,
                    // is then requested, so the loop walks from home to Downloads, to the driver
                    // page, and on to the package.
                    foreach (string link in new[] { "Downloads.aspx\">Downloads<", "downloaddriver.aspx\">Driver ", "SkylineDriver/Default.aspx\">" })
                    {
                        Assert.Contains("href=\"" + link, page.Body);
                        page = site.Host.Send("GET", link.Split('"')[0], "", host, null, signedIn);
                    }
                    return page;
                });
                // Any parameter after the media type is cut off before the comparison.
                Assert.Equal("application/zip", download.Headers["Content-Type"].Split(';')[0]);
                // "PK" is how every zip file begins.
                Assert.StartsWith("PK", download.Body);
            }
            finally
            {
                // The package folder is removed even when an assertion failed.
                if (System.IO.Directory.Exists(package)) System.IO.Directory.Delete(package, true);
            }
        }

        Response SubmitDriverSettings(string portal, string activationCode)
        {
            var page = AsAdmin("Admin/DriverSettings.aspx", null, "portalid=" + portal);
            Assert.True(page.Status == 200, page.Body);
            // The space in the printer name is posted as "+".
            return AsAdmin("Admin/DriverSettings.aspx", Host.PostBack(page.Body, "", Field(page.Body, "PrinterNameTextBox") + "=Driver+" + portal.Substring(0, 8)
                + "&" + Field(page.Body, "LicenceNameTextBox") + "=Licensee&" + Field(page.Body, "LicenceActivationCodeTextBox") + "=" + activationCode
                + "&" + Uri.EscapeDataString(Footer) + "=Submit"), "portalid=" + portal);
        }

        // ---- Manage roles: a user taken out of a role ----

        [Fact]
        public void UserIsRemovedFromARoleOnTheManageRolesPage()
        {
            string[] made = site.Host.Run(NewHostUserInRole).Split('|');
            var removed = Licensed(() =>
            {
                var page = AsAdmin("Admin/ManageRoles.aspx");
                Assert.True(page.Status == 200, page.Body);
                // user is the posted pair that picks the user in ListBox1, and it is posted with
                // that list as the event target.
                string user = Field(page.Body, "ListBox1") + "=" + made[0];
                var roles = AsAdmin("Admin/ManageRoles.aspx", Host.PostBack(page.Body, Uri.UnescapeDataString(Field(page.Body, "ListBox1")), user));
                Assert.Contains(">" + made[1] + "<", roles.Body);
                // The role is chosen in ListBox2 and the image button btn1 is clicked through its
                // coordinates.
                return AsAdmin("Admin/ManageRoles.aspx", Host.PostBack(roles.Body, "", Field(roles.Body, "ListBox2") + "=" + made[1] + "&" + Field(roles.Body, "btn1") + ".x=1&" + Field(roles.Body, "btn1") + ".y=1"));
            });

            Assert.True(removed.Status == 200, removed.Body);
            // Only the ListBox2 select element is searched, so the role name anywhere else on the
            // page does not count.
            Assert.DoesNotContain(">" + made[1] + "<", Regex.Match(removed.Body, "<select[^>]*ListBox2.*?</select>", RegexOptions.Singleline).Value);
            Assert.Equal(0L, Scalar("SELECT count(*) FROM dbo.\"aspnet_UsersInRoles\" ur JOIN dbo.\"aspnet_Roles\" r ON r.\"RoleId\" = ur.\"RoleId\" WHERE r.\"RoleName\" = @p0", made[1]));
        }

        [Fact]
        public void UserIsAddedToARoleOnTheManageRolesPage()
        {
            // A fresh host user and a fresh role with no members.
            string user = site.Host.Run(NewHostUser).Split('|')[0], role = site.Host.Run(NewHostRole);
            var added = Licensed(() =>
            {
                var page = AsAdmin("Admin/ManageRoles.aspx");
                Assert.True(page.Status == 200, page.Body);
                // picking the user posts back (the list posts back on change), then the role is picked and added
                string picked = Field(page.Body, "ListBox1") + "=" + user;
                var roles = AsAdmin("Admin/ManageRoles.aspx", Host.PostBack(page.Body, Uri.UnescapeDataString(Field(page.Body, "ListBox1")), picked));
                // The role is chosen in ListBox3 and added with the button.
                return AsAdmin("Admin/ManageRoles.aspx", Host.PostBack(roles.Body, "", Field(roles.Body, "ListBox3") + "=" + role
                    + "&" + Field(roles.Body, "NumberOfUsersInRoleButton") + "=Add"));
            });

            Assert.True(added.Status == 200, added.Body);
            // Exactly one membership ties this user to this role.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM dbo.\"aspnet_UsersInRoles\" ur JOIN dbo.\"aspnet_Roles\" r ON r.\"RoleId\" = ur.\"RoleId\" JOIN dbo.\"aspnet_Users\" u ON u.\"UserId\" = ur.\"UserId\" WHERE r.\"RoleName\" = @p0 AND u.\"UserName\" = @p1", role, user));
        }

        // ---- Portal products: a portal's own product added to it ----

        [Fact]
        public void ProductIsAddedToThePortalFromThePortalProductsPage()
        {
            string portal = site.Host.Run(NewPortal);
            string name = "prod" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The product belongs to the portal but is not yet on its list, so it shows among the
            // available products.
            string product = NewPortalProduct(portal, name);
            var added = Licensed(() =>
            {
                var page = AsAdmin("Admin/PortalAdmin_Products.aspx", null, "portalid=" + portal);
                Assert.True(page.Status == 200, page.Body);
                Assert.Contains(name, page.Body);
                // Choosing it in the available list and pressing UxButtonLoad adds it to the
                // portal.
                return AsAdmin("Admin/PortalAdmin_Products.aspx", Host.PostBack(page.Body, "", Field(page.Body, "AvailableProductsList") + "=" + product + "&" + Field(page.Body, "UxButtonLoad") + "=Add"), "portalid=" + portal);
            });

            Assert.True(added.Status == 200, added.Body);
            // The name is looked for only from the portal products repeater onward.
            Assert.Contains(name, added.Body.Substring(added.Body.IndexOf("rptPortalProducts")));
            // A new portal has no products, so the first one added gets order 1.
            Assert.Equal(1, Scalar("SELECT \"Order\" FROM \"PortalProduct\" WHERE \"PortalId\" = @p1 AND \"ProductId\" = @p0", product, portal));
        }

        /// <summary>A product of the portal's own, not yet on its list: its id.</summary>
        static string NewPortalProduct(string portal, string name)
        {
            var id = Guid.NewGuid();
            // The ids are passed as strings, so their column types decide how they are read.
            Scalar("INSERT INTO \"Product\" (\"ProductId\", \"PortalId\", \"Name\", \"Image\", \"Deleted\", \"TemplateProduct\", \"EquitracProduct\") VALUES (@p1, @p2, @p0, 'none.png', false, false, false)", name, id, portal);
            return id.ToString();
        }

        // ---- External account: an account connection edited, its test query refused ----

        [Fact]
        public void ExternalAccountIsShownAndItsTestNeedsItsParameters()
        {
            string portal = site.Host.Run(NewPortal);
            string name = "ext" + Guid.NewGuid().ToString("N").Substring(0, 10);
            NewExternalAccount(name, portal);
            // The account's generated id is read back by its unique name.
            string id = Scalar("SELECT \"ExternalAccountId\"::text FROM \"ExternalAccount\" WHERE \"Name\" = @p0", name).ToString();
            var (shown, tested) = Licensed(() =>
            {
                var page = AsAdmin("Admin/ExternalAccount.aspx", null, "id=" + id);
                Assert.True(page.Status == 200, page.Body);
                // The test query holds a {0} placeholder that has no value to fill it.
                string query = Uri.EscapeDataString("SELECT code FROM accounts WHERE owner = '{0}'");
                return (page, AsAdmin("Admin/ExternalAccount.aspx", Host.PostBack(page.Body, "", Field(page.Body, "selectTextbox") + "=" + query + "&" + Field(page.Body, "refreshButton1") + "=Test"), "id=" + id));
            });

            Assert.Contains("value=\"" + name + "\"", shown.Body);
            Assert.Contains("Provider=none", shown.Body);
            // The test query is refused with the missing parameter's message.
            Assert.Contains("Parameter {0} not found.", tested.Body);
        }

        /// <summary>A text setting of all portals (no PortalId) that portal admins may see: its key.</summary>
        static string NewGlobalSetting()
        {
            using (var context = new SkylineEntities())
            {
                string key = "admina.setting" + Guid.NewGuid().ToString("N").Substring(0, 10);
                // Leaving PortalId unset makes the setting global.
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), Key = key, Value = "global-value", PortalCanView = true, DataType = "text", AvailableValues = "" });
                context.SaveChanges();
                return key;
            }
        }

        /// <summary>A document still waiting for its conversion: its name.</summary>
        static string NewQueuedDocument()
        {
            string name = "queued" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // @p0 serves both as the document id and as UploadedBy, and @p1 as both file name and
            // name.
            Scalar("INSERT INTO \"Document\" (\"DocumentId\", \"FileName\", \"Name\", \"StatusId\", \"CreatedDate\", \"UpdateDate\", \"FileSize\", \"UploadedBy\", \"FileTypeId\") VALUES (@p0, @p1, @p1, 'queued', now(), now(), 1, @p0, 1)", Guid.NewGuid(), name);
            return name;
        }

        // ---- Quote requests: the host portal's orders awaiting a quote ----

        [Fact]
        public void QuoteRequestIsListedWithItsCreateQuoteLink()
        {
            string order = site.Host.Run(NewQuoteRequest);
            var page = Licensed(() => AsAdmin("Admin/QuoteRequests.aspx"));

            Assert.True(page.Status == 200, page.Body);
            // The waiting order's short id and the create quote link must appear in the same table
            // row; the pattern cannot run past that row's end.
            Assert.Matches("(?s)<tr[^>]*>(?:(?!</tr>).)*" + order.Split('|')[0] + "(?:(?!</tr>).)*createQuoteLink", page.Body);
            // The order still pending confirmation must not be listed at all.
            Assert.DoesNotContain(order.Split('|')[1], page.Body);
        }

        /// <summary>An order of the host portal awaiting a quote and one still pending confirmation: "awaiting|pending".</summary>
        static string NewQuoteRequest()
        {
            using (var context = new SkylineEntities())
            {
                // The host portal is found by its localhost website.
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                string[] ids = { "Q" + Guid.NewGuid().ToString("N").Substring(0, 10), "P" + Guid.NewGuid().ToString("N").Substring(0, 10) };
                // Both orders await a quote, and only the one whose id starts with "P" is also
                // pending confirmation.
                foreach (var id in ids)
                    context.Orders.Add(new Order { OrderId = Guid.NewGuid(), PortalId = host, ShortOrderId = id, OrderDate = DateTime.Now, AwaitingQuote = true, PendingConfirmation = id[0] == 'P', UserId = Guid.NewGuid() });
                context.SaveChanges();
                return ids[0] + "|" + ids[1];
            }
        }

        /// <summary>
        /// The count runs through site.Host.Run, against the site's own context.
        /// </summary>
        int PortalCount() => site.Host.Run(PortalCountInSite);
    }

    /// <summary>What the site tests share: the licence switch of a test's own call, the admin's requests, a page's fields and postbacks, SOAP calls, rows made or read straight in the database.</summary>
    public abstract class SiteTestBase
    {
        /// <summary>
        /// The full name of the site's Global class, whose static fields SetStatic changes.
        /// </summary>
        protected const string Global = "Zalrivex.Skyline.Web.Pages.Global";
        protected readonly SiteFixture site;
        protected SiteTestBase(SiteFixture site) { this.site = site; }

        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts without a session cookie.
        /// </summary>
        string session = ""; // the session cookie a test opened from the menu keeps

        /// <summary>
        /// Sets the site's static licence flag for one call and clears it in finally, even when the
        /// call throws, so a failing test does not leave the site licensed.
        /// </summary>
        protected T Licensed<T>(Func<T> run)
        {
            site.Host.SetStatic(Global, "isLicensed", true);
            try { return run(); }
            finally { site.Host.SetStatic(Global, "isLicensed", false); }
        }

        /// <summary>
        /// Every admin request first makes sure that the host portal has the settings its pages
        /// read. It then signs in as admin and sends to the localhost host: a GET without a form, a
        /// POST with one.
        /// </summary>
        protected virtual Response AsAdmin(string page, string form = null, string query = "")
        {
            site.Host.Run(HostPortalSettings);
            // The session cookie is appended only after FromMenu has captured one; until then only
            // the sign-in is sent.
            string admin = site.Host.SignIn("admin") + session;
            return site.Host.Send(form == null ? "GET" : "POST", page, query, "localhost", form, admin);
        }

        /// <summary>The page behind its link on the Admin home menu (<paramref name="href"/> as the menu renders it).</summary>
        protected Response FromMenu(string href)
        {
            var home = AsAdmin("Admin/Default.aspx");
            // The admin home's session cookie is kept for the later requests. When the home sets
            // none, session becomes just the separator.
            session = "; " + Regex.Match(home.Headers["Set-Cookie"] ?? "", "ASP.NET_SessionId=[^;\\n]*").Value;
            Assert.Contains("href=\"" + href + "\"", home.Body);
            // The href is unescaped and split into page and query:
            // "EditPortal.aspx?pid=1&amp;return=1" gives the page "EditPortal.aspx" and the query
            // "pid=1&return=1".
            string[] link = href.Replace("&amp;", "&").Split('?');
            return AsAdmin("Admin/" + link[0], null, link.Length > 1 ? link[1] : "");
        }

        /// <summary>The site's folder on disk.</summary>
        protected string SiteDir() => site.Host.Run<string>(SiteRoot);

        /// <summary>
        /// MapPath needs the site's hosting environment, so SiteDir calls it through site.Host.Run.
        /// </summary>
        static string SiteRoot() => System.Web.Hosting.HostingEnvironment.MapPath("~/");

        /// <summary>The posted name of the control whose id ends in <paramref name="id"/>, escaped for a form.</summary>
        protected static string Field(string html, string id) => Uri.EscapeDataString(Regex.Match(html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value);

        /// <summary>The target of the first postback link of a control whose id ends in <paramref name="id"/>.</summary>
        protected static string Target(string html, string id) => Regex.Match(html, "__doPostBack\\((?:&#39;|')([^&']*" + id + ")(?:&#39;|')").Groups[1].Value;

        /// <summary>The postback target of a command link in the grid row that contains <paramref name="text"/>.</summary>
        protected static string RowCommand(string html, string text, string command)
        {
            // Each match is a tr element up to its first end tag with no other "<tr" inside it.
            // First throws when no row holds the text.
            var row = Regex.Matches(html, "<tr[^>]*>((?!<tr).)*?</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(text)).Value;
            // The postback may quote with encoded or plain apostrophes, and whichever alternative
            // matched supplies the target. Only a target ending in the command counts.
            return Regex.Match(row, "__doPostBack\\(&#39;([^&]*" + command + ")&#39;|__doPostBack\\('([^']*" + command + ")'").Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
        }

        /// <summary>The postback that picks <paramref name="portal"/> in the page's portal selector.</summary>
        protected static string PickPortal(string html, string portal)
        {
            // The drop-down's posted name is read from its select element.
            string list = Regex.Match(html, "<select[^>]*name=\"([^\"]*PortalSelector1\\$DropDownList1)\"").Groups[1].Value;
            // The name is the event target unescaped and is posted escaped, with the portal id as
            // the value.
            return Host.PostBack(html, list, Uri.EscapeDataString(list) + "=" + portal);
        }

        /// <summary>Calls a web method as its clients do (a SOAP 1.1 POST with its SOAPAction) on the host name and returns the response.</summary>
        protected string Soap(string service, string ns, string host, string method, string parameters)
        {
            // The envelope wraps the method element in the service's namespace. parameters go in
            // as raw XML, so the caller escapes any values.
            var body = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<" + method + " xmlns=\"" + ns + "\">" + parameters + "</" + method + ">" +
                "</soap:Body></soap:Envelope>";
            // SOAPAction is the namespace followed by the method name, in quotes, and no cookie is
            // sent.
            var r = site.Host.Send("POST", service, "", host, body, null, "text/xml; charset=utf-8",
                new System.Collections.Generic.Dictionary<string, string> { { "SOAPAction", "\"" + ns + method + "\"" } });
            Assert.True(r.Status == 200, r.Status + ": " + r.Body);
            return r.Body;
        }

        protected static string Value(string xml, string element)
        {
            // The match is non-greedy and spans lines, so it takes the text of the first such
            // element.
            var m = Regex.Match(xml, "<" + element + ">(.*?)</" + element + ">", RegexOptions.Singleline);
            Assert.True(m.Success, element + " missing in " + xml);
            return m.Groups[1].Value;
        }

        /// <summary>A value straight from the database: @p0, @p1... take the values (a string as the type its place asks for).</summary>
        protected static object Scalar(string sql, params object[] values)
        {
            // Each call opens its own connection to the local test database and closes it on
            // return.
            using (var connection = new NpgsqlConnection("Host=127.0.0.1;Port=5432;Database=skyline;Username=skyline;Password=skyline"))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++)
                {
                    // Values bind as p0, p1 and so on, in argument order.
                    var parameter = command.Parameters.AddWithValue("p" + i, values[i]);
                    // Non-string values such as Guids keep the type that Npgsql maps them to.
                    if (values[i] is string) parameter.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Unknown;
                }
                object result = command.ExecuteScalar();
                // A statement with no result, such as an insert, gives null, and a NULL column
                // also gives null rather than DBNull, so Assert.Null works.
                return result is DBNull ? null : result;
            }
        }

        /// <summary>A portal of its own (with its website and the settings its pages read), as the site's lists know it.</summary>
        protected static string NewPortal()
        {
            using (var context = new SkylineEntities())
            {
                // The portal name is "Ad" plus twelve hex digits, and its url is that name
                // lowercased with ".test" appended.
                var portal = new Portal { PortalId = Guid.NewGuid(), PortalName = "Ad" + Guid.NewGuid().ToString("N").Substring(0, 12), Culture = "en-GB", MembershipProviderName = "Database" };
                context.Portals.Add(portal);
                context.Websites.Add(new Website { WebsiteId = Guid.NewGuid(), PortalId = portal.PortalId, Url = portal.PortalName.ToLower() + ".test" });
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Portal.Timezone", Value = "Europe/London" });
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Pricing.Mode", Value = "Off" });
                context.SaveChanges();
                // The site's cached website and global settings lists are reloaded so that they
                // include the new portal.
                Zalrivex.Skyline.Web.Pages.Global.GlobalWebsites = context.Websites.ToList();
                Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetGlobalConfigs(context);
                return portal.PortalId.ToString();
            }
        }

        /// <summary>
        /// A portal made on Admin -> Portals by the host administrator: its name as typed (host "name.example",
        /// administrator "name" + "admin" with password "secret-" + name).
        /// </summary>
        internal static string PortalFromThePortalsPage(SiteFixture site)
        {
            // The name is a lowercase "a" plus twelve hex digits.
            string name = "a" + Guid.NewGuid().ToString("N").Substring(0, 12), admin = site.Host.SignIn("admin");
            site.Host.SetStatic(Global, "PortalLicences", site.Host.Run(PortalCountInSite) + 100); // room for the portals other test runs add meanwhile
            // This method is static and has no test instance, so it goes through SiteRows.Licensed
            // instead of Licensed.
            var created = SiteRows.Licensed(site, () =>
            {
                // The host portal's settings are ensured here the way AsAdmin does it, because
                // this path does not use AsAdmin.
                site.Host.Run(HostPortalSettings);
                var page = site.Host.Send("GET", "Admin/Portals.aspx", "", "localhost", null, admin);
                Assert.True(page.Status == 200, page.Body);
                // The same portal form as on the page, with matching passwords derived from the
                // name.
                string form = Host.PostBack(page.Body, "", Field(page.Body, "nameTextBox") + "=" + name
                    + "&" + Field(page.Body, "urlTextBox") + "=" + name + ".example"
                    + "&" + Field(page.Body, "adminUsernameTextBox") + "=" + name + "admin"
                    + "&" + Field(page.Body, "adminEmailTextBox") + "=" + name + "@mail.example"
                    + "&" + Field(page.Body, "adminPasswordTextBox") + "=secret-" + name
                    + "&" + Field(page.Body, "ConfirmPasswordTextbox") + "=secret-" + name
                    + "&" + Uri.EscapeDataString(AdminATests.Footer) + "=Submit");
                return site.Host.Send("POST", "Admin/Portals.aspx", "", "localhost", form, admin);
            });
            Assert.True(created.Status == 200, created.Body);
            return name;
        }

        protected static int PortalCountInSite()
        {
            using (var context = new SkylineEntities()) return context.Portals.Count();
        }

        /// <summary>The settings every signed-in page of the host portal reads (its menu tabs read the pricing mode).</summary>
        protected static void HostPortalSettings()
        {
            using (var context = new SkylineEntities())
            {
                // Only missing settings are added, so repeated calls keep the values already
                // present. The site's global settings cache is reloaded afterwards.
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                foreach (var setting in new[] { new[] { "Pricing.Mode", "Off" }, new[] { "Portal.Timezone", "Europe/London" } })
                    if (!context.Configurations.Any(c => c.PortalId == host && c.Key == setting[0]))
                        context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = host, Key = setting[0], Value = setting[1] });
                context.SaveChanges();
                Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetGlobalConfigs(context);
            }
        }

        /// <summary>A role of its own in the host portal's application.</summary>
        protected static string NewHostRole()
        {
            string role = "r" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // The application name goes into the current HttpContext's items before the role is
            // created. The method needs a current context, and every caller reaches it through
            // site.Host.Run.
            System.Web.HttpContext.Current.Items["ApplicationName"] = "skyline:host";
            System.Web.Security.Roles.CreateRole(role);
            return role;
        }

        /// <summary>A user of the host portal, as registration makes one: "name|id".</summary>
        protected static string NewHostUser() => NewHostUser("u" + Guid.NewGuid().ToString("N").Substring(0, 12));

        /// <summary>A user of the host portal with the given name, as registration makes one: "name|id".</summary>
        protected static string NewHostUser(string name)
        {
            Guid userId = Guid.NewGuid();
            System.Web.HttpContext.Current.Items["ApplicationName"] = "skyline:host";
            System.Web.Security.MembershipCreateStatus status;
            // The user is created approved, with a password derived from the name and the given id
            // as provider key.
            System.Web.Security.Membership.CreateUser(name, "secret-" + name, name + "@example.com", null, null, true, userId, out status);
            // Any other status, such as a duplicate name, fails the test here.
            Assert.Equal(System.Web.Security.MembershipCreateStatus.Success, status);
            // The same id is what the tests later use to find the site's User row.
            Zalrivex.Skyline.BusinessLayer.UserManager.SetupNewUser(name, userId, "Host");
            return name + "|" + userId;
        }

        /// <summary>A user of the host portal in a role of its own: "user|role".</summary>
        protected static string NewHostUserInRole()
        {
            string user = NewHostUser().Split('|')[0], role = NewHostRole();
            // The user is added to the new role, and both names are returned joined by "|".
            System.Web.Security.Roles.AddUserToRole(user, role);
            return user + "|" + role;
        }
    }
}
