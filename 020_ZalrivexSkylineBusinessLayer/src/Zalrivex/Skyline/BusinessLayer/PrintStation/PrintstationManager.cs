using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer.PrintStation
{
    /// <summary>
    /// The print stations as the print-station program sees them: a station registers by its
    /// server (machine) name, keeps its preferences and culture, and serves the portals it is
    /// linked to (PrintStationPortal). A staff user serves the portals he is linked to
    /// (PrintStationStaffPortal); what is "assigned" to a station and user is what both links give.
    /// </summary>
    public class PrintstationManager
    {
        /// <summary>
        /// Gets the id of the print station with the server name, or Guid.Empty when none is registered.
        /// </summary>
        public static Guid GetPrintStationId(string servername)
        {
            EntityCollection stations = new EntityCollection(new PrintstationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PrintstationFields.ServerName == servername);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(stations, bucket, 1);
            }

            return stations.Count == 0 ? Guid.Empty : ((PrintstationEntity)stations[0]).PrintstationId;
        }

        /// <summary>
        /// Registers a print station under its server name and gives back its new id.
        /// </summary>
        public static Guid AddPrintStation(string servername)
        {
            PrintstationEntity station = new PrintstationEntity(Guid.NewGuid());
            station.ServerName = servername;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(station);
            }

            return station.PrintstationId;
        }

        /// <summary>
        /// Links the portal to the print station (once).
        /// </summary>
        public static void AddPortalToPrintStation(Guid printStationId, Guid portalId)
        {
            if (GetPortalIds(printStationId).Contains(portalId))
            {
                return;
            }

            PrintStationPortalEntity link = new PrintStationPortalEntity(Guid.NewGuid());
            link.PrintStationId = printStationId;
            link.PortalId = portalId;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(link);
            }
        }

        public static int GetNumberOfPrinStations()
        {
            return GetPrintStations().Count;
        }

        /// <summary>
        /// Gets all registered print stations, by server name.
        /// </summary>
        public static EntityCollection GetPrintStations()
        {
            EntityCollection stations = new EntityCollection(new PrintstationEntityFactory());

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(stations, new RelationPredicateBucket(), 0, new SortExpression(PrintstationFields.ServerName | SortOperator.Ascending));
            }

            return stations;
        }

        /// <summary>
        /// Gets the print stations that serve one of the portals assigned to the station and user.
        /// </summary>
        public static EntityCollection GetAssignedPrintStations(Guid printStationId, Guid userId)
        {
            List<Guid> portals = GetAssignedPortalIds(printStationId, userId);
            EntityCollection stations = new EntityCollection(new PrintstationEntityFactory());

            foreach (PrintstationEntity station in GetPrintStations())
            {
                if (station.PrintstationId == printStationId || GetPortalIds(station.PrintstationId).Any(portals.Contains))
                {
                    stations.Add(station);
                }
            }

            return stations;
        }

        public static string GetPrintStationName(Guid printStationId)
        {
            PrintstationEntity station = GetPrintStation(printStationId);
            return station == null ? string.Empty : station.ServerName;
        }

        public static void StorePreference(string preferences, Guid printStationId)
        {
            PrintstationEntity station = GetPrintStation(printStationId);
            if (station == null)
            {
                return;
            }

            station.Preferences = preferences;
            Save(station);
        }

        public static string GetPreferences(Guid printStationId)
        {
            PrintstationEntity station = GetPrintStation(printStationId);
            return station == null ? null : station.Preferences;
        }

        public static string GetCulture(Guid printStationId)
        {
            PrintstationEntity station = GetPrintStation(printStationId);
            return station == null ? null : station.Culture;
        }

        public static void SaveCulture(Guid printStationId, string culture)
        {
            PrintstationEntity station = GetPrintStation(printStationId);
            if (station == null)
            {
                return;
            }

            station.Culture = culture;
            Save(station);
        }

        /// <summary>
        /// Tells whether the order detail has been printed (has a printed-tracking row).
        /// </summary>
        public static bool CheckPrintedTracking(Guid orderDetailId, SkylineEntities context)
        {
            EntityCollection printed = new EntityCollection(new PrintedTrackingEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PrintedTrackingFields.OrderDetailId == orderDetailId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(printed, bucket, 1);
            }

            return printed.Count > 0;
        }

        /// <summary>
        /// The portals the print station serves, as a portals view (one table, column PortalId).
        /// </summary>
        public static DataSet GetPortals(Guid printStationId)
        {
            return PortalsView(GetPortalIds(printStationId));
        }

        /// <summary>
        /// The portals both the print station and the staff user serve, as a portals view.
        /// </summary>
        public static DataSet GetAssignedPortals(Guid printStationId, Guid userId)
        {
            return PortalsView(GetAssignedPortalIds(printStationId, userId));
        }

        public static DataSet GetAssignedPortalsView(Guid printStationId, Guid userId)
        {
            return GetAssignedPortals(printStationId, userId);
        }

        /// <summary>
        /// All print stations as a table (PrintstationId, ServerName).
        /// </summary>
        public static DataSet GetPrintStationsView()
        {
            return PrintStationsView(GetPrintStations());
        }

        public static DataSet GetAssignedPrintStationsView(Guid printStationId, Guid userId)
        {
            return PrintStationsView(GetAssignedPrintStations(printStationId, userId));
        }

        /// <summary>
        /// The order statuses of the portals the print station serves.
        /// </summary>
        public static DataSet GetStatusView(Guid printStationId)
        {
            return StatusView(GetPortalIds(printStationId));
        }

        public static DataSet GetAssignedPortalsStatusView(Guid printStationId, Guid userId)
        {
            return StatusView(GetAssignedPortalIds(printStationId, userId));
        }

        /// <summary>
        /// The ids of the portals linked to the print station.
        /// </summary>
        public static List<Guid> GetPortalIds(Guid printStationId)
        {
            EntityCollection links = new EntityCollection(new PrintStationPortalEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PrintStationPortalFields.PrintStationId == printStationId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(links, bucket);
            }

            return links.Cast<PrintStationPortalEntity>().Select(l => l.PortalId).Distinct().ToList();
        }

        /// <summary>
        /// The ids of the portals linked both to the print station and to the staff user.
        /// </summary>
        public static List<Guid> GetAssignedPortalIds(Guid printStationId, Guid userId)
        {
            EntityCollection links = new EntityCollection(new PrintStationStaffPortalEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PrintStationStaffPortalFields.UserId == userId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(links, bucket);
            }

            List<Guid> staffPortals = links.Cast<PrintStationStaffPortalEntity>().Select(l => l.PortalId).ToList();
            return GetPortalIds(printStationId).Where(staffPortals.Contains).ToList();
        }

        private static PrintstationEntity GetPrintStation(Guid printStationId)
        {
            PrintstationEntity station = new PrintstationEntity(printStationId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                return adapter.FetchEntity(station) ? station : null;
            }
        }

        private static void Save(PrintstationEntity station)
        {
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(station);
            }
        }

        private static DataSet PortalsView(IEnumerable<Guid> portalIds)
        {
            DataTable table = new DataTable("Portals");
            table.Columns.Add("PortalId", typeof(Guid));
            foreach (Guid portalId in portalIds)
            {
                table.Rows.Add(portalId);
            }

            DataSet view = new DataSet("PortalsView");
            view.Tables.Add(table);
            return view;
        }

        private static DataSet PrintStationsView(EntityCollection stations)
        {
            DataTable table = new DataTable("Printstations");
            table.Columns.Add("PrintstationId", typeof(Guid));
            table.Columns.Add("ServerName", typeof(string));
            foreach (PrintstationEntity station in stations)
            {
                table.Rows.Add(station.PrintstationId, station.ServerName);
            }

            DataSet view = new DataSet("PrintStationsView");
            view.Tables.Add(table);
            return view;
        }

        private static DataSet StatusView(List<Guid> portalIds)
        {
            DataTable table = new DataTable("Statuses");
            table.Columns.Add("OrderDetailStatusId", typeof(Guid));
            table.Columns.Add("PortalId", typeof(Guid));
            table.Columns.Add("StatusName", typeof(string));
            table.Columns.Add("DisplayOrder", typeof(int));

            using (var context = new SkylineEntities())
            {
                var statuses = context.OrderDetailStatus
                    .Where(s => portalIds.Contains(s.PortalId))
                    .OrderBy(s => s.DisplayOrder)
                    .ToList();
                foreach (var status in statuses)
                {
                    table.Rows.Add(status.OrderDetailStatusId, status.PortalId, status.StatusName, status.DisplayOrder);
                }
            }

            DataSet view = new DataSet("StatusView");
            view.Tables.Add(table);
            return view;
        }
    }
}
