// Stand-in for AjaxControlToolkit's ToolkitScriptManager (the AJAX Control Toolkit library is not
// available here). BasePage adds one to the master page's script placeholder; it works as the
// framework's ScriptManager, whose members (ID, EnablePageMethods) the code uses.
namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : System.Web.UI.ScriptManager
    {
    }
}
