using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;

namespace Skyline.Tests
{
    /// <summary>The storefront's log-in, library and account pages (016, 042, 043, 057), driven as a browser does.</summary>
    [Collection("site")]
    public class StorefrontBTests
    {
        readonly SiteFixture site;
        public StorefrontBTests(SiteFixture site) { this.site = site; }

        // ---- log in (~/Login.aspx) ----

        [Fact]
        public void SeededAdministratorLogsInAndGetsTheFormsCookie()
        {
            var r = Licensed(() => LogIn("localhost", "admin", "skyline-admin"));

            Assert.Equal(302, r.Status);
            Assert.Contains(FormsCookieName + "=", r.Headers["Set-Cookie"]);
        }

        [Fact]
        public void WrongPasswordGivesNoCookieAndTheFailureText()
        {
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');

            var r = Licensed(() => LogIn(hostAndUser[0], hostAndUser[1], "not-the-password"));

            Assert.Equal(200, r.Status);
            Assert.DoesNotContain(FormsCookieName + "=", r.Headers.TryGetValue("Set-Cookie", out var c) ? c : "");
            Assert.Contains("Your login attempt was not successful", r.Body);
        }


        // ---- my account (~/UserAdmin/...) ----

        [Fact]
        public void UserChangesPasswordAndLogsInWithTheNewOne()
        {
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');
            string host = hostAndUser[0], user = hostAndUser[1], cookie = site.Host.SignIn(user);

            var r = Licensed(() => ChangePassword(host, cookie, "Secret-1", "Changed-22"));

            Assert.Equal(302, r.Status);
            Assert.Equal("/Default.aspx", r.Location);
            Assert.Equal(302, Licensed(() => LogIn(host, user, "Changed-22")).Status);
            Assert.Equal(200, Licensed(() => LogIn(host, user, "Secret-1")).Status);
        }

        [Fact]
        public void PasswordChangeKeepsThePortalsRulesAndTheCurrentPassword()
        {
            string[] hostAndUser = site.Host.Run(PortalUserWithTwoDigitRuleInSite).Split('|');
            string host = hostAndUser[0], user = hostAndUser[1], cookie = site.Host.SignIn(user);

            var sameAgain = Licensed(() => ChangePassword(host, cookie, "Secret-1", "Secret-1"));
            var oneDigit = Licensed(() => ChangePassword(host, cookie, "Secret-1", "Changed-2"));
            var wrongCurrent = Licensed(() => ChangePassword(host, cookie, "Not-it-1", "Changed-22"));

            Assert.Contains("cannot be the same as the current password", sameAgain.Body);
            Assert.Contains("must contain at least 2 numbers", oneDigit.Body);
            Assert.Contains("The current password is not correct.", wrongCurrent.Body);
            Assert.Equal(302, Licensed(() => LogIn(host, user, "Secret-1")).Status);
        }

        [Fact]
        public void UserChangesEmailButNotToARestrictedDomain()
        {
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');
            string host = hostAndUser[0], cookie = site.Host.SignIn(hostAndUser[1]);
            string changed = "new" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";

            var restricted = Licensed(() => ChangeEmail(host, cookie, "me@restricted-one.example"));
            var ok = Licensed(() => ChangeEmail(host, cookie, changed));

            Assert.Contains("Please enter a Commercial email address", restricted.Body);
            Assert.Contains("Your email address has been changed.", ok.Body);
            var hub = Licensed(() => site.Host.Send("GET", "UserAdmin/Default.aspx", "", host, null, cookie));
            Assert.Contains(changed, hub.Body);
        }

        [Fact]
        public void UserAddsALibraryAndSeesItListed()
        {
            string[] hostAndUser = site.Host.Run(PortalUserInSite).Split('|');
            string host = hostAndUser[0], cookie = site.Host.SignIn(hostAndUser[1]);
            string name = "Plans " + Guid.NewGuid().ToString("N").Substring(0, 8);

            var r = Licensed(() =>
            {
                var page = site.Host.Send("GET", "UserAdmin/Libraries.aspx", "", host, null, cookie);
                Assert.DoesNotContain(name, page.Body);
                string p = "ctl00$ContentPlaceHolder1$";
                return site.Host.Post("UserAdmin/Libraries.aspx", Host.PostBack(page.Body, null, p + "txtName=" + HttpUtility.UrlEncode(name) + "&" + p + "btnAdd=Add"), host, cookie);
            });

            Assert.Equal(200, r.Status);
            Assert.Contains(name, r.Body);
        }

