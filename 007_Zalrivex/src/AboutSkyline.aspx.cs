/*
 * Shows the application version on first load and subscribes to the master page's language-change
 * event on every request.
 */
using System;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library.Pharos;
using Zalrivex.Skyline.Web.Pages;

public partial class About : BasePage
{
	protected override void Page_Load(object sender, EventArgs e)
	{
		base.Page_Load(sender, e);
		Master.LanguageHasChanged += MasterPage_LanguageChanged;

		if (!Page.IsPostBack)
		{
			versionLabel.Text = BasePage.ApplicationVersion;
		}
	}
}
