/*
 * Shows the result of a payment from form fields posted to the page: Custom carries the order id
 * and payment_status carries the outcome. On first load it sets the status text, the short order
 * number, the print handlers and the rounded cost totals, and rebinds the item grid. A first load
 * without Custom redirects home. On every request the labels are translated again and, if Custom
 * is a valid GUID, the print handlers are added again.
 */
namespace Zalrivex.Skyline.Web.Pages {
  using System;
  using System.Web;
  using System.Web.Profile;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.HtmlControls;
  using System.Web.UI.WebControls;
  using Zalrivex.Skyline.BusinessLayer;
  using Zalrivex.Skyline.DatabaseLayer;
  using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
  using Zalrivex.Skyline.EntityFramework;
  using Zalrivex.Skyline.Web.Controls;
  using Zalrivex.Skyline.Translations;
  using Zalrivex.Skyline.PdfHelper;
  using Telerik.Web.UI;
  using App_Code;
  using Zalrivex.Skyline.EntityClasses;
  using Website = Zalrivex.Skyline.Translations.Website;
  public partial class PaymentSuccess : BasePage {
    protected override void Page_Load(object sender, EventArgs e) {
      base.Page_Load(sender, e);
      Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);
      if (!this.IsPostBack) {
        if (this.Request.Form["Custom"] != null) {
          var orderid = this.Request.Form["Custom"];
          var paymentStatus = this.Request.Form["payment_status"];
          var paymentPendingReason = this.Request.Form["pending_reason"];
          
          // An unrecognized or missing status leaves the label's existing text unchanged.
          switch (paymentStatus) {
            case "Completed":
              this.PaymentStatusLabel.Text = Website.SuccessfulOrder;
              break;
            case "Pending":
              this.PaymentStatusLabel.Text = Website.PaymentPending;
              break;
            case "Failed":
              this.PaymentStatusLabel.Text = Website.PaymentFailed;
              break;
            case "Denied":
              this.PaymentStatusLabel.Text = Website.PaymentDenied;
              break;
            default:
              break;
          }
          // new Guid throws a FormatException when Custom is not a GUID, unlike the TryParse check
          // further down.
          var order = OrderManager.GetOrder(new Guid(orderid), GetEfContext());
          this.OrderNumberLabel.Text = order.ShortOrderId;
          this.printConfirmationImage.Attributes.Add("onClick", "OrderConfirmation('" + order.OrderId + "')");
          this.PrintReportLink.Attributes.Add("onClick", "OrderConfirmation('" + order.OrderId + "')");

          //get the order prices
          var orderPriceData = TrackingManager.GetOrderTotalPrices(new Guid(orderid));
          // A record that is not new holds saved totals, which are rounded to two places, for
          // example 7.456 becomes 7.46. Otherwise every cost shows "0".
          if (orderPriceData.IsNew == false) {
            this.DeliveryCost.Text = Math.Round(orderPriceData.Delivery, 2).ToString();
            this.PriorityCost.Text = Math.Round(orderPriceData.Priority, 2).ToString();
            this.TotalOrderCost.Text = Math.Round(orderPriceData.FullOrderCost, 2).ToString();
          } else {
            this.DeliveryCost.Text = "0";
            this.PriorityCost.Text = "0";
            this.TotalOrderCost.Text = "0";
          }

          // Rebind raises NeedDataSource, which loads the order lines for the grid.
          this.RadGrid1.Rebind();
        } else {
          this.Response.Redirect("~/default.aspx");
        }
      }

      this.Translate();

      Guid orderGuid;
      // Runs on postbacks as well, so the print handlers are also set when Custom is still posted.
      if (this.Request.Form["Custom"] != null && Guid.TryParse(this.Request.Form["Custom"], out orderGuid)) {
        this.printConfirmationImage.Attributes.Add("onClick", "OrderConfirmation('" + orderGuid + "')");
        this.PrintReportLink.Attributes.Add("onClick", "OrderConfirmation('" + orderGuid + "')");
      }
    }

    /// <summary>
    /// Leaves DataSource unset when no Custom field is posted.
    /// </summary>
    protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e) {
      if (this.Request.Form["Custom"] != null) {
        var orderid = this.Request.Form["Custom"];
        var odt = TrackingManager.GetOrderDetailsToPrint(new Guid(orderid));
        this.RadGrid1.DataSource = odt;
      }
    }

    private void Translate() {
      this.OrderNumberDesc.Text = Website.OrderNumberDesc;
      this.PrintReportLink.Text = Website.PrintOrderConfirmation;
      this.PrintPaperOriginalsLabel.Text = Website.ConfirmationPrintPaperOriginals;
      this.OrderSentToApproversLabel.Text = Website.OrderSentToApprovers;
      this.RadGrid1.MasterTableView.Columns.FindByUniqueName("Quantity").HeaderText = Skyline.Translations.Common.Quantity;
      this.RadGrid1.MasterTableView.Columns.FindByUniqueName("Document").HeaderText = Skyline.Translations.Common.Document;
      this.RadGrid1.MasterTableView.Columns.FindByUniqueName("Product").HeaderText = Skyline.Translations.Common.Product;
      this.RadGrid1.MasterTableView.Columns.FindByUniqueName("Pages").HeaderText = Skyline.Translations.Common.Pages;
    }

    /// <summary>
    /// Looks up and rounds one order line's price to two decimal places on each call.
    /// </summary>
    protected string GetItemPrice(Guid orderDetailId) {
      var price = Math.Round(TrackingManager.GetItemPrice(orderDetailId),2);
      return price.ToString();
    }
  }
}
