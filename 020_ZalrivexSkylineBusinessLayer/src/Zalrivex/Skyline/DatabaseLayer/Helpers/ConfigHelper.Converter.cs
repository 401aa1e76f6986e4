using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class ConfigHelper
    {
        /// <summary>
        /// Gets the portal whose settings the converter uses for a document: the portal of the
        /// membership application of a user whose library holds it (Guid.Empty when none).
        /// </summary>
        public static Guid GetConfigPdfConverter(Guid documentId)
        {
            using (var context = new SkylineEntities())
            {
                string applicationName = (from d in context.Documents
                                          join ul in context.UserLibraries on d.LibraryId equals ul.LibraryId
                                          join u in context.Users on ul.UserId equals u.UserId
                                          where d.DocumentId == documentId
                                          select u.ApplicationName).FirstOrDefault();

                return applicationName == null ? Guid.Empty : PortalHelper.GetPortalGuidFromName(context, applicationName);
            }
        }
    }
}
