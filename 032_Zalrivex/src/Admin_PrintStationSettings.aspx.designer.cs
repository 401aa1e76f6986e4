/// <summary>The controls of the print station settings page (Admin/PrintStationSettings.aspx).</summary>
public partial class Admin_PrintStationSettings
{
    protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
    protected global::System.Web.UI.WebControls.HiddenField hidPortalId;
}
