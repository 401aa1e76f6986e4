using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the order statuses page: its labels, grid headers and create button are
    /// translated on every request.
    /// </summary>
    public partial class Admin_OrderStatuses
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            Translate();
        }
    }
}
