/*
 * Page code-behind: every request runs the base load and subscribes to the master page's
 * language-change event; the interface is built and then translated only on the first,
 * non-postback request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Pages;

public partial class CustomerForms : BasePage
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);
        if (!IsPostBack)
        {
            CreateUi();
            Translate();
        }
    }
}
