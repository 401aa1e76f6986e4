using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The captions a portal gives its document options: the name of each custom document option
    /// and the title shown over each option type. They are configuration rows of the portal
    /// (a null portal is the default for all portals), keyed by the option type.
    /// </summary>
    public partial class DocumentHelper
    {
        public static string GetCustomDocumentOptionName(Guid? portalId, string customDocumentOptionType, SkylineEntities context)
        {
            return Get(context, portalId, "CustomDocumentOptionName." + customDocumentOptionType);
        }

        public static void SetCustomDocumentOptionName(string caption, Guid? portalId, string customDocumentOptionType, SkylineEntities context)
        {
            Set(context, portalId, "CustomDocumentOptionName." + customDocumentOptionType, caption);
        }

        public static string GetDocumentOptionTitle(Guid? portalId, string elementType, SkylineEntities context)
        {
            return Get(context, portalId, "DocumentOptionTitle." + elementType);
        }

        public static void SetDocumentOptionTitle(string caption, Guid? portalId, string elementType, SkylineEntities context)
        {
            Set(context, portalId, "DocumentOptionTitle." + elementType, caption);
        }

        /// <summary>
        /// Whether the document has been previewed (its Previewed flag is set).
        /// </summary>
        public static bool DocumentPreviewed(SkylineEntities context, Guid documentId)
        {
            return context.Documents.Where(d => d.DocumentId == documentId).Select(d => d.Previewed).FirstOrDefault() == true;
        }

        private static string Get(SkylineEntities context, Guid? portalId, string key)
        {
            return context.Configurations.Where(c => c.PortalId == portalId && c.Key == key).Select(c => c.Value).FirstOrDefault();
        }

        private static void Set(SkylineEntities context, Guid? portalId, string key, string value)
        {
            Configuration row = context.Configurations.Where(c => c.PortalId == portalId && c.Key == key).FirstOrDefault();
            if (row == null)
            {
                row = new Configuration { ConfigurationId = Guid.NewGuid(), PortalId = portalId, Key = key };
                context.Configurations.Add(row);
            }

            row.Value = value;
            context.SaveChanges();
        }
    }
}
