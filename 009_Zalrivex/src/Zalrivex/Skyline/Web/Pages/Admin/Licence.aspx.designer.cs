namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Licence
    {
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected global::System.Web.UI.WebControls.Label portalLicencesNumberLabel;
        protected global::System.Web.UI.WebControls.Label printStationLicencesNumberLabel;
        protected global::System.Web.UI.WebControls.Label SerialNumbersLabel;
    }
}
