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
        /// Gets the texts of a namespace as Localisation rows, one per key, in the best language
        /// available (as GetLocalisedValues chooses it). With portalTextsOnly only the portal's own
        /// texts are given; with no portal only the global ones.
        /// </summary>
        public static EntityCollection GetLocalisedStrings(Guid? portalId, string nameSpace, string culture, string subCulture, bool portalTextsOnly)
        {
            Guid portal = portalId ?? Guid.Empty;
            Dictionary<string, string> best = GetLocalisedValues(portal, nameSpace, culture, subCulture);

            EntityCollection localisations = new EntityCollection(new LocalisationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(LocalisationFields.Namespace == nameSpace);
            IPredicateExpression owners = new PredicateExpression(LocalisationFields.PortalId == portal);
            if (!portalTextsOnly)
            {
                owners.AddWithOr(LocalisationFields.PortalId == DBNull.Value);
            }
            bucket.PredicateExpression.Add(owners);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(localisations, bucket);
            }

            // one row a key: the one holding the text the best language gave
            EntityCollection result = new EntityCollection(new LocalisationEntityFactory());
            HashSet<string> done = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (LocalisationEntity localisation in localisations.Cast<LocalisationEntity>().OrderBy(l => l.PortalId.HasValue ? 0 : 1))
            {
                string value;
                if (localisation.Key != null && best.TryGetValue(localisation.Key, out value) && value == localisation.Value && done.Add(localisation.Key))
                {
                    result.Add(localisation);
                }
            }

            return result;
        }
    }
}
