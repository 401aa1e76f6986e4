/*
 * Shows the host name of the current request and offers a reload button that redirects to the
 * site's Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class NoPortal : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the host part of the URL is shown, without scheme, port or path.
        lbl_url.Text = HttpContext.Current.Request.Url.Host;
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
       
    }
    protected void UxButtonRelaod_Click(object sender, EventArgs e)
    {
        Response.Redirect("~\\Default.aspx");
    }
}
