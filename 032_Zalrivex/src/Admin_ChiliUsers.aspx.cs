using System;

public partial class Admin_ChiliUsers : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
{
#region Properties

    /// <summary>
    /// Gets the Typed ASP.NET profile
    /// </summary>
    protected new ProfileCommon Profile
    {
        get
        {
            return (ProfileCommon)this.Context.Profile;
        }
    }

    /// <summary>
    /// Gets the Typed ASP.NET application instance
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Gets the Typed ASP.NET master page.
    /// </summary>
    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get
        {
            return (Zalrivex.Skyline.Web.Pages.MasterPage)((System.Web.UI.Page)this).Master;
        }
    }
#endregion
    /// <summary>
    /// Raises the Init event.
    /// </summary>
    /// <param name="e">
    /// The event arguments
    /// </param>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        // Hosts and portal admins may both open this page.
        this.AllowHosts = true;
        // This page only sets access rules; everything else comes from the base page and markup.
        this.AllowPortalAdmins = true;
    }

}
