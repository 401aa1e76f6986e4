/*
 * Tests that drive the storefront pages through the shared in-process host the way a browser
 * would. Each test first runs a static builder inside the host with site.Host.Run, which seeds a
 * fresh portal and its rows and returns their values joined by '|'. The test splits that string,
 * gets a forms cookie from site.Host.SignIn, and sends requests, mostly in the order GET page,
 * then post the page's own form back through Host.PostBack. Most requests go through Licensed. The
 * tests then check status, Location, body text and, through Scalar, the database rows the pages
 * wrote. Random Guid fragments in names keep tests from seeing each other's data in the shared
 * host and database.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using static Skyline.Tests.Core;
using static Skyline.Tests.SiteRows;

namespace Skyline.Tests
{
    /// <summary>The storefront's log-in, library and account pages (016, 042, 043, 057), driven as a browser does.</summary>
    [Collection("site")]
    public class StorefrontBTests
    {
        /// <summary>
        /// The collection fixture that xUnit injects. Every test in the "site" collection uses its
        /// one host and database, so each test builds its own portal rather than reusing rows.
        /// </summary>
        readonly SiteFixture site;
        public StorefrontBTests(SiteFixture site) { this.site = site; }

        // ---- log in (~/Login.aspx) ----

        [Fact]
        public void AnonymousVisitorLandsOnLogInAndSignsInThroughItsForm()
        {
            // An anonymous GET is expected to redirect to the log-in page. Its query part is
            // handed on to LogIn, so the form is fetched and posted with the same ReturnUrl; for
            // example, "/Login.aspx?ReturnUrl=%2fDefault.aspx" split at '?' gives
            // "ReturnUrl=%2fDefault.aspx".
            var home = Licensed(() => site.Host.Get("Default.aspx"));
            var r = Licensed(() => LogIn("localhost", "admin", "skyline-admin", home.Location.Split('?')[1]));
            // Keeps only the name=value part of the forms cookie. The match stops at ';' or at a
            // newline, because several Set-Cookie headers arrive joined by '\n', so one cookie's
            // attributes or the next cookie are not carried along.
            string cookie = Regex.Match(r.Headers["Set-Cookie"], FormsCookieName + "=[^;\n]*").Value;
            // Send takes method, path, query, host, body and cookie. A null body makes this a
            // plain GET that carries the sign-in cookie.
            var signedIn = Licensed(() => site.Host.Send("GET", "Default.aspx", "", "localhost", null, cookie));

            Assert.Equal("302 /Login.aspx?ReturnUrl=%2fDefault.aspx", home.Status + " " + home.Location);
            Assert.Equal("302 /Default.aspx", r.Status + " " + r.Location);
            // A form whose action is Default.aspx shows that the home page itself was rendered
            // rather than another redirect. On failure the body is passed as the assertion
            // message.
            Assert.True(signedIn.Status == 200 && signedIn.Body.Contains("action=\"Default.aspx\""), signedIn.Body);
        }

        [Fact]
        public void RememberMeKeepsTheUserNameButNotThePassword()
        {
            // The builder returns "host|user" for a portal whose log-in page shows the remember-me
            // box.
            string[] hostAndUser = site.Host.Run(PortalWithRememberMeInSite).Split('|');
            string host = hostAndUser[0], user = hostAndUser[1];
            var page = Licensed(() => site.Host.Get("Login.aspx", "", host));
            // The checkbox's "on" value is appended to the typed log-in form, just as a browser
            // adds a ticked box.
            var r = Licensed(() => site.Host.Post("Login.aspx", LogInForm(page.Body, user, "Secret-1") + "&ctl00$ContentPlaceHolder1$Login1$RememberMe=on", host));
            // Picks out the remember-me cookie, which the assertions below check for a user-name
            // value and no password value.
            string login = Regex.Match(r.Headers["Set-Cookie"], "Login=[^;\n]*").Value;
            // Only the remember-me cookie is sent, not the forms cookie, so the visitor is not
            // signed in and the log-in form is rendered again.
            var again = Licensed(() => site.Host.Send("GET", "Login.aspx", "", host, null, login));

            Assert.Equal(302, r.Status);
            Assert.Contains("Username=", login);
            Assert.DoesNotContain("Password=", login);
            // The rendered text box must be prefilled with the user name. The match ignores case.
            Assert.Contains("value=\"" + user + "\"", again.Body, StringComparison.OrdinalIgnoreCase);
            Assert.DoesNotContain("Secret-1", again.Body);
        }

        /// <summary>
        /// Fetches a sign-on token from the site's SOAP service with the admin credentials. The
        /// body and SOAPAction header have the shape an .asmx service expects for a SOAP 1.1 call.
        /// </summary>
        [Fact]
        public void SignOnLinkSignsInForTheBrowserSessionOnly()
        {
            // the link's query string as the site's GetToken web method hands it to a client
            var soap = site.Host.Send("POST", "SkylineWebService.asmx", "", "localhost", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<GetToken xmlns=\"http://tempuri.org/\"><username>admin</username><password>skyline-admin</password></GetToken></soap:Body></soap:Envelope>",
                null, "text/xml; charset=utf-8", new System.Collections.Generic.Dictionary<string, string> { { "SOAPAction", "\"http://tempuri.org/GetToken\"" } });
            // The result is XML-escaped inside the envelope, so it is HTML-decoded back into a
            // usable query string. For example, "&amp;" becomes "&" between the token's
            // parameters.
            string token = HttpUtility.HtmlDecode(Regex.Match(soap.Body, "<GetTokenResult>(.*)</GetTokenResult>").Groups[1].Value);
            // The token is used as the log-in page's query string, and a ReturnUrl is added so a
            // successful sign-on redirects to the home page.
            var r = Licensed(() => site.Host.Get("Login.aspx", token + "&ReturnUrl=%2fDefault.aspx"));
            // Unlike the log-in test, this pattern keeps the whole cookie line with its
            // attributes, so the check below can look for an expires attribute. The "?? """ keeps
            // the match working when no cookie was set, and the NotEqual assertion then fails.
            string cookie = Regex.Match(r.Headers["Set-Cookie"] ?? "", FormsCookieName + "=[^\n]*").Value;

            Assert.Equal("302 /Default.aspx", r.Status + " " + r.Location);
            Assert.NotEqual("", cookie);
            // A cookie without an expires attribute lives only for the browser session.
            Assert.DoesNotContain("expires", cookie, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Runs inside the host. NewPortal takes portal settings as "key|value" strings, and this
        /// one turns the remember-me box on.
        /// </summary>
        static string PortalWithRememberMeInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context, "Authentication.RememberMeVisible|True");
                return website.Url + "|" + NewUser(context, website, out _);
            }
        }


        // ---- my account (~/UserAdmin/...) ----

        [Fact]
        public void UserChangesPasswordAndLogsInWithTheNewOne()
        {
            // Returns "host|user"; every user made by NewUser has the password Secret-1.
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');
            string host = hostAndUser[0], user = hostAndUser[1], cookie = site.Host.SignIn(user);

            // Changes Secret-1 to Changed-22 through the account page's form.
            var r = Licensed(() => ChangePassword(host, cookie, "Secret-1", "Changed-22"));

            Assert.Equal(302, r.Status);
            Assert.Equal("/Default.aspx", r.Location);
            // A good log-in answers with a 302 redirect.
            Assert.Equal(302, Licensed(() => LogIn(host, user, "Changed-22")).Status);
            // A failed log-in renders the form again with 200, which shows that the old password
            // no longer works.
            Assert.Equal(200, Licensed(() => LogIn(host, user, "Secret-1")).Status);
        }

        [Fact]
        public void UserChangesEmailButNotToARestrictedDomain()
        {
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');
            string host = hostAndUser[0], cookie = site.Host.SignIn(hostAndUser[1]);
            string changed = "new" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";

            // This address is expected to be refused with the commercial-address message. The
            // valid change is made afterwards on the same session.
            var restricted = Licensed(() => ChangeEmail(host, cookie, "me@restricted-one.example"));
            var ok = Licensed(() => ChangeEmail(host, cookie, changed));

            Assert.Contains("Please enter a Commercial email address", restricted.Body);
            Assert.Contains("Your email address has been changed.", ok.Body);
            var home = Licensed(() => site.Host.Send("GET", "Default.aspx", "", host, null, cookie));
            // Finds the preferences link by the lnkPreference id in the anchor tag and takes its
            // href. That href is then requested as is.
            string preferences = Regex.Match(home.Body, "<a [^>]*lnkPreference\"[^>]*href=\"([^\"]*)\"").Groups[1].Value;
            // The account hub reached through that link must show the new address and link to both
            // change pages.
            var hub = Licensed(() => site.Host.Send("GET", preferences, "", host, null, cookie));
            Assert.Contains(changed, hub.Body);
            Assert.Contains("href=\"ChangePassword.aspx\"", hub.Body);
            Assert.Contains("href=\"ChangeEmail.aspx\"", hub.Body);
        }

        [Fact]
        public void UserAddsALibraryAndSeesItListed()
        {
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');
            string host = hostAndUser[0], cookie = site.Host.SignIn(hostAndUser[1]);
            // A fresh library name, so the check before adding cannot be fooled by an earlier run.
            string name = "Plans " + Guid.NewGuid().ToString("N").Substring(0, 8);

            var r = Licensed(() =>
            {
                var page = site.Host.Send("GET", "UserAdmin/Libraries.aspx", "", host, null, cookie);
                // Run inside the delegate, so the list is known not to hold the name before the
                // form is posted.
                Assert.DoesNotContain(name, page.Body);
                string p = "ctl00$ContentPlaceHolder1$";
                // The library page's form is posted back with the name typed in and the Add button
                // pressed. The null event target means a button submit rather than a __doPostBack
                // call.
                return site.Host.Post("UserAdmin/Libraries.aspx", Host.PostBack(page.Body, null, p + "txtName=" + HttpUtility.UrlEncode(name) + "&" + p + "btnAdd=Add"), host, cookie);
            });

            Assert.Equal(200, r.Status);
            Assert.Contains(name, r.Body);
        }

        [Fact]
        public void LibraryIsRenamedMadeDefaultAndTheOldDefaultDeleted()
        {
            // Returns "host|user|defaultLibrary|secondLibrary".
            string[] made = site.Host.Run(UserWithSecondLibraryInSite).Split('|');
            string host = made[0], cookie = site.Host.SignIn(made[1]), renamed = "Renamed " + Guid.NewGuid().ToString("N").Substring(0, 8);

            var r = Licensed(() =>
            {
                var list = site.Host.Send("GET", "UserAdmin/Libraries.aspx", "", host, null, cookie);
                // Posts the list page back with the command of the Edit button in the second
                // library's row, which puts that row into edit mode.
                var edit = site.Host.Send("POST", "UserAdmin/Libraries.aspx", "", host, Host.PostBack(list.Body, RowCommand(list.Body, made[3], "EditButton")), cookie);
                // The row that now holds the name text box, i.e. the row being edited. Its field
                // names are read from it below.
                string row = Row(edit.Body, "TB_Name");
                // Presses Update with the new name and the default checkbox ticked. The field
                // names are the ones rendered in the edited row.
                var updated = site.Host.Send("POST", "UserAdmin/Libraries.aspx", "", host, Host.PostBack(edit.Body, RowCommand(edit.Body, "TB_Name", "UpdateButton"),
                    Field(row, "TB_Name") + "=" + Uri.EscapeDataString(renamed) + "&" + Field(row, "IsDefaultCB") + "=on"), cookie);
                Assert.True(updated.Status == 200 && updated.Body.Contains(renamed), updated.Body);
                // Then confirms deletion of the old default library in the refreshed grid. The
                // delete answer is the redirect asserted below.
                return site.Host.Send("POST", "UserAdmin/Libraries.aspx", "", host, Host.PostBack(updated.Body, RowCommand(updated.Body, made[2], "confirmButton")), cookie);
            });

            Assert.Equal(302, r.Status);
            Assert.Equal("/UserAdmin/Libraries.aspx", r.Location);
            Assert.Contains(renamed, Licensed(() => site.Host.Send("GET", "UserAdmin/Libraries.aspx", "", host, null, cookie)).Body);
            // Joins the names of every library the user owns with ',' and adds '|' and their
            // default-library ids. "Renamed xxxxxxxx|<second id>" therefore means exactly one
            // library is left, it carries the new name, and it is the default.
            Assert.Equal(renamed + "|" + made[3], Scalar("SELECT (SELECT string_agg(\"Name\", ',') FROM \"Library\" WHERE \"OwnerId\" = u.\"UserId\") || '|' || (SELECT string_agg(\"LibraryId\"::text, ',') FROM \"UserDefaultLibrary\" WHERE \"UserId\" = u.\"UserId\") FROM \"User\" u WHERE u.\"UserName\" = @p0", made[1]));
        }

        // ---- libraries (~/Libraries.aspx) ----

        [Fact]
        public void UserBrowsesOwnAndSharedLibrariesButNotAnotherUsersUnsharedOne()
        {
            // Fields are host, user, own, shared and unshared library ids, then the own, shared
            // and unshared document names.
            string[] hostUserLibraries = site.Host.Run(UsersWithOwnSharedAndUnsharedLibrariesInSite).Split('|');
            string host = hostUserLibraries[0], cookie = site.Host.SignIn(hostUserLibraries[1]);

            var own = Licensed(() => site.Host.Send("GET", "Libraries.aspx", "lid=" + hostUserLibraries[2], host, null, cookie));
            var shared = Licensed(() => site.Host.Send("GET", "Libraries.aspx", "lid=" + hostUserLibraries[3], host, null, cookie));
            // The other user's library that was never shared with this user.
            var other = Licensed(() => site.Host.Send("GET", "Libraries.aspx", "lid=" + hostUserLibraries[4], host, null, cookie));

            Assert.Equal(200, own.Status);
            Assert.Contains(hostUserLibraries[5], own.Body);
            Assert.Equal(200, shared.Status);
            Assert.Contains(hostUserLibraries[6], shared.Body);
            Assert.Equal(302, other.Status);
            // That library is refused with a redirect to the error page rather than being
            // rendered.
            Assert.Equal("/Error/Error.aspx", other.Location);
        }

        [Fact]
        public void SearchFindsDocumentsOfLibrariesSharedWithTheUserOnly()
        {
            string[] hostUserLibraries = site.Host.Run(UsersWithOwnSharedAndUnsharedLibrariesInSite).Split('|');
            string host = hostUserLibraries[0], cookie = site.Host.SignIn(hostUserLibraries[1]);

            // Every document of the second user is named "Poster ...". The user's own document is
            // a "Leaflet ...", so a hit can only come from the other user's libraries.
            var r = Licensed(() => site.Host.Send("GET", "LibrarySearch.aspx", "Searchtxt=Poster", host, null, cookie));

            Assert.Equal(200, r.Status);
            // Substring(7) drops "Poster " (seven characters) and leaves the random suffix. For
            // "Poster 1a2b3c4d", the body must hold "<mark>Poster</mark> 1a2b3c4d".
            Assert.Contains("<mark>Poster</mark> " + hostUserLibraries[6].Substring(7), r.Body); // marked once, the rest encoded
            // Two pages comes from NumberOfPages = 2, which LibraryWithDocument writes for every
            // document.
            Assert.Contains("Pages: </span>2</li>", r.Body);
            // The suffix of the unshared document must not appear anywhere in the results.
            Assert.DoesNotContain(hostUserLibraries[7].Substring(7), r.Body);
        }

        // ---- static pages ----

        [Fact]
        public void TermsPageLeadsBackToLogIn()
        {
            var r = Licensed(() =>
            {
                // Fetched first so the postback carries the page's own hidden state.
                var page = site.Host.Get("Terms.aspx");
                // Presses the Back button, which is expected to send the visitor to the log-in
                // page.
                return site.Host.Post("Terms.aspx", Host.PostBack(page.Body, null, "ctl00$ContentPlaceHolder1$UxButtonBack=Back"));
            });

            Assert.Equal(302, r.Status);
            Assert.Equal("/Login.aspx", r.Location);
        }

        // ---- my account: quotes, user pages (approval helper) ----

        [Fact]
        public void UserPageInEditModeOffersEditAndDeleteAndDeleteGoesHome()
        {
            // The builder sets the user's profile to edit mode before they sign in.
            string[] hostAndUser = site.Host.Run(PortalUserInEditModeInSite).Split('|');
            string host = hostAndUser[0], cookie = site.Host.SignIn(hostAndUser[1]);

            // The menu id holds an apostrophe so that the way the page writes it into script can
            // be checked.
            var page = Licensed(() => site.Host.Send("GET", "UserPage.aspx", "menuId=it's", host, null, cookie));
            // An image button posts as its click coordinates, so the .x and .y fields stand for
            // pressing Delete.
            var deleted = Licensed(() => site.Host.Send("POST", "UserPage.aspx", "menuId=it's", host,
                Host.PostBack(page.Body, null, "ctl00$ContentPlaceHolder1$deleteButton.x=1&ctl00$ContentPlaceHolder1$deleteButton.y=1"), cookie));

            Assert.Equal(200, page.Status);
            Assert.True(page.Body.Contains("it\\u0027s"), page.Body);
            Assert.Contains("return confirm_delete();", page.Body);
            Assert.Equal(302, deleted.Status);
            // After deleting, the page redirects to the site root.
            Assert.Equal("/", deleted.Location);
        }

        // ---- approval (~/Approval.aspx) ----

        [Fact]
        public void ApproverApprovesAnOrderLineOfAnAllocatedUser()
        {
            // Returns "host|approver|orderDetailId|shortOrderId|approverId".
            string[] made = site.Host.Run(OrderAwaitingApprovalInSite).Split('|');

            var r = ApprovalDecision(made[0], site.Host.SignIn(made[1]), made[3], "UxButtonApprove");

            Assert.Equal(302, r.Status);
            // concat writes PostgreSQL booleans as t or f and a NULL as nothing. The expected
            // "t|f|<approverId>|" therefore means approved, no longer awaiting approval, approved
            // by this approver, and no lock user left on the line.
            Assert.Equal("t|f|" + made[4] + "|", Scalar("SELECT concat(\"Approved\", '|', \"ApprovalRequired\", '|', \"Approver1\", '|', \"LockUserId\") FROM \"OrderDetail\" WHERE \"OrderDetailId\" = @p0", new Guid(made[2])));
        }

        [Fact]
        public void ApproverIsOfferedTheBindingsOfTheirOwnPortalAfterAnotherPortalsApproverOpensTheApprovalPage()
        {
            // Two separate portals, each with its own approver, order and binding. The sixth field
            // of each is the binding name.
            string[] mine = site.Host.Run(OrderAwaitingApprovalWithABindingInSite).Split('|'), other = site.Host.Run(OrderAwaitingApprovalWithABindingInSite).Split('|');
            string cookie = site.Host.SignIn(mine[1]);

            var details = Licensed(() =>
            {
                var page = site.Host.Send("GET", "Approval.aspx", "", mine[0], null, cookie);
                // The session cookie from the first page is added, because the row click and the
                // details that follow are posted within that session.
                cookie += "; " + Regex.Match(page.Headers["Set-Cookie"], "ASP.NET_SessionId=[^;\\n]*").Value;
                // The other portal's approver opens their approval page in between. Only the first
                // approver's bindings may appear afterwards.
                Assert.Equal(200, site.Host.Send("GET", "Approval.aspx", "", other[0], null, site.Host.SignIn(other[1])).Status);
                // The row's __doPostBack target may be written with HTML-encoded quotes (&#39;) or
                // with plain quotes. Each form has its own group, and the first group that matched
                // gives the control name.
                string row = Regex.Match(page.Body, @"__doPostBack\(&#39;([^&]*B_RowClick)&#39;|__doPostBack\('([^']*B_RowClick)'").Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
                // Posts that control as the event target, which opens the order line's details.
                return site.Host.Send("POST", "Approval.aspx", "", mine[0], Host.PostBack(page.Body, row), cookie);
            });

            // mine[5] is this portal's binding name; other[5] is the other portal's.
            Assert.True(details.Status == 200 && details.Body.Contains(mine[5]), details.Body);
            Assert.DoesNotContain(other[5], details.Body);
        }

        /// <summary>An order awaiting approval (as OrderAwaitingApprovalInSite) in a portal with a binding of its own: "...|binding name".</summary>
        static string OrderAwaitingApprovalWithABindingInSite()
        {
            // Builds the order first, then names a binding with a random suffix and adds it under
            // the portal whose website Url is this host.
            string made = OrderAwaitingApprovalInSite(), binding = "Binding" + Guid.NewGuid().ToString("N").Substring(0, 8), host = made.Split('|')[0];
            using (var context = new SkylineEntities())
                ProductManager.AddElement(binding, "Binding", binding, "", context.Websites.Single(w => w.Url == host).PortalId, "<loc />", 1);
            // The binding name is appended as the sixth field.
            return made + "|" + binding;
        }

        // ---- orders (~/Orders.aspx) ----

        [Fact]
        public void UserSeesTheirOwnPlacedOrdersOnly()
        {
            // Returns host, user, then the short ids of the user's placed order, the user's
            // pending order and the other user's order.
            string[] made = site.Host.Run(OrdersOfTwoUsersInSite).Split('|');
            string host = made[0], cookie = site.Host.SignIn(made[1]);

            var r = Licensed(() => site.Host.Send("GET", "Orders.aspx", "", host, null, cookie));

            Assert.Equal(200, r.Status);
            Assert.Contains(made[2], r.Body);
            Assert.DoesNotContain(made[3], r.Body);
            // A pending order and another user's order are both left out of the list.
            Assert.DoesNotContain(made[4], r.Body);
        }

        // ---- register (~/Register.aspx) ----

        [Fact]
        public void VisitorRegistersLogsInLaterAndUploadsAPdfIntoTheirLibrary()
        {
            // The portal shows the register link, and a document directory is set so uploads have
            // a place to go.
            string host = site.Host.Run(PortalOpenForRegistrationInSite);
            // Twelve hex characters make the user name unique. The PDF file name carries it so the
            // library page can be checked for that exact document.
            string user = "reg" + Guid.NewGuid().ToString("N").Substring(0, 12), file = Path.Combine(Path.GetTempPath(), "Leaflet-" + user + ".pdf");

            var r = Licensed(() => Register(site, host, user));

            // The registration answers with a redirect and a forms cookie, i.e. the visitor is
            // signed in straight away.
            Assert.True(r.Status == 302, r.Body);
            Assert.Contains(FormsCookieName + "=", r.Headers["Set-Cookie"]);
            // A later, separate log-in with the registered password.
            var login = Licensed(() => LogIn(host, user, "Secret-1"));
            Assert.Equal(302, login.Status);

            // the session the log-in page filled uploads into the user's library
            string cookies = string.Join("; ", login.Headers["Set-Cookie"].Split('\n').Select(c => c.Split(';')[0]));
            // Writes a one-page PDF to the temp path.
            DocumentTests.WritePdf(file, 1);
            // Code page 28591 is ISO-8859-1, which maps each byte to exactly one character, so
            // after the replacement the text keeps one character per original byte.
            string pdf = Regex.Replace(File.ReadAllText(file, System.Text.Encoding.GetEncoding(28591)), "[^\\x00-\\x7f]", "-"); // the header's binary marker in ASCII: the body goes as UTF-8
            // The file is removed at once; only its text is needed for the upload.
            File.Delete(file);
            var library = Licensed(() =>
            {
                Upload(site, host, cookies, Path.GetFileName(file), "application/pdf", pdf);
                return site.Host.Send("GET", "Libraries.aspx", "", host, null, cookies);
            });
            // The library page must list the uploaded file under its "Leaflet-" name.
            Assert.True(library.Status == 200 && library.Body.Contains("Leaflet-" + user), library.Status + library.Body);
        }

        // ---- allocate users to an approver (~/ApprovalUsers.aspx) ----

        [Fact]
        public void ApproverMovesAUserToTheirAllocatedUsersAndSaves()
        {
            // Returns "host|approver|buyer|buyerId|approverId"; the buyer is not yet allocated to
            // anyone.
            string[] made = site.Host.Run(ApproverWhoSelectsOwnUsersInSite).Split('|');
            string host = made[0], cookie = site.Host.SignIn(made[1]), p = "ctl00$ContentPlaceHolder1$";

            var r = Licensed(() =>
            {
                var page = site.Host.Send("GET", "ApprovalUsers.aspx", "", host, null, cookie);
                // The page must list the buyer's name before the move.
                Assert.True(page.Status == 200 && page.Body.Contains(made[2]), page.Body);
                // Posts the not-allocated list box as the event target, with the argument
                // "transfer" and the buyer's id selected, as the list's move action sends it.
                var moved = site.Host.Send("POST", "ApprovalUsers.aspx", "", host, Host.PostBack(page.Body, p + "UxListBoxNotAllocated",
                    "__EVENTARGUMENT=transfer&" + p + "UxListBoxNotAllocated=" + made[3]), cookie);
                // Posts the moved state back with Save pressed.
                return site.Host.Send("POST", "ApprovalUsers.aspx", "", host, Host.PostBack(moved.Body, null, p + "UxButtonSave=Save"), cookie);
            });

            Assert.True(r.Status == 200, r.Body);
            // Exactly one allocation row for the buyer, "approverId|buyerId". A second row would
            // add a ',' and fail the match.
            Assert.Equal(made[4] + "|" + made[3], Scalar("SELECT string_agg(concat(\"ApproverId\", '|', \"UserId\"), ',') FROM \"ApproverUser\" WHERE \"UserId\" = @p0", new Guid(made[3])));
        }

        // ---- library permissions (~/UserAdmin/Library.aspx) ----

        [Fact]
        public void OwnerSharesALibraryWithAUserPickedInTheUserSearch()
        {
            // Returns "host|owner|libraryId|secondUserId|secondUser".
            string[] made = site.Host.Run(OwnerAndUserWithALibraryInSite).Split('|');
            string host = made[0], cookie = site.Host.SignIn(made[1]), p = "ctl00$ContentPlaceHolder1$UserSearch1$";

            var r = Licensed(() =>
            {
                var list = site.Host.Send("GET", "UserAdmin/Libraries.aspx", "", host, null, cookie);
                // The owner's library list must link to the library's permissions page.
                Assert.Contains("href=\"Library.aspx?lid=" + made[2] + "\"", list.Body); // the link in the library's row
                var page = site.Host.Send("GET", "UserAdmin/Library.aspx", "lid=" + made[2], host, null, cookie);
                // The user search on the permissions page must offer the second user's id.
                Assert.True(page.Status == 200 && page.Body.Contains(made[3]), page.Body);
                // Selects the second user in the search results and presses Add.
                return site.Host.Send("POST", "UserAdmin/Library.aspx", "lid=" + made[2], host, Host.PostBack(page.Body, null, p + "lstResults=" + made[3] + "&" + p + "btnAdd=Add"), cookie);
            });

            Assert.Equal(302, r.Status);
            Assert.Equal("/UserAdmin/Library.aspx?lid=" + made[2], r.Location);
            // string_agg over the share rows must yield only the second user's id, i.e. one share
            // row for this library.
            Assert.Equal(made[3], Scalar("SELECT string_agg(\"UserId\"::text, ',') FROM \"UserLibrary\" WHERE \"LibraryId\" = @p0", new Guid(made[2])));
            var shared = Licensed(() => site.Host.Send("GET", "UserAdmin/Library.aspx", "lid=" + made[2], host, null, cookie));
            // The refreshed page shows the shared user's name in a row with a Remove link.
            Assert.Matches("<td>" + made[4] + "</td><td><a [^>]*DeleteUserButton[^>]*>Remove</a>", shared.Body);
        }

        [Fact]
        public void AdminTransfersTheLibraryShownOfTwoWithOneName()
        {
            // LibraryWithDocument names every library after its owner, so both of the owner's
            // libraries share one name. The second library comes before the first in the returned
            // fields.
            string[] made = site.Host.Run(OwnerWithTwoLibrariesOfOneNameInSite).Split('|');
            string host = made[0], cookie = site.Host.SignIn(made[1]), p = "ctl00$ContentPlaceHolder1$";

            var r = Licensed(() =>
            {
                // The administrator opens the second library's permissions page.
                var page = site.Host.Send("GET", "UserAdmin/Library.aspx", "lid=" + made[2], host, null, cookie);
                Assert.True(page.Status == 200, page.Body);
                // Picks the third user and presses the transfer button.
                return site.Host.Send("POST", "UserAdmin/Library.aspx", "lid=" + made[2], host, Host.PostBack(page.Body, null, p + "UxListUsers=" + made[3] + "&" + p + "UxButtonTranferOwnership=Transfer"), cookie);
            });

            Assert.Equal(302, r.Status);
            // The library shown now belongs to the third user.
            Assert.Equal(made[3], Scalar("SELECT string_agg(\"OwnerId\"::text, ',') FROM \"Library\" WHERE \"LibraryId\" = @p0", new Guid(made[2])));
            // The library with the same name keeps its owner, so the transfer went by id and not
            // by name.
            Assert.NotEqual(made[3], Scalar("SELECT string_agg(\"OwnerId\"::text, ',') FROM \"Library\" WHERE \"LibraryId\" = @p0", new Guid(made[4])));
        }

        // ---- a stored document's pages (~/Documents/<id>/...) ----

        [Fact]
        public void StoredPdfsThumbnailAndBookPagesAreServed()
        {
            // Returns host, user name, document id and library id.
            string[] made = UserWithUploadedPdf();
            string host = made[0], cookie = site.Host.SignIn(made[1]), id = made[2];

            var r = Licensed(() =>
            {
                // The thumbnail is asked for by document id and type, and must be a non-empty
                // JPEG.
                var thumbnail = site.Host.Send("GET", "document.pdf", "id=" + id + "&Type=thumbnail", host, null, cookie);
                Assert.True(thumbnail.Headers["Content-Type"].StartsWith("image/jpeg") && thumbnail.Body.Length > 0, thumbnail.Status + thumbnail.Body);
                // The print station id is a new random Guid on each request.
                var pdf = site.Host.Send("GET", "pdf.pdf", "id=" + id + "&PrintStationId=" + Guid.NewGuid(), host, null, cookie);
                Assert.False(pdf.Body.StartsWith("%PDF"), "a customer asking as a print station gets no original");
                // Makes the user an administrator of the portal, inside the host.
                site.Host.Run(new In(host, made[1]).MakeAdministrator);
                // The same kind of request, now made as an administrator, must return the PDF
                // itself as an attachment.
                pdf = site.Host.Send("GET", "pdf.pdf", "id=" + id + "&PrintStationId=" + Guid.NewGuid(), host, null, cookie);
                Assert.True(pdf.Body.StartsWith("%PDF") && pdf.Headers["Content-Disposition"] == "attachment;filename=Leaflet.pdf", pdf.Status + pdf.Body);
                // Asks the book service for every page image of the document.
                string book = site.Host.Send("POST", "DocumentBookService.asmx", "", host, "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                    + "<GetAllDocumentImagesForBook xmlns=\"http://tempuri.org/\"><documentId>" + id + "</documentId></GetAllDocumentImagesForBook></soap:Body></soap:Envelope>",
                    cookie, "text/xml; charset=utf-8", new System.Collections.Generic.Dictionary<string, string> { { "SOAPAction", "\"http://tempuri.org/GetAllDocumentImagesForBook\"" } }).Body;
                // Takes the path after the leading '/' from each Image element, e.g.
                // "Documents/<id>/00001.jpeg".
                var pages = Regex.Matches(book, "/(Documents/" + id + "/[^<]*)</Image>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
                // Three page images, because the uploaded PDF has three pages.
                Assert.Equal(new[] { "Documents/" + id + "/00001.jpeg", "Documents/" + id + "/00002.jpeg", "Documents/" + id + "/00003.jpeg" }, pages);
                // The second page's image is fetched as a relative path.
                return site.Host.Send("GET", pages[1], "", host, null, cookie);
            });

            Assert.Equal(200, r.Status);
            Assert.Equal("image/jpeg", r.Headers["Content-Type"]);
        }

        [Fact]
        public void PreviewShowsTheStoredPdfsPages()
        {
            string[] made = UserWithUploadedPdf();
            string host = made[0], cookie = site.Host.SignIn(made[1]), id = made[2];

            var r = Licensed(() =>
            {
                // The preview page must reference the second page's preview image.
                var preview = site.Host.Send("GET", "DocumentPreview.aspx", "DocId=" + id, host, null, cookie);
                Assert.True(preview.Status == 200 && preview.Body.Contains("/Documents/" + id + "/Preview/00002.jpg"), preview.Body);
                return site.Host.Send("GET", "Documents/" + id + "/Preview/00002.jpg", "", host, null, cookie);
            });

            Assert.Equal(200, r.Status);
            Assert.Equal("image/jpeg", r.Headers["Content-Type"]);
            // The document is then marked as previewed; a ::text cast writes a boolean as "true".
            Assert.Equal("true", Scalar("SELECT \"Previewed\"::text FROM \"Document\" WHERE \"DocumentId\" = @p0", new Guid(id)));
        }

        [Fact]
        public void ColourAnalysisOfALibraryDocumentCountsItsMonochromePages()
        {
            string[] made = UserWithUploadedPdf();
            string host = made[0], cookie = site.Host.SignIn(made[1]), id = made[2];

            var r = Licensed(() =>
            {
                // The library page must offer a colour-analysis link for the uploaded document.
                var library = site.Host.Send("GET", "Libraries.aspx", "lid=" + made[3], host, null, cookie);
                // Captures the link's query, whose leading '/' is optional and which must end with
                // this document's id. HtmlDecode turns "&amp;" back into '&' before the query is
                // sent.
                string link = HttpUtility.HtmlDecode(Regex.Match(library.Body, "href=\"/?ColourAnalysis\\.aspx\\?([^\"]*did=" + id + ")\"").Groups[1].Value);
                Assert.True(link != "", library.Body);
                return site.Host.Send("GET", "ColourAnalysis.aspx", link, host, null, cookie);
            });

            Assert.True(r.Status == 200, r.Body);
            // The three pages of the ASCII test PDF count as monochrome with no colour pages.
            Assert.Contains("UxLabelMonoPages\">3</span>", r.Body);
            Assert.Contains("UxLabelColourPages\">0</span>", r.Body);
            Assert.Equal(3, Regex.Matches(r.Body, "<td>Monochrome</td><td>0</td><td>0</td><td>0</td><td>0</td>").Count); // each page's row with its coverage (the valid column hidden)
        }

        // ---- Pharos order summary (~/pharos/Default.aspx) ----

        [Fact]
        public void PharosSummaryListsTheLinesOfThePostedOrder()
        {
            // Returns host, user, the first order's id and the two documents' names.
            string[] made = site.Host.Run(OrdersOfTwoUsersWithLinesInSite).Split('|');
            string host = made[0], cookie = site.Host.SignIn(made[1]);

            // No page is fetched first: the form is built by hand with empty event fields and the
            // hidden order id. The field name is URL-encoded, so its '$' goes as %24.
            var r = Licensed(() => site.Host.Send("POST", "pharos/Default.aspx", "", host,
                "__EVENTTARGET=&__EVENTARGUMENT=&" + HttpUtility.UrlEncode("ctl00$ContentPlaceHolder1$orderIdHidden") + "=" + made[2], cookie));

            Assert.True(r.Status == 200, r.Body);
            // Only the posted order's document is listed; the second order's document is not.
            Assert.Contains(made[3], r.Body);
            Assert.DoesNotContain(made[4], r.Body);
        }

        // ---- directory sign-in (~/SignIn.aspx) ----

        [Fact]
        public void SignInButtonChallengesTheDirectory()
        {
            // Only the portal's host is needed, and the visitor stays anonymous.
            string host = site.Host.Run(PortalUserInSite).Split('|')[0];

            var page = site.Host.Get("SignIn.aspx", host: host);
            var r = site.Host.Post("SignIn.aspx", Host.PostBack(page.Body, null, "ctl00$ContentPlaceHolder1$uxButtonLogin=Sign+in"), host);

            // The challenge answers 401 (the directory's middleware is not rebuilt), which the site's
            // forms authentication sends on to its log-in page.
            Assert.True(page.Status == 200, page.Body);
            // The ReturnUrl points back at the sign-in page.
            Assert.Equal("302 /Login.aspx?ReturnUrl=%2fSignIn.aspx", r.Status + " " + r.Location);
        }

        // ---- quote view (~/MyQuotes.aspx) ----

        [Fact]
        public void UserPicksAQuoteViewThatIsKeptInTheirProfile()
        {
            // Returns "host|user".
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');
            string host = hostAndUser[0], cookie = site.Host.SignIn(hostAndUser[1]);

            var r = Licensed(() =>
            {
                var page = site.Host.Send("GET", "MyQuotes.aspx", "", host, null, cookie);
                // The thumbnail view is not in use before the user picks it.
                Assert.DoesNotContain("thumbview32x32", page.Body);
                // Raises the quote toolbar's postback with argument 2, i.e. the toolbar's view
                // choice.
                var picked = site.Host.Send("POST", "MyQuotes.aspx", "", host, Host.PostBack(page.Body, "ctl00$ContentPlaceHolder1$QuoteView1$toolbar", "__EVENTARGUMENT=2"), cookie);
                // The choice is answered with a redirect back to the same page.
                Assert.True(picked.Status == 302 && picked.Location == "/MyQuotes.aspx", picked.Status + " " + picked.Location);
                return site.Host.Send("GET", "MyQuotes.aspx", "", host, null, cookie);
            });

            // A fresh GET still shows the thumbnail view, so the choice was kept in the profile
            // and not only in page state.
            Assert.Contains("thumbview32x32", r.Body);
            // The page must also carry text of the form "<word> Build - <number> ".
            Assert.Matches(@"\S+ Build - \d+ ", r.Body);
        }

        // ---- account code (~/Account.aspx) ----

        [Fact]
        public void TypedAccountCodeIsWrittenOnTheBasketAndCheckoutGoesOn()
        {
            // Returns "host|user|itemId".
            string[] made = site.Host.Run(UserWithABasketItemInSite).Split('|');
            string host = made[0], cookie = site.Host.SignIn(made[1]), p = "ctl00$ContentPlaceHolder1$";

            var r = Licensed(() =>
            {
                var page = site.Host.Send("GET", "Account.aspx", "", host, null, cookie);
                // The account page must offer the account-code box.
                Assert.True(page.Status == 200 && page.Body.Contains("UxAccountCodeTextBox"), page.Body);
                // Types ACC-77 and presses the Next image button, sent as click coordinates.
                return site.Host.Send("POST", "Account.aspx", "", host, Host.PostBack(page.Body, null, p + "UxAccountCodeTextBox=ACC-77&" + p + "nextButton.x=1&" + p + "nextButton.y=1"), cookie);
            });

            Assert.True(r.Status == 302, r.Body);
            Assert.Equal("/Confirmation.aspx", r.Location);
            // The typed code is stored as the basket item's billing code.
            Assert.Equal("ACC-77", Scalar("SELECT \"BillingCode\" FROM \"BasketItem\" WHERE \"ItemId\" = @p0", new Guid(made[2])));
        }

        // ---- helpers ----

        /// <summary>The name of the site's forms sign-in cookie.</summary>
        string FormsCookieName => site.Host.SignIn("admin").Split('=')[0];

        /// <summary>The log-in form as a browser posts it after the user typed name and password and pressed Log in.</summary>
        static string LogInForm(string html, string userName, string password)
            => Host.PostBack(html, null, "ctl00$ContentPlaceHolder1$Login1$UserName=" + HttpUtility.UrlEncode(userName) + "&ctl00$ContentPlaceHolder1$Login1$Password=" + HttpUtility.UrlEncode(password) + "&ctl00$ContentPlaceHolder1$Login1$LoginButton=Log+in");

        /// <summary>
        /// GETs the form first, so the post carries the page's own hidden state. The same query
        /// goes on both requests, so a ReturnUrl is kept. No cookie is sent. A good log-in answers
        /// 302; a bad one renders the form again with 200.
        /// </summary>
        Response LogIn(string host, string userName, string password, string query = "")
        {
            var page = site.Host.Get("Login.aspx", query, host);
            Assert.True(page.Status == 200 && page.Body.Contains("LoginButton"), page.Body);
            return site.Host.Send("POST", "Login.aspx", query, host, LogInForm(page.Body, userName, password), null);
        }

        /// <summary>
        /// Opens the form on the signed-in session and posts the current password, with the new one
        /// typed twice.
        /// </summary>
        Response ChangePassword(string host, string cookie, string current, string changed)
        {
            var page = site.Host.Send("GET", "UserAdmin/ChangePassword.aspx", "", host, null, cookie);
            Assert.True(page.Status == 200 && page.Body.Contains("changePasswordSubmitButton"), page.Body);
            string p = "ctl00$ContentPlaceHolder1$";
            return site.Host.Post("UserAdmin/ChangePassword.aspx", Host.PostBack(page.Body, null,
                p + "currentPasswordTextbox=" + HttpUtility.UrlEncode(current) + "&" + p + "NewPasswordTextbox=" + HttpUtility.UrlEncode(changed) + "&" +
                p + "confirmPasswordTextbox=" + HttpUtility.UrlEncode(changed) + "&" + p + "changePasswordSubmitButton=Update"), host, cookie);
        }

        /// <summary>
        /// The confirm box gets the same address as the new one. The response is the page rendered
        /// after the post, which holds the success or refusal message.
        /// </summary>
        Response ChangeEmail(string host, string cookie, string email)
        {
            var page = site.Host.Send("GET", "UserAdmin/ChangeEmail.aspx", "", host, null, cookie);
            Assert.True(page.Status == 200 && page.Body.Contains("changeEmailSubmitButton"), page.Body);
            string p = "ctl00$ContentPlaceHolder1$";
            return site.Host.Post("UserAdmin/ChangeEmail.aspx", Host.PostBack(page.Body, null,
                p + "NewEmailTextbox=" + HttpUtility.UrlEncode(email) + "&" + p + "confirmEmailTextbox=" + HttpUtility.UrlEncode(email) + "&" + p + "changeEmailSubmitButton=Update"), host, cookie);
        }

        /// <summary>
        /// Every request of these tests goes to SiteRows.Licensed with this fixture. The request is
        /// passed as a delegate, so that method decides when to run it.
        /// </summary>
        Response Licensed(Func<Response> request) => SiteRows.Licensed(site, request);

        /// <summary>A new portal with its website and a user registered in it: "host|userName" (password Secret-1).</summary>
        static string PortalUserInSite()
        {
            // Runs inside the host: a new portal and one user, with the user name appended to the
            // host.
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                return website.Url + "|" + NewUser(context, website, out _);
            }
        }

        /// <summary>
        /// The approver opens the approval page, which lists the order, clicks its row (the line is
        /// locked for them) and presses Approve or Reject with a reason; the response to that last post.
        /// </summary>
        Response ApprovalDecision(string host, string cookie, string shortOrderId, string button)
        {
            // The whole approval sequence is one Licensed delegate. It changes the captured cookie
            // by adding the session cookie once the first page has answered.
            return Licensed(() =>
            {
                var page = site.Host.Send("GET", "Approval.aspx", "", host, null, cookie);
                Assert.True(page.Status == 200 && page.Body.Contains(shortOrderId), page.Body);
                // The row click and the decision must be posted in the session that the approval
                // page started.
                cookie += "; " + Regex.Match(page.Headers["Set-Cookie"], "ASP.NET_SessionId=[^;\\n]*").Value;
                // Accepts the row's postback target in both its HTML-encoded and plain-quoted
                // forms; see the binding test above.
                string row = Regex.Match(page.Body, @"__doPostBack\(&#39;([^&]*B_RowClick)&#39;|__doPostBack\('([^']*B_RowClick)'").Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
                var details = site.Host.Send("POST", "Approval.aspx", "", host, Host.PostBack(page.Body, row), cookie);
                // The details must offer the Approve button. The cookie used goes into the failure
                // message.
                Assert.True(details.Status == 200 && details.Body.Contains("UxButtonApprove"), cookie + "\n" + details.Body);
                string p = "ctl00$ContentPlaceHolder1$";
                // Posts a reason and the chosen image button as click coordinates.
                return site.Host.Send("POST", "Approval.aspx", "", host, Host.PostBack(details.Body, null,
                    p + "UxTextBoxReason=" + HttpUtility.UrlEncode("Checked by the approver") + "&" + p + button + ".x=1&" + p + button + ".y=1"), cookie);
            });
        }

        /// <summary>
        /// A portal (single-level approval, approvers may not pick their own users, notes optional) with
        /// a buyer allocated to an approver and a confirmed order line of the buyer waiting for approval:
        /// "host|approver|orderDetailId|shortOrderId|approverId".
        /// </summary>
        static string OrderAwaitingApprovalInSite()
        {
            // The settings make approval single-level, stop approvers picking their own users and
            // make notes optional.
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context, "Approvers.SelectOwnUsers|false", "Approvers.ApprovalLevel|1", "Approvers.ApprovalNotesMadatory|false");
                string buyer = NewUser(context, website, out Guid buyerId), approver = NewUser(context, website, out Guid approverId);
                // Set before the role calls below, on the context the host runs this builder in;
                // for a host "p1.test" the value is "skyline:p1".
                HttpContext.Current.Items["ApplicationName"] = "skyline:" + website.Url.Replace(".test", "");
                // Roles.CreateRole throws for a role that already exists, and many builders share
                // the role store, so the role is created only once.
                if (!Roles.RoleExists("Approver"))
                    Roles.CreateRole("Approver");
                Roles.AddUserToRole(approver, "Approver");
                // Allocates the buyer to the approver within this portal.
                context.ApproverUsers.Add(new ApproverUser { ApproverUserId = Guid.NewGuid(), PortalId = website.PortalId, UserId = buyerId, ApproverId = approverId });
                // The short order id is "A" plus nine hex characters, ten in all.
                var order = new Order { OrderId = Guid.NewGuid(), PortalId = website.PortalId, UserId = buyerId, ShortOrderId = "A" + Guid.NewGuid().ToString("N").Substring(0, 9), OrderDate = DateTime.Now, Price = 12.5m };
                // The line still needs approval. Its status id is a new Guid that the tracking row
                // repeats.
                var line = new OrderDetail { OrderDetailId = Guid.NewGuid(), OrderId = order.OrderId, OrderDetailStatusId = Guid.NewGuid(), ApprovalRequired = true, Price = 12.5m, BillingCode = "ACC-1" };
                context.Orders.Add(order);
                context.OrderDetails.Add(line);
                // A job-ticket tracking row for the same line, order, portal, user and status.
                context.JobTicketTrackings.Add(new JobTicketTracking { TrackingId = Guid.NewGuid(), OrderDetailId = line.OrderDetailId, OrderId = order.OrderId, PortalId = website.PortalId, UserId = buyerId,
                    OrderDetailStatusId = line.OrderDetailStatusId, DateChanged = DateTime.Now, DocumentName = "Leaflet.pdf", NumberOfPages = 4, DocumentQuantity = 10 });
                context.SaveChanges();
                return website.Url + "|" + approver + "|" + line.OrderDetailId + "|" + order.ShortOrderId + "|" + approverId;
            }
        }

        /// <summary>
        /// A user with a placed order and an order still pending confirmation, and a second user of the
        /// same portal with a placed order: "host|user|placedId|pendingId|otherUsersId" (short order ids).
        /// </summary>
        static string OrdersOfTwoUsersInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string user = NewUser(context, website, out Guid userId), other = NewUser(context, website, out Guid otherId);
                // The index picks the shape: the first order is the user's placed one, the second
                // (i == 1) is the user's order pending confirmation, and the third is the other
                // user's.
                var ids = new[] { userId, userId, otherId }.Select((owner, i) =>
                {
                    var order = new Order { OrderId = Guid.NewGuid(), PortalId = website.PortalId, UserId = owner, ShortOrderId = "O" + Guid.NewGuid().ToString("N").Substring(0, 9), OrderDate = DateTime.Now, Price = 3m, PendingConfirmation = i == 1 };
                    context.Orders.Add(order);
                    return order.ShortOrderId;
                }).ToList();
                context.SaveChanges();
                // The three short ids follow host and user in that order.
                return website.Url + "|" + user + "|" + string.Join("|", ids);
            }
        }

        /// <summary>A new portal whose register page is open to visitors: its host.</summary>
        static string PortalOpenForRegistrationInSite()
        {
            using (var context = new SkylineEntities())
            {
                // Gives uploads a document directory under the temp path.
                Zalrivex.Skyline.EntityLayer.Configuration.Global.Add("Document.Directory", Path.Combine(Path.GetTempPath(), "skyline-documents"));
                return NewPortal(context, "Registration.ShowRegisterNewUserlink|True").Url;
            }
        }

        /// <summary>
        /// A portal whose approvers pick their own users, with an approver and a buyer not yet
        /// allocated: "host|approver|buyer|buyerId|approverId".
        /// </summary>
        static string ApproverWhoSelectsOwnUsersInSite()
        {
            using (var context = new SkylineEntities())
            {
                // Approvers of this portal pick their own users; see OrderAwaitingApprovalInSite
                // for the role steps that follow.
                var website = NewPortal(context, "Approvers.SelectOwnUsers|true");
                string buyer = NewUser(context, website, out Guid buyerId), approver = NewUser(context, website, out Guid approverId);
                HttpContext.Current.Items["ApplicationName"] = "skyline:" + website.Url.Replace(".test", "");
                if (!Roles.RoleExists("Approver"))
                    Roles.CreateRole("Approver");
                Roles.AddUserToRole(approver, "Approver");
                // The buyer's id is the value posted from the not-allocated list.
                return string.Join("|", website.Url, approver, buyer, buyerId, approverId);
            }
        }

        /// <summary>As PortalUserInSite, the user having switched the site to edit mode (profile IsInEdit).</summary>
        static string PortalUserInEditModeInSite()
        {
            // Called directly rather than through Run, because this builder already runs inside
            // the host.
            string[] hostAndUser = PortalUserInSite().Split('|');
            HttpContext.Current.Items["ApplicationName"] = "skyline:" + hostAndUser[0].Replace(".test", "");
            // Creates the profile of the new user as an authenticated user.
            var profile = System.Web.Profile.ProfileBase.Create(hostAndUser[1], true);
            // The profile flag is set and saved before the test signs in, so the first page
            // request sees edit mode.
            profile.SetPropertyValue("IsInEdit", "true");
            profile.Save();
            return hostAndUser[0] + "|" + hostAndUser[1];
        }

        /// <summary>
        /// A user of a new portal with a library of their own, plus two libraries of a second user,
        /// the first of them shared with the user, each library holding one finished PDF:
        /// "host|user|ownLibrary|sharedLibrary|unsharedLibrary|ownDocument|sharedDocument|unsharedDocument"
        /// (the two documents of the second user are both named "Poster ..."; libraries are on; the
        /// portal speaks en-GB).
        /// </summary>
        static string UsersWithOwnSharedAndUnsharedLibrariesInSite()
        {
            using (var context = new SkylineEntities())
            {
                // Libraries are switched on for this portal.
                var website = NewPortal(context, "library.allowlibraries|true");
                string user = NewUser(context, website, out Guid userId), other = NewUser(context, website, out _);
                string ownDocument = "Leaflet " + Guid.NewGuid().ToString("N").Substring(0, 8), sharedDocument = "Poster " + Guid.NewGuid().ToString("N").Substring(0, 8);
                // The user's own library, whose document's name starts with "Leaflet" and so
                // cannot match a "Poster" search.
                Guid own = LibraryWithDocument(context, user, ownDocument);
                Guid shared = LibraryWithDocument(context, other, sharedDocument);
                string unsharedDocument = "Poster " + Guid.NewGuid().ToString("N").Substring(0, 8);
                // Both of the second user's libraries hold a "Poster ..." document. Only the first
                // one is shared, on the next line.
                Guid unshared = LibraryWithDocument(context, other, unsharedDocument);
                // Shares the second user's first library with the user.
                context.UserLibraries.Add(new UserLibrary { UserLibraryId = Guid.NewGuid(), LibraryId = shared, UserId = userId });
                // Gives the portal the en-GB language.
                LanguageManager.AddLanguage(website.PortalId, "en-GB");
                context.SaveChanges();
                return string.Join("|", website.Url, user, own, shared, unshared, ownDocument, sharedDocument, unsharedDocument);
            }
        }

        /// <summary>
        /// A portal with an owner and a second user, and a library of the owner:
        /// "host|owner|libraryId|secondUserId|secondUser".
        /// </summary>
        static string OwnerAndUserWithALibraryInSite()
        {
            using (var context = new SkylineEntities())
            {
                // The owner's id is not needed; the second user's is, for the search pick.
                var website = NewPortal(context);
                string owner = NewUser(context, website, out _), user = NewUser(context, website, out Guid userId);
                // LibraryWithDocument saves the context itself, so every row is stored before the
                // host is returned.
                Guid library = LibraryWithDocument(context, owner, "Price list.pdf");
                return string.Join("|", website.Url, owner, library, userId, user);
            }
        }

        /// <summary>
        /// A portal administrator, an owner with two libraries of one name, and a third user:
        /// "host|administrator|second library|thirdUserId|first library".
        /// </summary>
        static string OwnerWithTwoLibrariesOfOneNameInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                // The extra argument gives the first user the Administrator role.
                string admin = NewUser(context, website, out _, "Administrator"), owner = NewUser(context, website, out _);
                // The third user, who only receives the library.
                NewUser(context, website, out Guid userId);
                Guid first = LibraryWithDocument(context, owner, "Price list.pdf");
                // The second library is created inline, so it becomes the third field and the
                // first library the last.
                return string.Join("|", website.Url, admin, LibraryWithDocument(context, owner, "Menu.pdf"), userId, first);
            }
        }

        /// <summary>
        /// A user with an order of one line (a document) and a second order with another document:
        /// "host|user|orderId|documentOfTheOrder|documentOfTheOtherOrder".
        /// </summary>
        static string OrdersOfTwoUsersWithLinesInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string user = NewUser(context, website, out Guid userId);
                // Two document names with random suffixes, one for each order.
                var names = new[] { "Menu " + Guid.NewGuid().ToString("N").Substring(0, 8), "Flyer " + Guid.NewGuid().ToString("N").Substring(0, 8) };
                var orders = names.Select(name =>
                {
                    var order = new Order { OrderId = Guid.NewGuid(), PortalId = website.PortalId, UserId = userId, ShortOrderId = "P" + Guid.NewGuid().ToString("N").Substring(0, 9), OrderDate = DateTime.Now, Price = 4m };
                    // Each order gets its own complete two-page document, which is not placed in
                    // any library.
                    var document = new Document { DocumentId = Guid.NewGuid(), FileName = name, OriginalExtension = ".pdf", FinalExtension = ".pdf", StatusId = "complete",
                        CreatedDate = DateTime.Now, UpdateDate = DateTime.Now, FileSize = 12, NumberOfPages = 2, UploadedBy = userId, FileTypeId = 1 };
                    context.Orders.Add(order);
                    context.Documents.Add(document);
                    // One line per order, linking the order to its document.
                    context.OrderDetails.Add(new OrderDetail { OrderDetailId = Guid.NewGuid(), OrderId = order.OrderId, DocumentId = document.DocumentId, OrderDetailStatusId = Guid.NewGuid(), Price = 4m });
                    return order.OrderId;
                }).ToList();
                context.SaveChanges();
                // Only the first order's id is returned. Its document name must show on the
                // summary and the second's must not.
                return string.Join("|", website.Url, user, orders[0], names[0], names[1]);
            }
        }

        /// <summary>A user of a new portal with one item in their basket: "host|user|itemId".</summary>
        static string UserWithABasketItemInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string user = NewUser(context, website, out Guid userId);
                // A minimal product of the new portal.
                var product = new Product { ProductId = Guid.NewGuid(), PortalId = website.PortalId, Name = "Flyer", ProductXml = "<product/>" };
                context.Products.Add(product);
                // Saved before AddItem, so the basket item refers to a product that already
                // exists.
                context.SaveChanges();
                // Returns the new basket item's id, which the test reads back to check the billing
                // code.
                Guid itemId = BasketManager.AddItem(context, userId, Guid.Empty, product.ProductId, "<JDF ID='id_0' DescriptiveName='Flyer'/>", "<order/>", true, website.PortalId, "flyer-" + user, 4, false);
                return string.Join("|", website.Url, user, itemId);
            }
        }

        /// <summary>A user of a new portal with a second library beside their default one: "host|user|defaultLibrary|secondLibrary".</summary>
        static string UserWithSecondLibraryInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                string user = NewUser(context, website, out Guid userId);
                // Returns the user's default library and a second, non-default library with a
                // random "Plans" name.
                return string.Join("|", website.Url, user, UserManager.DefaultLibrary(userId), LibraryManager.SetLibraryAndUserLibrary(userId, "Plans " + Guid.NewGuid().ToString("N").Substring(0, 8), false));
            }
        }

        /// <summary>A portal user (colour analysis on) who uploaded a three-page PDF through Upload.aspx: "host|userName|documentId|libraryId".</summary>
        string[] UserWithUploadedPdf()
        {
            // Colour analysis is on for this portal.
            string[] made = site.Host.Run(ColourAnalysisUserInSite).Split('|');
            // Uploads a three-page ASCII PDF as the signed-in user; the delegate's response is not
            // needed.
            Licensed(() => { Upload(site, made[0], site.Host.SignIn(made[1]), "Leaflet.pdf", "application/pdf", ServiceTests.AsciiPdf(3)); return null; });
            // Finds the document that this user uploaded and appends its id and library id to host
            // and user.
            return made.Concat(Scalar("SELECT concat(d.\"DocumentId\", '|', d.\"LibraryId\") FROM \"Document\" d JOIN \"User\" u ON u.\"UserId\" = d.\"UploadedBy\" WHERE u.\"UserName\" = @p0", made[1]).Split('|')).ToArray();
        }

        static string ColourAnalysisUserInSite()
        {
            using (var context = new SkylineEntities())
            {
                // Switches colour analysis on for the new portal.
                var website = NewPortal(context, "Library.ColourAnalysis|True");
                return website.Url + "|" + NewUser(context, website, out Guid userId);
            }
        }

        /// <summary>
        /// Looks the user up by name; First throws when no such user exists. Creates a library
        /// named after that user and one complete two-page PDF in it, saves, and returns the
        /// library's id.
        /// </summary>
        internal static Guid LibraryWithDocument(SkylineEntities context, string userName, string fileName)
        {
            Guid userId = context.Users.Where(u => u.UserName == userName).Select(u => u.UserId).First();
            var library = new Library { LibraryId = Guid.NewGuid(), Name = userName, OwnerId = userId };
            context.Libraries.Add(library);
            context.Documents.Add(new Document
            {
                DocumentId = Guid.NewGuid(), LibraryId = library.LibraryId, FileName = fileName, OriginalExtension = ".pdf", FinalExtension = ".pdf",
                StatusId = "complete", CreatedDate = DateTime.Now, UpdateDate = DateTime.Now, FileSize = 12, NumberOfPages = 2, UploadedBy = userId, FileTypeId = 1
            });
            context.SaveChanges();
            return library.LibraryId;
        }
    }
}
