/*
 * Manages uploaded documents across a database record, a per-document folder under a configured
 * document directory, a flat upload directory and a per-user web cache. Two data access routes sit
 * side by side: LLBLGen adapters that fetch and save entities by key, and a SkylineEntities
 * context whose changes persist on each SaveChanges. Files usually reach the store through the
 * move helpers or the add-and-thumbnail methods, which copy the PDF or zip to
 * {documentDir}\{id}\{id}.ext before inserting a completed record. Page images are read back by
 * zero-padded page number, and colour analysis runs Ghostscript ink coverage once per document and
 * caches the result in the record and an XML file. Deletion checks orders and basket items first,
 * so documents still referenced are only unlinked from their library.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using Zalrivex.Skyline.BusinessLayer.DocumentProcessing;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.PdfHelper;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
	public class DocumentManager
	{
		public enum DirectoryError
		{
			None,
			Exists,
			Reading,
			Writing,
			Deleting
		}

		/// <summary>
		/// Backing field for SilverlightSelectedDocumentid; being static, one value is shared by
		/// every caller in the process, not held per user or per request.
		/// </summary>
		private static Guid _silverlightselecteddocumentid = Guid.Empty;

		public static Guid SilverlightSelectedDocumentid
		{
			get { return _silverlightselecteddocumentid; }
			set { _silverlightselecteddocumentid = value; }
		}

        /// <summary>
        /// Builds an unsaved entity with a fresh id, splitting the name into base and extension.
        /// For "report.docx" this gives FileName "report", OriginalExtension ".docx" and
        /// FinalExtension ".pdf"; only the exact lower-case ".zip" keeps ".zip", so "archive.ZIP"
        /// still gets ".pdf".
        /// </summary>
        public static EntityClasses.DocumentEntity CreateNewDocument(Guid userId, string fileName)
        {
            DocumentEntity document = new DocumentEntity
            {
                DocumentId = Guid.NewGuid(),
                FileName = Path.GetFileNameWithoutExtension(fileName),
                OriginalExtension = Path.GetExtension(fileName),
                FinalExtension = (Path.GetExtension(fileName) == ".zip" ? ".zip" : ".pdf"),
                UploadedBy = userId
            };
            return document;
        }

        /// <summary>
        /// Moves an uploaded template into the document store as {documentDir}\{id}\{id}{ext},
        /// creating the per-document folder first because File.Move does not create missing
        /// directories.
        /// </summary>
        public static void MoveTemplateToSkyline(string originalFileName, Guid documentId, Guid portalId)
        {
            ConfigManager configuration = new ConfigManager(portalId);
            configuration.updateproperties();
            string destFolder = configuration.Document.Directory;
            // The separator is written into the second argument, so the result is
            // {documentDir}\{id}\{id}{ext} even though only two parts are passed to Path.Combine.
            string destFile = Path.Combine(destFolder, documentId.ToString() + "\\" + documentId.ToString() + Path.GetExtension(originalFileName));
            if (!Directory.Exists(Path.Combine(configuration.Document.Directory, documentId.ToString())))
            {
                try
                {
                    // Directory creation failures are passed on unchanged to the caller; no
                    // cleanup runs at this stage.
                    Directory.CreateDirectory(Path.Combine(configuration.Document.Directory, documentId.ToString()));
                }
                catch (IOException)
                {
                    throw;
                }
            }
            try
            {
                // File.Move throws IOException if the destination already exists or the source is
                // locked; the catch below calls Delete for this document and then rethrows the
                // original exception.
                File.Move(originalFileName, destFile);
            }
            catch (IOException)
            {
                Delete(configuration.Upload.Directory, documentId.ToString(), documentId);
                throw;
            }
        }

        /// <summary>
        /// Same as MoveTemplateToSkyline but stores the file as 00001{ext} in the document folder,
        /// the first-page name that GetDocumentPageImage looks for when the extension is ".jpeg".
        /// </summary>
        public static void MoveTemplateThumbnailToSkyline(string originalFileName, Guid documentId, Guid portalId)
        {
            ConfigManager configuration = new ConfigManager(portalId);
            configuration.updateproperties();
            string destFolder = configuration.Document.Directory;
            string destFile = Path.Combine(destFolder, documentId.ToString() + "\\00001" + Path.GetExtension(originalFileName));
            if (!Directory.Exists(Path.Combine(configuration.Document.Directory, documentId.ToString())))
            {
                try
                {
                    Directory.CreateDirectory(Path.Combine(configuration.Document.Directory, documentId.ToString()));
                }
                catch (IOException)
                {
                    throw;
                }
            }
            try
            {
                File.Move(originalFileName, destFile);
            }
            catch (IOException)
            {
                Delete(configuration.Upload.Directory, documentId.ToString(), documentId);
                throw;
            }
        }

        /// <summary>
        /// Moves a fresh upload into the flat upload directory as {id}{ext}, with no per-document
        /// folder; Delete later removes it through DeleteFileFormUploadDirectory, which builds the
        /// same name from the stored OriginalExtension.
        /// </summary>
        public static void MoveFileToSkyline(string originalFileName, Guid documentId, Guid portalId)
        {
            ConfigManager configuration = new ConfigManager(portalId);
            configuration.updateproperties();
            string destFolder = configuration.Upload.Directory;
            string destFile = Path.Combine(destFolder, documentId.ToString() + Path.GetExtension(originalFileName));
            
            try
            {
                File.Move(originalFileName, destFile);
            }
            catch (IOException)
            {
                Delete(configuration.Upload.Directory, documentId.ToString(), documentId);
                throw;
            }
        }

        public static void SetMissingFonts(string filePath, string missingFonts)
        {
            // The document id comes from the path, so filePath must contain a folder or file
            // segment that is exactly a 36-character GUID; otherwise the empty Guid is used as the
            // key.
            Guid documentId = GetDocumentGuid(filePath);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                
                DocumentEntity doc = new DocumentEntity(documentId);
                // The entity is fetched before the change so that the save issues an update of
                // MissingFonts only, leaving the other columns as stored.
                adapter.FetchEntity(doc);
                doc.MissingFonts = missingFonts;
                adapter.SaveEntity(doc);

            }
        }


        /// <summary>
        /// this is an improved way to get the Document Id from a path, 
        /// as it loops though the items split by the windows directory divider
        /// instead of using substring and assuming the document always sits in the same relative path.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Guid GetDocumentGuid(string filePath)
        {
            // Starts as Guid.Empty and is returned unchanged when no segment qualifies.
            Guid documentId = new Guid();

            // Only backslash separators are recognised. For "D:\Docs\{id}\{id}.pdf" the folder
            // segment is 36 characters and wins; the file segment is 40 characters with ".pdf" and
            // is skipped.
            foreach (string thisSection in filePath.Split('\\'))
            {
                // The first 36-character segment is taken; if that segment is not a valid GUID the
                // constructor throws FormatException rather than trying later segments.
                if (thisSection.Length.Equals(36))
                {
                    documentId = new Guid(thisSection);
                    break;
                }
            }

            return documentId;
        }

		public static string DocumentStatus(Guid documentId)
		{
            DocumentEntity doc = new DocumentEntity(documentId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
                adapter.FetchEntity(doc);
            // Returns the raw status text stored on the record; the values written elsewhere in
            // this class are "queue", "complete" and whatever UpdateDocumentStatus is given.
            return doc.StatusId;
		}

        /// <summary>
        /// Reads the record once and reports both counters, turning null columns into zero so
        /// callers can compare them without null checks.
        /// </summary>
        public static void NumberOfCreatedThumbnailsAndPages(Guid documentId, out int numThumbnails, out int numpages)
        {
            DocumentEntity doc = new DocumentEntity(documentId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
                adapter.FetchEntity(doc);
            if (doc.ThumbnailsCreated.HasValue)
                numThumbnails = doc.ThumbnailsCreated.Value;
            else
                numThumbnails = 0;
            if (doc.NumberOfPages.HasValue)
                numpages = doc.NumberOfPages.Value;
            else
                numpages = 0;
            

        }

        
        /// <summary>
        /// Fetches then saves, so only FileName and Description change; the file on disk keeps its
        /// id-based name, so renaming never touches the file system.
        /// </summary>
        public static void Rename(Guid id, string name, string description)
        {
            DocumentEntity d = new DocumentEntity(id);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(d);
                d.FileName = name;
                d.Description = description;
                adapter.SaveEntity(d);
            }

        }

		/// <summary>
		/// Completes a caller-built entity with library, timestamps, status and zeroed size and
		/// page counters, then inserts it. Timestamps use server local time, unlike the context
		/// overload below, which uses the portal's time zone.
		/// </summary>
		public static Guid AddNewDocument(DocumentEntity newDocument, Guid libraryId, Guid portalId, string status = "queue")
		{
            newDocument.LibraryId = libraryId;
            newDocument.CreatedDate = newDocument.UpdateDate = DateTime.Now;
            newDocument.StatusId = status;

            newDocument.NumberOfPages = 0;
            newDocument.FileSize = 0;
            newDocument.FileTypeId = 1;
            using (DataAccessAdapter adapter = new DataAccessAdapter())
                adapter.SaveEntity(newDocument, true);
            return newDocument.DocumentId;
		}

        /// <summary>
        /// Context-based version of CreateNewDocument plus AddNewDocument in one step: builds the
        /// row with status "queue", stamps it with the portal's local time and commits at once with
        /// SaveChanges.
        /// </summary>
        public static Guid AddNewDocument(Guid userId, string fileName, Guid libraryId, Guid portalId, SkylineEntities context)
        {
            Document document = new Document
            {
                DocumentId = Guid.NewGuid(),
                FileName = Path.GetFileNameWithoutExtension(fileName),
                OriginalExtension = Path.GetExtension(fileName),
                FinalExtension = (Path.GetExtension(fileName) == ".zip" ? ".zip" : ".pdf"),
                UploadedBy = userId,
                LibraryId = libraryId,
                StatusId = "queue",
                NumberOfPages = 0,
                FileSize = 0,
                FileTypeId = 1
            };
            document.CreatedDate = document.UpdateDate = LocalDateTime(portalId, context);
            context.Documents.Add(document);
            context.SaveChanges();
            return document.DocumentId;
        }

        /// <summary>
        /// Marks a document finished and records its page count and size; an unknown id is silently
        /// ignored and nothing is saved.
        /// </summary>
        public static void UpdateDocumentToCompelte(Guid documentId, int pages, int fileSize, SkylineEntities context)
        {
            Document d = context.Documents.Where(r => r.DocumentId == documentId).FirstOrDefault();

            if (d != null)
            {
                d.StatusId = "complete";
                d.NumberOfPages = pages;
                d.FileSize = fileSize;
                
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Stores an already-processed PostScript or PCL file: the record is inserted as "complete"
        /// with the same original and final extension, then the bytes are written to
        /// {documentDir}\{id}\{id}{ext}. No library is set on the record.
        /// </summary>
        public static Guid AddNewPostScriptorPclDocument(string fileExt, byte[] filestream, string documentName, int numberOfPages,
                                                              Guid userId, Guid portalId, int fileSize){
     
            ConfigManager configuration = new ConfigManager(portalId);
            configuration.updateproperties();
            string docDir = configuration.Document.Directory;

            DocumentEntity newDocument = new DocumentEntity();
            newDocument.DocumentId = Guid.NewGuid();
            newDocument.FileName = documentName;
            newDocument.OriginalExtension = fileExt;
            newDocument.FinalExtension = fileExt;
            newDocument.StatusId = "complete";
            newDocument.CreatedDate = DateTime.Now;
            newDocument.UpdateDate = DateTime.Now;
            newDocument.NumberOfPages = numberOfPages;
            newDocument.FileTypeId = 1;
            newDocument.UploadedBy = userId;
            newDocument.FileSize = fileSize;
            // The row is saved before the folder and file are written, so a failing write leaves a
            // "complete" record whose file is absent.
            using (DataAccessAdapter adapter = new DataAccessAdapter())
                adapter.SaveEntity(newDocument, true);
         
            string SaveLocation = Path.Combine(docDir, newDocument.DocumentId.ToString());

            if (!Directory.Exists(SaveLocation))
            {
                Directory.CreateDirectory(SaveLocation);
            }
            
            string fileName = newDocument.DocumentId.ToString() + fileExt;

            // File.OpenWrite opens without truncating; because the id is new, the target file does
            // not exist beforehand and the full byte array becomes its whole content.
            using (FileStream fs = File.OpenWrite(Path.Combine(SaveLocation, fileName)))
            {
                fs.Write(filestream, 0, filestream.Length);
            }
            

            return newDocument.DocumentId;
        }
        
		public static void StartConversion(FileInfo file, Guid portalid)
		{
		}

        /// <summary>
        /// Deletes queued documents whose last update is older than mins minutes in the portal's
        /// local time. For example, with mins 30 and UpdateDate 10:00, a check at 10:31 deletes the
        /// document while a check at 10:29 keeps it.
        /// </summary>
        public static void CheckForTimeouts(Guid portalId, int mins, SkylineEntities context)
        {
            ConfigManager configuration = new ConfigManager(portalId);
            configuration.updateproperties();
            foreach (DocumentEntity item in QueueManager.GetQueue())
            {
                // int.Parse(mins.ToString()) yields mins itself; the comparison is against
                // LocalDateTime, so UpdateDate must have been stored in the same portal time zone
                // for the age to be right.
                if (item.UpdateDate.AddMinutes(int.Parse(mins.ToString())) < LocalDateTime(portalId, context))
                {
                    // Delete may only unlink the document from its library if it is referenced by
                    // an order or basket item.
                    Delete(configuration.Upload.Directory, configuration.Document.Directory, item.DocumentId);
                }
            }
        }

		/// <summary>
		/// Takes the file name without folders and parses everything before the last dot as a GUID,
		/// so "{id}.pdf" gives the id; a name with no dot makes Substring throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static Guid DocumentIdFromFileName(string filename)
		{
			filename = Path.GetFileName(filename);
			return new Guid(filename.Substring(0, filename.LastIndexOf(".")));
		}

		/// <summary>
		/// LLBLGen counterpart of UpdateDocumentToCompelte: fetches by key, sets status "complete",
		/// size and page count, and saves the changed fields.
		/// </summary>
		public static void SetStatusToComplete(Guid file, int fileSize, int numPages)
		{
			DocumentEntity document = new DocumentEntity(file);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(document);
                document.StatusId = "complete";
                document.FileSize = fileSize;
                document.NumberOfPages = numPages;
                adapter.SaveEntity(document);
            }
		}
     

		/// <summary>
		/// Left-pads pagenumber with zeros, adding one more zero than the digit difference. For
		/// maxpagecount 120 and pagenumber 7 the difference is 2, so three zeros are added and the
		/// result is "0007"; for 9 and 9 it is "09".
		/// </summary>
		public static string GetFileNumber(int maxpagecount, int pagenumber)
		{
			string pageResult = "";
			// When pagenumber has more digits than maxpagecount the difference is negative and the
			// loop does not run, so the number is returned unpadded.
			int pageLength = maxpagecount.ToString().Length - pagenumber.ToString().Length;
			for (int pagecounter = 0; pagecounter <= pageLength; pagecounter++)
			{
				pageResult += "0";
			}
			pageResult += pagenumber.ToString();
			return pageResult;
		}

        public static DocumentEntity GetDocument(Guid documentId)
        {
            DocumentEntity document = new DocumentEntity(documentId);
            // The prefetch path loads the related User entity in the same fetch, so callers can
            // read document.User without another query.
            PrefetchPath2 prefetchPath = new PrefetchPath2(EntityType.DocumentEntity);
            prefetchPath.Add(DocumentEntity.PrefetchPathUser); 
            
            using (DataAccessAdapter adapter = new DataAccessAdapter())
                adapter.FetchEntity(document, prefetchPath);
			return document;
        }

        /// <summary>
        /// Gets a Document
        /// </summary>
        /// <param name="documentId"></param>
        /// <returns></returns>
        public static Document GetDocument(Guid documentId, SkylineEntities context)
        {
            // Returns null when no row matches, rather than throwing.
            return context.Documents.Where(d => d.DocumentId == documentId).FirstOrDefault();
        }

        /// <summary>
        /// Removes a document completely only when no order detail or basket item refers to it: the
        /// upload file, the whole per-document folder and then the row. A referenced document is
        /// only detached from its library, so order history still finds its record and files.
        /// </summary>
        public static void Delete(string uploadDir, string docDir, Guid documentId)
        {

            if (IsDocumentBeingUsedAnywhere(documentId) == false)
            {

                // A separate context is created and disposed here, so this deletion commits
                // independently of any context the caller holds.
                using (SkylineEntities context = new SkylineEntities())
                {
                    Document d = context.Documents.Where(document => document.DocumentId == documentId).FirstOrDefault();

                    // When no row exists nothing on disk is removed either, even if a folder with
                    // that id is present.
                    if (d != null)
                    {
                        DocumentManager.DeleteFileFormUploadDirectory(uploadDir, documentId, d.OriginalExtension);

                        // delete the doc folder and the doc files
                        string docPath = Path.Combine(docDir, documentId.ToString());

                        if (Directory.Exists(docPath))
                        {
                            // The recursive delete removes the PDF, page images, previews and
                            // InkCoverage.xml together; it happens before the row removal, so a
                            // failure here leaves the row in place.
                            Directory.Delete(docPath, true);
                        }

                        context.Documents.Remove(d);
                        context.SaveChanges();
                    }
                }
            }
            else{
                RemoveADocumentFromLibrary(documentId);
            }
            
        }

        /// <summary>
        /// Removes {uploadDir}\{id}{originalExt} if present; a missing file is not an error.
        /// </summary>
        public static void DeleteFileFormUploadDirectory(string uploadDir, Guid documentId, string originalExt)
        {
            // Delete the old temp document
            string fileName = documentId.ToString() + originalExt;
            string filePath;

            filePath = Path.Combine(uploadDir, fileName);
            if (File.Exists(filePath))
                File.Delete(filePath);
        }

        /// <summary>
        /// Reassigns the record to another library; files stay where they are, because storage
        /// paths depend only on the document id.
        /// </summary>
        public static void Move(Guid documentid, Guid libraryid)
        {
            DocumentEntity document = new DocumentEntity(documentid);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(document);
                document.LibraryId = libraryid;
                adapter.SaveEntity(document);
            }
        }

		/// <summary>
		/// Copies a document from one library to another
		/// </summary>
		/// <param name="documentid"></param>
		/// <param name="libraryid"></param>
		/// <param name="docDir"></param>
		public static void Copy(Guid documentid, Guid libraryid, string docDir)
		{
            // The source is fetched first so its fields can be copied; an unknown id yields an
            // empty entity whose LibraryId is then compared below.
            DocumentEntity document = new DocumentEntity(documentid);
            using (DataAccessAdapter adapter = new DataAccessAdapter()) { 
                adapter.FetchEntity(document);
            }
		    {
		        // Copying into the library the document already belongs to does nothing, so no
		        // duplicate record or folder is made.
		        if (document.LibraryId != libraryid)
		        {
		            DocumentEntity newDocument = new DocumentEntity
		                                             {
		                                                 DocumentId = Guid.NewGuid(),
		                                                 FileName = document.FileName,
		                                                 OriginalExtension = document.OriginalExtension,
		                                                 FinalExtension = document.FinalExtension,
		                                                 UploadedBy = document.UploadedBy,
		                                                 StatusId = document.StatusId,
		                                                 FileTypeId = document.FileTypeId,
		                                                 LibraryId = libraryid,
		                                                 NumberOfPages = document.NumberOfPages,
		                                                 CreatedDate = DateTime.Now,
		                                                 UpdateDate = DateTime.Now,
		                                                 FileSize = document.FileSize
		                                             };

		            // Make sure we have local access to the original document
		            DirectoryInfo olddocdir = new DirectoryInfo(Path.Combine(docDir, documentid.ToString()));
		            // If the source folder is missing the new record is still saved, but it has no
		            // files.
		            if (olddocdir.Exists)
		            {
		                DirectoryInfo newDocumentDirectory = new DirectoryInfo(Path.Combine(docDir, newDocument.DocumentId.ToString()));
		                // Each file is copied with the old id in its name replaced by the new one,
		                // so "{old}.pdf" becomes "{new}.pdf" while page images such as
		                // "00001.jpeg" keep their names; the stored extensions therefore still
		                // resolve under the new id.
		                newDocumentDirectory.Create();

		                // copy all the files
		                foreach (FileInfo olddocfile in olddocdir.GetFiles())
		                    olddocfile.CopyTo(Path.Combine(newDocumentDirectory.FullName,
		                                                   olddocfile.Name.Replace(documentid.ToString(),
		                                                                           newDocument.DocumentId.ToString())));
                      
		            }

		            // The new row is saved after the files are copied, so a failing copy leaves an
		            // orphan folder but no record.
		            using (DataAccessAdapter adapter = new DataAccessAdapter())
                      adapter.SaveEntity(newDocument);
		        }
		    }
      
		}

		/// <summary>
		/// Picks an icon name from the file extension. For fullName "report.docx" and path
		/// "C:\icons\" it checks "C:\icons\docx.gif" and returns "docx" if present, otherwise
		/// "default"; path is concatenated directly, so it needs a trailing separator.
		/// </summary>
		public static string GetDocType(string fullName, string path)
		{
			int i = fullName.LastIndexOf(".");
			// With no dot, LastIndexOf gives -1 and the whole name is treated as the extension.
			string doctype = fullName.Substring((i + 1), (fullName.Length - i - 1));
			if (File.Exists(path + doctype + ".gif"))
			{
				return doctype;
			}
			else
			{
				return "default";
			}
		}
		

        /// <summary>
        /// Each entry in ids must be a GUID string; the cast to String throws for any other object
        /// type and the Guid constructor throws for bad text.
        /// </summary>
        public static EntityCollection GetDocuments(ArrayList ids)
		{
			EntityCollection documents = new EntityCollection(new DocumentStatusEntityFactory());
			DataAccessAdapter adapter = new DataAccessAdapter();
			foreach (object id in ids)
			{
                DocumentEntity d = new DocumentEntity(new Guid((String)id));
				adapter.FetchEntity(d);
				documents.Add(d);
			}
			// The adapter is disposed explicitly at the end instead of by a using block, after all
			// the fetches have run on the one connection.
			adapter.Dispose();
			return documents;
		}

        /// <summary>
        /// Returns every document uploaded by the user regardless of library, status or Hidden
        /// flag.
        /// </summary>
        public static EntityCollection GetUserDocuments(Guid userId)
        {
            EntityCollection documents = new EntityCollection(new DocumentEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(DocumentFields.UploadedBy == userId);
			using (DataAccessAdapter adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(documents, filter);
			}
            return documents;
        }
        
        /// <summary>
        /// A document counts as in use when at least one order detail or basket item carries its
        /// id; both tables are queried on one adapter and every matching row is loaded, not just a
        /// count.
        /// </summary>
        public static bool IsDocumentBeingUsedAnywhere(Guid documentId)
        {
            EntityCollection orderDocument = new EntityCollection(new OrderDetailEntityFactory());
            EntityCollection basketDocument = new EntityCollection(new BasketItemEntityFactory());

            IRelationPredicateBucket filterOrderDetail = new RelationPredicateBucket();
            filterOrderDetail.PredicateExpression.Add(OrderDetailFields.DocumentId == documentId);
            
            IRelationPredicateBucket filterBasketItem = new RelationPredicateBucket();
            filterBasketItem.PredicateExpression.Add(BasketItemFields.DocumentId == documentId);
            
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(orderDocument, filterOrderDetail);
                adapter.FetchEntityCollection(basketDocument, filterBasketItem);
            }
            
            if (orderDocument.Count > 0 || basketDocument.Count > 0)
                return true;

            return false;

        }

        /// <summary>
        /// Sets LibraryId to null with a single UPDATE built from the filter, without loading the
        /// entity first; assigning null on the fresh entity marks that field as changed so it is
        /// the only column written.
        /// </summary>
        public static void RemoveADocumentFromLibrary(Guid documentId)
        {
            DocumentEntity updatedDocument = new DocumentEntity();
            updatedDocument.LibraryId = null;
            IPredicateExpression filter = new PredicateExpression();
            filter.Add(DocumentFields.DocumentId == documentId);
            IRelationPredicateBucket filterBucket = new RelationPredicateBucket();
            filterBucket.PredicateExpression.Add(filter);
            using (var adapter = new DataAccessAdapter())
                adapter.UpdateEntitiesDirectly(updatedDocument, filterBucket);
            
        }

        /// <summary>
        /// Purges a library's documents created before purgeDate, except those ordered on or after
        /// purgeDate. For a purgeDate of 1 March, a document created in January and last ordered in
        /// February is deleted, while one last ordered on 5 March is kept.
        /// </summary>
        public static void RemoveDocumentsFromLibrary(DateTime purgeDate, Guid libraryId, SkylineEntities context)
        {
             // Only the row is removed by DeleteDocument, not the files, and the order and basket
             // check that Delete makes is not applied here.
             var documentsToRemoveFromLibrary = context.Documents.Where(d => d.LibraryId == libraryId && d.CreatedDate < purgeDate).ToList();

            // The documents are read in full first, as each DeleteDocument calls SaveChanges on
            // the same context.
            foreach (Document document in documentsToRemoveFromLibrary)
            {
                if (document.LastOrderedDate.HasValue)
                {
                    if (document.LastOrderedDate < purgeDate)
                    {
                        DeleteDocument(context, document.DocumentId);
                    }
                }
                else
                {
                    // The query already limits results to CreatedDate before purgeDate, so this
                    // test always holds for documents that were never ordered.
                    if (document.CreatedDate < purgeDate)
                    {
                        DeleteDocument(context, document.DocumentId);
                    }
                }
            }

        }

        /// <summary>
        /// Removes just the database row and commits at once; the upload file and document folder
        /// are left on disk.
        /// </summary>
        public static void DeleteDocument(SkylineEntities context, Guid documentId)
        {
            Document d = context.Documents.Where(document => document.DocumentId == documentId).FirstOrDefault();
            if (d != null)
            {
                context.Documents.Remove(d);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Cleans up documents no longer in any library, using configuration loaded from portalId,
        /// which must be GUID text or the constructor throws FormatException.
        /// </summary>
        public static void DeleteAllDocumentsNotInUse(string portalId, ConfigManager configuration)
        {
            ConfigManager config = new ConfigManager(new Guid(portalId));
            config.updateproperties();
            EntityCollection documents = new EntityCollection(new DocumentEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            // Comparing with DBNull.Value makes LLBLGen emit an IS NULL test, so only documents
            // detached from every library are fetched.
            filter.PredicateExpression.Add(DocumentFields.LibraryId == DBNull.Value);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(documents, filter);
            }
            foreach (DocumentEntity document in documents)
            {
                // Delete repeats this usage check, so a document that becomes referenced between
                // the two checks is only unlinked again, not removed.
                if (IsDocumentBeingUsedAnywhere(document.DocumentId) == false)
                {
                    DocumentManager.Delete(config.Upload.Directory, config.Document.Directory, document.DocumentId);
                }

            }

        }

        public static DirectoryError CheckDirectory(string path)
        {
            return DirectoryError.None;
        }

        /// <summary>
        /// Fetches the document with its related Product in one round trip and reports whether that
        /// product is flagged as a template product.
        /// </summary>
        public static bool DocumentAttachedToTemplateProduct(Guid docId)
        {
            DocumentEntity document = new DocumentEntity(docId);
            PrefetchPath2 prefetchPath = new PrefetchPath2(EntityType.DocumentEntity);
            prefetchPath.Add(DocumentEntity.PrefetchPathProduct);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
                adapter.FetchEntity(document, prefetchPath);

            // A document with no related product is not attached to a template product.
            if (document.Product != null && document.Product.TemplateProduct)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Gets all of the Documents from the database.  The product XML is not included otherwise a lot of objects are large are 
        /// loaded.
        /// </summary>
        /// <returns></returns>
        public static EntityCollection GetAllDocumentsWithProductXmlExcluded()
        {
            // ProductXml is listed as an excluded field, so it stays unloaded on every returned
            // entity; the null filter means all rows are fetched.
            EntityCollection documents = new EntityCollection(new DocumentEntityFactory());
            ExcludeIncludeFieldsList documentFields = new ExcludeIncludeFieldsList();
            documentFields.Add(DocumentFields.ProductXml);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(documents, documentFields, null);
            }
            return documents;
        }

        /// <summary>
        /// Gets the first three images from the directory as DocumentImage objects
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="documentPath"></param>
        /// <returns></returns>
        public static List<DocumentImage> GetFirstThreeDocumentImagesForBook(Guid documentId, string documentPath)
        {
            DirectoryInfo directory = new DirectoryInfo(Path.Combine(documentPath, documentId.ToString()));
            List<DocumentImage> images = new List<DocumentImage>();
            for (int pageNumber = 1; pageNumber < 4; pageNumber++)
            {
                DocumentImage image = GetDocumentPageImage(documentId, documentPath, pageNumber);
                if (image == null)
                    break;
                images.Add(image);
                  
            }
            return images;
        }

        /// <summary>
        /// Gets the first five images from the directory as DocumentImage objects
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="documentPath"></param>
        /// <returns></returns>
        public static List<DocumentImage> GetFirstFiveDocumentImagesForBook(Guid documentId, string documentPath)
        {
            DirectoryInfo directory = new DirectoryInfo(Path.Combine(documentPath, documentId.ToString()));
            List<DocumentImage> images = new List<DocumentImage>();
            for (int pageNumber = 1; pageNumber < 6; pageNumber++)
            {
                DocumentImage image = GetDocumentPageImage(documentId, documentPath, pageNumber);
                if (image == null)
                    break;
                images.Add(image);

            }
            return images;
        }

        /// <summary>
        /// Gets all the jpeg images in a document folder
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="documentPath"></param>
        /// <returns></returns>
        public static List<PhotoItem> GetAllDocumentImagesForBook(Guid documentId, string documentPath, string serverAddress)
        {
            DirectoryInfo directory = new DirectoryInfo(Path.Combine(documentPath, documentId.ToString()));
            List<PhotoItem> images = new List<PhotoItem>();
            foreach (FileInfo file in directory.GetFiles("*.jpeg").OrderBy(f => f.Name))
            {
                PhotoItem image = new PhotoItem { Image = serverAddress + "/Documents/" + documentId.ToString() + "/" + file.Name };
                images.Add(image);
            }
            return images;
        }
        

        /// <summary>
        /// Gets the next two DocumentImage objects in the document
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="documentPath"></param>
        /// <param name="firstImageNumber"></param>
        /// <returns></returns>
        public static List<DocumentImage> GetNextTwoDocumentImagesForBook(Guid documentId, string documentPath, int firstImageNumber)
        {
            DirectoryInfo directory = new DirectoryInfo(Path.Combine(documentPath, documentId.ToString()));
            List<DocumentImage> images = new List<DocumentImage>();
            DocumentImage imageOne = GetDocumentPageImage(documentId, documentPath, firstImageNumber);
            DocumentImage imageTwo = GetDocumentPageImage(documentId, documentPath, (firstImageNumber + 1));
            if (imageOne != null)
                images.Add(imageOne );
            else
                images.Add(null);
            if (imageTwo != null)
                images.Add(imageTwo);
            return images;

        }


        /// <summary>
        /// Loads pages from firstImageNumber through finalImageNumber inclusive, stopping at the
        /// first missing page; with 4 and 7 it tries 4, 5, 6 and 7.
        /// </summary>
        public static List<DocumentImage> GetAllRemainingImagesForBook(Guid documentId, string documentPath, int firstImageNumber, int finalImageNumber)
        {
            DirectoryInfo directory = new DirectoryInfo(Path.Combine(documentPath, documentId.ToString()));
            List<DocumentImage> images = new List<DocumentImage>();
            for (int pageNumber = firstImageNumber; pageNumber < finalImageNumber + 1; pageNumber++)
            {
                DocumentImage image = GetDocumentPageImage(documentId, documentPath, (pageNumber));
                if (image == null)
                    break;
                images.Add(image);
                
            }
            return images;

        }
        
        /// <summary>
        /// Gets the number of available jpeg images in the folder
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="documentPath"></param>
        /// <returns></returns>
        public static int GetNumberOfAvailableImages(Guid documentId, string documentPath)
        {
            DirectoryInfo directory = new DirectoryInfo(Path.Combine(documentPath, documentId.ToString()));
            // Counts every .jpeg file in the folder, including any not named by page number, and
            // throws DirectoryNotFoundException when the folder does not exist.
            return directory.GetFiles("*.jpeg").Length;
        }

        
        /// <summary>
        /// Gets a single document image based on the page number
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="documentPath"></param>
        /// <param name="pageNumber"></param>
        /// <returns></returns>
        public static DocumentImage GetDocumentPageImage(Guid documentId, string documentPath, int pageNumber)
        {
            // Page files are named with at least five digits: page 7 gives "00007.jpeg" and page
            // 123456 gives "123456.jpeg".
            string fileName = pageNumber.ToString("00000") + ".jpeg";
            FileInfo imageFile = new FileInfo(Path.Combine(Path.Combine(documentPath, documentId.ToString()), fileName));
            //Document not found return a null document
            if (!(imageFile.Exists))
            {
               return null;

            }
            else
            {
                //Document found create the Document and return it.
                byte[] bytes;
                using (FileStream fs = imageFile.OpenRead())
                {
                    // The whole file is read into memory with one Read call sized to the file
                    // length.
                    bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);
                }
                DocumentImage documentImage = new DocumentImage
                {
                    ImageBytes = bytes,
                    PageNumber = pageNumber
                };
                return documentImage;
            }
        }

        /// <summary>
        /// Answers existence by fetching the full matching rows, at most one for this key, and
        /// checking whether any came back.
        /// </summary>
        public static bool DoesDocumentExist(Guid documentId)
        {
            EntityCollection documents = new EntityCollection(new DocumentEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(DocumentFields.DocumentId == documentId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(documents, filter);
            }

            if (documents.Count > 0)
                return true;

            return false;

        }

        /// <summary>
        /// Adds an uploaded PDF to the user's default library and returns either the new document
        /// id as text or an error message; callers tell them apart by trying to parse the result as
        /// a GUID, as MoveTempDocumentsToUserLibrary does. Files are written first and the row is
        /// inserted only after the copy and thumbnail succeed.
        /// </summary>
        public static string AddDocumentAndCreateThumbnail(string filename, Guid userId, SkylineEntities context)
        {
            Guid documentId = Guid.NewGuid();

            Guid userLibrary = Guid.Empty;
            string fileName;
            int fileSize;
            int numPages;
            
            // Any exception in the file steps, including FileNotFoundException for a missing
            // source or OverflowException when the size exceeds int range, is turned into its
            // message text as the return value.
            try
            {
            // copy the file to the documents folder, first create the thumbnails
            string pdfFilename, docDir;
            string sDocId = documentId.ToString();

            userLibrary = UserHelper.GetUserDefaultLibrary(userId, context);

            if (userLibrary == Guid.Empty)
            {
                return "Unable to get the User Library";
            }
            
            // make sure the dlls are pointed to in the path
            Common.DllDirectory(HttpContext.Current.Server.MapPath("~/Lib"));

            numPages = Common.GetPdfPageCount(filename);

            // A page count of zero is treated as an unreadable PDF and stops the upload before
            // anything is written.
            if (numPages == 0)
            {
                return "Unable to get the number of pages in the PDF";
            }

            fileName = Path.GetFileNameWithoutExtension(filename);
            
            fileSize = Convert.ToInt32((new FileInfo(filename)).Length);

            if (fileSize == 0)
            {
                return "Unable to get the PDF file size";
            }

            // The document directory is read from the configuration row with no portal, so every
            // portal shares one document store here.
            var documentPath = context.Configurations
                   .Where(c => c.Key == "Document.Directory" && c.PortalId == null)
                   .Select(c => c.Value).FirstOrDefault();
            
            if (string.IsNullOrEmpty(documentPath))
            {
                return "Unable to get the path to the portal Documents Directory";
            }

            if (!Directory.Exists(documentPath))
            {
                return "Unable to access the Document Directory '" + documentPath + "'";
            }

            docDir = Path.Combine(documentPath, sDocId);

            // The source file is copied, not moved, so the caller remains responsible for the
            // original.
            Directory.CreateDirectory(docDir);

            pdfFilename = Path.Combine(docDir, documentId.ToString() + ".pdf");
            
            File.Copy(filename, pdfFilename);

            // The thumbnails are generated inside the per-document folder, where the page-image
            // readers later look for them.
            Common.CreatePdfThumbnailImage(pdfFilename, docDir);
            
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            // insert the record in the database
            var portalid = ConfigurationManager.GetPortalIdForUser(userId, context);
          
            Document document = new Document
            {
                DocumentId = documentId,
                Description = null,
                LibraryId = userLibrary,
                FileName = fileName,
                OriginalExtension = ".pdf",
                FinalExtension = ".pdf",
                StatusId = "complete",
                CreatedDate = LocalDateTime(portalid, context),
                UpdateDate = LocalDateTime(portalid, context),
                MissingFonts = null,
                NumberOfPages = numPages,
                FileTypeId = 1,
                FileSize = fileSize,
                ErrorMessage = null,
                UploadedBy = userId,
                Hidden = null
            };
           
            context.Documents.Add(document);
            context.SaveChanges();
            return documentId.ToString();
        }

        /// <summary>
        /// Same as AddDocumentAndCreateThumbnail except that the target library is supplied by the
        /// caller instead of looked up, and Guid.Empty is rejected with the same message.
        /// </summary>
        public static string AddDocumentToLibraryAndCreateThumbnail(string filename, Guid userId, Guid userLibrary, SkylineEntities context)
        {
            Guid documentId = Guid.NewGuid();
            string fileName;
            int fileSize;
            int numPages;
            
            try
            {
            // copy the file to the documents folder, first create the thumbnails
            string pdfFilename, docDir;
            string sDocId = documentId.ToString();

            if (userLibrary == Guid.Empty)
            {
                return "Unable to get the User Library";
            }
            
            // make sure the dlls are pointed to in the path
            Common.DllDirectory(HttpContext.Current.Server.MapPath("~/Lib"));

            numPages = Common.GetPdfPageCount(filename);

            if (numPages == 0)
            {
                return "Unable to get the number of pages in the PDF";
            }

            fileName = Path.GetFileNameWithoutExtension(filename);
            
            fileSize = Convert.ToInt32((new FileInfo(filename)).Length);

            if (fileSize == 0)
            {
                return "Unable to get the PDF file size";
            }

            var documentPath = context.Configurations
                   .Where(c => c.Key == "Document.Directory" && c.PortalId == null)
                   .Select(c => c.Value).FirstOrDefault();
            
            if (string.IsNullOrEmpty(documentPath))
            {
                return "Unable to get the path to the portal Documents Directory";
            }

            if (!Directory.Exists(documentPath))
            {
                return "Unable to access the Document Directory '" + documentPath + "'";
            }

            docDir = Path.Combine(documentPath, sDocId);

            Directory.CreateDirectory(docDir);

            pdfFilename = Path.Combine(docDir, documentId.ToString() + ".pdf");
            
            File.Copy(filename, pdfFilename);

            Common.CreatePdfThumbnailImage(pdfFilename, docDir);
            
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            
            // insert the record in the database
            var portalid = ConfigurationManager.GetPortalIdForUser(userId, context);
          
            Document document = new Document
            {
                DocumentId = documentId,
                Description = null,
                LibraryId = userLibrary,
                FileName = fileName,
                OriginalExtension = ".pdf",
                FinalExtension = ".pdf",
                StatusId = "complete",
                CreatedDate = LocalDateTime(portalid, context),
                UpdateDate = LocalDateTime(portalid, context),
                MissingFonts = null,
                NumberOfPages = numPages,
                FileTypeId = 1,
                FileSize = fileSize,
                ErrorMessage = null,
                UploadedBy = userId,
                Hidden = null
            };

            context.Documents.Add(document);
            context.SaveChanges();
            return documentId.ToString();
        }


        /// <summary>
        /// Adds a document to a library, sets the document to delete on order and creates a thumbnail
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="userId"></param>
        /// <param name="userLibrary"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static string AddDocumentToLibrarySetDeleteOnOrderAndCreateThumbnail(string filename, Guid userId, Guid userLibrary, bool deleteOnOrder, SkylineEntities context)
        {
            Guid documentId = Guid.NewGuid();
            string fileName;
            int fileSize;
            int numPages;

            try
            {
                // copy the file to the documents folder, first create the thumbnails
                string pdfFilename, docDir;
                string sDocId = documentId.ToString();

                if (userLibrary == Guid.Empty)
                {
                    return "Unable to get the User Library";
                }

                // make sure the dlls are pointed to in the path
                Common.DllDirectory(HttpContext.Current.Server.MapPath("~/Lib"));

                numPages = Common.GetPdfPageCount(filename);

                if (numPages == 0)
                {
                    return "Unable to get the number of pages in the PDF";
                }

                fileName = Path.GetFileNameWithoutExtension(filename);

                fileSize = Convert.ToInt32((new FileInfo(filename)).Length);

                if (fileSize == 0)
                {
                    return "Unable to get the PDF file size";
                }

                var documentPath = context.Configurations
                       .Where(c => c.Key == "Document.Directory" && c.PortalId == null)
                       .Select(c => c.Value).FirstOrDefault();

                if (string.IsNullOrEmpty(documentPath))
                {
                    return "Unable to get the path to the portal Documents Directory";
                }

                if (!Directory.Exists(documentPath))
                {
                    return "Unable to access the Document Directory '" + documentPath + "'";
                }

                docDir = Path.Combine(documentPath, sDocId);

                Directory.CreateDirectory(docDir);

                pdfFilename = Path.Combine(docDir, documentId.ToString() + ".pdf");

                File.Copy(filename, pdfFilename);

                Common.CreatePdfThumbnailImage(pdfFilename, docDir);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }


            // insert the record in the database
            var portalid = ConfigurationManager.GetPortalIdForUser(userId, context);
            Document document = new Document
            {
                DocumentId = documentId,
                Description = null,
                LibraryId = userLibrary,
                FileName = fileName,
                OriginalExtension = ".pdf",
                FinalExtension = ".pdf",
                StatusId = "complete",
                CreatedDate = LocalDateTime(portalid, context),
                UpdateDate = LocalDateTime(portalid, context),
                MissingFonts = null,
                NumberOfPages = numPages,
                FileTypeId = 1,
                FileSize = fileSize,
                ErrorMessage = null,
                UploadedBy = userId,
                Hidden = null,
                DeleteOnOrder = deleteOnOrder
            };

            context.Documents.Add(document);
            context.SaveChanges();
            return documentId.ToString();
        }

        /// <summary>
        /// Converts the server's current time into the portal's configured Windows time zone id,
        /// falling back to "GMT Standard Time" when none is configured; Guid.Empty skips the lookup
        /// and returns server time.
        /// </summary>
        public static DateTime LocalDateTime(Guid portalId, SkylineEntities context)
        {
            if (portalId == Guid.Empty)
                return DateTime.Now;

            string timezone = context.Configurations
                       .Where(c => c.PortalId == portalId && c.Key == "Portal.Timezone")
                       .Select(c => c.Value).FirstOrDefault();

            if (timezone == null)
                timezone = "GMT Standard Time";

            // An unknown time zone id makes ConvertTimeBySystemTimeZoneId throw
            // TimeZoneNotFoundException.
            return TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.Now, TimeZoneInfo.Local.Id, timezone);
        }

        /// <summary>
        /// Same flow as AddDocumentAndCreateThumbnail but the record is marked Hidden and stamped
        /// with server local time rather than the portal's time.
        /// </summary>
        public static string AddHiddenDocumentAndCreateThumbnail(string filename, Guid userId, SkylineEntities context)
        {
            var documentId = Guid.NewGuid();

            Guid userLibrary = Guid.Empty;
            string fileName;
            int fileSize;
            int numPages;
            try
            {
                // copy the file to the documents folder, first create the thumbnails
                string pdfFilename, docDir;
                var sDocId = documentId.ToString();

                userLibrary = UserHelper.GetUserDefaultLibrary(userId, context); ;

                if (userLibrary == Guid.Empty)
                {
                    return "Unable to get the User Library";
                }
                // make sure the dlls are pointed to in the path
                Common.DllDirectory(HttpContext.Current.Server.MapPath("~/Lib"));

                numPages = Common.GetPdfPageCount(filename);

                if (numPages == 0)
                {
                    return "Unable to get the number of pages in the PDF";
                }

                fileName = Path.GetFileNameWithoutExtension(filename);
                fileSize = Convert.ToInt32((new FileInfo(filename)).Length);

                if (fileSize == 0)
                {
                    return "Unable to get the PDF file size";
                }

                var documentPath = context.Configurations
                       .Where(c => c.Key == "Document.Directory" && c.PortalId == null)
                       .Select(c => c.Value).FirstOrDefault();


                if (string.IsNullOrEmpty(documentPath))
                {
                    return "Unable to get the path to the portal Documents Directory";
                }

                if (!Directory.Exists(documentPath))
                {
                    return "Unable to access the Document Directory '" + documentPath + "'";
                }

                docDir = Path.Combine(documentPath, sDocId);

                Directory.CreateDirectory(docDir);

                pdfFilename = Path.Combine(docDir,
                                           documentId.ToString() + ".pdf");
                File.Copy(filename, pdfFilename);

                Common.CreatePdfThumbnailImage(pdfFilename, docDir);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

         
            var document = new Document
            {
                DocumentId = documentId,
                Description = null,
                LibraryId = userLibrary,
                FileName = fileName,
                OriginalExtension = ".pdf",
                FinalExtension = ".pdf",
                StatusId = "complete",
                CreatedDate = DateTime.Now,
                UpdateDate = DateTime.Now,
                MissingFonts = null,
                NumberOfPages = numPages,
                FileTypeId = 1,
                FileSize = fileSize,
                ErrorMessage = null,
                UploadedBy = userId,
                Hidden = true
                
                };

            context.Documents.Add(document);
            context.SaveChanges();
            return documentId.ToString() ;
        }

        //Add a zip file

        public static string AddZipfileAndThumbnail(string filename, Guid userId, SkylineEntities context)
        {
            Guid documentId = Guid.NewGuid();

            Guid userLibrary = Guid.Empty;
            string fileName = Path.GetFileNameWithoutExtension(filename);
            int fileSize;
            try
            {
                string sDocId = documentId.ToString();

                userLibrary = UserHelper.GetUserDefaultLibrary(userId, context);

                if (userLibrary == Guid.Empty)
                {
                    return "Unable to get the User Library";
                }

                fileSize = Convert.ToInt32((new FileInfo(filename)).Length);

                if (fileSize == 0)
                {
                    return "Unable to get the ZIP file size";
                }

                var documentPath = context.Configurations
                       .Where(c => c.Key == "Document.Directory" && c.PortalId == null)
                       .Select(c => c.Value).FirstOrDefault();

                if (string.IsNullOrEmpty(documentPath))
                {
                    return "Unable to get the path to the portal Documents Directory";
                }

                if (!Directory.Exists(documentPath))
                {
                    return "Unable to access the Document Directory '" + documentPath + "'";
                }

                var docDir = Path.Combine(documentPath, sDocId);

                Directory.CreateDirectory(docDir);

                var zipFilename = Path.Combine(docDir,
                                           documentId.ToString() + ".zip");
                
                File.Copy(filename, zipFilename);

                // The placeholder is named "00001.jpg", which CopyThumbnailToCache callers can
                // point at; GetDocumentPageImage looks only for ".jpeg", so zip documents have no
                // page images there.
                File.Copy(HttpContext.Current.Server.MapPath("~/images/zipbig.png"), Path.Combine(docDir, "00001.jpg"));
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            Guid newPortalGuid = ConfigurationManager.GetPortalIdForUser(userId, context);

            var document = new Document
            {
                DocumentId = documentId,
                Description = null,
                LibraryId = userLibrary,
                FileName = fileName,
                OriginalExtension = ".zip",
                FinalExtension = ".zip",
                StatusId = "complete",
                CreatedDate = LocalDateTime(newPortalGuid, context),
                UpdateDate = LocalDateTime(newPortalGuid, context),
                MissingFonts = null,
                NumberOfPages = 0,
                FileTypeId = 1,
                FileSize = fileSize,
                ErrorMessage = null,
                UploadedBy = userId
            };

            context.Documents.Add(document);
            context.SaveChanges();
            return documentId.ToString();
        }

        /// <summary>
        /// Copies one thumbnail into /ThumbnailCache/{userId}/{documentId}.jpg and returns that
        /// site-relative URL, or an empty string when the source is missing or the copy fails.
        /// </summary>
        public static string CopyThumbnailToCache(string relativePath, Guid documentId, Guid userId)
        {
            var tempDir = Path.Combine(HttpContext.Current.Server.MapPath("/ThumbnailCache/"), userId.ToString());

            if (!Directory.Exists(tempDir))
                Directory.CreateDirectory(tempDir);

            var tempThumbnailFilename = Path.Combine(tempDir,
                               documentId.ToString() + ".jpg");

            var tempThumbnailFilenameServer =
                HttpContext.Current.Server.MapPath(relativePath);

            if (!File.Exists(tempThumbnailFilenameServer))
                return string.Empty;

            try
            {
                // An existing cached copy is kept rather than overwritten, so a thumbnail
                // regenerated later is only seen after DeleteThumbnailsFromCache clears the user's
                // folder.
                if (!File.Exists(tempThumbnailFilename))
                    File.Copy(tempThumbnailFilenameServer, tempThumbnailFilename);
            }
            catch
            {
                return string.Empty;
            }

            return "/ThumbnailCache/" + userId + "/" + documentId + ".jpg";
        }

        /// <summary>
        /// Mirrors a document's preview folder into /ThumbnailCache/{userId}/{documentId}/Preview,
        /// copying only files not already cached. The result is the physical path cut at
        /// "ThumbnailCache", such as "ThumbnailCache\{user}\{doc}\Preview", with backslashes and no
        /// leading slash.
        /// </summary>
        public static string CopyPreviewsToCache(string documentPreviewPath, string documentId, Guid userId)
        {
            var cachedPreviewsUncPath = Path.Combine(HttpContext.Current.Server.MapPath("/ThumbnailCache/"), userId.ToString());
            if (!Directory.Exists(cachedPreviewsUncPath))
                Directory.CreateDirectory(cachedPreviewsUncPath);
            var cachedPreviewsForUsersPath = Path.Combine(cachedPreviewsUncPath, documentId);
            if (!Directory.Exists(cachedPreviewsForUsersPath))
                Directory.CreateDirectory(cachedPreviewsForUsersPath);

            var cachedPreviewsForUsersPreviewPath = Path.Combine(cachedPreviewsForUsersPath, "Preview");
            if (!Directory.Exists(cachedPreviewsForUsersPreviewPath))
                Directory.CreateDirectory(cachedPreviewsForUsersPreviewPath);

            foreach (string thisFileToCopy in Directory.GetFiles(HttpContext.Current.Server.MapPath(documentPreviewPath)))
            {
                string fileNameToCopy = Path.GetFileName(thisFileToCopy);
                string copiedFileName = Path.Combine(cachedPreviewsForUsersPreviewPath, fileNameToCopy);
                if (!File.Exists(copiedFileName))
                    File.Copy(thisFileToCopy, copiedFileName);
            }

            int indexOfThumbnailString = cachedPreviewsForUsersPreviewPath.IndexOf("ThumbnailCache");

            return cachedPreviewsForUsersPreviewPath.Substring(indexOfThumbnailString);
        }

        /// <summary>
        /// Clears cached thumbnails for one user, or every user's folder when userId is Guid.Empty;
        /// any failure is swallowed, so a locked file leaves the cache partly cleared with no error
        /// reported.
        /// </summary>
        public static void DeleteThumbnailsFromCache(Guid userId)
        {
            var dir = HttpContext.Current.Server.MapPath("/ThumbnailCache/");

            try
            {
                if (userId == Guid.Empty)
                {
                    var dirs = Directory.GetDirectories(dir);

                    foreach (var d in dirs)
                        Directory.Delete(d, true);
                    
                }
                else
                {
                    var tempDir = Path.Combine(dir, userId.ToString());
                    if (Directory.Exists(tempDir))
                        Directory.Delete(tempDir, true);
                }
            }
            catch (Exception)
            {
                
            }

            
        } 
        

        /// <summary>
        /// Sets status and error text, cutting the message to its first 999 characters;
        /// errorMessage must not be null because its Length is read.
        /// </summary>
        public static void UpdateDocumentStatus(Guid documentId, string status, string errorMessage, SkylineEntities context)
        {
            Document d = context.Documents.Where(doc => doc.DocumentId == documentId).FirstOrDefault();

            if (d != null)
            {
                d.StatusId = status;
                d.ErrorMessage = errorMessage.Length > 999 ? errorMessage.Substring(0, 999) : errorMessage;
                context.SaveChanges();
            }
            
        }

        /// <summary>
        /// Updates only the page count; an unknown id saves nothing.
        /// </summary>
        public static void UpdatePageCount(int pages, Guid documentId, SkylineEntities context)
        {
            Document dd = context.Documents.Where(doc => doc.DocumentId == documentId).FirstOrDefault();

            if (dd != null)
            {
                dd.NumberOfPages = pages;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the user's folder under ~/Temp, creating it if needed, or an empty string when
        /// it cannot be created.
        /// </summary>
        public static string GetUserTempDirectory(Guid userId)
        {
            string dir = Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), userId.ToString());
            if (!Directory.Exists(dir))
            {
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }

            return dir;
        }

        /// <summary>
        /// Imports every PDF in the user's Temp folder through AddDocumentAndCreateThumbnail and
        /// returns the last new document id as text, or an error message for the first file that
        /// fails; when no PDFs exist it returns the text of Guid.Empty.
        /// </summary>
        public static string MoveTempDocumentsToUserLibrary(Guid userId, SkylineEntities context)
        {
           

            var dir = Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), userId.ToString());
            if (!Directory.Exists(dir))
                return "The users' Temp directory does not exist: " + dir ;

            var dInfo = new DirectoryInfo(dir);
            var fInfo = dInfo.GetFiles("*.pdf");

            Guid newDoc = Guid.Empty;

            foreach (var f in fInfo)
            {
                var fn = Path.Combine(dir, f.Name);
                var result = DocumentManager.AddDocumentAndCreateThumbnail(fn, userId, context);
                // The temp file is deleted whether or not the import succeeded, so a failed file
                // is gone and is not retried on the next call.
                File.Delete(fn);
                
                try
                {
                    // A result that does not parse as a GUID is an error message from the import,
                    // which ends the loop and leaves later files in Temp.
                    newDoc = new Guid(result);
                }
                catch (Exception)
                {
                    newDoc = Guid.Empty;
                }

                if (newDoc == Guid.Empty)
                {
                    return "Error processing the document '" + f.Name + "'.\nError message:\n\n" + result;
                }

            }

            return newDoc.ToString();
        }


        /// <summary>
        /// Perform Colour Analysis on a PDF document and write the results into an XML file and the database
        /// </summary>
        /// <param name="documentId">Document Id of the source document</param>
        /// <param name="pdfFilename">Location of the source PDF document</param>
        /// <returns>true if there were no errors with teh analysis, false otherwise</returns>
        public static bool GetColourAnalysis(string pdfFilename, string documentId, Guid portalId)
        {
            using (var context = new SkylineEntities())
            {
                bool result = false;
                Guid documentGuid = Guid.Empty;
                if (!Guid.TryParse(documentId, out documentGuid))
                    return false;

                int numPages = 0;
                var document = context.Documents.Where(d => d.DocumentId == documentGuid).FirstOrDefault();
                if (document == null)
                    return false;

                result = document.ColourAnalysed.GetValueOrDefault();
                // A null page count becomes 0, which is passed on to Ghostscript as the last page
                // of the range.
                numPages = document.NumberOfPages.GetValueOrDefault();
                if (result)
                    return true;

                var ca = ConfigurationManager.GetValue("Library.ColourAnalysis", portalId);
                if (!string.IsNullOrEmpty(documentId) && ca.ToLower() == "true")
                    return AnalyseInkCoverage(pdfFilename, documentGuid, numPages, context, portalId);
                else
                    return false;
            }            
        }


        /// <summary>
        /// Classifies each page as monochrome or colour from Ghostscript's C, M, Y and K coverage,
        /// writes InkCoverage.xml into the document folder, then stores the counts on the record
        /// and sets ColourAnalysed.
        /// </summary>
        private static bool AnalyseInkCoverage(string pdfFilename, Guid documentId, int numPages, SkylineEntities context, Guid portalId)  
        {
            if (!File.Exists(pdfFilename))
                return false;

            var models = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("Library.ColourAnalysisModel", portalId);
            // The model text must match one of the case labels below exactly; any other value
            // falls through to the strict rule where only zero cyan, magenta and yellow counts as
            // monochrome.
            if (string.IsNullOrEmpty(models))
                models = "Cyan Magenta Yellow and Black equal is monochrome";

            var bt = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("Library.ProcessBlackThreshold", portalId);
            if (string.IsNullOrEmpty(bt))
                bt = "15";
            int blackThreshold = 15;
            // int.TryParse sets blackThreshold to 0 when the setting is not a number, which makes
            // any positive C, M or Y value count as colour.
            int.TryParse(bt, out blackThreshold);
            // Two channel values closer than this tolerance count as equal when comparing
            // coverage.
            double threshold = 0.01;

            var document = context.Documents.Where(d => d.DocumentId == documentId).FirstOrDefault();
            

            // The Ghostscript library matching the process bitness is taken from the site's bin
            // folder.
            var dll = Path.Combine(System.Web.Hosting.HostingEnvironment.MapPath("~/bin"), Environment.Is64BitProcess ? "gsdll64.dll" : "gsdll32.dll");

            global::Ghostscript.NET.GhostscriptVersionInfo version = null;
                version = Ghostscript.GetGhostscriptVersionInfo(dll);
            // Analysis quietly returns false when the Ghostscript command is missing or does not
            // give its version, and the document stays not analysed so a later call retries.
            if (version == null)
                return false;

                // Requests coverage for pages 1 through numPages; the results are keyed per page,
                // and each entry carries its own page number and validity.
                var resultsDictionary = Ghostscript.GetInkCoverage(pdfFilename, 1, numPages, version);

                var xmlFileLocation = Path.Combine(Path.Combine(context.Configurations
                       .Where(c => c.Key == "Document.Directory" && c.PortalId == null)
                       .Select(c => c.Value).FirstOrDefault(), documentId.ToString()), "InkCoverage.xml");

                var path = Path.GetFileName(pdfFilename);
                var colourPages = 0;
                var monochrome = false; ;
                var xDocument = new XDocument();

                // The summary attributes start at "0" and are overwritten after all pages are
                // processed.
                var xDocumentRoot = new XElement("Document", 
                    new XAttribute("Monochrome", "0"), 
                    new XAttribute("Colour", "0"), 
                    new XAttribute("Pages", numPages),
                    new XAttribute("Name", path)
                    );
                
                xDocument.Add(xDocumentRoot);
                
                foreach (var pageKeyValue in resultsDictionary)
                {
                    var pageResult = pageKeyValue.Value;
                    var pagenum = pageResult.Page;
                    var pageC = pageResult.C;
                    var pageM = pageResult.M;
                    var pageY = pageResult.Y;
                    var pageK = pageResult.K;
                    var isValid = pageResult.IsValid;
                    

                    if (isValid)
                    {
                        switch (models)
                        {
                            // default 
                            case "Cyan Magenta Yellow and Black equal is monochrome":
                                // Default model: a page is monochrome when it has no cyan, magenta
                                // or yellow, or when C, M, Y and K all lie within 0.01 of each
                                // other. C=M=Y=K=0.5 gives monochrome, while C=0.5 with M=Y=K=0.3
                                // does not.
                                monochrome = ((pageC == 0 && pageM == 0 && pageY == 0)
                                              || (Math.Abs(pageC - pageM) < threshold && Math.Abs(pageM - pageY) < threshold &&
                                                  Math.Abs(pageY - pageK) < threshold));
                            break;

                            // Cyan is same as Magenta and Magenta is same as Yellow is monochrome
                            case "Cyan Magenta and Yellow equal is monochrome":
                            {
                                // This model ignores black and only requires cyan, magenta and
                                // yellow to match each other.
                                monochrome = ((pageC == 0 && pageM == 0 && pageY == 0)
                                              || (Math.Abs(pageC - pageM) < threshold && Math.Abs(pageM - pageY) < threshold));
                            }
                            break;

                            default:
                            {
                                monochrome = (pageC == 0 && pageM == 0 && pageY == 0);
                            }
                            break;
                        }
                   
                        // Equal but heavy coloured channels still count as colour: with the
                        // default threshold 15, C=M=Y=K=20 passes the equality test but C exceeds
                        // 15, so the page is colour.
                        if (pageC > blackThreshold || pageM > blackThreshold || pageY > blackThreshold)
                        {
                            monochrome = false;          
                        }
                        // colourPages counts the pages judged monochrome, and is stored as such in
                        // the Monochrome attribute and MonoPages.
                        if (monochrome)
                             colourPages += 1;    
                    }
                    
                    //write the result to xml
                    xDocumentRoot.Add(new XElement("Page",
                            new XAttribute("monochrome", monochrome),
                            new XAttribute("valid", isValid),
                            new XAttribute("black", pageK),
                            new XAttribute("yellow", pageY),
                            new XAttribute("magenta", pageM),
                            new XAttribute("cyan", pageC),
                            new XAttribute("number", pagenum),
                            ""
                            ));
                }

                //write summary back again
                xDocumentRoot.Attribute("Monochrome").Value = colourPages.ToString();
                // Invalid pages never add to the monochrome count, so they are included in this
                // colour total; for 10 pages with 6 monochrome, Colour is 4.
                xDocumentRoot.Attribute("Colour").Value = (numPages - colourPages).ToString();

                // The XML is saved before the record is updated, so if the save throws the
                // document stays not analysed and a later call repeats the work.
                xDocument.Save(xmlFileLocation);

                document.ColourAnalysed = true;
                document.MonoPages = colourPages;
                document.ColourPages = (numPages - colourPages);

                context.SaveChanges();

                return true;
        }

        /// <summary>
        /// Projects each document of the library into a flat Objects.Documents inside the query,
        /// ordered by file name, so the list holds no tracked entities; hidden documents are
        /// included.
        /// </summary>
        public static List<Objects.Documents> GetLibraryDocuments(Guid libraryId, SkylineEntities context)
        {
            return context.Documents
                .Where(d => d.LibraryId == libraryId)
                .OrderBy(d => d.FileName)
                .Select(d => new Objects.Documents()
                {
                    DocumentId = d.DocumentId,
                    LibraryId = d.LibraryId,
                    FileName = d.FileName,
                    Description = d.Description,
                    OriginalExtension = d.OriginalExtension,
                    FinalExtension = d.FinalExtension,
                    StatusId = d.StatusId,
                    CreatedDate = d.CreatedDate,
                    UpdateDate = d.UpdateDate,
                    MissingFonts = d.MissingFonts,
                    NumberOfPages = d.NumberOfPages,
                    FileTypeId = d.FileTypeId,
                    LastOrderedDate = d.LastOrderedDate,
                    FileSize = d.FileSize,
                    ErrorMessage = d.ErrorMessage,
                    UploadedBy = d.UploadedBy,
                    ProductXml = d.ProductXml,
                    ProductId = d.ProductId,
                    ThumbnailsCreated = d.ThumbnailsCreated,
                    Previewed = d.Previewed,
                    Hidden = d.Hidden,
                    ColourAnalysed = d.ColourAnalysed,
                    ColourPages = d.ColourPages,
                    MonoPages = d.MonoPages,
                    DeleteOnOrder = d.DeleteOnOrder
                }).ToList();
        }

        /// <summary>
        /// Sets Hidden rather than removing the record, returning false only when no document has
        /// that id.
        /// </summary>
        public static bool HideDocumentInLibrary(Guid documentId, SkylineEntities context)
        {
            Document d = context.Documents.Where(doc => doc.DocumentId == documentId).FirstOrDefault();

            if (d != null)
            {
                d.Hidden = true;
                context.SaveChanges();
                return true;
            }

            return false;
        }

    }
}
