/*
 * Saves, edits, lists and removes report query definitions, each holding query text, a name, a
 * description and an optional portal id; a null portal id marks a query as global. Most operations
 * open a short-lived data adapter per call. Updates and single deletes first fetch the row by its
 * id inside that same adapter, so the change is applied to the loaded entity. Portal queries are
 * read through an entity context the caller supplies. The printed tracking report runs a
 * caller-built filter after adding joins to order details and orders.
 */
using System;
using System.Collections.Generic;

using Zalrivex.Skyline.Library.Enums;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.HelperClasses;

using SD.LLBLGen.Pro.ORMSupportClasses;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer
{
    public class ReportQueryManager
    {
        public static void SaveReportQuery(string query, string queryName, string queryDescription, Guid? portalId )
        {
            ReportQueryEntity reportQuery = new ReportQueryEntity();
            reportQuery.Query = query;
            reportQuery.QueryName = queryName;
            reportQuery.QueryDescription = queryDescription;
            // A null portalId saves a global query, the kind GetGlobalQueries returns.
            reportQuery.PortalId = portalId;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(reportQuery);
            }
        }

        public static void UpdateReportQuery(Guid reportQueryId, string query, string queryName, string queryDescription, Guid? portalId)
        {
            ReportQueryEntity reportQuery = new ReportQueryEntity(reportQueryId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // Fetching loads the stored row into the entity before the new values are set, so
                // the save that follows works on that existing record.
                adapter.FetchEntity(reportQuery);

                reportQuery.Query = query;
                reportQuery.QueryName = queryName;
                reportQuery.QueryDescription = queryDescription;
                reportQuery.PortalId = portalId;

                adapter.SaveEntity(reportQuery);
            }
        }

        public static EntityCollection GetAllQueries()
        {
            EntityCollection reportQueries = new EntityCollection(new FactoryClasses.ReportQueryEntityFactory());

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // A null filter fetches every report query, global and portal alike.
                adapter.FetchEntityCollection(reportQueries, null);
            }

            return reportQueries;
        }

        public static List<ReportQuery> GetPortalQueries(Guid portalId, SkylineEntities context)
        {
            // Only the given portal's queries whose text begins with "SELECT" are returned; global
            // queries have no portal id, so they never match.
            List<ReportQuery> reportQueries = context.ReportQueries.Where(rq => rq.PortalID == portalId && rq.Query.StartsWith("SELECT")).ToList();

            return reportQueries;
        }

        public static EntityCollection GetGlobalQueries()
        {
            EntityCollection entities = new EntityCollection(new FactoryClasses.ReportQueryEntityFactory());
            IRelationPredicateBucket queryGlobalRelation = new RelationPredicateBucket();
            // Comparing against DBNull selects rows whose PortalId is null, which are the queries
            // saved without a portal.
            queryGlobalRelation.PredicateExpression.Add(ReportQueryFields.PortalId == System.DBNull.Value);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(entities, queryGlobalRelation);
            }

            return entities;
        }

        public static ReportQueryEntity GetReportQueryEntity(Guid reportQueryId)
        {
            ReportQueryEntity reportQuery = new ReportQueryEntity(reportQueryId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(reportQuery);
            }

            return reportQuery;
        }

        public static void DeleteReportQuery(Guid reportQueryId)
        {
            ReportQueryEntity reportQuery = new ReportQueryEntity(reportQueryId);

            using(DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(reportQuery);
                adapter.DeleteEntity(reportQuery);
            }
        }

        public static void DeletePortalReportQuery(Guid portalId)
        {
            IRelationPredicateBucket portalBucket = new RelationPredicateBucket();
            portalBucket.PredicateExpression.Add(ReportQueryFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // Removes all of the portal's queries in one direct delete, without loading them
                // first. Global queries are left in place because their PortalId is null.
                adapter.DeleteEntitiesDirectly(EntityType.ReportQueryEntity.ToString(), portalBucket);
            }
        }

        /// <summary>
        /// Gets a printed tracking report based on the specified query.
        /// </summary>
        public static EntityCollection GetReport(IRelationPredicateBucket bucket, SortExpression sorter)
        {
            // The joins are added to the caller's own bucket, which this call changes. They let
            // the caller's predicates and sorter use order detail and order fields, while only
            // printed tracking entities come back.
            bucket.Relations.Add(PrintedTrackingEntity.Relations.OrderDetailEntityUsingOrderDetailId);
            bucket.Relations.Add(OrderDetailEntity.Relations.OrderEntityUsingOrderId);

            EntityCollection entities = new EntityCollection(new FactoryClasses.PrintedTrackingEntityFactory());

            // The prefetch path has no subpaths, so no related entities are loaded with the
            // results.
            PrefetchPath2 paths = new PrefetchPath2((int)EntityType.PrintedTrackingEntity);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(entities, bucket, 0, sorter, paths);
            }

            return entities;
        }
    }
}
