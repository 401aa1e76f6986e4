namespace Zalrivex.Skyline.Web.Controls
{
    public partial class WebControls_AdminHeader
    {
        protected global::System.Web.UI.WebControls.HyperLink patchVersionLabel;

        protected global::System.Web.UI.WebControls.Label LoggedInAsLabel;

        protected global::System.Web.UI.WebControls.Label hostAdminLabel;

        protected global::System.Web.UI.WebControls.Label And;

        protected global::System.Web.UI.WebControls.Label PortalAdminLabel;

        protected global::System.Web.UI.WebControls.Label LastUpgradeDate;
    }
}
