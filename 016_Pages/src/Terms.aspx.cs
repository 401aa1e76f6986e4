/*
 * Shows the terms page. On each load it runs the base page loading and subscribes to the master
 * page's language-change event. Its back button returns the user to the login page.
 */
using System;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.Web;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using Zalrivex.Skyline.EntityLayer.Constants;
using Zalrivex.Syline.Translations;
using Zalrivex.Skyline.Web.Library.CcValidator;
using Zalrivex.Skyline.Web.Library;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.BusinessLayer.Tools;

public partial class Terms : BasePage
{
    protected ProfileCommon Profile
    {
        get { return (ProfileCommon)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    public Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The subscription is made on every load, postbacks included, because each request creates
        // new page and master instances.
        Master.LanguageHasChanged += MasterPage_LanguageChanged;
    }

    protected void UxButtonBack_Click(object sender, EventArgs e)
    {
        // Response.Redirect with one argument ends the current response after the redirect is
        // issued.
        Response.Redirect("~/Login.aspx");
    }
}
