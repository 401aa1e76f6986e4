using System;

/// <summary>
/// The first request of the smart calendar: the settings of the portal
/// the selector starts on (as choosing a portal there loads them).
/// </summary>
public partial class Admin_SmartCalendar
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (IsPostBack)
            return;
        Translate();
        hidPortalId.Value = SelectedPortalId.ToString();
        LoadSettings();
    }
}
