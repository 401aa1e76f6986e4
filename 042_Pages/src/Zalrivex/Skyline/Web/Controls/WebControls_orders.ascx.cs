using System;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;

namespace Zalrivex.Skyline.Web.Controls
{
    /// <summary>
    /// The orders grid of ~/WebControls/orders.ascx: the signed-in user's orders on the storefront
    /// (Orders.aspx sets isUserGrid), otherwise the portal's orders.
    /// </summary>
    public partial class WebControls_orders : ControlBase
    {
        /// <summary>
        /// Set by the page: list only the current user's orders.
        /// </summary>
        public bool isUserGrid;

        protected GridView OrdersGridView;

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // Orders awaiting confirmation are left out in both lists.
            OrdersGridView.DataSource = isUserGrid
                ? OrderManager.GetOrders(CurrentUserGuid)
                : OrderManager.GetOrdersByPortal(PortalId, false);
            OrdersGridView.DataBind();
        }
    }
}
