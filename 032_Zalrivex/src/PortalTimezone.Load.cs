using System;

/// <summary>
/// The load of the portal time-zone page: the time-zone list is filled and the selected portal's
/// setting shown on the first request (the button and the portal selector do the rest).
/// </summary>
public partial class Admin_PortalTimezone
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            CreateUi();
            LoadSettings();
        }
    }
}
