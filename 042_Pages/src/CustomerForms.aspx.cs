/*
 * Runs the shared BasePage load and subscribes to the master page's language-change event on every
 * request, then calls CreateUi before Translate on the first, non-postback request only.
 */
using System;

using Zalrivex.Skyline.Web.Pages;

using ConfigHelper = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper;



public partial class CustomerForms : BasePage
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        Master.LanguageHasChanged += this.MasterPage_LanguageChanged;

        if (!Page.IsPostBack)
        {
            this.CreateUi();
            this.Translate();
        }
    }

    private void CreateUi()
    {
    }

    private void Translate()
    {
    }
}
