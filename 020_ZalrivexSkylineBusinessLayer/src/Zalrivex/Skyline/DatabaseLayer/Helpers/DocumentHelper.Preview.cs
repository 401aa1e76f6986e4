using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class DocumentHelper
    {
        /// <summary>
        /// Marks the document as previewed (its Previewed flag, which DocumentPreviewed reads):
        /// the preview page calls it when it shows the document.
        /// </summary>
        public static void SaveDocumentPreview(SkylineEntities context, Guid documentId)
        {
            Document document = context.Documents.FirstOrDefault(d => d.DocumentId == documentId);
            if (document == null)
            {
                return;
            }

            document.Previewed = true;
            context.SaveChanges();
        }
    }
}
