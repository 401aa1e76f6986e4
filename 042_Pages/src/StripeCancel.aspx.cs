/*
 * Handles a cancelled card payment on first load: it redirects home unless the session holds an
 * OrderId that parses as a Guid, shows a message linking back to the basket, deletes the current
 * user's pending orders and clears OrderId from the session.
 */
using System;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Pages;

using SD.LLBLGen.Pro.ORMSupportClasses;

using System.Linq;

using Telerik.Web.UI;

public partial class StripeCancel : BasePage
{
    protected RadLabel UxLabelCancelled;
    protected RadLabel UxLabelError;    
    protected override void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Get the OrderId from the session
            if (Session["OrderId"] == null)
            {
                // Response.Redirect ends the response here, so the checks below run only for a
                // present value.
                Response.Redirect("~/Default.aspx");
            }


			string orderId = Session["OrderId"].ToString();

            if (String.IsNullOrEmpty(orderId))
			{			    
				Response.Redirect("~/Default.aspx");
			}
		
			Guid orderGuid;

			if (!Guid.TryParse(orderId, out orderGuid))
			{				
				Response.Redirect("~/Default.aspx");			
			}

			string cancelMessage = "There was a problem processing the card payment. The order has not been placed. Please click on the <a href='Basket.aspx'>View Basket</a> link and try again";
            this.UxLabelCancelled.Text = cancelMessage;

			// Cancel the pending order
			string errorMessage = OrdersHelper.DeletePendingOrders(this.CurrentUserGuid, this.GetEfContext());
			if(!String.IsNullOrEmpty(errorMessage))
			{
				this.UxLabelError.Visible = true;
                this.UxLabelError.Text = errorMessage;
			}

			// Removing the key makes a reload of this page redirect home.
			Session.Remove("OrderId");
		}
	}	
}
