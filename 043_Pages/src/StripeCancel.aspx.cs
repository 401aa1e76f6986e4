/*
 * Handles the return from a cancelled card payment. On first load it requires a Guid-shaped
 * OrderId in session and otherwise sends the user to Default.aspx. It then shows a cancellation
 * notice, deletes the current user's pending orders and clears OrderId.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Web.Pages;
using System.Web.SessionState;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Jdf;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.EntityFramework;
using Telerik.Web.UI;


public partial class StripeCancel : Zalrivex.Skyline.Web.Pages.BasePage, IRequiresSessionState
{
    protected RadLabel UxLabelCancelled;

    protected RadLabel UxLabelError;

    protected override void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Each failed check redirects home. Response.Redirect with one argument ends the
            // response, so a missing, empty or non-Guid OrderId never reaches the deletion.
            if (Session["OrderId"] == null)
            {
                Response.Redirect("~/Default.aspx");
            }

            string oId = Session["OrderId"].ToString();
            if (string.IsNullOrEmpty(oId))
            {
                Response.Redirect("~/Default.aspx");
            }

            Guid tmpId;
            if (!Guid.TryParse(oId, out tmpId))
            {
                Response.Redirect("~/Default.aspx");
            }

          
            string returnMessage = "There was a problem processing the card payment. The order has not been placed. Please click on the <a href='Basket.aspx'>View Basket</a> link and try again";

            UxLabelCancelled.Text = returnMessage;

            //DEV-9215 - It should remove the order, if it made it that far in Stripe before the user pressed cancel
            //so it never made it to any approval.
            string msg = OrdersHelper.DeletePendingOrders(CurrentUserGuid, GetEfContext());
            // A non-empty string returned by the deletion is treated as an error and shown; a null
            // or empty one leaves the error label untouched.
            if (!string.IsNullOrEmpty(msg))
            {
                UxLabelError.Visible = true;
                UxLabelError.Text = msg;

            }
            // With OrderId gone, reloading or revisiting this page fails the first check and goes
            // home.
            Session.Remove("OrderId");
            

            
        }
        
    }
}
