// Stand-in for Telerik.Web.UI's RadWindow and RadWindowManager (Telerik UI for ASP.NET AJAX is not
// available here): plain Panels; the manager holds the windows.
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadWindow : Panel
    {
    }

    public class RadWindowManager : Panel
    {
        /// <summary>
        /// Name of the client function run when a window closes.
        /// </summary>
        public string OnClientClose
        {
            get { return (string)ViewState["OnClientClose"]; }
            set { ViewState["OnClientClose"] = value; }
        }
    }
}
