// Stand-in for Telerik.Web.UI's RadAjaxPanel (Telerik UI for ASP.NET AJAX is not available here).
// A plain Panel; Alert shows the message in a browser alert once the page has loaded (each call
// its own), and Redirect sends the browser to another page.
using System.Web;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadAjaxPanel : Panel
    {
        int alerts;

        public void Alert(string message)
        {
            Page.ClientScript.RegisterStartupScript(typeof(RadAjaxPanel), ClientID + "_alert" + alerts++,
                "alert('" + HttpUtility.JavaScriptStringEncode(message) + "');", true);
        }

        public void Redirect(string url)
        {
            Page.Response.Redirect(url, false);
        }
    }
}
