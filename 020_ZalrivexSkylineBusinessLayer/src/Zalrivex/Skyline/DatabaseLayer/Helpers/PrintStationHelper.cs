using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The print station rows (Printstation) as the print station admin page edits them.
    /// </summary>
    public class PrintStationHelper
    {
        /// <summary>
        /// Renames the print station registered under the machine name; false when no print
        /// station has that name.
        /// </summary>
        public static bool SetPrintStationName(string machineName, string newName)
        {
            EntityCollection stations = new EntityCollection(new PrintstationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PrintstationFields.ServerName == machineName);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(stations, bucket, 1);
                if (stations.Count == 0)
                {
                    return false;
                }

                PrintstationEntity station = (PrintstationEntity)stations[0];
                station.ServerName = newName;
                return adapter.SaveEntity(station);
            }
        }
    }
}
