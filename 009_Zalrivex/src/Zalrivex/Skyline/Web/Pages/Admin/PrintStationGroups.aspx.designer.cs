namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_PrintStationGroups : System.Web.SessionState.IRequiresSessionState
    {
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected global::System.Web.UI.WebControls.Label PrintStationCurrentOptionLabel;
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
    }
}
