using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the delivery templates page: the grid shows the selected portal's templates on
    /// the first request (the portal selector, the row combos and the delete button rebind it).
    /// </summary>
    public partial class Admin_DeliveryTemplates
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            if (!IsPostBack)
            {
                BindGrid();
            }
        }
    }
}
