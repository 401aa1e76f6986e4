using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the portal delivery types page: the grid shows the types the selected portal
    /// can choose from, its current one checked, on the first request.
    /// </summary>
    public partial class Admin_PortalDeliveryTypes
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