        // ---- libraries (~/Libraries.aspx) ----

        [Fact]
        public void UserBrowsesOwnAndSharedLibrariesButNotAnotherUsersUnsharedOne()
        {
            string[] hostUserLibraries = site.Host.Run(UsersWithOwnSharedAndUnsharedLibrariesInSite).Split('|');
            string host = hostUserLibraries[0], cookie = site.Host.SignIn(hostUserLibraries[1]);

            var own = Licensed(() => site.Host.Send("GET", "Libraries.aspx", "lid=" + hostUserLibraries[2], host, null, cookie));
            var shared = Licensed(() => site.Host.Send("GET", "Libraries.aspx", "lid=" + hostUserLibraries[3], host, null, cookie));
            var other = Licensed(() => site.Host.Send("GET", "Libraries.aspx", "lid=" + hostUserLibraries[4], host, null, cookie));

            Assert.Equal(200, own.Status);
            Assert.Contains(hostUserLibraries[5], own.Body);
            Assert.Equal(200, shared.Status);
            Assert.Contains(hostUserLibraries[6], shared.Body);
            Assert.Equal(302, other.Status);
            Assert.Equal("/Error/Error.aspx", other.Location);
        }

        [Fact]
        public void SearchFindsDocumentsOfLibrariesSharedWithTheUserOnly()
        {
            string[] hostUserLibraries = site.Host.Run(UsersWithOwnSharedAndUnsharedLibrariesInSite).Split('|');
            string host = hostUserLibraries[0], cookie = site.Host.SignIn(hostUserLibraries[1]);

            var r = Licensed(() => site.Host.Send("GET", "LibrarySearch.aspx", "Searchtxt=Poster", host, null, cookie));

            Assert.Equal(200, r.Status);
            Assert.Contains(hostUserLibraries[6].Substring(7), r.Body);
            Assert.DoesNotContain(hostUserLibraries[7].Substring(7), r.Body);
        }

        // ---- static pages ----

        [Fact]
        public void TermsPageLeadsBackToLogIn()
        {
            var r = Licensed(() =>
            {
                var page = site.Host.Get("Terms.aspx");
                return site.Host.Post("Terms.aspx", Host.PostBack(page.Body, null, "ctl00$ContentPlaceHolder1$UxButtonBack=Back"));
            });

            Assert.Equal(302, r.Status);
            Assert.Equal("/Login.aspx", r.Location);
        }

        // ---- helpers ----

        /// <summary>The name of the site's forms sign-in cookie.</summary>
        string FormsCookieName => site.Host.SignIn("admin").Split('=')[0];

        /// <summary>The log-in form as a browser posts it after the user typed name and password and pressed Log in.</summary>
        static string LogInForm(string html, string userName, string password)
            => Host.PostBack(html, null, "ctl00$ContentPlaceHolder1$Login1$UserName=" + HttpUtility.UrlEncode(userName) + "&ctl00$ContentPlaceHolder1$Login1$Password=" + HttpUtility.UrlEncode(password) + "&ctl00$ContentPlaceHolder1$Login1$LoginButton=Log+in");

        Response LogIn(string host, string userName, string password)
        {
            var page = site.Host.Get("Login.aspx", host: host);
            return site.Host.Post("Login.aspx", LogInForm(page.Body, userName, password), host);
        }

        Response ChangePassword(string host, string cookie, string current, string changed)
        {
            var page = site.Host.Send("GET", "UserAdmin/ChangePassword.aspx", "", host, null, cookie);
            string p = "ctl00$ContentPlaceHolder1$";
            return site.Host.Post("UserAdmin/ChangePassword.aspx", Host.PostBack(page.Body, null,
                p + "currentPasswordTextbox=" + HttpUtility.UrlEncode(current) + "&" + p + "NewPasswordTextbox=" + HttpUtility.UrlEncode(changed) + "&" +
                p + "confirmPasswordTextbox=" + HttpUtility.UrlEncode(changed) + "&" + p + "changePasswordSubmitButton=Update"), host, cookie);
        }

