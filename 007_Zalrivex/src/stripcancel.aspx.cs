/*
 * Runs after a cancelled card payment. It checks that the session holds an order id that parses as
 * a GUID, shows a retry message, deletes the current user's pending orders and clears the order id
 * from the session.
 */
using System;

using System.Web.UI;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

public partial class StripeCancel : Zalrivex.Skyline.Web.Pages.BasePage
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            if (Session["OrderId"] == null)
            {
                // Redirect with only a URL ends the response, so the lines after it do not run.
                Response.Redirect("~/Default.aspx");
            }

            var sOrderId = Session["OrderId"].ToString();
            if (string.IsNullOrEmpty(sOrderId))
            {
                Response.Redirect("~/Default.aspx");
            }

            Guid orderId;
            var bParsed = Guid.TryParse(sOrderId, out orderId);
            if (!bParsed)
            {
                Response.Redirect("~/Default.aspx");
            }

            var content = "There was a problem processing the card payment. The order has not been placed. Please click on the <a href='Basket.aspx'>View Basket</a> link and try again";

            UxLabelCancelled.Text = content.ToString();

            // Delete the order
            var sErrMsg = OrdersHelper.DeletePendingOrders(base.CurrentUserGuid, base.GetEfContext());
            if (!string.IsNullOrEmpty(sErrMsg))
            {
                UxLabelError.Visible = true;
                UxLabelError.Text = sErrMsg;
            }

            // Removing the id makes a reload of this page redirect home.
            Session.Remove("OrderId");
        }
    }
}
