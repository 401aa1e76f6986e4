using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the portal themes page: the first request lists the themes with the selected
    /// portal's theme chosen.
    /// </summary>
    public partial class Admin_PortalThemes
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
