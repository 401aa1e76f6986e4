// Stand-in for Telerik.Reporting (Telerik's reporting library), not available here. The site only
// casts the report object it builds by reflection from ~/bin/Zalrivex.Skyline.Reporting.dll to
// IReportDocument (Reports.ReportDocuments.GetReportDocumentUsingReflection); nothing else is called.
namespace Telerik.Reporting
{
    public interface IReportDocument
    {
    }
}
