/*
 * Runs the shared BasePage load and hooks the master page's language-change event on each request;
 * the first, non-postback request also writes ApplicationVersion into versionLabel.
 */
using System;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Web.Pages;

using ConfigHelper = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper;

public partial class About : BasePage
{
	protected override void Page_Load(object sender, EventArgs e)
	{
        base.Page_Load(sender, e);
        Master.LanguageHasChanged += this.MasterPage_LanguageChanged;

        if (!Page.IsPostBack)
		{
            this.versionLabel.Text = BasePage.ApplicationVersion;
        }	
	}
}
