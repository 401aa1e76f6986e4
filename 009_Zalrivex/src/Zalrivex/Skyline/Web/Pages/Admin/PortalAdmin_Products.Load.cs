using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the portal products page: the texts are translated, and the first request
    /// shows the selected portal's products and the products it can still take.
    /// </summary>
    public partial class PortalAdmin_Products
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            Translate();

            if (!IsPostBack)
            {
                PortalSelector_OnSelectionChanged(this, null);
            }
        }
    }
}
