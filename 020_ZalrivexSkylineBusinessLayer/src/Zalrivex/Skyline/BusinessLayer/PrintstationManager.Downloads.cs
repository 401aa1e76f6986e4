using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class PrintstationManager
    {
        /// <summary>
        /// All print stations of the site (the downloads page counts them against the licence).
        /// </summary>
        public static EntityCollection GetPrintstations()
        {
            var printstations = new EntityCollection(new PrintstationEntityFactory());
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(printstations, new RelationPredicateBucket());
            }
            return printstations;
        }
    }
}
