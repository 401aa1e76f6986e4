using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The languages a portal has translations in (Language rows: a culture name such as "en-GB"
    /// or "fr", per portal; the global ones have no portal).
    /// </summary>
    public class LanguageManager
    {
        /// <summary>
        /// Gets the portal's languages as LanguageEntity items.
        /// </summary>
        public static EntityCollection GetAllPortalLanguages(Guid portalId)
        {
            EntityCollection languages = new EntityCollection(new LanguageEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(LanguageFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(languages, bucket);
            }

            return languages;
        }

        /// <summary>
        /// Adds a language to the portal and returns its id.
        /// </summary>
        public static int AddLanguage(Guid portalId, string language)
        {
            LanguageEntity entity = new LanguageEntity();
            entity.PortalId = portalId;
            entity.Language = language;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(entity, true);
            }

            return entity.LanguageId;
        }

        /// <summary>
        /// Gets the id of the portal's language with this culture name, or 0 when the portal does
        /// not have it.
        /// </summary>
        internal static int GetLanguageId(Guid portalId, string language)
        {
            foreach (LanguageEntity entity in GetAllPortalLanguages(portalId))
            {
                if (string.Equals(entity.Language, language, StringComparison.OrdinalIgnoreCase))
                    return entity.LanguageId;
            }

            return 0;
        }

        /// <summary>
        /// Gets the portal's language with this culture name (e.g. "en-GB"), or null when the
        /// portal does not have it.
        /// </summary>
        public static LanguageEntity GetPortalLanguage(Guid portalId, string language)
        {
            foreach (LanguageEntity entity in GetAllPortalLanguages(portalId))
            {
                if (string.Equals(entity.Language, language, StringComparison.OrdinalIgnoreCase))
                    return entity;
            }

            return null;
        }

        /// <summary>
        /// Deletes the portal's languages.
        /// </summary>
        public static void DeletePortalLanguages(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(LanguageFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("LanguageEntity", bucket);
            }
        }
    }
}
