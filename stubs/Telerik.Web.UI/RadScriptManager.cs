// Stand-in for Telerik.Web.UI's RadScriptManager (Telerik UI for ASP.NET AJAX is not available
// here). BasePage adds one to the master page's script placeholder; it works as the framework's
// ScriptManager, whose members (ID, EnablePageMethods, Scripts) the code uses.
namespace Telerik.Web.UI
{
    public class RadScriptManager : System.Web.UI.ScriptManager
    {
    }
}
