// Stand-in for namespaces of Telerik UI for ASP.NET AJAX that the code imports but whose types it
// never uses (Telerik.Web, Telerik.Web.UI.GridExcelBuilder): declared empty.
namespace Telerik.Web.UI.GridExcelBuilder
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Web
{
    internal static class NamespaceMarker
    {
    }
}
