using System;
using System.Web;
using System.Web.UI;

public partial class ItemConfirmation : Zalrivex.Skyline.Web.Pages.BasePage
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack && !string.IsNullOrEmpty(Request.QueryString["OrderNum"]))
        {
            // Show the order number passed on the query string
            OrderNumberLabel.Text = HttpUtility.HtmlEncode(Request.QueryString["OrderNum"]);
        }
    }
}
