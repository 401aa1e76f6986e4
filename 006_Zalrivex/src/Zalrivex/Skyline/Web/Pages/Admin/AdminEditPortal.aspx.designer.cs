namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_EditPortal
    {
        protected System.Web.UI.WebControls.HiddenField hidPortalID;
        protected Telerik.Web.UI.RadGrid grdWebsites;
        protected System.Web.UI.WebControls.Label CannotDeleteWebsiteLabel;
        protected Telerik.Web.UI.RadTextBox txtNewWebite;
        protected System.Web.UI.WebControls.Label WebsiteInUserError;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
    }
}
