/*
 * Data-layer tests whose bodies run inside site.Host.Run, each first giving the current
 * HttpContext the application name and session that a host-portal page request would have. One
 * test adds a portal under a temporary application name, reads it back through PortalManager's
 * entity-class calls and through SkylineEntities, checks its roles, changes its expiry and deletes
 * it, checking that rows, users and roles are gone. Another creates a membership user, validates
 * and places it in a role, and shows another application does not know it. The last checks that a
 * failed portal add leaves no portal or website row and removes any empty images folder it made.
 */
using System;
using ConfigurationManager = System.Configuration.ConfigurationManager;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Web.Pages;

namespace Skyline.Tests
{
    /// <summary>The data layer: LLBLGen and Entity Framework paths on one database, and the membership providers.</summary>
    [Collection("site")]
    public class DataLayerTests
    {
        /// <summary>
        /// Fixture shared by the "site" collection, whose Host runs each test body.
        /// </summary>
        readonly SiteFixture site;
        public DataLayerTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// What a page request of the host portal has before its code runs: the application name that
        /// PortalHttpModule sets for the request's host, and a session.
        /// </summary>
        static void AsHostPortalRequest()
        {
            HttpContext http = HttpContext.Current;
            // The application name comes from the request's own host looked up in
            // Global.GlobalWebsites, so membership and role calls act in the host portal's
            // application.
            http.Items["ApplicationName"] = "skyline:" + PortalManager.GetPortalName(http.Request.Url.Host, Global.GlobalWebsites);
            // A new in-process session with a random id, 20-minute timeout and cookie mode, marked
            // new and writable, is attached so code that needs Session finds one.
            SessionStateUtility.AddHttpSessionStateToContext(http, new HttpSessionStateContainer(Guid.NewGuid().ToString("N"),
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        }

        /// <summary>
        /// "T" plus 12 hex digits, 13 characters that start with a letter.
        /// </summary>
        static string NewName() => "T" + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>Adds a portal as Admin_Portals does: under the new portal's temporary application name.</summary>
        static Guid AddPortal(string name, string url, string admin, string password = "secret-pass")
        {
            // The temporary name is reset in finally, so even when Add throws, as in
            // PortalAddThatFailsLeavesNothing, the request returns to the host application.
            ApplicationManager.SetTempApplicationName(name);
            try
            {
                return PortalManager.Add(name, url, admin, password, admin + "@example.com", Membership.Provider, new SkylineEntities(), null, null);
            }
            finally { ApplicationManager.ResetApplicationName(); }
        }

        [Fact]
        public void PortalIsCreatedReadChangedAndDeleted() => site.Host.Run(PortalIsCreatedReadChangedAndDeletedInSite);

        static void PortalIsCreatedReadChangedAndDeletedInSite()
        {
            AsHostPortalRequest();
            // The URL is the lower-cased name plus ".example" and the administrator is "a" plus
            // the name, so each run uses names not seen before.
            string name = NewName(), url = name.ToLower() + ".example", admin = "a" + name;
            Guid portalId = AddPortal(name, url, admin);
            string application = PortalEntity.ConvertPortalNameToMembershipApplicationName(name);

            // LLBLGen path
            Assert.Equal(name, PortalManager.GetPortal(portalId).PortalName);
            // Looking up by URL must give the same application name, tying the website row to the
            // portal's membership application.
            Assert.Equal(application, PortalManager.GetPortalApplicationName(url));
            Assert.Contains(PortalManager.GetAllPortals().Cast<PortalEntity>(), p => p.PortalId == portalId && p.PortalName == name);
            // EF path: the same rows
            using (var ef = new SkylineEntities())
            {
                Assert.Equal(portalId, PortalManager.GetPortalId(url, ef.Websites.ToList()));
                Assert.Equal(name, PortalManager.GetPortal(portalId, ef).PortalName);
                // A new portal gets 10 order-detail status rows of its own.
                Assert.Equal(10, ef.OrderDetailStatus.Count(s => s.PortalId == portalId));
                Assert.Equal(application, ef.Users.Single(u => u.UserName == admin).ApplicationName);
            }
            // the administrator and the seven roles in the portal's membership application
            ApplicationManager.SetTempApplicationName(application);
            // Under the portal's application there are seven roles, and the administrator holds
            // five of them, compared after sorting.
            Assert.Equal(7, Roles.GetAllRoles().Length);
            Assert.Equal(new[] { "Administrator", "Approver", "Editor", "Manager", "Staff" }, Roles.GetRolesForUser(admin).OrderBy(r => r).ToArray());
            // Reset so the update and delete below run under the host portal's application again.
            ApplicationManager.ResetApplicationName();

            DateTime expiry = new DateTime(2031, 5, 6);
            PortalManager.Update(portalId, name, "Database", expiry, null);
            using (var ef = new SkylineEntities())
                Assert.Equal(expiry, ef.Portals.Single(p => p.PortalId == portalId).ExpiryDate);

            // Delete takes the per-request EF context, the membership provider and the membership
            // connection string from configuration.
            PortalManager.Delete(ContextFactory.GetEfContextPerRequest(), portalId, Membership.Provider, ConfigurationManager.ConnectionStrings["SkylineMembership"].ConnectionString);
            // GetPortal returns an entity marked IsNew when no row is found, so IsNew shows the
            // portal is gone.
            Assert.True(PortalManager.GetPortal(portalId).IsNew);
            using (var ef = new SkylineEntities())
            {
                Assert.False(ef.Portals.Any(p => p.PortalId == portalId));
                Assert.False(ef.Websites.Any(w => w.PortalId == portalId));
                Assert.False(ef.OrderDetailStatus.Any(s => s.PortalId == portalId));
                Assert.False(ef.Users.Any(u => u.ApplicationName == application));
            }
            // With the deleted portal's application set again, neither the administrator nor any
            // role may remain.
            ApplicationManager.SetTempApplicationName(application);
            Assert.Null(Membership.GetUser(admin));
            Assert.Empty(Roles.GetAllRoles());
            ApplicationManager.ResetApplicationName();
            // Delete leaves the portal's images folder in place; a non-recursive delete throws if
            // the folder is missing or not empty, so this also checks it is empty.
            Directory.Delete(HttpContext.Current.Server.MapPath("~/PortalImages/" + portalId));
        }

        [Fact]
        public void UserIsCreatedValidatedAndPutInARole() => site.Host.Run(UserIsCreatedValidatedAndPutInARoleInSite);

        static void UserIsCreatedValidatedAndPutInARoleInSite()
        {
            AsHostPortalRequest();
            // The application name is the one AsHostPortalRequest placed in the request items.
            string user = "u" + NewName(), application = (string)HttpContext.Current.Items["ApplicationName"];
            // No question or answer is given and the user is approved at once, so ValidateUser can
            // succeed straight away.
            Membership.CreateUser(user, "secret-pass", user + "@example.com", null, null, true, out MembershipCreateStatus status);
            Assert.Equal(MembershipCreateStatus.Success, status);
            try
            {
                Assert.True(Membership.ValidateUser(user, "secret-pass"));
                Assert.False(Membership.ValidateUser(user, "wrong-pass"));
                // GetEditorName with an empty Guid gives the editor role name; the user then
                // counts as editor in this application but not as manager.
                Roles.AddUserToRole(user, SecurityGroupManager.GetEditorName(Guid.Empty));
                Assert.True(UserManager.IsEditor(user, application));
                Assert.False(UserManager.IsManager(user, application));

                // the providers work in the application of the request's portal: another portal does not know the user
                ApplicationManager.SetTempApplicationName(NewName());
                Assert.False(Membership.ValidateUser(user, "secret-pass"));
                ApplicationManager.ResetApplicationName();
            }
            finally { Membership.DeleteUser(user, true); }
        }

        [Fact]
        public void PortalAddThatFailsLeavesNothing() => site.Host.Run(PortalAddThatFailsLeavesNothingInSite);

        static void PortalAddThatFailsLeavesNothingInSite()
        {
            AsHostPortalRequest();
            string imagesDir = HttpContext.Current.Server.MapPath("~/PortalImages");
            // CreateDirectory does nothing when the folder exists, so the snapshot below always
            // has a folder to read.
            Directory.CreateDirectory(imagesDir); // the site's images folder, made by the first portal added
            // The snapshot lets the cleanup find only folders that appeared during the failed add.
            var dirsBefore = Directory.GetDirectories(imagesDir);
            string name = NewName(), url = name.ToLower() + ".example";
            try
            {
                // the administrator can't be created (password too short): portal and website roll back
                Assert.Throws<ApplicationException>(() => AddPortal(name, url, "a" + name, "short"));
                using (var ef = new SkylineEntities())
                {
                    Assert.False(ef.Portals.Any(p => p.PortalName == name));
                    Assert.False(ef.Websites.Any(w => w.Url == url));
                }
            }
            finally
            {
                // Add leaves the images directory of a portal it did not create
                foreach (string dir in Directory.GetDirectories(imagesDir).Except(dirsBefore))
                    if (!Directory.EnumerateFileSystemEntries(dir).Any()) Directory.Delete(dir);
            }
        }
    }
}
