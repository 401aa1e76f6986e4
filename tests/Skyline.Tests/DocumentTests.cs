/*
 * Exercises the document, library, portal-clone and configuration managers against a live database
 * context, with every test body run through site.Host.Run so that HttpContext.Current and
 * Server.MapPath are available to the code under test. Each scenario makes its own portal, users
 * and libraries, giving them names from Unique() so rows in the shared database never collide.
 * PDFs are built with PdfSharp in a per-user Temp folder, moved into a library by DocumentManager,
 * and then checked both as rows and as files under the Document.Directory folder. UserTempDir
 * calls DocumentDirectory first, so the global Document.Directory setting exists before any move
 * reads it.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using PdfSharp.Pdf;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.Configuration;

namespace Skyline.Tests
{
    /// <summary>Documents, libraries, portal clone and configuration, through the business layer's managers.</summary>
    [Collection("site")]
    public class DocumentTests
    {
        /// <summary>
        /// One fixture instance is shared by every test class in the "site" collection, and xUnit
        /// runs the tests of one collection one at a time.
        /// </summary>
        readonly SiteFixture site;
        /// <summary>
        /// xUnit passes the collection's fixture to this constructor.
        /// </summary>
        public DocumentTests(SiteFixture site) { this.site = site; }

        // ---- documents ----

        [Fact]
        public void UploadedPdfIsStoredWithPageCountAndThumbnail() => site.Host.Run(UploadedPdfIsStoredInSite);

        /// <summary>
        /// The test is static so it can be handed to Host.Run as a delegate. It uses an Asia/Tokyo
        /// portal so that the creation date is visibly shifted from UTC.
        /// </summary>
        static void UploadedPdfIsStoredInSite()
        {
            using (var context = new SkylineEntities())
            {
                var portal = NewPortal(context, "Asia/Tokyo");
                var user = NewUserWithDefaultLibrary(context, "skyline:" + portal.PortalName);
                string temp = UserTempDir(user.UserId);
                WritePdf(Path.Combine(temp, "Brochure.pdf"), 3);

                // The temp folder holds only Brochure.pdf, so the returned string is the id of
                // that one new document.
                string result = DocumentManager.MoveTempDocumentsToUserLibrary(user.UserId, context);

                // The returned string parses as the new document's Guid.
                var document = context.Documents.Single(d => d.DocumentId == new Guid(result));
                Assert.Equal(3, document.NumberOfPages);
                // The stored file name has lost its .pdf extension.
                Assert.Equal("Brochure", document.FileName);
                Assert.Equal("complete", document.StatusId);
                Assert.Equal(user.LibraryId, document.LibraryId);
                // dated in the portal's own time zone
                Assert.InRange(document.CreatedDate, DateTime.UtcNow.AddHours(9).AddMinutes(-2), DateTime.UtcNow.AddHours(9).AddMinutes(2));
                // Each document gets a folder named by its id, holding the PDF renamed to the id
                // and one JPEG per page numbered from 00001.
                string folder = Path.Combine(DocumentDirectory(), result);
                Assert.True(File.Exists(Path.Combine(folder, result + ".pdf")));
                Assert.True(new FileInfo(Path.Combine(folder, "00001.jpg")).Length > 0);
                // The move takes the upload out of the user's temp folder.
                Assert.False(File.Exists(Path.Combine(temp, "Brochure.pdf")));
                // The temp folder is removed so repeated runs start empty.
                Directory.Delete(temp, true);
            }
        }

        [Fact]
        public void DocumentIsCopiedToAnotherLibraryWithItsFiles() => site.Host.Run(DocumentIsCopiedInSite);

        /// <summary>
        /// Stores one two-page PDF, then copies it once into its own library and once into a second
        /// library owned by the same user.
        /// </summary>
        static void DocumentIsCopiedInSite()
        {
            using (var context = new SkylineEntities())
            {
                var portal = NewPortal(context);
                var user = NewUserWithDefaultLibrary(context, "skyline:" + portal.PortalName);
                Guid documentId = StorePdf(context, user, "Poster", 2);
                // The second library is given a unique name, so it never clashes with the default
                // library, which is named after the user.
                Guid other = LibraryManager.SetLibraryAndUserLibrary(user.UserId, "Other " + Unique(), false);
                string docDir = DocumentDirectory();

                // Copying into the library that already holds the document adds no row.
                DocumentManager.Copy(documentId, user.LibraryId, docDir); // into its own library: nothing
                DocumentManager.Copy(documentId, other, docDir);

                // The user is new, so UploadedBy picks out just the original and its copies: the
                // expected count of 2 proves the first Copy call added nothing.
                var copies = context.Documents.Where(d => d.UploadedBy == user.UserId).ToList();
                Assert.Equal(2, copies.Count);
                var copy = copies.Single(d => d.DocumentId != documentId);
                Assert.Equal(other, copy.LibraryId);
                Assert.Equal(2, copy.NumberOfPages);
                Assert.Equal("Poster", copy.FileName);
                // A copy gets its own id-named folder with a PDF and thumbnail, not a link to the
                // original's folder.
                Assert.True(File.Exists(Path.Combine(docDir, copy.DocumentId + "/" + copy.DocumentId + ".pdf")));
                Assert.True(File.Exists(Path.Combine(docDir, copy.DocumentId + "/00001.jpg")));
            }
        }

        [Fact]
        public void DeletedDocumentLosesRowAndFilesUnlessItIsInUse() => site.Host.Run(DeletedDocumentInSite);

        /// <summary>
        /// Deletes two documents, one free and one referenced by a basket item, and checks that the
        /// two are treated differently.
        /// </summary>
        static void DeletedDocumentInSite()
        {
            using (var context = new SkylineEntities())
            {
                var portal = NewPortal(context);
                var user = NewUserWithDefaultLibrary(context, "skyline:" + portal.PortalName);
                Guid unused = StorePdf(context, user, "Old", 1);
                Guid inBasket = StorePdf(context, user, "Ordered", 1);
                // The basket item that points at inBasket is what marks that document as in use.
                var basket = new Basket { BasketId = Guid.NewGuid(), UserId = user.UserId, PortalId = portal.PortalId };
                context.Baskets.Add(basket);
                context.BasketItems.Add(new BasketItem { ItemId = Guid.NewGuid(), BasketId = basket.BasketId, DocumentId = inBasket });
                context.SaveChanges();
                // The Delete calls in this test are pointed at the system temp path as their
                // upload directory.
                string docDir = DocumentDirectory(), uploadDir = Path.GetTempPath();

                DocumentManager.Delete(uploadDir, docDir, unused);
                DocumentManager.Delete(uploadDir, docDir, inBasket);

                // A fresh context reads the database again instead of entities already tracked by
                // the first context.
                using (var fresh = new SkylineEntities())
                {
                    Assert.Null(fresh.Documents.FirstOrDefault(d => d.DocumentId == unused));
                    Assert.False(Directory.Exists(Path.Combine(docDir, unused.ToString())));
                    var kept = fresh.Documents.Single(d => d.DocumentId == inBasket);
                    // A document in use keeps its row, detached from any library by a null
                    // LibraryId, and keeps its folder.
                    Assert.Null(kept.LibraryId);
                    Assert.True(Directory.Exists(Path.Combine(docDir, inBasket.ToString())));
                }
            }
        }

        // ---- libraries ----

        [Fact]
        public void LibraryIsListedSharedAndSearched() => site.Host.Run(LibraryIsListedSharedAndSearchedInSite);

        /// <summary>
        /// Follows one library from owner-only, to shared with a second user, and back to unshared.
        /// </summary>
        static void LibraryIsListedSharedAndSearchedInSite()
        {
            using (var context = new SkylineEntities())
            {
                var portal = NewPortal(context);
                // The application name ties a user to a portal.
                string app = "skyline:" + portal.PortalName; // as the pages name it (PortalHttpModule)
                var owner = NewUser(context, app);
                var reader = NewUser(context, app);
                Guid libraryId = LibraryManager.SetLibraryAndUserLibrary(owner.UserId, "Plans " + Unique(), false);
                // The row is added directly rather than through an upload, then marked complete so
                // that search can find it.
                Guid documentId = DocumentManager.AddNewDocument(owner.UserId, "Annual report.pdf", libraryId, portal.PortalId, context);
                DocumentManager.UpdateDocumentToCompelte(documentId, 4, 1000, context);
                // The document came from an upload, not a template product, so this check is
                // false.
                Assert.False(DocumentManager.DocumentAttachedToTemplateProduct(documentId)); // an upload has no product

                // not shared: the owner's personal library, invisible to others
                Assert.Contains(libraryId, Ids(LibraryManager.GetUserPersonalLibraries(owner.UserId, owner.UserName)));
                // An empty roles array means the reader can reach documents only through libraries
                // shared with them by user.
                Assert.Empty(LibraryManager.SearchUserAndSharedDocuments(reader.UserId, new string[0], "report", context));

                // Sharing the library with the reader by user moves it, from the owner's side, out
                // of the personal list and into the shared list.
                LibraryManager.AddUserLibrary(libraryId, reader.UserId);

                Assert.DoesNotContain(libraryId, Ids(LibraryManager.GetUserPersonalLibraries(owner.UserId, owner.UserName)));
                Assert.Contains(libraryId, Ids(LibraryManager.GetUserSharedLibraries(owner.UserId)));
                // Guid.Empty is passed with the portal id, and the listing must include this
                // library together with its owner's user name.
                Assert.Contains(LibraryManager.GetAllUserSharedLibraries(Guid.Empty, portal.PortalId, context), l => l.LibraryId == libraryId && l.OwnerUsername == owner.UserName);
                // The search ignores case: "REPORT" finds "Annual report.pdf".
                var found = LibraryManager.SearchUserAndSharedDocuments(reader.UserId, new string[0], "REPORT", context).Single();
                Assert.Equal(documentId, found.DocumentId);
                // The match is wrapped in mark tags using the search term's own casing, and the
                // extension is dropped.
                Assert.Equal("Annual <mark>REPORT</mark>", found.FileName);

                // Removing the reader's share makes the document unreachable for that reader
                // again.
                LibraryManager.DeleteUser(reader.UserId, libraryId);
                Assert.Empty(LibraryManager.SearchUserAndSharedDocuments(reader.UserId, new string[0], "report", context));
            }
        }

        [Fact]
        public void LibrarySharedWithARoleIsSeenOnlyInItsPortal() => site.Host.Run(RoleSharedLibraryInSite);

        /// <summary>
        /// Shares a library with a role and checks that both the role and the portal are needed to
        /// see it.
        /// </summary>
        static void RoleSharedLibraryInSite()
        {
            using (var context = new SkylineEntities())
            {
                var portal = NewPortal(context);
                var elsewhere = NewPortal(context);
                string app = "skyline:" + portal.PortalName; // as the pages name it (PortalHttpModule)
                var owner = NewUser(context, app);
                var staff = NewUser(context, app);
                // The outsider belongs to the other portal, because its application name is built
                // from that portal's name.
                var outsider = NewUser(context, "skyline:" + elsewhere.PortalName);
                Guid libraryId = LibraryManager.SetLibraryAndUserLibrary(owner.UserId, "Forms " + Unique(), false);
                Guid documentId = DocumentManager.AddNewDocument(owner.UserId, "Leave form.pdf", libraryId, portal.PortalId, context);
                DocumentManager.UpdateDocumentToCompelte(documentId, 1, 10, context);

                LibraryManager.AddRole(libraryId, "Staff", app);

                var staffRoles = new[] { "Staff" };
                Assert.Equal(documentId, LibraryManager.SearchSharedDocuments(staff.UserId, staffRoles, "leave", context).Single().DocumentId);
                // Holding the same role name is not enough for a user of another portal.
                Assert.Empty(LibraryManager.SearchSharedDocuments(outsider.UserId, staffRoles, "leave", context));
                // A user of the right portal without the Staff role sees nothing.
                Assert.Empty(LibraryManager.SearchSharedDocuments(staff.UserId, new[] { "Editor" }, "leave", context));
                Assert.Contains(libraryId, Ids(LibraryManager.GetSharedLibrariesOnly(staff.UserId, staffRoles, app)));
                Assert.DoesNotContain(libraryId, Ids(LibraryManager.GetSharedLibrariesOnly(outsider.UserId, staffRoles, "skyline:" + elsewhere.PortalName)));
                Assert.Contains(LibraryManager.GetAllUserRoleLibraries(Guid.Empty, portal.PortalId, context), l => l.LibraryId == libraryId && l.RoleName == "Staff");

                // Removing the role share hides the document from staff again.
                LibraryManager.DeleteRole(libraryId, "Staff");
                Assert.Empty(LibraryManager.SearchSharedDocuments(staff.UserId, staffRoles, "leave", context));
            }
        }

        [Fact]
        public void LibraryListsOnlyFinishedVisibleDocumentsAndDeletesWithThem() => site.Host.Run(LibraryDocumentsInSite);

        /// <summary>
        /// Builds one visible, one hidden and one unfinished document in a library, then deletes
        /// the whole library.
        /// </summary>
        static void LibraryDocumentsInSite()
        {
            using (var context = new SkylineEntities())
            {
                var portal = NewPortal(context);
                var user = NewUserWithDefaultLibrary(context, "skyline:" + portal.PortalName);
                Guid shown = StorePdf(context, user, "Shown", 1);
                Guid hidden = StorePdf(context, user, "Hidden", 1);
                DocumentManager.HideDocumentInLibrary(hidden, context);
                // This row is added but never marked complete, so it stays in the queue.
                Guid queued = DocumentManager.AddNewDocument(user.UserId, "Queued.pdf", user.LibraryId, portal.PortalId, context);

                // Only the completed and unhidden document is listed; the null argument is passed
                // as is.
                Assert.Equal(new[] { shown }, LibraryManager.GetDocuments(user.LibraryId, null, context).Select(d => d.DocumentId).ToArray());
                // The queued document is the user's only unfinished one.
                Assert.Equal(1, LibraryManager.QueueCount(user.UserId));

                // Deleting the library removes its rows and its shares, and every document in it,
                // whichever state it is in.
                LibraryManager.Delete(user.LibraryId, Path.GetTempPath(), DocumentDirectory());

                using (var fresh = new SkylineEntities())
                {
                    Assert.Null(fresh.Libraries.FirstOrDefault(l => l.LibraryId == user.LibraryId));
                    Assert.Empty(fresh.UserLibraries.Where(ul => ul.LibraryId == user.LibraryId).ToList());
                    // Hidden and queued documents are removed along with the visible one.
                    Assert.Empty(fresh.Documents.Where(d => d.UploadedBy == user.UserId).ToList());
                    Assert.False(Directory.Exists(Path.Combine(DocumentDirectory(), shown.ToString())));
                }
            }
        }

        // ---- portal clone ----

        [Fact]
        public void PortalIsCloned() => site.Host.Run(PortalIsClonedInSite);

        /// <summary>
        /// Fills a source portal with an image folder, a translation that points into that folder,
        /// a theme and a setting, then clones it onto an empty target.
        /// </summary>
        static void PortalIsClonedInSite()
        {
            using (var context = new SkylineEntities())
            {
                var source = NewPortal(context);
                var target = NewPortal(context);
                // MapPath needs the request context that Host.Run provides.
                string images = HttpContext.Current.Server.MapPath("~/portalimages/");
                Directory.CreateDirectory(Path.Combine(images, source.PortalId.ToString()));
                File.WriteAllText(Path.Combine(images, source.PortalId + "/logo.png"), "logo");
                // The translation embeds the source portal's id in an image path, so the clone has
                // to rewrite it.
                LocalisationManager.SavePortalTranslation(source.PortalId, "Default", "lblWelcome", "<img src=\"/portalimages/" + source.PortalId + "/logo.png\">", "HTML", "fr-FR");
                ThemeManager.Selected(source.PortalId, "Blue");
                ConfigurationManager.Update(source.PortalId, "true", "Library.AllowLibraries");

                // An empty string is the clone's success result.
                Assert.Equal(string.Empty, PortalManager.ClonePortal(source.PortalId, target.PortalId));

                // The image folder is copied under the target portal's id.
                Assert.Equal("logo", File.ReadAllText(Path.Combine(images, target.PortalId + "/logo.png")));
                // The fr-FR language is the only language on the target portal after the clone.
                var language = (LanguageEntity)LanguageManager.GetAllPortalLanguages(target.PortalId).Cast<LanguageEntity>().Single();
                Assert.Equal("fr-FR", language.Language);
                var text = LocalisationManager.GetAllPortalLocalisedValues(target.PortalId).Cast<LocalisationEntity>().Single();
                // The copied text points at the target's own language row, not the source's.
                Assert.Equal(language.LanguageId, text.LanguageId);
                // The portal id inside the copied HTML is replaced by the target's id.
                Assert.Equal("<img src=\"/portalimages/" + target.PortalId + "/logo.png\">", text.Value);
                Assert.Equal("Blue", ThemeManager.Selected(target.PortalId));
                Assert.Equal("true", ConfigurationManager.GetValue("Library.AllowLibraries", target.PortalId));
                // Both image folders are removed because they sit in the site tree, outside the
                // database.
                Directory.Delete(Path.Combine(images, source.PortalId.ToString()), true);
                Directory.Delete(Path.Combine(images, target.PortalId.ToString()), true);
            }
        }

        // ---- configuration ----

        [Fact]
        public void ConfigurationIsWrittenAndReadGloballyAndPerPortal() => site.Host.Run(ConfigurationIsWrittenAndReadInSite);

        /// <summary>
        /// Walks one key from global-only, to a portal override, to an updated override.
        /// </summary>
        static void ConfigurationIsWrittenAndReadInSite()
        {
            using (var context = new SkylineEntities())
            {
                var portal = NewPortal(context);
                string key = "Test." + Unique();

                // The overload without a portal id writes the global row.
                ConfigurationManager.Update("global", key);
                Assert.Equal("global", ConfigurationManager.GetDefaultValue(key));
                // A portal with no row of its own reads the global value.
                Assert.Equal("global", ConfigurationManager.GetValue(key, portal.PortalId));

                ConfigurationManager.Update(portal.PortalId, "own", key);
                Assert.Equal("own", ConfigurationManager.GetValue(key, portal.PortalId));
                // Writing a portal's value leaves the global row alone.
                Assert.Equal("global", ConfigurationManager.GetDefaultValue(key));
                Assert.Equal("own", ConfigHelper.GetConfigString(key, portal.PortalId));

                ConfigurationManager.Update(portal.PortalId, "changed", key);
                Assert.Equal("changed", ConfigurationManager.GetValue(key, portal.PortalId));
                // A second update edits the portal's row instead of adding another.
                Assert.Single(context.Configurations.Where(c => c.Key == key && c.PortalId == portal.PortalId).ToList());

                // the settings object of a portal reads its override of a global setting
                ConfigurationManager.Update(portal.PortalId, "/srv/documents-" + key, "Document.Directory");
                // ConfigManager reads the portal's override of a global key through its typed
                // sections.
                Assert.Equal("/srv/documents-" + key, new ConfigManager(portal.PortalId).Document.Directory);
            }
        }

        [Fact]
        public void ConfigurationWriterAddsOnlyMissingRowsAndCopiesTheGlobalRowsType() => site.Host.Run(ConfigurationWriterInSite);

        /// <summary>
        /// Checks that Global.Add only inserts missing rows, and that Update refuses a key that has
        /// two global rows.
        /// </summary>
        static void ConfigurationWriterInSite()
        {
            using (var context = new SkylineEntities())
            {
                var portal = NewPortal(context);
                var other = NewPortal(context);
                string key = "Test." + Unique();
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), Key = key, Value = "10", PortalCanView = true, DataType = "text" });
                context.SaveChanges();
                // The list of allowed values is stored on the global row.
                Zalrivex.Skyline.EntityLayer.Configuration.Global.UpdateAvailableValues(context.Configurations.Single(c => c.Key == key).ConfigurationId, "10,20,30");

                // The global row already exists, so its value stays "10".
                Global.Add(key, "99");                    // a global row exists: kept
                Global.Add(key, "20", portal.PortalId);   // the portal's own row, typed as the global one
                // The portal already has a row for the key, so its value stays "20".
                Global.Add(key, "30", portal.PortalId);   // the portal has one: kept

                Assert.Equal("10", ConfigurationManager.GetDefaultValue(key));
                Assert.Equal("20", ConfigurationManager.GetValue(key, portal.PortalId));
                // A portal with no row of its own falls back to the global "10".
                Assert.Equal("10", ConfigurationManager.GetValue(key, other.PortalId));
                // The portal row reports the global row's list of values, because it was created
                // with the global row's type.
                Assert.Equal("10,20,30", ConfigurationManager.GetAvailableValues(key, portal.PortalId));
                var settings = ConfigurationManager.GetPortalSettings(portal.PortalId, context, false).Where(c => c.Key == key).ToList();
                // The portal settings listing returns one row for the key, and that row holds the
                // override.
                Assert.Equal("20", settings.Single().Value);

                // a second global row for the key: the writer refuses to pick one
                context.Configurations.Add(new Configuration { ConfigurationId = Guid.NewGuid(), Key = key, Value = "11", PortalCanView = true, DataType = "text" });
                context.SaveChanges();
                // With two global rows the writer throws; xUnit's Assert.Throws requires the exact
                // Exception type, not a subclass.
                Assert.Throws<Exception>(() => ConfigurationManager.Update("12", key));
            }
        }

        // ---- rows and files the tests make ----

        class TestUser { public Guid UserId; public string UserName; public Guid LibraryId; }

        /// <summary>
        /// The first 12 hex digits of a new Guid keep names short but still distinct between runs.
        /// </summary>
        static string Unique() => Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// Every test portal gets a Portal.Timezone row, Europe/London unless a zone is given.
        /// </summary>
        static Portal NewPortal(SkylineEntities context, string timeZone = "Europe/London")
        {
            // Portal names carry a unique suffix because user application names are built from
            // them.
            var portal = new Portal { PortalId = Guid.NewGuid(), PortalName = "Test" + Unique(), Culture = "en-GB" };
            context.Portals.Add(portal);
            context.SaveChanges();
            // a portal's time zone is one of the server's own (the admin page lists TimeZoneInfo.GetSystemTimeZones())
            ConfigurationManager.Update(portal.PortalId, timeZone, "Portal.Timezone");
            return portal;
        }

        /// <summary>
        /// Only the user row is written. The returned TestUser's LibraryId stays Guid.Empty until a
        /// library is set up.
        /// </summary>
        static TestUser NewUser(SkylineEntities context, string applicationName)
        {
            var user = new User { UserId = Guid.NewGuid(), UserName = "user" + Unique(), ApplicationName = applicationName };
            context.Users.Add(user);
            context.SaveChanges();
            return new TestUser { UserId = user.UserId, UserName = user.UserName };
        }

        /// <summary>
        /// The default library takes the user name, which is unique, and is then set up as the
        /// user's default.
        /// </summary>
        static TestUser NewUserWithDefaultLibrary(SkylineEntities context, string applicationName)
        {
            var user = NewUser(context, applicationName);
            user.LibraryId = LibraryManager.SetLibraryAndUserLibrary(user.UserId, user.UserName, false);
            LibraryManager.SetupDefaultLibrary(user.UserId, user.LibraryId, context);
            return user;
        }

        /// <summary>A PDF stored in the user's default library as the upload service stores it.</summary>
        static Guid StorePdf(SkylineEntities context, TestUser user, string name, int pages)
        {
            // UserTempDir also makes sure the Document.Directory setting exists before the move.
            string temp = UserTempDir(user.UserId);
            WritePdf(Path.Combine(temp, name + ".pdf"), pages);
            string result = DocumentManager.MoveTempDocumentsToUserLibrary(user.UserId, context);
            // The move takes only the uploaded file out of the folder, so the folder itself is
            // removed here.
            Directory.Delete(temp, true);
            return new Guid(result);
        }

        /// <summary>
        /// Each element must be a LibraryEntity, otherwise Cast throws while the array is being
        /// built.
        /// </summary>
        static Guid[] Ids(System.Collections.IEnumerable libraries) => libraries.Cast<LibraryEntity>().Select(l => l.LibraryId).ToArray();

        /// <summary>The global Document.Directory setting, written (only when missing) as the configuration writer does, and its folder.</summary>
        internal static string DocumentDirectory()
        {
            // Global.Add writes the row only when it is missing, so a directory that is already
            // configured wins over the temp path.
            Global.Add("Document.Directory", Path.Combine(Path.GetTempPath(), "skyline-documents"));
            // The folder is read back from the stored setting, so callers get whatever value is
            // actually configured.
            string directory = ConfigurationManager.GetDefaultValue("Document.Directory");
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(directory);
            return directory;
        }

        static string UserTempDir(Guid userId)
        {
            // The return value is not needed; the call only ensures the setting exists before any
            // upload is moved.
            DocumentDirectory();
            // Uploads wait under the site's Temp folder in a subfolder named by the user id.
            string dir = Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), userId.ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }

        internal static void WritePdf(string path, int pages)
        {
            using (var pdf = new PdfDocument())
            {
                // The pages are blank, so the page count stored for the file equals the pages
                // argument.
                for (int i = 0; i < pages; i++) pdf.AddPage();
                pdf.Save(path);
            }
        }
    }
}
