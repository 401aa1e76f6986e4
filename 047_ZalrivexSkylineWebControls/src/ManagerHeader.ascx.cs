/*
 * Sets the back link's text to the translated Back string each time the control loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Zalrivex.Skyline.Translations;

public partial class WebControls_ManagerHeader : System.Web.UI.UserControl
{
    protected HyperLink BackButton;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.BackButton.Text = Common.Back;
    }
}
