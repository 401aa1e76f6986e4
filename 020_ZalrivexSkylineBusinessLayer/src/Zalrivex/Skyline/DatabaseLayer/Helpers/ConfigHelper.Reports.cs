using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The named field sets of the order report builder (Manager/Reports/OrderReports.aspx): a
    /// ReportQuery row of the portal whose Query holds the chosen fields joined by "|". The report
    /// designer's queries, which begin with "SELECT", are not field sets.
    /// </summary>
    public partial class ConfigHelper
    {
        public static List<ReportQuery> LoadReports(Guid portalId, SkylineEntities context)
        {
            return FieldSets(portalId, context).OrderBy(r => r.QueryName).ToList();
        }

        /// <summary>Stores the field set under its name, replacing the portal's set of that name.</summary>
        public static void SaveReport(string name, string description, string fields, Guid portalId, SkylineEntities context)
        {
            ReportQuery report = FieldSets(portalId, context).FirstOrDefault(r => r.QueryName == name);
            if (report == null)
            {
                report = new ReportQuery { ReportQueryId = Guid.NewGuid(), PortalID = portalId, QueryName = name };
                context.ReportQueries.Add(report);
            }
            report.QueryDescription = description;
            report.Query = fields;
            context.SaveChanges();
        }

        public static string GetReportDesc(Guid portalId, string name, SkylineEntities context)
        {
            return FieldSets(portalId, context).Where(r => r.QueryName == name).Select(r => r.QueryDescription).FirstOrDefault();
        }

        public static string GetReportQuery(string name, Guid portalId, SkylineEntities context)
        {
            return FieldSets(portalId, context).Where(r => r.QueryName == name).Select(r => r.Query).FirstOrDefault();
        }

        public static void DeleteReport(string name, Guid portalId, SkylineEntities context)
        {
            var reports = FieldSets(portalId, context).Where(r => r.QueryName == name).ToList();
            if (reports.Count == 0)
                return;
            context.ReportQueries.RemoveRange(reports);
            context.SaveChanges();
        }

        private static IEnumerable<ReportQuery> FieldSets(Guid portalId, SkylineEntities context)
        {
            return context.ReportQueries.Where(r => r.PortalID == portalId).ToList()
                .Where(r => r.Query == null || !r.Query.StartsWith("SELECT"));
        }
    }
}
