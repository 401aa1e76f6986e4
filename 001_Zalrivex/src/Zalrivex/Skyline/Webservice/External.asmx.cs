/*
 * Exposes SOAP methods that outside processes call to register uploaded documents, report
 * conversion and colour-analysis results back into the database, and read per-portal settings. The
 * constructor fills the application cache for the current portal, and only then reads the cached
 * object from application state. To create a document, the code adds a record with the "queue"
 * status through the document and user managers, then moves or writes the file into place under
 * the new document id. Status and analysis updates load one document by id, through an Entity
 * Framework context or an LLBLGen adapter, and save it back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Security;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.FactoryClasses;
using System.IO;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.JoinClasses;
using Zalrivex.Skyline.SkylineCache;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.Web.Pages;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Global = Zalrivex.Skyline.Web.Pages.Global;

namespace Zalrivex.Skyline.Webservice
{
    [WebService(Namespace = "http://service.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class External : BaseWebService
    {
        private readonly SkyCache skyCache;

        /// <summary>
        /// Static so that every instance shares it. Membership.ApplicationName is a process-wide
        /// setting, so setting it and validating against it must not interleave with another
        /// request doing the same.
        /// </summary>
        private static readonly object membershipLock = new object();

        public External()
        {
            SerializationHelper.Optimization = SerializationOptimization.Fast;

            // ASMX creates an instance per request, so this fill runs before every web method
            // call.
            Global.FillCache(PortalId);
            // this must be after fillcache because it gets it from there
            skyCache = (SkyCache) Application.Get("cache");
        }

        [WebMethod]
        public bool DoesFileExist(Guid documentId)
        {
            return DocumentManager.DoesDocumentExist(documentId);
        }

        [WebMethod]
        public Guid GetUserIdByEmail(string email)
        {
            // No user with that email gives null here, which maps to Guid.Empty rather than an
            // exception.
            var username = Membership.GetUserNameByEmail(email);
            if (username == null) return Guid.Empty;

            var user = Membership.GetUser(username);
            // The provider key is parsed from its string form, so any key whose text is a Guid
            // works.
            return user != null ?
                new Guid(user.ProviderUserKey.ToString()) : Guid.Empty;
        }

        [WebMethod]
        public string DocumentStatusChange(Guid documentId, int fileSize, int numberPages, string originalExtn, string status)
        {
            var context = Setup.Database.ContextFactory.GetEfContextPerRequest();

            using (context)
            {
                var document = context.Documents.Where(d => d.DocumentId == documentId).FirstOrDefault();

                if (document != null)
                {
                    // Only the listed status strings change the record. "error" sets the status
                    // alone, while the conversion stages also overwrite size, page count and
                    // original extension. Any other status leaves the entity as it was, but
                    // SaveChanges still runs and the file name is still returned.
                    switch (status)
                    {
                        case "error":
                            document.StatusId = status;
                            break;
                        case "pdf":
                        case "clusterthumbnails":
                        case "thumbnails":
                        case "complete":
                        case "colouranalysis":
                            document.StatusId = status;
                            document.FileSize = fileSize;
                            document.NumberOfPages = numberPages;
                            document.OriginalExtension = originalExtn;
                            break;
                    }

                    context.SaveChanges();

                    return document.FileName;
                }
                else
                {
                    // An empty string tells the caller that no document had that id.
                    return string.Empty;
                }
            }

       }

        [WebMethod]
        public void ThumbnailCountChanged(Guid documentId, int thumbnailsCreated)
        {
            var de = new DocumentEntity(documentId);
            using (var da = new DataAccessAdapter())
            {
                // The fetch fills the entity by primary key. Only the thumbnail count is changed
                // before the save.
                da.FetchEntity(de);
                de.ThumbnailsCreated = thumbnailsCreated;
                da.SaveEntity(de);
            }
        }

        [WebMethod]
        public bool AddDocument(Guid userId, string filePath)
        {
            var libraryId = UserManager.DefaultLibrary(userId);
            // Only the name part goes into the record, and the full path is still used for the
            // move.
            var filename = Path.GetFileName(filePath);

            var document = DocumentManager.CreateNewDocument(userId, filename);

            var guid = DocumentManager.AddNewDocument(document, libraryId, PortalId, "queue");
            // Guid.Empty means the record was not added, and then the source file stays where it
            // is.
            if (guid != Guid.Empty)
            {
                DocumentManager.MoveFileToSkyline(filePath, guid, PortalId);
            }    

            // Returns success as a bool. AddDocumentReturnGuid does the same steps but returns the
            // id, which is Guid.Empty on failure.
            return guid != Guid.Empty;
        }
        [WebMethod]
        public Guid AddDocumentReturnGuid(Guid userId, string filePath)
        {
            var libraryId = UserManager.DefaultLibrary(userId);
            var filename = Path.GetFileName(filePath);

            var document = DocumentManager.CreateNewDocument(userId, filename);

            var guid = DocumentManager.AddNewDocument(document, libraryId, PortalId, "queue");
            if (guid != Guid.Empty)
            {
                DocumentManager.MoveFileToSkyline(filePath, guid, PortalId);
            }

            return guid;
        }

        [WebMethod]
        public void AddDocumentWithUsernamePassword(string username, string password, byte[] bytes, string filename)
        {
            Guid userId;
            lock (membershipLock)
            {
                // Set the application name
                Membership.ApplicationName =
                    PortalEntity.ConvertPortalNameToMembershipApplicationName(
                        PortalManager.GetPortalName(HttpContext.Current.Request.Url.Host, Global.GlobalWebsites));

                // A failed login returns without storing anything, so the caller sees the same
                // void result as on success.
                if (!Membership.ValidateUser(username, password))
                {
                    return;
                }

                // need to add file to upload directory and create a database record
                var user = Membership.GetUser(username);
                // The key is cast directly to Guid here, so a provider key of another type throws
                // InvalidCastException.
                userId = (Guid)user.ProviderUserKey;
            }

            // The file write runs outside the lock, so only the membership calls are serialised.
            AddDocumentWithUserId(userId, bytes, filename);
        }

        /// <summary>
        /// This is not marked as a web method, so only server code can call it. It resolves the
        /// user by name within this host's portal application name and throws when none matches.
        /// </summary>
        public void AddDocumentWithUsername(string username, byte[] bytes, string filename)
        {
            var applicationName = PortalEntity.ConvertPortalNameToMembershipApplicationName(PortalManager.GetPortalName(HttpContext.Current.Request.Url.Host, Global.GlobalWebsites));
            var userId = UserManager.GetUserId(username, applicationName);
            if (userId == Guid.Empty)
            {
                throw new ApplicationException("The Username is invalid");
            }
            AddDocumentWithUserId(userId, bytes, filename);
        }

        /// <summary>
        /// Unlike AddDocument, which moves an existing file, this writes the given bytes into the
        /// portal's upload directory. The file is named by the new document id plus the original
        /// extension, e.g. the id followed by ".pdf" for "report.pdf".
        /// </summary>
        public void AddDocumentWithUserId(Guid userid, byte[] bytes, string filename)
        {
            var libaryId = UserManager.DefaultLibrary(userid);

            var docguid = DocumentManager.AddNewDocument(DocumentManager.CreateNewDocument(userid, filename),
                                                            libaryId, PortalId, "queue");

            var configManager = new ConfigManager(PortalId);
            // Get the directory to save it to
            var pathAndFile = Path.Combine(configManager.Upload.Directory, docguid + Path.GetExtension(filename));

            // File.OpenWrite does not truncate an existing file; the bytes are written from its
            // start.
            using (var fs = File.OpenWrite(pathAndFile))
            {
                // write file to disk
                fs.Write(bytes, 0, bytes.Length);
            }
        }

        [WebMethod]
        public Guid AddPSorPCLDocument(string userName, string filename, string fileExt, int totalNumberofPages, byte[] document,out Guid userId)
        {

            // The user is resolved within the portal application name for the request host and
            // returned through the out parameter, next to the new document id.
            var applicationName = PortalEntity.ConvertPortalNameToMembershipApplicationName(PortalManager.GetPortalName(HttpContext.Current.Request.Url.Host, Global.GlobalWebsites));
            userId = UserManager.GetUserId(userName, applicationName);

            var documentId = DocumentManager.AddNewPostScriptorPclDocument(fileExt, document, filename, totalNumberofPages,
                userId, PortalId, document.Length);


            return documentId;

        }


        [WebMethod]
        public string GetConfigPdfConverter(Guid DocumentId)
        {
            var pdfConverterId = ConfigHelper.GetConfigPdfConverter(DocumentId);
            // Reads the thumbnails setting for the converter id; a null or empty value falls back
            // to the default for the same key.
            var thumbnailsPath = ConfigurationManager.GetValue("thumbnails.all", pdfConverterId);
            if (!string.IsNullOrEmpty(thumbnailsPath))
            {
                return thumbnailsPath;
            }

            return ConfigurationManager.GetDefaultValue("thumbnails.all");
        }

        [WebMethod]
        public List<ConverterFields> GetConverterJobs()
        {
            using (var context = Setup.Database.ContextFactory.GetEfContextPerRequest())
            {
                return DocumentHelper.GetConverterStatus(context);
            }
        }

        [WebMethod]
        public bool UsingColourAnalysis(Guid portalId)
        {
            using (var context = new SkylineEntities())
            {
                var result = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "Library.ColourAnalysis").Select(c => c.Value).FirstOrDefault();

                bool boolResult = false;
                // A missing row gives null, which TryParse rejects, leaving false. Colour analysis
                // is therefore on only when the stored value parses as true, in any letter case.
                bool.TryParse(result, out boolResult);

                return boolResult;
            }
        }

        [WebMethod]
        public bool TreatProcessBlackAsMono(string skylineUrl)
        {
            // Returns false for any URL without reading it.
            return false;
        }

        [WebMethod]
        public bool SaveColourAnalysis(Guid documentId, int monoPages, int colourPages)
        {
            try
            {
                var context = Setup.Database.ContextFactory.GetEfContextPerRequest();
                // A missing document makes the next assignment throw, and the catch turns that
                // into false, as it does for any failure while saving.
                var document = context.Documents.Where(d => d.DocumentId == documentId).FirstOrDefault();
                document.ColourAnalysed = true;
                document.MonoPages = monoPages;
                document.ColourPages = colourPages;
                context.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        [WebMethod]
        public string GetColourAnalysisModel(Guid portalId)
        {
            var ret = ConfigHelper.GetConfigString("Library.ColourAnalysisModel", portalId);
            if (string.IsNullOrEmpty(ret))
            {
                // Used when the portal has no value or an empty one.
                ret = "Cyan Magenta Yellow and Black equal is monochrome";
            }
            return ret;
        }

        [WebMethod]
        public string GetProcessBlackThreshold(Guid portalId)
        {
            var ret = ConfigHelper.GetConfigString("Library.ProcessBlackThreshold", portalId);
            if (string.IsNullOrEmpty(ret))
            {
                // The threshold is returned as text, not a number, with "15" when unset.
                ret = "15";
            }
            return ret;
        }

        [WebMethod]
        public Guid GetPortalIdForDocument(Guid documentId)
        {
            using (var context = new SkylineEntities())
            {
                // Goes from the document to its library, from the library to a linked user through
                // UserLibraries, and takes that user's membership application name. If several
                // users share the library, FirstOrDefault takes one of them.
                var portalName = context.Documents.Where(d => d.DocumentId == documentId).Join(context.UserLibraries,
                        d => d.LibraryId,
                        ul => ul.LibraryId,
                        (d, ul) => new {d, ul})
                    .Join(context.Users, h => h.ul.UserId, u => u.UserId,
                        (h, u) => u.ApplicationName).FirstOrDefault();

                if (portalName == null || !portalName.Contains("skyline:"))
                {
                    return Guid.Empty;
                }

                // Replace strips every occurrence of the marker, wherever it appears, e.g.
                // "skyline:North" becomes "North", which is then matched by portal name.
                var portalNamePart = portalName.Replace("skyline:", "");
                if (string.IsNullOrEmpty(portalNamePart))
                {
                    return Guid.Empty;
                }

                // No matching portal gives the default Guid, which is Guid.Empty.
                var portalId = context.Portals.Where(p=>p.PortalName == portalNamePart).Select(p=>p.PortalId).FirstOrDefault();

                return portalId;
            }
        }

    }
}
