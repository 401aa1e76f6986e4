/*
 * Shows the outcome of a payment for the order whose id arrives in the posted Custom field,
 * together with a payment_status value. On the first request it sets the status text, order
 * number, print handlers and cost labels. It then calls Rebind, which makes the grid request its
 * rows through RadGrid1_NeedDataSource. Without Custom, the user is redirected to the home page.
 * Column headers and print handlers are set again on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.BusinessLayer;
using App_Code;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FileManagement;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class PaymentSuccess : BasePage
    {
        override protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            Master.LanguageHasChanged += MasterPage_LanguageChanged;
            if (!IsPostBack)
            {
                // Only posted form values count; the same names in the query string are ignored.
                if (Request.Form["Custom"] != null)
                {
                    string orderId = Request.Form["Custom"];
                    string payment_status = Request.Form["payment_status"];

                    // Any status other than these four leaves the label text unchanged.
                    switch (payment_status)
                    {
                        case "Completed":
                            PaymentStatusLabel.Text = Translations.Website.SuccessfulOrder;
                            break;
                        case "Pending":
                            PaymentStatusLabel.Text = Translations.Website.PaymentPending;
                            break;
                        case "Failed":
                            PaymentStatusLabel.Text = Translations.Website.PaymentFailed;
                            break;
                        case "Denied":
                            PaymentStatusLabel.Text = Translations.Website.PaymentDenied;
                            break;
                    }

                    Order order = OrderManager.GetOrder(new Guid(orderId), GetEfContext());
                    OrderNumberLabel.Text = order.ShortOrderId;

                    printConfirmationImage.Attributes.Add("onClick", "OrderConfirmation('" + order.OrderId + "')");
                    PrintReportLink.Attributes.Add("onClick", "OrderConfirmation('" + order.OrderId + "')");

                    OrderPriceTrackingEntity OrderPrice = TrackingManager.GetOrderTotalPrices(new Guid(orderId));
                    // A new, unsaved price record means no totals were tracked, so zeros are shown
                    // instead.
                    if (!OrderPrice.IsNew)
                    {
                        // Rounded to two places and formatted with the current culture; for
                        // example, 10.128 shows as 10.13.
                        DeliveryCost.Text = Math.Round(OrderPrice.Delivery, 2).ToString();
                        PriorityCost.Text = Math.Round(OrderPrice.Priority, 2).ToString();
                        TotalOrderCost.Text = Math.Round(OrderPrice.FullOrderCost, 2).ToString();
                    }
                    else
                    {
                        DeliveryCost.Text = "0";
                        PriorityCost.Text = "0";
                        TotalOrderCost.Text = "0";
                    }

                    // Rebind raises NeedDataSource, which loads the printable order lines for the
                    // same id.
                    RadGrid1.Rebind();
                }
                else
                {
                    // Redirect ends the response here, so Translate and the code below do not run
                    // for this request.
                    Response.Redirect("~/default.aspx");
                }
            }

            Translate();

            // Runs on postbacks too; the second Add call replaces the onClick value set in the
            // first-request block.
            if (Request.Form["Custom"] != null)
            {
                //this ensures that the links are always pointing to the correct order
                string orderId = Request.Form["Custom"];
                printConfirmationImage.Attributes.Add("onClick", "OrderConfirmation('" + HttpUtility.JavaScriptStringEncode(orderId) + "')");
                PrintReportLink.Attributes.Add("onClick", "OrderConfirmation('" + HttpUtility.JavaScriptStringEncode(orderId) + "')");
            }
        }

        /// <summary>
        /// The grid also raises this on postbacks when it needs data, so the order id is read again
        /// from the posted form; without Custom, no data source is set.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (Request.Form["Custom"] != null)
            {
                string orderId = Request.Form["Custom"];

                DataTable OrderDetailsForPrint = TrackingManager.GetOrderDetailsToPrint(new Guid(orderId));
                this.RadGrid1.DataSource = OrderDetailsForPrint;
            }
        }

        /// <summary>
        /// Runs on every request, so texts follow the current language; the grid must have columns
        /// with these four unique names.
        /// </summary>
        private void Translate()
        {
            OrderNumberDesc.Text = Translations.Website.OrderNumberDesc;
            PrintReportLink.Text = Translations.Website.PrintOrderConfirmation;
            PrintPaperOriginalsLabel.Text = Translations.Website.ConfirmationPrintPaperOriginals;
            OrderSentToApproversLabel.Text = Translations.Website.OrderSentToApprovers;
            RadGrid1.MasterTableView.Columns.FindByUniqueName("Quantity").HeaderText = Translations.Common.Quantity;
            RadGrid1.MasterTableView.Columns.FindByUniqueName("Document").HeaderText = Translations.Common.Document;
            RadGrid1.MasterTableView.Columns.FindByUniqueName("Product").HeaderText = Translations.Common.Product;
            RadGrid1.MasterTableView.Columns.FindByUniqueName("Pages").HeaderText = Translations.Common.Pages;
        }

        /// <summary>
        /// Rounds one order detail's tracked price to two decimals and returns it as
        /// current-culture text.
        /// </summary>
        protected string GetItemPrice(Guid orderDetailId)
        {
            return Math.Round(TrackingManager.GetItemPrice(orderDetailId), 2).ToString();
        }
    }
}
