using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the order number page: the footer's submit saves the number, the texts are
    /// translated, and the first request shows the selected portal's last order number.
    /// </summary>
    public partial class Admin_OrderNumber
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            AdminFooter1.submit += AdminFooter1_submit;
            Translate();

            if (!IsPostBack)
            {
                PortalSelector_OnSelectionChanged(this, null);
            }
        }
    }
}
