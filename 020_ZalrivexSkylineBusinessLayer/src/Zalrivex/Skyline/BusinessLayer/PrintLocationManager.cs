using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The print locations (PrintLocation rows) of a print station.
    /// </summary>
    public class PrintLocationManager
    {
        /// <summary>
        /// Gets the print station's locations, by name.
        /// </summary>
        public static EntityCollection GetPrintLocations(Guid printStationId)
        {
            EntityCollection locations = new EntityCollection(new PrintLocationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PrintLocationFields.PrintStationId == printStationId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(locations, bucket, 0, new SortExpression(PrintLocationFields.Name | SortOperator.Ascending));
            }

            return locations;
        }

        /// <summary>
        /// Gets a print location, or null when there is none with the id.
        /// </summary>
        public static PrintLocationEntity GetPrintLocation(Guid printLocationId)
        {
            PrintLocationEntity location = new PrintLocationEntity(printLocationId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                return adapter.FetchEntity(location) ? location : null;
            }
        }

        /// <summary>
        /// Stores a new print location; one sent without an id is given a new one.
        /// </summary>
        public static void AddPrintLocation(PrintLocationEntity location)
        {
            if (location.PrintLocationId == Guid.Empty)
            {
                location.PrintLocationId = Guid.NewGuid();
            }

            PrintLocationEntity added = new PrintLocationEntity(location.PrintLocationId);
            added.PrintStationId = location.PrintStationId;
            added.Name = location.Name;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(added);
            }
        }

        /// <summary>
        /// Stores the changed name and station of an existing print location.
        /// </summary>
        public static void UpdatePrintLocation(PrintLocationEntity location)
        {
            PrintLocationEntity stored = GetPrintLocation(location.PrintLocationId);
            if (stored == null)
            {
                return;
            }

            stored.PrintStationId = location.PrintStationId;
            stored.Name = location.Name;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(stored);
            }
        }

        public static void DeletePrintLocation(Guid printLocationId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PrintLocationFields.PrintLocationId == printLocationId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("PrintLocationEntity", bucket);
            }
        }
    }
}
