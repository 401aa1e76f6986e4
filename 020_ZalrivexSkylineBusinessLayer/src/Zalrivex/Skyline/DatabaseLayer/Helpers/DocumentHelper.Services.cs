using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class DocumentHelper
    {
        /// <summary>
        /// The converter's jobs: the documents not yet converted (neither complete nor in error),
        /// oldest first.
        /// </summary>
        public static List<ConverterFields> GetConverterStatus(SkylineEntities context)
        {
            return context.Documents
                .Where(d => d.StatusId != "complete" && d.StatusId != "error")
                .OrderBy(d => d.CreatedDate)
                .ToList()
                .Select(d => new ConverterFields { DocumentId = d.DocumentId, FileName = d.FileName, OriginalExtension = d.OriginalExtension, StatusId = d.StatusId, CreatedDate = d.CreatedDate })
                .ToList();
        }

        /// <summary>
        /// Adds the file at path to the user's default library as a document queued for
        /// conversion, moving it into the destination folder under the new document's id (as
        /// the converter picks up uploads); gives back the document id.
        /// </summary>
        public static Guid AddDocumentReturnGuid(Guid userId, Guid portalId, string path, string destination, SkylineEntities context)
        {
            Guid libraryId = UserHelper.GetUserDefaultLibrary(userId, context);
            Guid documentId = DocumentManager.AddNewDocument(userId, Path.GetFileName(path), libraryId, portalId, context);

            Directory.CreateDirectory(destination);
            File.Move(path, Path.Combine(destination, documentId + Path.GetExtension(path)));
            return documentId;
        }
    }
}
