/*
 * Shows the outcome of a payment whose order id arrives in the posted form field Custom, with the
 * status taken from payment_status. On first load it fills in the status, order number, delivery,
 * priority and total costs, wires the print links to OrderConfirmation and rebinds the grid of
 * order lines; without Custom it redirects home. Translation and the print-link wiring then run on
 * every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;

using SD.LLBLGen.Pro.ORMSupportClasses;

using Zalrivex.Skyline.EntityClasses;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class PaymentSuccess : BasePage
    {
        protected override void Page_Load(object sender, EventArgs e)
		{
            base.Page_Load(sender, e);
		    this.Master.LanguageHasChanged += this.MasterPage_LanguageChanged;
			if (!Page.IsPostBack)
			{
				if (Request.Form["Custom"] != null)
				{
					string orderIdString = Request.Form["Custom"];

					string paymentStatus = Request.Form["payment_status"];

				    // Only Completed, Pending, Failed and Denied set a message; any other status
				    // leaves the label as it is.
				    switch (paymentStatus)
				    {
				        case "Completed" : 
                            this.PaymentStatusLabel.Text = Zalrivex.Skyline.Translations.Website.SuccessfulOrder;
				            break;
				        case  "Pending":
				            this.PaymentStatusLabel.Text = Zalrivex.Skyline.Translations.Website.PaymentPending;
				            break;
				        case "Failed":
				            this.PaymentStatusLabel.Text = Zalrivex.Skyline.Translations.Website.PaymentFailed;
				            break;
				        case "Denied":
				            this.PaymentStatusLabel.Text = Zalrivex.Skyline.Translations.Website.PaymentDenied;
				            break;

				    }

					// Custom is parsed as a Guid here and again for the price lookup below.
					Zalrivex.Skyline.EntityFramework.Order order = OrderManager.GetOrder(new Guid(orderIdString), this.GetEfContext());
					this.OrderNumberLabel.Text = order.ShortOrderId;

					this.printConfirmationImage.Attributes.Add("onClick", "OrderConfirmation('" + order.OrderId + "')");
					this.PrintReportLink.Attributes.Add("onClick", "OrderConfirmation('" + order.OrderId + "')");

				    OrderPriceTrackingEntity orderPriceTracking = TrackingManager.GetOrderTotalPrices(new Guid(orderIdString));

				    // When no stored price record is found, the entity stays new and all three
				    // costs show 0.
				    if (!orderPriceTracking.IsNew)
				    {
				        // Rounded to two places with the default to-even rule, so 2.125 shows as
				        // 2.12.
				        this.DeliveryCost.Text = Math.Round(orderPriceTracking.Delivery, 2).ToString();
				        this.PriorityCost.Text = Math.Round(orderPriceTracking.Priority, 2).ToString();
				        this.TotalOrderCost.Text = Math.Round(orderPriceTracking.FullOrderCost, 2).ToString();
				    }
				    else
				    {
                        this.DeliveryCost.Text = "0";
                        this.PriorityCost.Text = "0";
                        this.TotalOrderCost.Text = "0";
				        
				    }
                    // Rebind makes the grid raise NeedDataSource, which loads the order lines.
                    this.RadGrid1.Rebind();
				}
				else
				{
					Response.Redirect("~/default.aspx");
				}
			}
			
			this.Translate();

			// Repeated on every request, postbacks included, so the print links keep their
			// handler; the id is JavaScript-encoded to stay inside the quoted argument.
			if (Request.Form["Custom"] != null)
			{
				string orderID = HttpUtility.JavaScriptStringEncode(Request.Form["Custom"]);
				this.printConfirmationImage.Attributes.Add("onClick", "OrderConfirmation('" + orderID + "')");
				this.PrintReportLink.Attributes.Add("onClick", "OrderConfirmation('" + orderID + "')");
			}
		}

		/// <summary>
		/// Supplies the grid's rows from the posted order id; without Custom no data source is set.
		/// </summary>
		protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
		{
            if (Request.Form["Custom"]!= null )
            {
                string orderIdString = Request.Form["Custom"];
                DataTable dtOrder = TrackingManager.GetOrderDetailsToPrint(new Guid(orderIdString));

				RadGrid1.DataSource = dtOrder;
            }
		}
		
        private void Translate()
		{
			this.OrderNumberDesc.Text = Zalrivex.Skyline.Translations.Website.OrderNumberDesc;		
			this.PrintReportLink.Text = Zalrivex.Skyline.Translations.Website.PrintOrderConfirmation;
			this.PrintPaperOriginalsLabel.Text = Zalrivex.Skyline.Translations.Website.ConfirmationPrintPaperOriginals;
			this.OrderSentToApproversLabel.Text = Zalrivex.Skyline.Translations.Website.OrderSentToApprovers;            

            // Each column is looked up by unique name, so the grid must define all four.
            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("Quantity").HeaderText = Zalrivex.Skyline.Translations.Common.Quantity;
            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("Document").HeaderText = Zalrivex.Skyline.Translations.Common.Document;
            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("Product").HeaderText = Zalrivex.Skyline.Translations.Common.Product;
            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("Pages").HeaderText = Zalrivex.Skyline.Translations.Common.Pages;            
		}

        /// <summary>
        /// Rounds one order line's tracked price to two places, like the totals above.
        /// </summary>
        protected string GetItemPrice(Guid orderDetailId)
        {
            return Math.Round(TrackingManager.GetItemPrice(orderDetailId), 2).ToString();
        }
    }
}
