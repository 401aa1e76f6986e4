namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_PortalDeliveryTemplates
    {
        protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected System.Web.UI.WebControls.GridView GridView1;
    }
}
