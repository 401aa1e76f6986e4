using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class DocumentHelper
    {
        /// <summary>
        /// The folder that holds one sub-folder per document (named by its id): the host's
        /// Document.Directory setting, or null when it is not set. The maintenance page scans it.
        /// </summary>
        public static string GetDocumentFolder(SkylineEntities context)
        {
            string folder = context.Configurations.Where(c => c.Key == "Document.Directory" && c.PortalId == null).Select(c => c.Value).FirstOrDefault();
            return string.IsNullOrEmpty(folder) ? null : folder;
        }

        /// <summary>
        /// Deletes the document's row: an empty string when it is gone, else the reason (the
        /// maintenance page removes the document's folder only on an empty answer).
        /// </summary>
        public static string DeleteDocument(SkylineEntities context, Guid documentId)
        {
            try
            {
                Document document = context.Documents.FirstOrDefault(d => d.DocumentId == documentId);
                if (document == null)
                {
                    return "Document " + documentId + " not found";
                }

                context.Documents.Remove(document);
                context.SaveChanges();
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
