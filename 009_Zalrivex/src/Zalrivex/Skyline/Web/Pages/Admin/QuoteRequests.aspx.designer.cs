namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_QuoteRequests
    {
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
