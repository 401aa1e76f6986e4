/*
 * Confirms a Stripe Checkout payment for the order held in session state, finalizes that order,
 * and shows its confirmation with an emailed summary. On first load, Page_Load reads the order id
 * and Stripe session id from the session, asks Stripe whether the checkout was paid, and clears
 * the order's pending flags. It then stores the order id and the charged amount in hidden fields.
 * The grid's binding events read those fields, add up line prices, show delivery, priority and any
 * discount, empty the basket, and send one order-placed email through SendSingleEmail.
 */
using System;
using System.Linq;
using Telerik.Web.UI;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Library.Helpers;
using Zalrivex.Skyline.Web.Pages;
using EncryptionHelper = LicenseHelper.Encryption;
using Stripe;
using Stripe.Checkout;
using System.Collections.Generic;

    public partial class StripeSuccess : BasePage
    {
        /// <summary>
        /// Work happens only on the first GET, so postbacks never re-run the payment check or
        /// resend the email. Each failed check uses Response.Redirect, which ends the response, so
        /// the code after it does not run.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            // Subscribes to the strongly typed master page's language-change event, reached
            // through the Master property declared below.
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

            if (!Page.IsPostBack)
            {
                // OrderId is removed from the session near the end of this block, so reloading the
                // page afterwards lands here and redirects instead of confirming the order twice.
                if (Session["OrderId"] == null) Response.Redirect("~/Error/Error.aspx?error=Order Number missing");

                string orderIdString = Session["OrderId"].ToString();

                if (string.IsNullOrEmpty(orderIdString)) Response.Redirect("~/Error/Error.aspx?error=Order Number missing");

                Guid orderId = Guid.Empty;

                // A value that is present but not a GUID is treated the same as a missing order
                // number.
                if (!Guid.TryParse(orderIdString, out orderId))
                    Response.Redirect("~/Error/Error.aspx?error=Order Number missing");
                
                // Keeps the order id in a hidden field, because RadGrid1_DataBound reads it back
                // from there rather than from the session.
                hidOrderId.Value = orderIdString;

                SkylineEntities db = GetEfContext();

                long? amountTotal = null;
                bool paymentConfirmed = false;
                // Starts empty, so the grid events can tell "no Stripe amount" apart from a real
                // amount.
                hidStripePrice.Value = string.Empty;

                //Stripe
                string apiKey = ConfigHelper.GetConfigString("stripe.secretKey", PortalId, db);

                if (!string.IsNullOrEmpty(apiKey))
                {
                    // The secret key is kept encrypted in portal configuration and is decrypted
                    // only for this request's options. With no key configured, paymentConfirmed
                    // stays false and the page redirects to the error page.
                    var requestOptions = new RequestOptions { ApiKey = EncryptionHelper.Decrypt(apiKey) };

                    if (Session["SessionId"] != null) 
                    {
                        string sessionId = Session["SessionId"].ToString();

                        SessionService service = new SessionService();
                        Session mySession = service.Get(sessionId, requestOptions);

                        // The retrieved session must carry the same id that was stored when
                        // checkout started; otherwise nothing is confirmed.
                        if(mySession != null && mySession.Id == sessionId)
                        {
                            // Stripe reports "no_payment_required" for checkouts that owe nothing,
                            // for example a fully discounted order, so those count as confirmed
                            // too.
                            paymentConfirmed = mySession.PaymentStatus == "paid" || mySession.PaymentStatus == "no_payment_required";

                            if (mySession.AmountTotal != null)
                                amountTotal = mySession.AmountTotal;
                        }
                    }                    
                }

                if (!paymentConfirmed)
                    Response.Redirect("~/Error/Error.aspx?error=Payment not completed");

                //Print Prices
                bool hidePrices = false;
                string hidePricesString =  ConfigHelper.GetConfigString("Stripe.HideConfirmationPrices", PortalId, db);

                // bool.TryParse ignores letter case and leaves hidePrices false when the setting
                // is missing or not a boolean.
                bool.TryParse(hidePricesString, out hidePrices);
               
                if (hidePrices)
                { 
                    // With prices hidden, the user's basket items are removed here in Page_Load.
                    EmptyBasketItems();
                }
                uxPanelPrices.Visible = !hidePrices;

                //Smart Calendar
                string useCalendar = ConfigHelper.GetConfigString("SmartCalendar.UseCalendar", PortalId, db);

                // Unlike the Quotes setting, this comparison is case-sensitive: only the exact
                // text "True" turns the calendar on.
                if (!string.IsNullOrEmpty(useCalendar) && useCalendar == "True" && Session["SelectedDate"] != null)
                {
                    // Any exception from the cast or from storing the date is ignored, so a bad
                    // selected date never stops the confirmation.
                    try
                    {
                        DateTime date = (DateTime)Session["SelectedDate"];
                        BasketManager.SetDateRequired(date, orderId, db);
                    }
                    catch (Exception)
                    {
                    }
                }

                decimal stripeTotal = 0;
               
                if (amountTotal != null)
                {
                    if (amountTotal > 0 && amountTotal != null)
                    {
                        // Stripe amounts are in the currency's smallest unit. For example,
                        // AmountTotal 2599 gives 25.99, which is stored as text in hidStripePrice.
                        // A zero amount leaves the field empty.
                        stripeTotal = Convert.ToDecimal(amountTotal) / 100;

                        hidStripePrice.Value = stripeTotal.ToString();
                    }
                }

                //OrderId
                Order order = db.Orders.Where(o => o.OrderId == orderId).FirstOrDefault();

                if (order != null)
                {
                    // Clearing both flags marks the order as placed and paid.
                    order.PendingConfirmation = false;
                    order.AwaitingPayment = false;

                    string price = hidStripePrice.Value;

                    if (!string.IsNullOrEmpty(price))
                    {
                        decimal value = new decimal(0);
                        // Parses the text written a few lines earlier under the same culture, so
                        // the order's Price becomes the amount Stripe actually charged.
                        bool success = decimal.TryParse(price, out value);

                        if (success)
                        {
                            order.Price = value;
                        }
                    }

                    db.SaveChanges();

                    UxLabelOrderNumber.Text = order.ShortOrderId;
                }

                //Clear Session orderId
                Session.Remove("OrderId");                

                CreateUi();

            }
        }        

        /// <summary>
        /// Sets the priority and delivery captions from portal settings, falling back to the
        /// translated defaults when a setting is empty.
        /// </summary>
        private void CreateUi()
        {
            string orderLabel = ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
            UxLabelPriorityCaption.Text = string.IsNullOrEmpty(orderLabel) ? Common.Priority : orderLabel;

            string deliveryLabel = ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
            UxLabelDeliveryCaption.Text = string.IsNullOrEmpty(deliveryLabel) ? Common.Delivery : deliveryLabel;
        }        
        
        #region RadGrid1

        /// <summary>
        /// Supplies the current user's basket as the grid's rows.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            RadGrid1.DataSource = BasketManager.GetBasket(base.CurrentUserGuid, GetEfContext());
        }
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Read once per bound item. When it is "true" (any case), a row whose price is zero
            // has its price cell hidden.
            string fixedPriceString = ConfigHelper.GetConfigString("Quotes.SetToWaitingForQuote", PortalId, GetEfContext());


            if (e.Item is GridDataItem)
            {
                GridDataItem gridItem = e.Item as GridDataItem;

                string priceString = gridItem["Price"].Text;

                decimal price = new decimal(0);

                if (!string.IsNullOrEmpty(priceString))
                {
                    // A missing price counts as 0, so it never hides or adds anything by itself.
                    price = Convert.ToDecimal(priceString);
                }

                if (!string.IsNullOrEmpty(fixedPriceString) && price == new decimal(0))
                {
                    if (fixedPriceString.ToLower() == "true")
                    { 
                        gridItem["Price"].Visible = false;
                    }
                }

                // hidTotalPrice acts as a running subtotal across rows. For example, rows priced
                // 10.00 and 5.50 leave 15.50 once binding finishes.
                decimal totalPrice = string.IsNullOrEmpty(hidTotalPrice.Value) ? new decimal(0) : decimal.Parse(hidTotalPrice.Value);

                if (!string.IsNullOrEmpty(priceString))
                { 
                    totalPrice += Convert.ToDecimal(priceString);
                }

                hidTotalPrice.Value = totalPrice.ToString();
            }
        }

        /// <summary>
        /// Runs after every row has been bound, so hidTotalPrice holds the full item subtotal. It
        /// also relies on the order id and Stripe amount that Page_Load stored in the hidden
        /// fields.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            UxTotalPrice.Text = hidTotalPrice.Value;

            Guid orderId = Guid.Empty;

            Guid.TryParse(hidOrderId.Value, out orderId);
            decimal delivery = new decimal(0);
            decimal priority = new decimal(0);
            decimal additionalPrice = new decimal(0);
            decimal stripePrice = new decimal(0);

            //Get Delivery/Priority

            var orderPrices = TrackingManager.GetOrderTotalPrices(orderId);

            // An IsNew result means no stored totals were found for the order, so delivery and
            // priority stay 0.
            if (!orderPrices.IsNew)
            {               
                delivery = Math.Round(orderPrices.Delivery, 2);
                priority = Math.Round(orderPrices.Priority,2);
            }
          
            decimal total = decimal.Parse(hidTotalPrice.Value);

            // additionalPrice is always 0 here. With a 15.50 subtotal, 3.00 delivery and 0
            // priority, the label shows 18.50.
            UxOrderTotal.Text = (total + delivery + priority + additionalPrice).ToString();

            UxLabelDelivery.Text = string.Format("{0:0.00}", delivery);
            UxLabelPriority.Text = string.Format("{0:0.00}", priority);


            if (!string.IsNullOrEmpty(hidStripePrice.Value))
            {
                stripePrice = decimal.Parse(hidStripePrice.Value);

                // The Stripe amount is compared with the item subtotal only. For example, a 12.00
                // charge against a 15.50 subtotal shows 12.00 as the discounted total; otherwise
                // the normal total gets the larger font.
                if (stripePrice < total)
                {
                    UxDiscountTotal.Text = string.Format("{0:0.00}", stripePrice);
                    UxDiscountTotal.Visible = true;
                    UxLabelTotalAfterDiscount.Visible = true;
                }
                else
                { 
                    UxOrderTotal.Attributes.Add("style", "font-size: 14px !important;");
                    UxOrderTotalCaption.Attributes.Add("style", "font-size: 14px !important;");
                }
            }            

            
            if (delivery == new decimal(0))
            {
                UxDeliveryRow.Visible = false;
            }

            if (priority == new decimal(0))
            {
                UxPriorityRow.Visible = false;
            }

            // Basket items are removed only after the grid has read its data, then the email is
            // sent with the same Stripe amount.
            EmptyBasketItems();

            SendSingleEmail(orderId, additionalPrice, stripePrice);
        }
        #endregion
        /// <summary>
        /// Builds one HTML summary for the whole order and sends it as a single order-placed email.
        /// Along the way, it moves zero-priced fixed-price lines to the portal's DisplayOrder -1
        /// status when quotes are enabled.
        /// </summary>
        private void SendSingleEmail(Guid orderId, decimal additionalPrice, decimal stripePrice)
        {
            List<OrderedDocument>  basket = new List<OrderedDocument>();

            SkylineEntities db = GetEfContext();

            // The portal's status with DisplayOrder -1 is used as the "waiting for quote" status.
            // It is Guid.Empty if no such status exists.
            Guid defaultStatus = db.OrderDetailStatus.Where(ods => ods.PortalId == PortalId && ods.DisplayOrder == -1).Select(ods => ods.OrderDetailStatusId).FirstOrDefault();

            bool quotes = false;
            bool waitingForQuote = false;

            string isQuoteString = ConfigHelper.GetConfigString("Quotes.SetToWaitingForQuote", PortalId, db);

            if (!string.IsNullOrEmpty(isQuoteString) && isQuoteString.ToLower() == "true")
            {
                quotes = true;
            }

            // Each order detail is joined to its job-ticket tracking rows, so a detail with no
            // tracking row does not appear in the email.
            var basketItems = from o in db.Orders.Where(o => o.OrderId == orderId)
                              join od in db.OrderDetails on o.OrderId equals od.OrderId
                              join jtt in db.JobTicketTrackings on od.OrderDetailId equals jtt.OrderDetailId
                              select new OrderedDocument()
                              {
                                  ShortOrderId = o.ShortOrderId,
                                  OrderDetailId = od.OrderDetailId,
                                  ApprovalRequired = od.ApprovalRequired,
                                  OrderDetailStatusId = od.OrderDetailStatusId,
                                  DocumentName = jtt.DocumentName,
                                  Pages = jtt.NumberOfPages,
                                  Copies = jtt.DocumentQuantity,
                                  Price = jtt.Price.ToString(),
                                  ProductId = od.ProductID
                              };

            List<OrderedDocument> orderedDocuments = basketItems.ToList();

            foreach (OrderedDocument doc in orderedDocuments)
            {
                var details = db.OrderDetailStatus.Where(ods => ods.OrderDetailStatusId == doc.OrderDetailStatusId).FirstOrDefault();

                Guid? statusId = details.OrderDetailStatusId;

                string price = string.Empty;
                bool isNoCost = false;

                if (doc.Price != null)
                {
                    price = doc.Price.ToString();
                    // A line counts as no-cost only when its tracked price converts to exactly 0.
                    isNoCost = Convert.ToDecimal(doc.Price) == 0; 
                }

                Guid? productId = doc.ProductId;

                bool isFixedPrice = false;
                
                if (productId != null)
                {
                    // With no pricing product for the product, FirstOrDefault yields false.
                    isFixedPrice = db.PricingProducts.Where(pp => pp.ProductId == productId).Select(pp => pp.FixedPrice).FirstOrDefault();
                }


                // A line moves to the quote status only when all three hold: its price is zero,
                // its product is fixed-price, and quotes are enabled.
                if (isNoCost)
                { 
                    if (isFixedPrice)
                    {
                        if(quotes)
                        { 
                        // Waiting for Quote Status
                        statusId = defaultStatus;

                        OrderDetail orderDetails = db.OrderDetails.Where(od => od.OrderDetailId == doc.OrderDetailId).FirstOrDefault();

                        orderDetails.OrderDetailStatusId = defaultStatus;
                            db.SaveChanges();

                        DateTime tracking = DocumentManager.LocalDateTime(PortalId, db);

                        // Records the status change with the portal's local time. Blanking the
                        // price then makes the line show no price in the email.
                        OrderStatusTrackingManager.AddOrderStatusTracking(orderDetails.OrderDetailId, defaultStatus, null, null, tracking);

                        price = string.Empty;
                        waitingForQuote = true;
                        }
                    }
                }

                    // Copies only the fields the email needs, carrying the possibly blanked price
                    // and possibly changed status.
                    OrderedDocument document = new OrderedDocument();
                    document.DocumentName = doc.DocumentName;
                    document.Copies = doc.Copies;
                    document.Pages = doc.Pages;
                    document.Price = price;
                    document.OrderDetailId = doc.OrderDetailId;
                    document.ShortOrderId = doc.ShortOrderId;
                    document.OrderDetailStatusId = statusId;

                    basket.Add(document);                
            }




            string defaultCurrency = ConfigurationManager.GetValue("accounts.CurrencySymbol", PortalId);
            string bodyAllItems = ""; 

            decimal total = new decimal(0);

            // With no lines, no body is built and no email is sent.
            if (basket.Any())
            {
                bodyAllItems = " <table border=" + 1 + " cellpadding=" + 5 + " cellspacing=" + 0 + " width = " + 600 + "><tr bgcolor='#F1F1F1'><td><b>Document</b></td> <td align=\"center\" width=\"60\"> <b>Copies</b> </td><td align=\"center\" width=\"60\"> <b>Pages</b> </td><td align=\"center\" width=\"70\"> <b>Price</b> </td></tr>";

                foreach (OrderedDocument doc in basket)
                {
                    string itemPrice = string.Empty;

                    if (!string.IsNullOrEmpty(doc.Price))
                    {
                        decimal price = Convert.ToDecimal(doc.Price);
                        decimal priceRound = Math.Round(price, 2);
                        itemPrice = priceRound.ToString();

                        // The total adds the unrounded price, while the cell shows the price
                        // rounded to 2 places.
                        total += price;
                    }

                    bodyAllItems += "<tr><td>" + doc.DocumentName + "</td>" + "<td align=\"center\" >" + doc.Copies + "</td>" + "<td align=\"center\" >" + doc.Pages + "</td>" + "<td align=\"right\">" + itemPrice + "</td>" + "</tr>";
                }

                string priorityString = ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
                string priorityLabel = string.IsNullOrEmpty(priorityString) ? Common.Priority : priorityString;

                string deliveryString = ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
                string deliveryLabel = string.IsNullOrEmpty(deliveryString) ? Common.Delivery : deliveryString;

                string additionalCostsString = ConfigurationManager.GetValue("accounts.AdditionalCosts", PortalId);
                string additionalCostsLabel = string.IsNullOrEmpty(additionalCostsString) ? "Additonal Costs" : additionalCostsString;

                decimal delivery = new decimal(0);
                decimal priority = new decimal(0);

                //Get Delivery/Priority

                var orderPrices = TrackingManager.GetOrderTotalPrices(orderId);

                if (!orderPrices.IsNew)
                {
                    delivery = Math.Round(orderPrices.Delivery, 2);
                    priority = Math.Round(orderPrices.Priority,2);
                }

                total = total + delivery + priority + additionalPrice;

                total = Math.Round(total, 2);

                if (delivery > new decimal(0))
                {
                    // Delivery and priority rows are added only when positive, matching the rows
                    // the page hides when they are 0.
                    bodyAllItems += "<tr><td colspan=3>" + deliveryLabel + "</td>" + "<td align=\"right\">" + delivery + "</td>" + "</tr>";
                }

                if (priority > new decimal(0))
                {
                    bodyAllItems += "<tr><td colspan=3>" + priorityLabel + "</td>" + "<td align=\"right\">" + priority + "</td>" + "</tr>";
                }

                if (additionalPrice > new decimal(0))
                {
                    string additionalCostsRounded = string.Format("{0:0.00}", additionalPrice);

                    bodyAllItems += "<tr><td colspan=3>" + additionalCostsLabel + "</td>" + "<td align=\"right\">" + additionalCostsRounded + "</td>" + "</tr>";
                }

                // Here the Stripe amount is compared with the total including delivery and
                // priority. A 15.00 charge against 18.50 lists 18.50 and then a bold 15.00 "Total
                // after Discount" row.
                if (stripePrice > new decimal(0) && stripePrice < total)
                {
                    bodyAllItems += "<tr><td colspan=3><span >" + Website.Total + "</span></td>" + "<td align=\"right\"><span>" + total + "</span></td>" + "</tr>";

                    string stripeRounded = string.Format("{0:0.00}", stripePrice);

                    bodyAllItems += "<tr><td colspan=3><span style=\"font-weight:bold\">Total after Discount</span></td>" + "<td align=\"right\"><span style=\"font-weight:bold\">" + stripeRounded + "</span></td>" + "</tr>";
                }
                else
                { 
                    bodyAllItems += "<tr><td colspan=3><span style=\"font-weight:bold\">" + Website.Total + "</span></td>" + "<td align=\"right\"><span style=\"font-weight:bold\">" + total + "</span></td>" + "</tr>";
                }


                bodyAllItems += "</table>";

                //Send email

                StripeSuccess.OrderedDocument doc1 = basket.Select(od => od).FirstOrDefault();
            
                Guid? docStatusId = doc1.OrderDetailStatusId;
                // The email's status comes from the first line, unless any line was moved to the
                // quote status.
                Guid statusId = (Guid)docStatusId;

                if (waitingForQuote)
                {
                    statusId = defaultStatus;
                }

                string errorMessage;

                // One email covers the whole order, identified by the first line's detail id and
                // the order's short id.
                BasketManager.SendSingleOrderPlacedEmail(GetEfContext(), doc1.OrderDetailId, statusId, PortalId, base.CurrentUserGuid, doc1.ShortOrderId, bodyAllItems, out errorMessage);
            }
        }

        /// <summary>
        /// Removes every item in the current user's basket for this portal and saves, but only when
        /// there are items.
        /// </summary>
        private void EmptyBasketItems()
        {
            SkylineEntities db = GetEfContext();

            // If the user has no basket here, basketId is Guid.Empty.
            Guid basketId = db.Baskets.Where(b => b.PortalId == PortalId && b.UserId == CurrentUserGuid).Select(b => b.BasketId).FirstOrDefault();

            var basketItems = db.BasketItems.Where(bi => bi.BasketId == basketId);

            if (basketItems.Any())
            {
                db.BasketItems.RemoveRange(basketItems);

                db.SaveChanges();
            }
        }

		/// <summary>
		/// Typed access to the request's profile object.
		/// </summary>
		protected ProfileCommon Profile {
			get {
				return ((ProfileCommon)(this.Context.Profile));
			}
		}
		
		protected ASP.global_asax ApplicationInstance {
			get {
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}
		
		/// <summary>
		/// Hides the base Master with the site's own master page type, so Page_Load can subscribe
		/// to its LanguageHasChanged event.
		/// </summary>
		public Zalrivex.Skyline.Web.Pages.MasterPage Master {
			get {
				return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
			}
		}
        /// <summary>
        /// One order line as SendSingleEmail uses it. Price is kept as text, and an empty Price
        /// means the line is shown without a price.
        /// </summary>
        private class OrderedDocument
        {
            public string ShortOrderId { get; set; }
            public Guid OrderDetailId { get; set; }
            public bool ApprovalRequired { get; set; }
            public Guid? OrderDetailStatusId { get; set; }
            public string DocumentName { get; set; }
            public string Price { get; set; }
            public int? Pages { get; set; }
            public int? Copies { get; set; }
            public Guid? ProductId { get; set; }
        }
}
