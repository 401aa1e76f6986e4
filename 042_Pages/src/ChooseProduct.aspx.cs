/*
 * Runs only the shared BasePage load and subscribes MasterPage_LanguageChanged to the master
 * page's LanguageHasChanged event on each request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Web.Pages;

using ConfigHelper = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper;

public partial class ChooseProduct : BasePage
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        Master.LanguageHasChanged += this.MasterPage_LanguageChanged;
    }
}
