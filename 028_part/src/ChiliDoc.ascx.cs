/*
 * Lets a hosting page set the document title and image URL and hide the selection block. On each
 * load it fills the select label with the site's translated Select text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class WebControls_Chili_ChiliDoc : System.Web.UI.UserControl
{

    public void DocTitle( string title)
    {
        UxTitle.Text = title;
    }

    public void HideSelect()
    {
        DivSelect.Visible = false;
    }

    public void DocImage(string url)
    {
        UxChiliDocImage.Src = url;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        UxSelect.Text = Zalrivex.Skyline.Translations.Website.Select;
    }
}
