/*
 * Confirms a just-placed order and shows its result, then empties the user's basket and sends one
 * order-placed email listing the ordered documents. On first load, Page_Load takes the order id
 * from session, validates it and keeps it in hidOrderId. Depending on configuration, it clears the
 * order's pending and awaiting-payment flags, then removes the session key. The grid binds the
 * user's basket. ItemDataBound adds each row's price into hidTotalPrice, and DataBound reads both
 * hidden fields to compute the order total. DataBound then empties the basket and builds the email
 * from the order's job-ticket records, so those hidden fields must be filled before DataBound
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eWorld.UI;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;

public partial class wpmresult : BasePage
{
    /// <summary>
    /// Row shape for the order, detail and job-ticket join in SendSingleEmail, and for each
    /// document row of the email table.
    /// </summary>
    private class OrderedDocument
    {
        public string ShortOrderId { get; set; }
        public Guid OrderDetailId { get; set; }
        public bool ApprovalRequired { get; set; }
        public Guid? OrderDetailStatusId { get; set; }
        public string DocumentName { get; set; }
        public decimal? Price { get; set; }
        public int? Pages { get; set; }
        public int? Copies { get; set; }
        public Guid? ProductId { get; set; }
    }

    #region Methods

    /// <summary>
    /// If the order in the session is missing or invalid it redirects
    /// to the error page. Otherwise the order is confirmed and its
    /// number is shown.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Confirmation, session removal and caption setup happen only on the first request, not on
        // postbacks.
        if (!Page.IsPostBack)
        {
            object objOrderId = Session["OrderId"];
            if (objOrderId == null)
            {
                // Response.Redirect(url) ends the request, so the ToString call below never runs
                // with a null session value.
                Response.Redirect("~/Error/Error.aspx?error=The session has expired");
            }

            // Obtain the value safely using ToString()
            string orderId = objOrderId.ToString();
            if (string.IsNullOrEmpty(orderId))
            {
                Response.Redirect("~/Error/Error.aspx?error=Order Number missing");
            }

            // Parse the orderId string to a Guid
            Guid orderGuid = Guid.Empty;
            // The id must be a valid Guid because it is compared against Orders.OrderId and later
            // parsed again in RadGrid1_DataBound.
            if (!Guid.TryParse(orderId, out orderGuid))
            {
                Response.Redirect("~/Error/Error.aspx?error=Order Number missing");
            }
            // Kept in a hidden field because the session key is removed below, and
            // RadGrid1_DataBound reads the id from here.
            hidOrderId.Value = orderId;

            //Set the order status
            SkylineEntities context = GetEfContext();
            
            Order order = context.Orders.Where(o => o.OrderId == orderGuid).FirstOrDefault();

            // When no order matches, the labels keep their markup defaults, but the session key is
            // still removed and the captions are still set.
            if (order != null)
            {
                //if the WPM.WaitForCallback setting is false then PendingConfirmation and Awaiting payment
                //are set to false.
                string wpmWaitForCallback = ConfigHelper.GetConfigString("WPM.WaitForCallback", PortalId) ?? "false";

                // A missing setting becomes "false", and ToLower makes "False" match too, so the
                // flags stay untouched only when the setting holds some other value.
                if (wpmWaitForCallback.ToLower() == "false")
                {
                    order.PendingConfirmation = false;
                    order.AwaitingPayment = false;

                    context.SaveChanges();

                    UxLabelOrderSuccess.Text = "Your order is placed";
                }

                UxLabelOrderNumber.Text = order.ShortOrderId;
                
            }

            // After this, a reload of the page finds no OrderId and redirects to the
            // session-expired error.
            Session.Remove("OrderId");
            CreateUi();
        }
    }

    /// <summary>
    /// Configured labels override the translated default captions, and an empty or missing value
    /// falls back to Common.Priority or Common.Delivery.
    /// </summary>
    private void CreateUi()
    {
        string s = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
        UxLabelPriorityCaption.Text = string.IsNullOrEmpty(s) ? Common.Priority : s;

        s = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
        UxLabelDeliveryCaption.Text = string.IsNullOrEmpty(s) ? Common.Delivery : s;
    }
    #endregion Methods

    #region EventHandling

    protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // Binds the current user's basket, which RadGrid1_DataBound empties after totals are
        // computed.
        RadGrid1.DataSource = BasketManager.GetBasket(CurrentUserGuid, GetEfContext());
    }

    protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // The setting is read on every item event, including header and footer items, although
        // only data rows use it.
        string additionalQuoteEmailHeaderText = ConfigHelper.GetConfigString("Quotes.SetToWaitingForQuote", PortalId, GetEfContext());

        decimal itemPrice = 0.0M;

        if (e.Item is GridDataItem)
        {
            var dataItem = e.Item as GridDataItem;
            string priceString = dataItem["Price"].Text;
            // The running total lives in hidTotalPrice across rows: with row prices 10.50 and 4.00
            // it becomes "10.50" and then "14.50".
            decimal totalPrice = string.IsNullOrEmpty(hidTotalPrice.Value) ? 0.00M : decimal.Parse(hidTotalPrice.Value);

            if (!string.IsNullOrEmpty(priceString))
            {
                // An empty Price cell leaves itemPrice at 0, so that row counts as zero-priced in
                // the check below.
                itemPrice = Convert.ToDecimal(priceString);
                totalPrice += itemPrice;
            }

            // When the quote setting is "true", zero-priced rows hide their price cell instead of
            // showing 0.
            if (!string.IsNullOrEmpty(additionalQuoteEmailHeaderText) && itemPrice== 0.00M
                && additionalQuoteEmailHeaderText.ToLower() == "true")
            {
                dataItem["Price"].Visible = false;
            }

            hidTotalPrice.Value = totalPrice.ToString();
        }
    }

    protected void RadGrid1_DataBound(object sender, EventArgs e)
    {
       UxTotalPrice.Text = hidTotalPrice.Value;

       //Update the order total figure.
       Guid orderId = Guid.Empty;

       // If parsing fails, orderId stays Guid.Empty and is passed on to the price lookup and the
       // email.
       Guid.TryParse(hidOrderId.Value, out orderId);
       decimal deliveryPrice = 0.00M;
       decimal priorityPrice = 0.00M;
       decimal additionalPrice = 0.00M; //We do not have a wpm md to get additional price.

       // IsNew marks a tracking entity with no stored record, in which case delivery and priority
       // stay at zero.
       OrderPriceTrackingEntity opt = TrackingManager.GetOrderTotalPrices(orderId);

       if (!opt.IsNew)
       {
           deliveryPrice = Math.Round(opt.Delivery, 2);
           priorityPrice = Math.Round(opt.Priority, 2);
       }

       var total = decimal.Parse(hidTotalPrice.Value);

       // Example: items 14.50, delivery 5.00 and priority 2.50 give an order total of 22.00.
       UxOrderTotal.Text = (total + deliveryPrice + priorityPrice + additionalPrice).ToString();

       UxLabelDelivery.Text = string.Format("{0:0.00}", deliveryPrice);
       UxLabelPriority.Text = string.Format("{0:0.00}", priorityPrice);

       // Delivery and priority rows are shown only when they carry a non-zero amount.
       if (deliveryPrice == 0.00M)
       {
           UxDeliveryRow.Visible = false;
       }

       if (priorityPrice == 0.00M)
       {
           UxPriorityRow.Visible = false;
       }

       // The basket is emptied only after the grid has been bound and the total computed from it,
       // and then the email is sent.
       EmptyBasketItems();
       SendSingleEmail(orderId, additionalPrice, total);
    }

    /// <summary>
    /// Empties the customers basket
    /// </summary>
    private void EmptyBasketItems()
    {
        SkylineEntities context = GetEfContext();

        // The basket is located by both portal and user, so another portal's basket for the same
        // user is left alone.
        var basketId = context.Baskets.Where(b => b.PortalId == PortalId && b.UserId == CurrentUserGuid).Select(b => b.BasketId).FirstOrDefault();

        //Delete all basket items where the corresponging basket exists, has our portal identity and references our currently logged in user
        var itemsForDeletion = context.BasketItems.Where(bi => bi.BasketId == basketId);

        //Have to check if we don't have an empty list to remove because EF throws an exception in that case.
        if (itemsForDeletion.Any())
        {
            context.BasketItems.RemoveRange(itemsForDeletion);
            context.SaveChanges();
        }

    }

    /// <summary>
    /// Loads the order's documents, moves zero-priced fixed-price items to the waiting-for-quote
    /// status when that feature is on, builds an HTML price table and sends it in one order-placed
    /// email.
    /// </summary>
    private void SendSingleEmail(Guid orderId, decimal additionalPrice, decimal wpmPrice)
    {
        var orderedDocuments = new List<OrderedDocument>();
        SkylineEntities context = GetEfContext();

        // The portal's status with DisplayOrder -1 serves as the waiting-for-quote status, and its
        // id is the default when none exists.
        var docStatusWaitingForQuote =
            context.OrderDetailStatus.Where(ods => ods.PortalId == this.PortalId && ods.DisplayOrder == -1)
                .Select(ods => ods.OrderDetailStatusId).FirstOrDefault();

        bool newStatus = false;

        bool isAdditionalQuoteItem = false;

        string additionalQuoteEmailHeaderText = ConfigHelper.GetConfigString("Quotes.SetToWaitingForQuote", PortalId, context);

        if (!string.IsNullOrEmpty(additionalQuoteEmailHeaderText) && additionalQuoteEmailHeaderText.ToLower() == "true")
        {
            newStatus = true;
        }

        // Inner joins keep only order details that have job-ticket tracking rows, giving one
        // document per tracking row.
        var joinResult = from o in context.Orders
                         where o.OrderId == orderId
                         join od in context.OrderDetails
                             on o.OrderId equals od.OrderId

                         join jtt in context.JobTicketTrackings
                             on od.OrderDetailId equals jtt.OrderDetailId
                         select new OrderedDocument { ShortOrderId = o.ShortOrderId, OrderDetailId = od.OrderDetailId, ApprovalRequired = od.ApprovalRequired, OrderDetailStatusId = od.OrderDetailStatusId, DocumentName = jtt.DocumentName, Pages = jtt.NumberOfPages, Copies = jtt.DocumentQuantity, Price = jtt.Price, ProductId = od.ProductID };

        var documents = joinResult.ToList<OrderedDocument>();

        foreach(OrderedDocument doc in documents)
        {
            var OrderStatus = context.OrderDetailStatus.Where(ods => ods.OrderDetailStatusId == doc.OrderDetailStatusId).FirstOrDefault();

            //It is possible that this might be null if the additional quote Order Status has been removed after
            //enabling it once.
            var orderDetailStatus = OrderStatus != null ? OrderStatus.OrderDetailStatusId : Guid.Empty;

            var orderDetailStatusText = String.Empty;

            bool priceIsZero = false;
            if (doc.Price != null)
            {
                var pstring = doc.Price.ToString();

                // A null price leaves priceIsZero false, so only an explicit zero price qualifies
                // for quoting.
                priceIsZero = Convert.ToDecimal(doc.Price) == 0M;
            }

            var productId = doc.ProductId;

            var isFixedPriceProduct = false;

            if (productId != null)
            {
                // With no pricing product for the id, FirstOrDefault yields false and the item is
                // not treated as fixed-price.
                isFixedPriceProduct = context.PricingProducts.Where(pp => pp.ProductId == productId).Select(pp => pp.FixedPrice).FirstOrDefault();
            }

            // The detail's status change is saved first, and then a status-tracking entry is
            // recorded with the portal's local time.
            if (priceIsZero && isFixedPriceProduct)
            {
                if (newStatus)
                {
                    var orderDetail = context.OrderDetails.Where(od => od.OrderDetailId == doc.OrderDetailId).FirstOrDefault();
                    orderDetail.OrderDetailStatusId = docStatusWaitingForQuote;

                    context.SaveChanges();

                    //add a status change for the quote
                    DateTime dateUpdate = DocumentManager.LocalDateTime(PortalId, context);
                    OrderStatusTrackingManager.AddOrderStatusTracking(orderDetail.OrderDetailId, docStatusWaitingForQuote, null, null, dateUpdate);

                    orderDetailStatusText = String.Empty;

                    isAdditionalQuoteItem = true;
                }
            }

            // Only the fields used by the email table and the send call are copied.
            OrderedDocument selectedDoc = new OrderedDocument()
            {
                DocumentName = doc.DocumentName,
                Copies = doc.Copies,
                Pages = doc.Pages,
                Price = doc.Price,
                OrderDetailId = doc.OrderDetailId,
                ShortOrderId = doc.ShortOrderId,
                OrderDetailStatusId = doc.OrderDetailStatusId
            };

            orderedDocuments.Add(selectedDoc);
        }

        //Calculate a new total price in case a document has been added as additional quote (Quote module). This price should not be in the 
        //total amount (field TotalPrice) of the Order.

        var docs = "";
        var receiverEmailAddress = "";

        decimal wpmPriceWithoutZero = 0;

        // Without any joined documents, no table is built and no email is sent.
        if (orderedDocuments.Any())
        {

            //send mail contents

            docs = " <table border=" + 1 + " cellpadding=" + 5 + " cellspacing=" + 0 + " width = " + 600 + ">" +
                   @"<tr bgcolor='#F1F1F1'><td><b>Document</b></td> <td align=""center"" width=""60""> <b>Copies</b> </td><td align=""center"" width=""60""> <b>Pages</b> </td><td align=""center"" width=""70""> <b>Price</b> </td></tr>";

            foreach (var orderedDocument in orderedDocuments)
            {
                var price = string.Empty;
                decimal priceDocument = orderedDocument.Price ?? 0.00M;
                // A zero price leaves the cell blank, but the zero is still added to the sum.
                if (priceDocument != 0.00M)
                {
                    // Appending the decimal to the string writes the rounded value, so 3.456 shows
                    // as "3.46".
                    price += Math.Round(priceDocument, 2);
                }

                wpmPriceWithoutZero += priceDocument;

                // Document names are HTML-encoded before they are placed in the table cell.
                docs +=
                    "<tr><td>" + HttpUtility.HtmlEncode(orderedDocument.DocumentName) +
                    "</td><td align=\"center\" >" + orderedDocument.Copies +
                    "</td><td align=\"center\" >" + orderedDocument.Pages +
                    "</td><td align=\"right\">" + price + "</td></tr>";
            }

            var priorityLabel = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
            string priorityCaption = string.IsNullOrEmpty(priorityLabel) ? Common.Priority : priorityLabel;

            priorityLabel = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
            string deliveryCaption = string.IsNullOrEmpty(priorityLabel) ? Common.Delivery : priorityLabel;

            decimal deliveryPrice = 0.00M;
            decimal priorityPrice = 0.00M;

            OrderPriceTrackingEntity opt = TrackingManager.GetOrderTotalPrices(orderId);

            if (!opt.IsNew)
            {
                deliveryPrice = Math.Round(opt.Delivery, 2);
                priorityPrice = Math.Round(opt.Priority, 2);
            }


            // Example: documents 10.00 and 0.00, delivery 5.00 and priority 2.50 give 17.50.
            // Zero-priced quote items add nothing.
            wpmPriceWithoutZero = wpmPriceWithoutZero + deliveryPrice + priorityPrice + additionalPrice;

            wpmPriceWithoutZero = Math.Round(wpmPriceWithoutZero, 2);

            // Delivery and priority lines are added only for positive amounts.
            if (deliveryPrice > 0.00M)
            {
                docs +=
                    "<tr><td colspan=3>" + deliveryCaption + "</td><td align=\"right\">" + deliveryPrice +
                    "</td></tr>";
            }

            if (priorityPrice > 0.00M)
            {
                docs +=
                "<tr><td colspan=3>" + priorityCaption + "</td><td align=\"right\">" + priorityPrice +
                "</td></tr>";
            }


            docs +=
                    "<tr><td colspan=3><span style=\"font-weight:bold\">" + Website.Total + "</span></td><td align=\"right\"><span style=\"font-weight:bold\">" + wpmPriceWithoutZero +
                    "</span></td></tr>";

            docs += "</table>";

            // The first document supplies the detail id, status and short order id for the email.
            OrderedDocument firstDoc = orderedDocuments.Select(od => od).FirstOrDefault();

            // The first document's status id must be non-null, because the cast throws on null.
            Guid orderDetailStatusId = (Guid)firstDoc.OrderDetailStatusId;

            // If any item was moved to quoting, the email is sent under the waiting-for-quote
            // status instead.
            if (isAdditionalQuoteItem)
            {
                orderDetailStatusId = docStatusWaitingForQuote;
            }

            BasketManager.SendSingleOrderPlacedEmail(GetEfContext(), firstDoc.OrderDetailId, orderDetailStatusId, PortalId, CurrentUserGuid, firstDoc.ShortOrderId, docs, out receiverEmailAddress);
        }
    }

    #endregion EventHandling
}
