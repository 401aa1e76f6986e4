/*
 * Page whose load runs the base setup and hooks the master page's language-change event. On the
 * first request only, it calls the local UI-building and translation methods, whose bodies are
 * empty.
 */
using System;
using System.Web.UI.HtmlControls;
using App_Code;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using Telerik.Web.UI.GridExcelBuilder;

public partial class DocumentOptions : BasePage
{
    override protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        Master.LanguageHasChanged += MasterPage_LanguageChanged;

        if (!Page.IsPostBack)
        {
            CreateUi();
            Translate();
        }
    }

    private void Translate()
    {
    }

    private void CreateUi()
    {
    }
}
