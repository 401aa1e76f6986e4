using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The document types users may upload (DocumentType rows: a name and a file extension such as
    /// ".pdf", for one portal; the rows with no portal are the defaults of every portal).
    /// </summary>
    public class DocumentTypeHelper
    {
        /// <summary>
        /// Gets the document types of a portal (null: the default types), by name.
        /// </summary>
        public static List<DocumentType> GetDocumentTypes(Guid? portalId, SkylineEntities context)
        {
            return context.DocumentTypes
                .Where(d => d.PortalId == portalId)
                .OrderBy(d => d.DocumentType1)
                .ToList();
        }

        /// <summary>
        /// Gets the file extensions the portal's own document types allow (empty when it has none).
        /// </summary>
        public static string[] GetAllowedFileExtensions(SkylineEntities context, Guid portalId)
        {
            return Extensions(GetDocumentTypes(portalId, context));
        }

        /// <summary>
        /// Gets the file extensions of the default document types (the ones with no portal).
        /// </summary>
        public static string[] GetDefaultAllowedFileExtensions(SkylineEntities context)
        {
            return Extensions(GetDocumentTypes(null, context));
        }

        /// <summary>
        /// Adds a document type (a null portal makes it one of the defaults).
        /// </summary>
        public static void NewDocumentType(string documentType, Guid documentTypeId, string extension, Guid? portalId, SkylineEntities context)
        {
            context.DocumentTypes.Add(new DocumentType { DocumentTypeId = documentTypeId, DocumentType1 = documentType, Extension = extension, PortalId = portalId });
            context.SaveChanges();
        }

        /// <summary>
        /// Deletes a document type.
        /// </summary>
        public static void DeleteDocumentType(SkylineEntities context, Guid documentTypeId)
        {
            context.DocumentTypes.RemoveRange(context.DocumentTypes.Where(d => d.DocumentTypeId == documentTypeId).ToList());
            context.SaveChanges();
        }

        private static string[] Extensions(List<DocumentType> documentTypes)
        {
            return documentTypes
                .Where(d => !string.IsNullOrEmpty(d.Extension))
                .Select(d => d.Extension)
                .Distinct()
                .ToArray();
        }
    }
}
