using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the portal delivery templates page: the grid shows the templates the selected
    /// portal can choose from, its current one checked, on the first request.
    /// </summary>
    public partial class Admin_PortalDeliveryTemplates
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            if (!IsPostBack)
            {
                BindTemplates();
            }
        }
    }
}
