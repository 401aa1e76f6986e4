using System;
using System.Collections.Generic;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class LocalisationManager
    {
        /// <summary>
        /// Gets the text of one key of a namespace in the best language available (as
        /// GetLocalisedValues chooses it), or <paramref name="defaultValue"/> when there is none.
        /// </summary>
        public static string GetLocalisedValue(Guid portalId, string culture, string subCulture, string nameSpace, string key, string defaultValue = "")
        {
            string value;
            return GetLocalisedValues(portalId, nameSpace, culture, subCulture).TryGetValue(key, out value) && value != null ? value : defaultValue;
        }

        /// <summary>
        /// Gets the keys of a namespace that the portal can translate, one Localisation row a key
        /// (the portal's own row where it has one, else the global one), in key order; the
        /// translation page lists them.
        /// </summary>
        public static EntityCollection GetLocalisedStrings(Guid portalId, string nameSpace)
        {
            EntityCollection localisations = new EntityCollection(new LocalisationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(LocalisationFields.Namespace == nameSpace);
            IPredicateExpression owners = new PredicateExpression(LocalisationFields.PortalId == portalId);
            owners.AddWithOr(LocalisationFields.PortalId == DBNull.Value);
            bucket.PredicateExpression.Add(owners);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(localisations, bucket);
            }

            EntityCollection result = new EntityCollection(new LocalisationEntityFactory());
            HashSet<string> done = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (LocalisationEntity localisation in localisations.Cast<LocalisationEntity>().OrderBy(l => l.Key).ThenBy(l => l.PortalId.HasValue ? 0 : 1))
            {
                if (localisation.Key != null && done.Add(localisation.Key))
                {
                    result.Add(localisation);
                }
            }

            return result;
        }
    }
}
