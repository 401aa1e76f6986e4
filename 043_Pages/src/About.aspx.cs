/*
 * Shows the application version on the About page when it first loads, and hooks the page to the
 * master page's language-change event.
 */
using System;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Controls;

public class About : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected Label versionLabel;

    protected ProfileCommon Profile
    {
        get { return (ProfileCommon)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    public new MasterPage Master
    {
        get { return (MasterPage)base.Master; }
    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Subscribed before the postback check, because event handlers do not persist between
        // requests and must be re-attached on every request.
        Master.LanguageHasChanged += MasterPage_LanguageChanged;

        if (Page.IsPostBack)
        {
            return;
        }

        versionLabel.Text = ApplicationVersion;
    }
}
