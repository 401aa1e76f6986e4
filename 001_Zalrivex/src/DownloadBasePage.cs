/*
 * Page base that sets the manager flag, runs the shared BasePage load, then redirects any
 * non-manager to the default page.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Web.Pages;

public class DownloadBasePage : BasePage
{
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        managerBaseRegistered = true;

        base.Page_Load(sender, e);

        if (!Global.IsManager())
        {
            Response.Redirect("../default.aspx");
        }
    }
}