        Response ChangeEmail(string host, string cookie, string email)
        {
            var page = site.Host.Send("GET", "UserAdmin/ChangeEmail.aspx", "", host, null, cookie);
            string p = "ctl00$ContentPlaceHolder1$";
            return site.Host.Post("UserAdmin/ChangeEmail.aspx", Host.PostBack(page.Body, null,
                p + "NewEmailTextbox=" + HttpUtility.UrlEncode(email) + "&" + p + "confirmEmailTextbox=" + HttpUtility.UrlEncode(email) + "&" + p + "changeEmailSubmitButton=Update"), host, cookie);
        }

        /// <summary>Sends requests past the licence check (a test's own call), then puts the check back.</summary>
        Response Licensed(Func<Response> request)
        {
            site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", true);
            try { return request(); }
            finally { site.Host.SetStatic("Zalrivex.Skyline.Web.Pages.Global", "isLicensed", false); }
        }

        /// <summary>A new portal with its website and a user registered in it: "host|userName" (password Secret-1).</summary>
        static string PortalUserInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                return website.Url + "|" + NewUser(context, website);
            }
        }

        /// <summary>As PortalUserInSite, in a portal whose passwords must hold at least two numbers.</summary>
        static string PortalUserWithTwoDigitRuleInSite()
        {
            using (var context = new SkylineEntities())
            {
                var website = NewPortal(context);
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = website.PortalId, Key = "password_numbers", Value = "2" });
                context.SaveChanges();
                return website.Url + "|" + NewUser(context, website);
            }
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
                var website = NewPortal(context);
                string user = NewUser(context, website), other = NewUser(context, website);
                string ownDocument = "Leaflet " + Guid.NewGuid().ToString("N").Substring(0, 8), sharedDocument = "Poster " + Guid.NewGuid().ToString("N").Substring(0, 8);
                Guid own = LibraryWithDocument(context, user, ownDocument);
                Guid shared = LibraryWithDocument(context, other, sharedDocument);
                string unsharedDocument = "Poster " + Guid.NewGuid().ToString("N").Substring(0, 8);
                Guid unshared = LibraryWithDocument(context, other, unsharedDocument);
                context.UserLibraries.Add(new UserLibrary { UserLibraryId = Guid.NewGuid(), LibraryId = shared, UserId = context.Users.Where(u => u.UserName == user).Select(u => u.UserId).First() });
                LanguageManager.AddLanguage(website.PortalId, "en-GB");
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = website.PortalId, Key = "library.allowlibraries", Value = "true" });
                context.SaveChanges();
                Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);
                return string.Join("|", website.Url, user, own, shared, unshared, ownDocument, sharedDocument, unsharedDocument);
            }
        }

        static Guid LibraryWithDocument(SkylineEntities context, string userName, string fileName)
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

        static string NewUser(SkylineEntities context, Website website)
        {
            string userName = "sfb" + Guid.NewGuid().ToString("N");
            Guid userId = UserManager.RegisterNewUser(context, "http://" + website.Url + "/", userName, "Secret-1", userName + "@localhost", out string error);
            Assert.True(userId != Guid.Empty, error);
            return userName;
        }

        /// <summary>A portal signing in through the database, with its own host name and the settings its pages read.</summary>
        static Website NewPortal(SkylineEntities context)
        {
            var portal = new Portal { PortalId = Guid.NewGuid(), PortalName = "Sfb" + Guid.NewGuid().ToString("N").Substring(0, 12), Culture = "en-GB", MembershipProviderName = "Database" };
            var website = new Website { WebsiteId = Guid.NewGuid(), PortalId = portal.PortalId, Url = portal.PortalName.ToLower() + ".test" };
            context.Portals.Add(portal);
            context.Websites.Add(website);
            context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Portal.Timezone", Value = "Europe/London" });
            context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portal.PortalId, Key = "Pricing.Mode", Value = "Off" });
            context.SaveChanges();
            Global.GlobalWebsites = context.Websites.ToList();
            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);
            return website;
        }
    }
}
