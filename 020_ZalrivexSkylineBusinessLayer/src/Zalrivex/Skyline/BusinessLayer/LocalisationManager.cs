using System;
using System.Collections;
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The translated texts of the site (Localisation rows): one value per portal, language,
    /// namespace (the page or control class name) and key (the control id), with a type (HTML, CSS,
    /// email, ...). Rows without a portal are the global texts.
    /// </summary>
    public partial class LocalisationManager
    {
        /// <summary>
        /// Gets the portal's own texts as LocalisationEntity items.
        /// </summary>
        public static EntityCollection GetAllPortalLocalisedValues(Guid portalId)
        {
            EntityCollection localisations = new EntityCollection(new LocalisationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(LocalisationFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(localisations, bucket);
            }

            return localisations;
        }

        /// <summary>
        /// Adds a text for the portal in the language with the given id.
        /// </summary>
        public static void CreateLocalisedValue(Guid portalId, int languageId, string nameSpace, string key, string value, string type)
        {
            LocalisationEntity localisation = new LocalisationEntity();
            localisation.PortalId = portalId;
            localisation.LanguageId = languageId;
            localisation.Namespace = nameSpace;
            localisation.Key = key;
            localisation.Value = value;
            localisation.Type = type;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(localisation);
            }
        }

        /// <summary>
        /// Stores the portal's text for a namespace and key in a language (a culture name), adding
        /// the language to the portal when it does not have it yet, and replacing an earlier text.
        /// </summary>
        public static void SavePortalTranslation(Guid portalId, string nameSpace, string key, string value, string type, string language)
        {
            int languageId = LanguageManager.GetLanguageId(portalId, language);
            if (languageId == 0)
                languageId = LanguageManager.AddLanguage(portalId, language);

            EntityCollection localisations = new EntityCollection(new LocalisationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(LocalisationFields.PortalId == portalId);
            bucket.PredicateExpression.Add(LocalisationFields.LanguageId == languageId);
            bucket.PredicateExpression.Add(LocalisationFields.Namespace == nameSpace);
            bucket.PredicateExpression.Add(LocalisationFields.Key == key);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(localisations, bucket);

                if (localisations.Count == 0)
                {
                    CreateLocalisedValue(portalId, languageId, nameSpace, key, value, type);
                    return;
                }

                LocalisationEntity localisation = (LocalisationEntity)localisations[0];
                localisation.Value = value;
                localisation.Type = type;
                adapter.SaveEntity(localisation);
            }
        }

        /// <summary>
        /// Gets the texts of a namespace, by key, in the best language available: the portal's own
        /// text in the sub culture ("en-GB"), then in the culture ("en"), then the global text in
        /// the sub culture, then in the culture.
        /// </summary>
        internal static Dictionary<string, string> GetLocalisedValues(Guid portalId, string nameSpace, string culture, string subCulture)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            // the languages that can answer, best first
            EntityCollection languages = new EntityCollection(new LanguageEntityFactory());
            IRelationPredicateBucket languageBucket = new RelationPredicateBucket();
            IPredicateExpression portals = new PredicateExpression(LanguageFields.PortalId == portalId);
            portals.AddWithOr(LanguageFields.PortalId == DBNull.Value);
            IPredicateExpression cultures = new PredicateExpression(LanguageFields.Language == (subCulture ?? string.Empty));
            cultures.AddWithOr(LanguageFields.Language == (culture ?? string.Empty));
            languageBucket.PredicateExpression.Add(portals);
            languageBucket.PredicateExpression.Add(cultures);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(languages, languageBucket);
                if (languages.Count == 0)
                    return result;

                var rank = new Dictionary<int, int>();
                var languageIds = new ArrayList();
                foreach (LanguageEntity language in languages)
                {
                    int score = (language.PortalId.HasValue ? 0 : 2) + (string.Equals(language.Language, subCulture, StringComparison.OrdinalIgnoreCase) ? 0 : 1);
                    rank[language.LanguageId] = score;
                    languageIds.Add(language.LanguageId);
                }

                EntityCollection localisations = new EntityCollection(new LocalisationEntityFactory());
                IRelationPredicateBucket bucket = new RelationPredicateBucket();
                bucket.PredicateExpression.Add(LocalisationFields.Namespace == nameSpace);
                bucket.PredicateExpression.Add(new FieldCompareRangePredicate(LocalisationFields.LanguageId, null, languageIds));
                adapter.FetchEntityCollection(localisations, bucket);

                var best = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                foreach (LocalisationEntity localisation in localisations)
                {
                    if (localisation.Key == null || !localisation.LanguageId.HasValue || !rank.ContainsKey(localisation.LanguageId.Value))
                        continue;

                    // a portal's text only answers for that portal
                    if (localisation.PortalId.HasValue && localisation.PortalId.Value != portalId)
                        continue;

                    int score = rank[localisation.LanguageId.Value];
                    int current;
                    if (!best.TryGetValue(localisation.Key, out current) || score < current)
                    {
                        best[localisation.Key] = score;
                        result[localisation.Key] = localisation.Value;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the portal's texts.
        /// </summary>
        public static void DeletePortalLocalisations(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(LocalisationFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("LocalisationEntity", bucket);
            }
        }
    }
}
