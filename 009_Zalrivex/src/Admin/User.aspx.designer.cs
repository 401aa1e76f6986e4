namespace Admin
{
    public partial class User
    {
        protected global::Telerik.Web.UI.RadAjaxPanel pnl;
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected global::Telerik.Web.UI.RadButton UxButtonAddUser;
        protected global::Telerik.Web.UI.RadComboBox UxLoad;
        protected global::Telerik.Web.UI.RadButton UxButtonLoad;
        protected global::Telerik.Web.UI.RadButton UxDeleteSelected;
        protected global::Telerik.Web.UI.RadButton UxButtonExport;
        protected global::System.Web.UI.WebControls.Label notDeleteCurrentUserLabel;
        protected global::System.Web.UI.WebControls.Label CannotDeleteHostAdminErrorLabel;
        protected global::Telerik.Web.UI.RadGrid userGrid;
        protected global::System.Web.UI.WebControls.Label UxLabelError;
    }
}
