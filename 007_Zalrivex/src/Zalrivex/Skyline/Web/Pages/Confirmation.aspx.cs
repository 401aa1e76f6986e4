/*
 * Runs the checkout confirmation step. On first load it prices the basket, creates the order at
 * once with a pending-confirmation flag, and shows it in a grid with delivery, priority and total
 * figures. It can also set up Pharos account charging and a delivery-date calendar that checks
 * print capacity. The new order's id is kept in a hidden field and checked against the current
 * user on every postback. Confirming records prices and the chosen date, marks the order
 * confirmed, sends order-placed and approval emails, and charges Pharos. Cancelling deletes the
 * order and all of the user's other unconfirmed orders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Translations;
using Melnotec.zalriVex.Skyline.Pharos;
using Zalrivex.Skyline.Web.Controls;
using Telerik.Web.UI;
using BasketItems = Zalrivex.Skyline.Objects.BasketItems;
using Website = Zalrivex.Skyline.Translations.Website;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Confirmation : BasePage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Set to false on first load and to true once Confirm runs. As a plain field it is not
        /// kept between requests, so on a postback it reads false until Confirm sets it.
        /// </summary>
        public bool Confirmed;


        /// <summary>
        /// Kept in ViewState so the flag survives postbacks and Confirm can tell whether to charge
        /// Pharos. A missing entry reads as false. PharosSetup sets it to true and a failed licence
        /// lookup in Page_Load sets it to false.
        /// </summary>
        private Boolean Pharos
        {
            get { return ViewState["Pharos"] != null && (bool)ViewState["Pharos"]; }
            set { ViewState["Pharos"] = value; }
        }
        /// <summary>
        /// Plain fields that are filled only during the first-load block of Page_Load. On postbacks
        /// they are null, so code running in button handlers must not rely on them.
        /// </summary>
        private Hashtable PriceParts = null;
        private PharosDetails pharosSettings = null;
        /// <summary>
        /// Recomputed in Page_Init on every request, so postback handlers such as Confirm and
        /// RadGrid1_ItemDataBound see the current config value.
        /// </summary>
        private bool setToWaitingForQuote = false;
        /// <summary>
        /// Assigned only inside the first-load calendar block, so it is false on every postback.
        /// The capacity figures drawn into day cells and the pages-ordered label therefore appear
        /// only on the initial render.
        /// </summary>
        private bool TestingMode;
        /// <summary>
        /// True when every basket line has price 0. Set in Page_Init on each request and read by
        /// PlaceOrder to hide the price area in quote mode.
        /// </summary>
        bool allItemsZeroPrice;

        /// <summary>
        /// Minimum number of days ahead a date must be. It is parsed again on every request in
        /// Page_Load, and IncementLeadDays raises it while calendar days render, so closed days
        /// push the first allowed date further out.
        /// </summary>
        private int _leadDays;
        /// <summary>
        /// Starts empty on each request. It records dates already disabled so that IncementLeadDays
        /// adds at most one extra lead day per date.
        /// </summary>
        private List<DateTime> disabledDays = new List<DateTime>(); // a list to stop a cascading effect when lead days for the printer
        /// <summary>
        /// Copied from PortalId in Page_Load on every request.
        /// </summary>
        public Guid PortalidAccess { get; set; }

        /// <summary>
        /// Runs before Page_Load on every request. It uses its own context, disposed at the end, to
        /// read the quote setting and to check whether the whole basket is zero-priced.
        /// </summary>
        private void Page_Init(object o, EventArgs e)
        {

            using (SkylineEntities context = new SkylineEntities())
            {
                string val = ConfigHelper.GetConfigString("Quotes.SetToWaitingForQuote", PortalId, context);
                // Only the exact text "True" turns quote mode on. "true" or "1" leave it off.
                setToWaitingForQuote = !string.IsNullOrEmpty(val) && val == "True";

                List<BasketItems> basketItems = BasketManager.GetBasket(CurrentUserGuid, context);
                int totalNumBasketItems = basketItems.Count;
                int numItemsWithZeroPrice = 0;
                foreach (BasketItems bi in basketItems)
                {
                    if (bi.Price == 0.0m)
                        numItemsWithZeroPrice++;
                }
                // Example: a basket of 3 lines with 3 zero prices gives true, and 2 zero prices
                // out of 3 gives false. An empty basket compares 0 with 0 and also gives true.
                allItemsZeroPrice = (totalNumBasketItems == numItemsWithZeroPrice);
            }
        }


        /// <summary>
        /// On first load it prices the basket, creates the order through PlaceOrder, then prepares
        /// Pharos and the calendar. On every request, postbacks included, it reloads the lead days
        /// and the paper-originals flag.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            PortalidAccess = PortalId;

            // Event subscriptions are not kept between requests, so this is attached again on each
            // load.
            Master.LanguageHasChanged += MasterPage_LanguageChanged;

            // Each non-postback request runs PlaceOrder. Reloading the page therefore creates
            // another pending order from the same basket.
            if (!Page.IsPostBack)
            {
                Confirmed = false;

                //reset lead days
                disabledDays.Clear();


                bool pricingContainerConfig = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));
                // When the forms-creator default setting is true, a null pricing portal is passed
                // down; otherwise the current portal's own pricing is used.
                Guid? pricingPortalGuid = pricingContainerConfig ? (Guid?)null : PortalId;

                decimal cost = 0.0m;
                decimal deliveryPrice = 0.0m;
                Guid basketId = UserManager.UserBasketId(CurrentUserGuid, PortalId);

                // only calculate cost if Pricing Manager mode
                string pricingMode = ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", PortalId);
                // Only the pricemanager and costmanager modes compute a cost. Any other mode sends
                // 0 for both cost and delivery to PlaceOrder.
                if (pricingMode.ToLower() == "pricemanager")
                {
                    // Pricing formulas cached in session are reused. Freshly loaded formulas are
                    // kept only in the field and are not written back to session here.
                    if (Session["PriceParts"] == null)
                    {
                        PriceParts = PricingManager.GetAllPricingFormulas(pricingPortalGuid);
                    }
                    else
                    {
                        PriceParts = Session["PriceParts"] as Hashtable;
                    }

                    bool allzero = false;
                    // The allzero out value is received but not read afterwards.
                    cost = PricingManager.ReturnStaticTotalBasketPrice(basketId, pricingPortalGuid, PriceParts, GetEfContext(), out allzero);
                    deliveryPrice = PricingManager.CalculateOrderDeliveryCost(basketId, pricingPortalGuid, PriceParts, GetEfContext());
                }
                else if (pricingMode.ToLower() == "costmanager")
                {
                    // Convert.ToDecimal returns 0 when the session entry is null, so a missing
                    // basket total becomes a zero cost.
                    cost = Convert.ToDecimal(Session["BasketTotal"]); // get the basket total from the basket class
                    deliveryPrice = PricingManager.CalculateOrderDeliveryCostV2(basketId, pricingPortalGuid, GetEfContext());
                }

                PnlConfirmed.Visible = false;
                awaitingConfirm.Visible = true;
                confirmButtonPanel.Visible = true;
                Logging.DebugLog("Confirmation.aspx.cs", "Page_Load", "price = " + cost);
                Logging.DebugLog("Confirmation.aspx.cs", "Page_Load", "deliveryPrice = " + deliveryPrice);

                try
                {
                    // The sum is passed as text with four decimals, for example 12.5 + 3 becomes
                    // "15.5000". PlaceOrder parses it back with the same current culture.
                    PlaceOrder((cost + deliveryPrice).ToString("#0.0000"), pricingPortalGuid);
                }
                catch (Exception ex)
                {
                    // Any exception from PlaceOrder is logged with its message only, then the user
                    // is sent to the error page.
                    Logging.ErrorLog("Confirmation.aspx.cs", "PlaceOrder", "Unexpected error: " + ex.Message);
                    Response.Redirect("~/Error/Error.aspx?error=There was a problem placing this order. Please try again");
                    return; // page redirects, no need to continue
                }

                // The first grid column stays hidden until Confirm makes it visible again after
                // the order is confirmed.
                RadGrid1.Columns[0].Visible = false;
                UxAccountCode.Visible = false;
                UxLabelAccountCode.Visible = false;
                try
                {
                    pharosSettings = ConfigurationManager.GetPharosLicense(PortalId, GetEfContext());
                    // Pharos is set up only when a licence exists, belongs to this portal, and the
                    // global Uniprint licence flag is on. An exception while reading the licence
                    // leaves Pharos off.
                    if (pharosSettings != null && pharosSettings.PortalId == PortalId && Global.PharosUniprintLicensed)
                    {
                        PharosSetup();
                    }
                }
                catch (Exception)
                {
                    Pharos = false;
                }

                // Translate runs after PharosSetup, so its default heading replaces the Pharos
                // confirmation caption. When the calendar is on, the calendar heading below
                // replaces it again.
                Translate();

                //Smart Calendar
                SmartCalendar.Visible = false;
                string useCalendar = ConfigHelper.GetConfigString("SmartCalendar.UseCalendar", PortalId, GetEfContext());
                // The calendar block runs only when SmartCalendar.UseCalendar is exactly "True".
                if (!string.IsNullOrEmpty(useCalendar) && useCalendar == "True")
                {
                    SkylineEntities context = GetEfContext();

                    // Thresholds go into hidden fields so that UxCalendar_DayRender can read them
                    // on later postbacks, when this block does not run.
                    ThresholdAmber.Value = ConfigHelper.GetConfigString("SmartCalendar.ThresholdAmber", PortalId, context);
                    ThresholdRed.Value = ConfigHelper.GetConfigString("SmartCalendar.ThresholdRed", PortalId, context);

                    string userPrompt = ConfigHelper.GetConfigString("SmartCalendar.UserPrompt", PortalId, context);
                    if (string.IsNullOrEmpty(userPrompt))
                    {
                        userPrompt = "Select Date Required";
                    }

                    UxCalendarLabel.Text = userPrompt;
                    // Typing the prompt text "testing mode" in config turns on the capacity
                    // figures in day cells and the pages-ordered label.
                    TestingMode = (userPrompt == "testing mode");


                    string heading = ConfigHelper.GetConfigString("SmartCalendar.CheckoutHeading", PortalId, context);
                    PleaseConfirmLabel.Text = string.IsNullOrEmpty(heading) ? Website.CheckOrderDetailsBeforeConfirm : heading;

                    string mandatory = ConfigHelper.GetConfigString("SmartCalendar.Mandatory", PortalId, context);
                    // The extra mandatory class is added only when SmartCalendar.Mandatory is
                    // exactly "True".
                    UxCalendarLabel.CssClass = (mandatory == "True") ? "jtt-date-required jtt-mandatory" : "jtt-date-required";

                    string dateAvailableText = ConfigHelper.GetConfigString("SmartCalendar.DateAvailableText", PortalId, context);
                    UxLabeDatelAvailable.Text = string.IsNullOrEmpty(dateAvailableText) ? "Date available" : dateAvailableText;

                    string reducedPrintingCapacityText = ConfigHelper.GetConfigString("SmartCalendar.ReducedPrintingCapacityText", PortalId, context);
                    UxLabelDateGreen.Text = string.IsNullOrEmpty(reducedPrintingCapacityText) ? "Reduced printing capacity" : reducedPrintingCapacityText;

                    string lowPrintingCapacityText = ConfigHelper.GetConfigString("SmartCalendar.LowPrintingCapacityText", PortalId, context);
                    UxLabelDateAmber.Text = string.IsNullOrEmpty(lowPrintingCapacityText) ? "Low printing capacity" : lowPrintingCapacityText;

                    string dateNotAvailableText = ConfigHelper.GetConfigString("SmartCalendar.DateNotAvailableText", PortalId, context);
                    UxLabelDateRed.Text = string.IsNullOrEmpty(dateNotAvailableText) ? "Date not available" : dateNotAvailableText;

                    string dateClosed = ConfigHelper.GetConfigString("SmartCalendar.Closed", PortalId, context);
                    UxLabelDateDisabled.Text = string.IsNullOrEmpty(dateClosed) ? "Closed or date in the past" : dateClosed;

                    // Confirm starts disabled and is enabled only by UxCalendar_SelectionChanged
                    // once a date with enough capacity is chosen.
                    UxButtonConfirm.Enabled = false;

                    SmartCalendar.Visible = true;

                    // caluclate total number of pages ordered
                    int totalPagesOrdered = 0;
                    List<BasketItems> orderedItems = BasketManager.GetBasket(CurrentUserGuid, GetEfContext());
                    // Each line adds pages times quantity. Example: 10 pages × 3 copies plus 4
                    // pages × 5 copies gives 50. The total is kept in a hidden field for the
                    // capacity check in UxCalendar_SelectionChanged.
                    foreach (BasketItems item in orderedItems)
                    {
                        int pages = item.Pages;
                        int quantity = item.Quantity;
                        totalPagesOrdered += (pages * quantity);
                    }
                    TotalPagesOrdered.Value = totalPagesOrdered.ToString();
                    UxLabelPagesOrdered.Text = "Total number of pages in this order: " + totalPagesOrdered;
                    UxLabelPagesOrdered.Visible = TestingMode;

                    string leadDays = ConfigHelper.GetConfigString("SmartCalendar.LeadDays", PortalId, context);

                    Int32.TryParse(leadDays, out _leadDays);

                }
            }
            // Runs on every request because _leadDays is a plain field and day rendering on
            // postbacks needs it. A missing or non-numeric value parses to 0, which means no lead
            // time.
            Int32.TryParse(ConfigHelper.GetConfigString("SmartCalendar.LeadDays", PortalId, GetEfContext()), out _leadDays);
            // Convert.ToBoolean treats a null config value as false, so the label is hidden when
            // the key is absent.
            PrintPaperOriginalsLabel.Visible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.AllowPaperOriginals", PortalId));
        }

        /// <summary>
        /// Fills visible texts from resource strings and per-portal config labels. The account code
        /// and approval message use ??, so only null falls back to the default and an empty
        /// configured string shows as empty. The delivery and priority labels fall back on null or
        /// empty.
        /// </summary>
        private void Translate()
        {
            SuccessfulOrder.Text = Website.SuccessfulOrder;
            OrderNumberDesc.Text = Website.OrderNumberDesc;
            PleaseConfirmLabel.Text = Website.CheckOrderDetailsBeforeConfirm;
            UxLabelAccountCode.Text = ConfigurationManager.GetValue("accounts.AccountCodeLabel", PortalId) ?? Website.AccountCode;

            UxButtonConfirm.Text = Website.ConfirmOrder;
            CancelOrderLink.Text = Website.CancelOrder;

            string accountsLabel = ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
            uxLabelDelivery.Text = string.IsNullOrEmpty(accountsLabel) ? Common.Delivery : accountsLabel;

            accountsLabel = ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
            uxLabelPriority.Text = string.IsNullOrEmpty(accountsLabel) ? Common.Priority : accountsLabel;

            Total.Text = Website.Total;
            PrintPaperOriginalsLabel.Text = string.Empty;

            string approvalMessage = ConfigHelper.GetConfigString("Approvers.MessageToUsers", PortalId, GetEfContext());
            OrderSentToApproversLabel.Text = approvalMessage ?? Website.OrderSentToApprovers;

            // Headers are found by unique name, so reordering the grid columns does not affect
            // this, unlike the index-based column access elsewhere.
            RadGrid1.MasterTableView.Columns.FindByUniqueName("Quantity").HeaderText = Common.Quantity;
            RadGrid1.MasterTableView.Columns.FindByUniqueName("Document").HeaderText = Common.Document;
            RadGrid1.MasterTableView.Columns.FindByUniqueName("Product").HeaderText = Common.Product;
            RadGrid1.MasterTableView.Columns.FindByUniqueName("Pages").HeaderText = Common.Pages;
            RadGrid1.MasterTableView.Columns.FindByUniqueName("Price").HeaderText = Common.Price;
        }

        /// <summary>
        /// Runs when a confirmed click passes the ownership check. In order, it records prices,
        /// stores the date, marks the order confirmed, sends status emails either per document or
        /// grouped, handles approvers, then charges Pharos. Several error paths return early and
        /// skip all later steps, including the grid rebind.
        /// </summary>
        private void Confirm()
        {
            MembershipUser myObject = Membership.Provider.GetUser(CurrentUserName, true);
            // The e-mail address is kept in a hidden field and later formatted into the success
            // message.
            hidCustomerEmail.Value = myObject.Email;
            Confirmed = true;
            PnlConfirmed.Visible = true;
            awaitingConfirm.Visible = false;
            confirmButtonPanel.Visible = false;
            PharosPanel.Visible = false;

            Guid orderId = new Guid(orderIdHidden.Value);
            SkylineEntities context = GetEfContext();

            decimal deliveryCost;
            // The three amounts are read back from label text that PlaceOrder set on first load
            // and ViewState kept. Text that is not a number gives 0.
            decimal.TryParse(DeliveryCost.Text, out deliveryCost);

            decimal priorityCost;
            decimal.TryParse(PriorityCost.Text, out priorityCost);

            decimal totalCost;
            decimal.TryParse(TotalOrderCost.Text, out totalCost);

            BasketManager.UpdateOrderPrice(orderId, totalCost, deliveryCost, priorityCost, context);

            // The status with DisplayOrder -1 for this portal is used as the waiting-for-quote
            // status. If there is none, FirstOrDefault gives Guid.Empty.
            Guid waitingForQuoteStatus = context.OrderDetailStatus.Where(ods => ods.PortalId == PortalId && ods.DisplayOrder == -1).Select(ods => ods.OrderDetailStatusId).FirstOrDefault();

            string useCalendar = ConfigHelper.GetConfigString("SmartCalendar.UseCalendar", PortalId, context);
            if (!string.IsNullOrEmpty(useCalendar) && useCalendar == "True")
            {
                // Any exception while reading or saving the date shows an alert and returns. By
                // then the price is already saved and the panels are already switched, but the
                // order is not yet marked confirmed.
                try
                {
                    DateTime calendarSelectedDate = UxCalendar.SelectedDate;
                    BasketManager.SetDateRequired(calendarSelectedDate, new Guid(orderIdHidden.Value), context);
                }
                catch (Exception ex)
                {
                    pnl.Alert("Please select a date");
                    return;
                }
            }

            // The order is marked confirmed only after the optional date step has succeeded.
            BasketManager.SetOrderConfirmed(new Guid(orderIdHidden.Value));

            // only send emails when the basket and item status is NOT waiting for quote
            // store documents pending emails
            List<OrderedDocument> pending = new List<OrderedDocument>();

            //send all the emails as it would have. after this we'll sort the rest out
            var orderedDocs = (from o in context.Orders
                               join od in context.OrderDetails
                                     on o.OrderId equals od.OrderId
                               join jtt in context.JobTicketTrackings
                                   on od.OrderDetailId equals jtt.OrderDetailId

                               where o.OrderId == orderId
                               select new OrderedDocument
                               {
                                   // The inner joins leave out order details that have no job
                                   // ticket tracking row. A detail with several tracking rows
                                   // produces one document per row.
                                   ShortOrderId = o.ShortOrderId,
                                   OrderDetailId = od.OrderDetailId,
                                   ApprovalRequired = od.ApprovalRequired,
                                   OrderDetailStatusId = od.OrderDetailStatusId,
                                   DocumentName = jtt.DocumentName,
                                   Pages = jtt.NumberOfPages,
                                   Copies = jtt.DocumentQuantity,
                                   Price = jtt.Price,
                                   ProductId = od.ProductID
                               }).ToList();


            string emailError = string.Empty;
            string emailInfo = string.Empty;

            string oneEmailPerOrder = ConfigHelper.GetConfigString("email.OneOrderPlacedEmailPerOrder", PortalId, context);
            // One email per document is the default. Only a config value other than empty or
            // "false" (any case) switches to a single grouped email.
            bool sendIndividualEmails = string.IsNullOrEmpty(oneEmailPerOrder) || oneEmailPerOrder.ToLower() == "false";
            foreach (OrderedDocument doc in orderedDocs)
            {
                // The detail's current status decides whether the user is emailed at all, through
                // its EmailUser flag.
                OrderDetailStatus status = context.OrderDetailStatus.Where(ods => ods.OrderDetailStatusId == doc.OrderDetailStatusId).FirstOrDefault();

                // A null price does not count as zero here, so only explicitly zero-priced items
                // can go to waiting for quote.
                bool isPricedItemWithZeroCost = (doc.Price != null && doc.Price == 0.0m);

                // FirstOrDefault on a bool gives false when the product has no pricing row, so
                // such products are never treated as fixed-price.
                bool isFixedPriceProduct = (doc.ProductId != null && (from pp in context.PricingProducts where pp.ProductId == doc.ProductId select pp.FixedPrice).FirstOrDefault());

                // check if the email should be sent for quote
                if (status.EmailUser)
                {
                    if (sendIndividualEmails)
                    {
                        Guid sendStatus = status.OrderDetailStatusId;

                        // it should only be set for the email when its price is 0.0m
                        if (isPricedItemWithZeroCost)
                        {
                            // Example: with quote mode on, a fixed-price product whose price is 0
                            // is emailed with the waiting-for-quote status, and its stored status
                            // is changed to match. A 0-priced product that is not fixed-price
                            // keeps its own status.
                            if (isFixedPriceProduct && setToWaitingForQuote)
                            {
                                sendStatus = waitingForQuoteStatus;

                                // Save this as the orderdetailstatus. It will stay like this if it sends an email
                                // to a user who has a specific status with email == false
                                OrderDetail od = context.OrderDetails.Where(detail => detail.OrderDetailId == doc.OrderDetailId).FirstOrDefault();
                                od.OrderDetailStatusId = waitingForQuoteStatus;
                                context.SaveChanges();

                                // add status tracking
                                DateTime lt = DocumentManager.LocalDateTime(PortalId, context);

                                // Each status change gets a tracking entry stamped with the
                                // portal's local time.
                                OrderStatusTrackingManager.AddOrderStatusTracking(od.OrderDetailId, waitingForQuoteStatus, null, null, lt);
                            }
                        }

                        //send email
                        bool sendEmail = BasketManager.SendOrderPlacedEmail(context, doc.OrderDetailId, sendStatus, PortalId, CurrentUserGuid, doc.ShortOrderId, out emailError);

                        // A success message from a later document replaces an earlier one.
                        // Failures add to emailInfo, which is checked after the loop.
                        if (sendEmail)
                        {
                            EmailUpdateInfoLabel.Text = string.Format(Website.EmailUpdatesMessage, hidCustomerEmail.Value);
                        }
                        else
                        {
                            // Failure text builds up across documents, so the label and alert list
                            // every failed order number seen so far.
                            emailInfo += "<br/>" + "Username: " + CurrentUserName + ", Order Number: " + doc.ShortOrderId + ", Error: " + emailError;
                            EmailUpdateInfoLabel.Text = Website.UnableToSendConfirmationEmail + "<br/>" + emailInfo;
                            EmailUpdateInfoLabel.ForeColor = System.Drawing.Color.Red;
                            pnl.Alert(EmailUpdateInfoLabel.Text);
                        }
                    }
                    else
                    {

                        // In grouped mode the document is copied into the pending list and emailed
                        // later as one table row.
                        OrderedDocument od = new OrderedDocument();
                        od.DocumentName = doc.DocumentName;
                        od.Copies = doc.Copies;
                        od.Pages = doc.Pages;
                        od.Price = doc.Price;
                        od.OrderDetailId = doc.OrderDetailId;
                        od.ShortOrderId = doc.ShortOrderId;
                        od.OrderDetailStatusId = doc.OrderDetailStatusId;
                        od.ProductId = doc.ProductId;
                        pending.Add(od);
                    }
                }
                else
                {
                    // A document whose status does not email the user clears the label, which can
                    // also erase a message set for an earlier document.
                    EmailUpdateInfoLabel.Text = string.Empty;
                }

                // Runs once for each document that needs approval, so approvers get one message
                // per such document.
                if (doc.ApprovalRequired)
                {
                    // An approver email failure alerts administrators and returns. This stops the
                    // remaining documents, the grouped email and the Pharos charge.
                    string result = SendApprovalEmailsToAllApprovers();
                    if (!String.IsNullOrEmpty(result))
                    {
                        EmailUpdateInfoLabel.Text = "Unable to send email to appovers: " + result;
                        EmailUpdateInfoLabel.ForeColor = System.Drawing.Color.Red;
                        EmailUpdateInfoLabel.Visible = true;
                        Email.SendEmailToAllAdministrator(Membership.Provider, context, "Unable to send an approval email", result, PortalId);
                        SmartCalendar.Visible = false;

                        return;
                    }

                    // Runs after approver emails have gone out. If the user still has no approver
                    // and none can be assigned, administrators are told and the rest of Confirm is
                    // skipped.
                    result = AllocateNewUsersToDefaultapprover(CurrentUserGuid);
                    if (!String.IsNullOrEmpty(result))
                    {
                        EmailUpdateInfoLabel.Text = "Your order is awaiting approval but you don't currently have an approver allocated to you. Administrators for this site have been informed";
                        EmailUpdateInfoLabel.ForeColor = System.Drawing.Color.Red;
                        EmailUpdateInfoLabel.Visible = true;
                        Email.SendEmailToAllAdministrator(Membership.Provider, context, "User not allocated to any approver", "The user '" + CurrentUserName + "' has placed and order but has not been allocated to any approver. Error message: " + result, PortalId);
                        SmartCalendar.Visible = false;
                        return;
                    }

                    OrderSentToApprovers.Visible = true;
                }
            }

            // Any individual send failure ends Confirm here, after administrators are told. The
            // Pharos charge and grid rebind do not run.
            if (!string.IsNullOrEmpty(emailInfo))
            {
                EmailUpdateInfoLabel.Text = Website.UnableToSendConfirmationEmail + emailInfo;
                EmailUpdateInfoLabel.ForeColor = System.Drawing.Color.Red;
                Email.SendEmailToAllAdministrator(Membership.Provider, context, "Error sending a status email", emailInfo, PortalId);
                return;
            }

            // send the grouped email if the config mode is off
            if (!sendIndividualEmails)
            {
                // Grouped mode: builds one HTML table of all pending documents plus cost rows,
                // then sends a single email. Nothing is sent when no document's status emails the
                // user.
                decimal totalprice = 0.0m;
                int numPricedItems = 0;

                bool hasItems = pending.Any();
                string tableHtml = string.Empty;
                bool waitingForQuote = false;

                if (hasItems)
                {
                    tableHtml = @" <table border=" + 1 + @" cellpadding=" + 5 + @" cellspacing=" + 0 + @" width = " + 600 + "><tr bgcolor='#F1F1F1'>" +
                      "<td><b>Document</b></td> <td align=\"center\" width=\"60\"> <b>Copies</b> </td>" +
                      "<td align=\"center\" width=\"60\"> <b>Pages</b> </td><td align=\"center\" width=\"70\"> <b>Price</b> </td></tr>";

                    foreach (OrderedDocument orderedDocument in pending)
                    {

                        // A null price counts as 0. Math.Round rounds half to even by default, so
                        // 2.345 shows as 2.34.
                        decimal price = orderedDocument.Price ?? 0.0m;
                        decimal rounded = Math.Round(price, 2);
                        string displayPrice = rounded.ToString();

                        bool isPricedItemWithZeroCost = (price == 0.0m);
                        bool isFixedPriceProduct = (orderedDocument.ProductId != null && (from pp in context.PricingProducts where pp.ProductId == orderedDocument.ProductId select pp.FixedPrice).FirstOrDefault());

                        if (isPricedItemWithZeroCost)
                        {
                            if (isFixedPriceProduct && setToWaitingForQuote)
                            {
                                // numPricedItems counts only items switched to waiting for quote.
                                // Their price cell is left blank.
                                numPricedItems++;

                                // Save this as the orderdetailstatus. It will stay like this if it sends an email
                                // to a user who has a specific status with email == false
                                OrderDetail od = context.OrderDetails.Where(detail => detail.OrderDetailId == orderedDocument.OrderDetailId).FirstOrDefault();
                                od.OrderDetailStatusId = waitingForQuoteStatus;
                                context.SaveChanges();
                                waitingForQuote = true;

                                // add status tracking
                                DateTime lt = DocumentManager.LocalDateTime(PortalId, context);
                                OrderStatusTrackingManager.AddOrderStatusTracking(od.OrderDetailId, waitingForQuoteStatus, null, null, lt);

                                displayPrice = string.Empty;
                            }
                        }

                        // Every pending price, blank or not, goes into the total.
                        totalprice += price;

                        tableHtml += "<tr><td>" + orderedDocument.DocumentName + "</td>" +
                          "<td align=\"center\" >" + orderedDocument.Copies + "</td>" +
                          "<td align=\"center\" >" + orderedDocument.Pages + "</td>" +
                          "<td align=\"right\">" + displayPrice + "</td>" +
                          "</tr>";
                    }

                    string accountsLabel = ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
                    string priorityLabel = string.IsNullOrEmpty(accountsLabel) ? Common.Priority : accountsLabel;

                    accountsLabel = ConfigurationManager.GetValue("accounts.AdditionalCosts", PortalId);
                    string addCostsLabel = string.IsNullOrEmpty(accountsLabel) ? "Additional Costs" : accountsLabel;

                    accountsLabel = ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
                    string deliveryLabel = string.IsNullOrEmpty(accountsLabel) ? Common.Delivery : accountsLabel;

                    // add the total cost
                    decimal deliveryPrice = 0.0m;
                    decimal priorityPrice = 0.0m;
                    decimal additionalPricesTotal = 0.0m;

                    // The additional costs are read from the order's PayPalTxnID column, parsed as
                    // a decimal and rounded. Text that is not a number makes decimal.Parse throw.
                    string additionalCosts = context.Orders.Where(o => o.OrderId == orderId).Select(o => o.PayPalTxnID).FirstOrDefault();

                    if (!string.IsNullOrEmpty(additionalCosts))
                    {
                        additionalPricesTotal = decimal.Parse(additionalCosts);
                        additionalPricesTotal = Math.Round(additionalPricesTotal, 2);
                    }

                    // Delivery and priority come from the order's price tracking row. They stay 0
                    // when no row exists, because the entity is new.
                    OrderPriceTrackingEntity orderPrices = TrackingManager.GetOrderTotalPrices(orderId);
                    if (!orderPrices.IsNew)
                    {
                        deliveryPrice = Math.Round(orderPrices.Delivery, 2);
                        priorityPrice = Math.Round(orderPrices.Priority, 2);
                    }

                    // The cost rows and total row are shown only when the pending count differs
                    // from numPricedItems. Example: 3 pending documents all switched to waiting
                    // for quote hide them. If only 1 of 2 is switched, the delivery (when above 0)
                    // and the total are shown.
                    totalprice += deliveryPrice + priorityPrice + additionalPricesTotal;

                    // round to 2 decimal places for display
                    totalprice = Math.Round(totalprice, 2);

                    // If the numer of documents sent in the pending list is not the same
                    // as the number of items with price set to zero do not display the delivery and total as something may be customer priced
                    bool priceableItemsMatchZeroPricedItems = pending.Count == numPricedItems;

                    // add the delivery cost if greater than zero
                    if (!priceableItemsMatchZeroPricedItems && deliveryPrice > 0)
                    {
                        tableHtml += "<tr><td colspan=3>" + deliveryLabel + "</td><td align=\"right\">" + deliveryPrice + "</td></tr>";
                    }

                    if (!priceableItemsMatchZeroPricedItems && priorityPrice > 0)
                    {
                        tableHtml += "<tr><td colspan=3>" + priorityLabel + "</td><td align=\"right\">" + priorityPrice + "</td></tr>";
                    }

                    if (!priceableItemsMatchZeroPricedItems && additionalPricesTotal > 0)
                    {
                        tableHtml += "<tr><td colspan=3>" + addCostsLabel + "</td><td align=\"right\">" + additionalPricesTotal + "</td></tr>";
                    }

                    if (!priceableItemsMatchZeroPricedItems)
                    {
                        tableHtml += "<tr><td colspan=3><span style=\"font-weight:bold\">" + Website.Total + "</span></td><td align=\"right\">" +
                            "<span style=\"font-weight:bold\">" + totalprice + "</span></td></tr>";
                    }

                    tableHtml += "</table>";

                    // try to send the basket email with the correct status
                    OrderedDocument od1 = pending.Select(od => od).FirstOrDefault(); // take the first record to get the orderstatus

                    // The first pending document's status is sent. If any document was switched to
                    // waiting for quote, that status is sent instead.
                    Guid statusId = od1.OrderDetailStatusId.Value;
                    if (waitingForQuote)
                    {
                        statusId = waitingForQuoteStatus;
                    }

                    // Only the first document's detail and order number are passed, with the whole
                    // table HTML.
                    bool sent = BasketManager.SendSingleOrderPlacedEmail(context, od1.OrderDetailId, statusId, PortalId, CurrentUserGuid, od1.ShortOrderId, tableHtml, out emailError);

                    if (sent)
                    {
                        EmailUpdateInfoLabel.Text = string.Format(Website.EmailUpdatesMessage, hidCustomerEmail.Value);
                    }
                    else
                    {
                        emailInfo += "<br/>" + "Username: " + CurrentUserName + ", Order Number: " + od1.ShortOrderId + ", Error: " + emailError;
                        EmailUpdateInfoLabel.Text = Website.UnableToSendConfirmationEmail + "<br/>" + emailInfo;
                        EmailUpdateInfoLabel.ForeColor = System.Drawing.Color.Red;
                        pnl.Alert(EmailUpdateInfoLabel.Text);
                    }
                }
            }

            // Pharos is read from ViewState, so its value set on first load applies to this
            // postback.
            if (Pharos)
            {
                var portalPedi = PortalPedi.GetPortalPedi(ConfigurationManager.GetPharosLicense(PortalId, context));

                string accountCode = UxAccountCode.Text;

                try
                {
                    // The charge is passed the order total negated, along with the account code
                    // text as the user built it. A failure shows an error and disables confirm,
                    // but the billing code and Pharos flag below are still saved.
                    portalPedi.RecordAndChargeJob(PortalName, PharosUserDetails.ReferId, orderId.ToString(), -totalCost, accountCode);
                }
                catch (Exception pediException)
                {
                    UxlabelPharosError.Text = "Unable to charge job against your Pharos account";
                    UxlabelPharosError.Visible = true;
                    UxButtonConfirm.Enabled = false;
                }

                // The personal-account choice replaces the code only for the billing record saved
                // next. The charge above has already used the selected text.
                if (UxOptionPersonalAccount.Checked)
                {
                    accountCode = "PharosPersonal";
                }

                UpdateTrackingBillingCode(orderId, accountCode, String.Empty, String.Empty, PharosUserDetails.ReferId, context);
                
                // Set as a Pharos order
                SetAsPharosOrder(orderId, context);
            }

            SmartCalendar.Visible = false;

            // Shows the grid column that Page_Load hid and rebinds so the grid reflects the
            // confirmed order.
            RadGrid1.Columns[0].Visible = true;
            RadGrid1.Rebind();
        }

        /// <summary>
        /// Allocates a new user to a default approver is the user is not assigned any approvers. This user could be a newly created user or one who has had their approver removed.
        /// </summary>
        /// <param name="userId">The ID of the user to assign to a default approver</param>
        /// <returns>String containing any errrors</returns>
        private string AllocateNewUsersToDefaultapprover(Guid userId)
        {
            try
            {
                // The context from GetEfContext is not disposed here, unlike the one in Page_Init.
                SkylineEntities context = GetEfContext();

                // check if this user is already allocated to an approver
                var approvers = (from au in context.ApproverUsers
                                 where au.PortalId == PortalId &&
                                     au.UserId == userId
                                 select au.ApproverId);

                // if they already have an approver, return
                if (approvers.Any())
                    return string.Empty;

                // if they don't have an approver, check for default approvers
                var defaultApprovers = from u in context.Users
                                       where u.ApplicationName == ApplicationName &&
                                       u.ApprovalLevel == 0
                                       select u;

                // Default approvers are users of this application with ApprovalLevel 0. With none,
                // the error text is returned and no rows are added.
                if (!defaultApprovers.Any())
                    return "This user has not been allocated to an approver and there are no default approvers";

                // we have approvers and no one has an approver so loop through and assign
                // this user to a default approver
                foreach (User defualtApprover in defaultApprovers)
                {
                    ApproverUser au = new ApproverUser();
                    // The user is linked to every default approver, each link under its own new
                    // ApprovalGroupId.
                    au.ApprovalGroupId = Guid.NewGuid();
                    au.PortalId = PortalId;
                    au.ApproverId = defualtApprover.UserId;
                    au.UserId = userId;

                    context.ApproverUsers.Add(au);
                }

                // All new links are saved in one call. Any exception, including one from the save,
                // is returned as an error string instead of being thrown.
                context.SaveChanges();
            }
            catch (Exception ex)
            {
                return "There was an error trying to allocate this user to an approver or default approver: " + ex.Message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets the Pharos flag on every detail line of the order and saves them together.
        /// </summary>
        private void SetAsPharosOrder(Guid orderId, SkylineEntities context)
        {
            var orderDetails = from od in context.OrderDetails
                               where od.OrderId == orderId
                               select od;
                               
            foreach (OrderDetail od in orderDetails)
            {
                od.Pharos = true;
            }

            context.SaveChanges();
        }
               

        /// <summary>
        /// Deletes the current pending order, then every other pending order of this user.
        /// Response.Redirect ends the response, so nothing after this call runs.
        /// </summary>
        private void Decline() 
        {
            BasketManager.DeleteUnconfirmedOrder(new Guid(orderIdHidden.Value));
            DeleteOldUnconfirmedOrders();
            Response.Redirect("~/Default.aspx");
        }

        /// <summary>
        /// Removes each unconfirmed order of the current user, oldest first. Child tracking, job
        /// ticket, document cover and body, and price rows go first, then the details, then the
        /// order. Each order is saved on its own, so a failure part way leaves earlier orders
        /// already deleted.
        /// </summary>
        private void DeleteOldUnconfirmedOrders() 
        {
            using (SkylineEntities context = new SkylineEntities())
            {
                List<Order> oldOrders = (from o in context.Orders
                                         where o.UserId == CurrentUserGuid && o.PendingConfirmation == true
                                         orderby o.OrderDate
                                         select o).ToList();

                if (oldOrders.Any())
                {
                    foreach (Order o in oldOrders)
                    {
                        Guid orderId = o.OrderId;

                        List<OrderDetail> orderDetails = (from od in context.OrderDetails
                                                          where od.OrderId == orderId
                                                          select od).ToList();

                        foreach (OrderDetail od in orderDetails)
                        {
                            Guid orderDetailId = od.OrderDetailId;

                            var additionalFieldOrders = (from afo in context.AdditionalFieldsOrders
                                                         where afo.OrderDetailId == orderDetailId
                                                         select afo);
                            if (additionalFieldOrders.Any())
                            {
                                context.AdditionalFieldsOrders.RemoveRange(additionalFieldOrders);
                            }

                            var currentTrackedOrderDetail = (from ctod in context.CurrentTrackedOrderDetails
                                                             where ctod.OrderDetailId == orderDetailId
                                                             select ctod);
                            if (currentTrackedOrderDetail.Any())
                            {
                                context.CurrentTrackedOrderDetails.RemoveRange(currentTrackedOrderDetail);
                            }

                            List<OrderStatusTracking> orderStatusTrackings = (from osts in context.OrderStatusTrackings
                                                                              where osts.OrderDetailId == orderDetailId
                                                                              select osts).ToList();
                            if (orderStatusTrackings.Any())
                            {
                                foreach (OrderStatusTracking orderStatus in orderStatusTrackings)
                                {
                                    int OrderStatusTrackingId = orderStatus.OrderStatusTrackingId;

                                    // Also removes current-tracking rows that point at this
                                    // detail's status tracking entries by id, not only those
                                    // matched by detail id above.
                                    var orderTrackingDetail = (from ctod in context.CurrentTrackedOrderDetails
                                                               where ctod.CurrentOrderDetailStatusTrackingId == OrderStatusTrackingId
                                                               select ctod);
                                    if (orderTrackingDetail.Any())
                                    {
                                        context.CurrentTrackedOrderDetails.RemoveRange(orderTrackingDetail);
                                    }
                                }
                                context.OrderStatusTrackings.RemoveRange(orderStatusTrackings);
                            }

                            var orderItemPriceTracking = (from oipt in context.OrderItemPriceTrackings
                                                          where oipt.OrderDetailId == orderDetailId
                                                          select oipt);
                            if (orderItemPriceTracking.Any())
                            {
                                foreach (OrderItemPriceTracking itemPriceTrack in orderItemPriceTracking)
                                {
                                    context.OrderItemPriceTrackings.Remove(itemPriceTrack);
                                }
                            }

                            List<JobTicketTracking> jobTicketTrackings = (from jtt in context.JobTicketTrackings
                                                                          where jtt.OrderDetailId == orderDetailId
                                                                          select jtt).ToList();
                            if (jobTicketTrackings.Any())
                            {
                                foreach (JobTicketTracking jtk in jobTicketTrackings)
                                {
                                    Guid trackingId = jtk.TrackingId;

                                    var returnDocumentBodyTracking = (from dbt in context.DocumentBodyTrackings
                                                                      where dbt.TrackingID == trackingId
                                                                      select dbt);
                                    if (returnDocumentBodyTracking.Any())
                                    {
                                        foreach (DocumentBodyTracking dbt in returnDocumentBodyTracking)
                                        {
                                            context.DocumentBodyTrackings.Remove(dbt);
                                        }
                                    }

                                    var returnDocumentFrontCoverTracking = (from dfct in context.DocumentFrontCoverTrackings
                                                                            where dfct.TrackingId == trackingId
                                                                            select dfct);
                                    if (returnDocumentFrontCoverTracking.Any())
                                    {
                                        foreach (DocumentFrontCoverTracking dfct in returnDocumentFrontCoverTracking)
                                        {
                                            context.DocumentFrontCoverTrackings.Remove(dfct);
                                        }
                                    }

                                    var returnDocumentBackCoverTracking = (from dbct in context.DocumentBackCoverTrackings
                                                                           where dbct.TrackingId == trackingId
                                                                           select dbct);
                                    if (returnDocumentBackCoverTracking.Any())
                                    {
                                        foreach (DocumentBackCoverTracking dbct in returnDocumentBackCoverTracking)
                                        {
                                            context.DocumentBackCoverTrackings.Remove(dbct);
                                        }
                                    }

                                    context.JobTicketTrackings.Remove(jtk);
                                }
                            }

                            context.OrderDetails.Remove(od);
                        }

                        // Order-level price tracking rows are removed after all details and before
                        // the order itself.
                        var orderPrices = (from opt in context.OrderPriceTrackings
                                           where opt.OrderId == orderId
                                           select opt);
                        if (orderPrices.Any())
                        {
                            context.OrderPriceTrackings.RemoveRange(orderPrices);
                        }


                        context.Orders.Remove(o);
                        context.SaveChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Creates the order from the basket. It gathers the approval mode, number mask, pricing
        /// mode, payment flag and role names, calls CreateOrder, then stores the new order id in
        /// orderIdHidden and fills the price labels. Every failure redirects to the error page.
        /// </summary>
        private void PlaceOrder(string cost, Guid? pricingPortalGuid)
        {

            // Unlike Page_Load, this reads the same setting by lower-cased string compare, so only
            // "true" in any case counts.
            bool pricingContainerConfig = ConfigHelper.GetConfig(Global.GlobalConfigs, "formscreator.usedefault", PortalId).ToLower() == "true";

            Guid guidBasketId;
            string countryOfDelievery = string.Empty;

            // Get email from userdb
            MembershipUser currentUser = Membership.Provider.GetUser(CurrentUserName, true);
            // Without a membership user the order cannot proceed, so the user is redirected and
            // nothing is created.
            if (currentUser == null)
            {
                Logging.ErrorLog("Confirmation.aspx.cs", "PlaceOrder", "An error occured trying to get your user details. currentUser == null");
                Response.Redirect("~/Error/Error.aspx?error=An error occured trying to get your user details");
                return;
            }

            // countryOfDelievery receives the user's e-mail address. It is passed to CreateOrder
            // and logged as userEmail.
            countryOfDelievery = currentUser.Email;

            string approvalRequired = String.Empty;
            string roleNames = String.Empty;
            string roleDescriptions = String.Empty;
            string[] roles = Roles.GetRolesForUser(CurrentUserName);

            // Only roles with no security groups are kept, joined by "|". Example: roles A (no
            // groups), B (has groups) and C (no groups) give "A|C", and their descriptions are
            // joined the same way.
            foreach (string roleName in roles)
            {
                EntityCollection groups = SecurityGroupManager.GetRolesSecurityGroups(roleName);

                if (groups.Count == 0)
                {
                    if (roleNames != String.Empty)
                        roleNames += "|" + roleName;
                    else
                        roleNames = roleName;

                    string roleDescription = UserManager.GetRoleDescription(ApplicationName, roleName);

                    if (roleDescriptions != String.Empty)
                        roleDescriptions += "|" + roleDescription;
                    else
                        roleDescriptions = roleDescription;
                }
            }

            if (BasketManager.GetBasket(CurrentUserGuid).Count != 0)
            {
                SkylineEntities context = GetEfContext();

                // Approval mode defaults to "off" when the portal has no Approval.Required row. A
                // user linked with an empty ApproverId always gets "off".
                string status = context.Configurations.Where(c => c.Key == "Approval.Required" && c.PortalId == PortalId).Select(c => c.Value).FirstOrDefault() ?? "off";
                var isUserApprover = (from au in context.ApproverUsers
                                      where au.PortalId == PortalId &&
                                          au.UserId == CurrentUserGuid &&
                                          au.ApproverId == Guid.Empty
                                      select au);
                if (isUserApprover.Any())
                {
                    status = "off";
                }

                string orderNumberMask = ConfigHelper.GetConfig(Global.GlobalConfigs, "Ordering.OrderNumberMask", PortalId);
                string pricingStatus = ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", PortalId);

                bool pendingPayment = false;
                string paymentProcessor = ConfigHelper.GetConfigString("checkout.payment", PortalId, context);
                // The payment-required flag is read only when the processor is neither stripe nor
                // wpm. For those two, pendingPayment stays false.
                if (paymentProcessor.ToLower() != "stripe" && paymentProcessor.ToLower() != "wpm")
                {
                    pendingPayment = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.PaymentRequired", PortalId));
                }

                // Collects the same values as the debug log into one string, so an error log entry
                // carries the full context of the order.
                string orderDetails = "Order details: ";

                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "CurrentUserGuid = " + CurrentUserGuid);
                orderDetails += "CurrentUserGuid = " + CurrentUserGuid;
                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "PortalId = " + PortalId);
                orderDetails += ", PortalId = " + PortalId;
                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "approvalRequired = " + status);
                orderDetails += ", approvalRequired = " + status;
                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "orderNumberMask = " + orderNumberMask);
                orderDetails += ", orderNumberMask = " + orderNumberMask;
                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "pricingStatus = " + pricingStatus);
                orderDetails += ", pricingStatus = " + pricingStatus;
                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "cost = " + cost);
                orderDetails += ", cost = " + cost;
                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "userEmail = " + countryOfDelievery);
                orderDetails += ", userEmail = " + countryOfDelievery;
                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "pricingPortalGuid = " + pricingPortalGuid);
                orderDetails += ", pricingPortalGuid = " + pricingPortalGuid;
                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "roleNames = " + roleNames);
                orderDetails += ", roleNames = " + roleNames;
                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "roleDescriptions = " + roleDescriptions);
                orderDetails += ", roleDescriptions = " + roleDescriptions;
                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "pendingPayment = " + pendingPayment);
                orderDetails += ", pendingPayment = " + pendingPayment;
                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "globalPricing = " + pricingContainerConfig);
                orderDetails += ", globalPricing = " + pricingContainerConfig;


                string orderNumber = null;


                decimal decimalCost = 0.0m;
                // The cost text comes from Page_Load's four-decimal format. If it fails to parse,
                // the user is redirected before any order is created.
                if (!Decimal.TryParse(cost, out decimalCost))
                {
                    Logging.ErrorLog("Confirmation.aspx.cs", "TryParse(cost, out decimalCost)", "!!! There was a problem getting the cost for this order. Please try again");
                    Logging.ErrorLog("Confirmation.aspx.cs", "TryParse(cost, out decimalCost)", "cost = " + cost);
                    Logging.ErrorLog("Confirmation.aspx.cs", "TryParse(cost, out decimalCost)", "orderDetails = " + orderDetails);
                    Response.Redirect("~/Error/Error.aspx?error=There was a problem getting the cost for this order. Please try again");
                    return;
                }

                try
                {
                    // Returns the display order number and puts the new order's id in
                    // guidBasketId.
                    orderNumber = BasketManager.CreateOrder(CurrentUserGuid, PortalId,
                        status, orderNumberMask, pricingStatus,
                        decimalCost, out guidBasketId,
                        countryOfDelievery, pricingPortalGuid,
                        roleNames, roleDescriptions,
                        pendingPayment, context, pricingContainerConfig);
                }
                catch (Exception ex)
                {
                    if (string.IsNullOrEmpty(orderNumber))
                    {
                        // If CreateOrder throws, orderNumber is still null, so the log always
                        // shows "EMPTY" on this path.
                        orderNumber = "EMPTY";
                    }

                    Logging.ErrorLog("Confirmation.aspx.cs", "PlaceOrder", "!!! There was a problem creating this order. Please try again");
                    Logging.ErrorLog("Confirmation.aspx.cs", "PlaceOrder", "error message = " + ex.Message);
                    Logging.ErrorLog("Confirmation.aspx.cs", "PlaceOrder", "ordernumber = " + orderNumber);
                    Logging.ErrorLog("Confirmation.aspx.cs", "PlaceOrder", "orderDetails = " + orderDetails);
                    Response.Redirect("~/Error/Error.aspx?error=There was a problem creating this order. Please try again");
                    return;

                }



                Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "Order Created. orderId = " + guidBasketId);

                // This hidden field is the key that Confirm, the cancel handlers and the grid data
                // source all use on later postbacks.
                orderIdHidden.Value = guidBasketId.ToString();

                if (orderNumber != null)
                {
                    decimal totalpriceOut = 0.0m;

                    OrderNumberLabel.Text = orderNumber;
                    RadGrid1.Visible = true;
                    RadGrid1.Rebind();

                    // When prices are hidden by config, all price labels and the grid column at
                    // index 5 are hidden, and TotalOrderCost keeps its markup text.
                    if (!Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Ordering.ShowPrice", PortalId)))
                    {
                        DeliveryCost.Visible = false;
                        uxLabelDelivery.Visible = false;
                        PriorityCost.Visible = false;
                        uxLabelPriority.Visible = false;
                        TotalOrderCost.Visible = false;
                        Total.Visible = false;
                        RadGrid1.Columns[5].Visible = false;
                    }
                    else
                    {
                        OrderPriceTrackingEntity orderPrices = TrackingManager.GetOrderTotalPrices(guidBasketId);
                        if (!orderPrices.IsNew)
                        {
                            decimal basketPrice = 0.0m;
                            DeliveryCost.Text = Math.Round(orderPrices.Delivery, 2).ToString();
                            PriorityCost.Text = Math.Round(orderPrices.Priority, 2).ToString();
                            basketPrice = GetBasketPrice(guidBasketId, context);
                            // Total = tracked delivery + tracked priority + the sum of detail
                            // prices from GetBasketPrice. Example: 3 + 1.5 + 20 = 24.5, shown
                            // later as "24.50".
                            totalpriceOut = orderPrices.Delivery + orderPrices.Priority + basketPrice;

                        }
                        else
                        {
                            DeliveryCost.Visible = false;
                            uxLabelDelivery.Visible = false;
                            PriorityCost.Visible = false;
                            uxLabelPriority.Visible = false;
                            // This "0" is replaced at the end of the block by totalpriceOut
                            // formatted as "0.00".
                            TotalOrderCost.Text = "0";
                        }

                        // In quote mode with an all-zero basket, delivery and priority are zeroed
                        // only on the in-memory entity to hide their labels. totalpriceOut was
                        // already computed and keeps them.
                        if (allItemsZeroPrice && setToWaitingForQuote)
                        {
                            orderPrices.Delivery = 0.0m;
                            orderPrices.Priority = 0.0m;
                            PriceDiv.Visible = false;
                        }

                        // remove the display
                        if (orderPrices.Delivery == 0.0m)
                        {
                            // A zero delivery or priority amount hides that label and its caption.
                            DeliveryCost.Visible = false;
                            uxLabelDelivery.Visible = false;
                        }

                        if (orderPrices.Priority == 0.0m)
                        {
                            PriorityCost.Visible = false;
                            uxLabelPriority.Visible = false;
                        }

                        string additionalFieldsPricing = ConfigHelper.GetConfigString("AdditionalFields.Pricing", PortalId, context);
                        Logging.DebugLog("Confirmation.aspx.cs", "PlaceOrder", "additionalFieldsPricing = " + additionalFieldsPricing);
                        // Additional field pricing is saved only when the setting is "true" in any
                        // case. A returned error string is sent to the error page.
                        if (!string.IsNullOrEmpty(additionalFieldsPricing) && additionalFieldsPricing.ToLower() == "true")
                        {
                            string result = BasketManager.SaveAdditionalOrderPrice(orderNumber, PortalId, context);
                            if (!string.IsNullOrEmpty(result))
                            {
                                Response.Redirect("~/Error/Error.aspx?error=" + result);
                            }
                        }

                        // Written last so it overrides the "0" set when no price tracking row
                        // exists.
                        TotalOrderCost.Text = Math.Round(totalpriceOut, 2).ToString("0.00");
                    }
                }
                else
                {
                    Logging.ErrorLog("Confirmation.aspx.cs", "PlaceOrder", "ordernumber is null");
                    Response.Redirect("~/Error/Error.aspx?error=An error occured trying to place an order. The order number was NULL");
                }
            }
            else
            {
                pnl.Alert(Website.EmptyBasket);
            }
        }

        /// <summary>
        /// Builds one row container with a Product header and, for each detail that has both a name
        /// and a price, adds price, name and product-name blocks. The price is formatted with two
        /// decimals. Label ids carry a running count so each is unique within the page.
        /// </summary>
        private void DisplayAdditionalFieldPrices(List<BasketManager.AdditionalPriceDetails> additionalPriceDetails, string productName)
        {
            const string DIV = "DIV";
            decimal total = 0;

            int count = 0;
            HtmlGenericControl uxMainDiv = new HtmlGenericControl(DIV);
            uxMainDiv.Attributes.Add("class", "checkout-additional-row");

            HtmlGenericControl uxDivHeader = new HtmlGenericControl(DIV);
            uxDivHeader.Attributes.Add("class", "checkout-additional-header");
            uxMainDiv.Controls.Add(uxDivHeader);

            Label uxLabelHeader = new Label();
            uxLabelHeader.ID = "uxLabelAdditionalHeader" + count;
            uxLabelHeader.Text = "Product";
            uxLabelHeader.CssClass += "additional-fields-header";
            uxDivHeader.Controls.Add(uxLabelHeader);

            uxMainDiv.Controls.Add(uxDivHeader);

            uxMainDiv.Controls.Add(new LiteralControl("<hr/>"));

            foreach (var abc in additionalPriceDetails)
            {
                var itemName = abc.ItemName;
                if (itemName != null)
                {
                    var itemPrice = abc.ItemPrice;
                    if (itemPrice != null)
                    {
                        var additionalFieldPrice = string.Empty;
                        if (itemPrice != null)
                        {
                            additionalFieldPrice = string.Format("{0:0.00}", itemPrice);
                            // The running total is added up but not shown by this method.
                            total += (decimal)itemPrice.Value;
                        }
                        uxMainDiv.Attributes.Add("class", "checkout-additional-row");

                        HtmlGenericControl uxDivPrice = new HtmlGenericControl(DIV);
                        uxDivPrice.Attributes.Add("class", "checkout-additional-price");
                        uxMainDiv.Controls.Add(uxDivPrice);

                        Label uxLabelPrice = new Label();
                        uxLabelPrice.ID = "uxLabelAdditionalPrice" + count;
                        uxLabelPrice.Text = additionalFieldPrice;
                        uxDivPrice.Controls.Add(uxLabelPrice);

                        HtmlGenericControl uxDivName = new HtmlGenericControl(DIV);
                        uxDivName.Attributes.Add("class", "checkout-additional-name");
                        uxMainDiv.Controls.Add(uxDivName);

                        Label uxLabelNtitle = new Label();
                        uxLabelNtitle.ID = "uxLabelAdditionalTitle" + count;
                        uxLabelNtitle.Text = itemName;
                        uxDivName.Controls.Add(uxLabelNtitle);

                        // Display the product name too
                        HtmlGenericControl uxDivProduct = new HtmlGenericControl(DIV);
                        uxDivProduct.Attributes.Add("class", "checkout-product-name");
                        uxMainDiv.Controls.Add(uxDivProduct);

                        Label uxLabelProduct = new Label();
                        uxLabelProduct.ID = "uxLabelProductName" + count;
                        uxLabelProduct.Text = productName;
                        uxDivProduct.Controls.Add(uxLabelProduct);

                        PlaceholderAdditionalFields.Controls.Add(uxMainDiv);
                        count++;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the stored price of every detail line in the order. A null price counts as 0 and an
        /// order with no details gives 0.
        /// </summary>
        private decimal GetBasketPrice(Guid orderId, SkylineEntities context)
        {
            decimal totalCost = 0.0m;

            // get the orders
            var orderDetails = from od in context.OrderDetails
                               where od.OrderId == orderId
                               select od;

            foreach (var order in orderDetails)
            {
                totalCost += order.Price ?? 0.0m;
            }

            return totalCost;
        }

        /// <summary>
        /// When documentId is set, the file name wins, then the document name, else an empty
        /// string. When documentId is null, documentName is used directly.
        /// </summary>
        protected string GetDocumentName(object documentId, object documentName, object fileName)
        {
            string ret = string.Empty;
            if (documentId != null)
            {
                if (fileName != null)
                {
                    ret = fileName.ToString();
                }
                else if (documentName != null)
                {
                    ret = documentName.ToString();
                }
            }
            else
            {
                ret = documentName.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Rounds the tracked item price to two places with half-to-even rounding, so 2.345 becomes
        /// "2.34".
        /// </summary>
        protected string GetItemPrice(Guid orderDetailId)
        {
            var itemPrice = TrackingManager.GetItemPrice(orderDetailId);
            return Math.Round(itemPrice, 2).ToString();
        }

        protected void finishLink_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/default.aspx");
        }

        /// <summary>
        /// Fills the quote-request link into the WaitingForQuote template, applies the portal email
        /// template, and sends it to each Manager role member that has an e-mail address.
        /// </summary>
        private void SendQuoteEmailsToAllManagers()
        {
            // GetUsersInRole returns user names, which are looked up one by one to get addresses.
            string[] managers = Roles.GetUsersInRole("Manager");

            string emailMessage = CustomEmailManager.GetEmailContent(PortalId, CustomEmailManager.EmailType.WaitingForQuote);
            string emailSubject = CustomEmailManager.GetEmailSubject(PortalId, CustomEmailManager.EmailType.WaitingForQuote);

            string quoteLink = "<a href='http://" + Request.Url.Host + "/Manager/Pricing/QuoteRequests.aspx'>http://" + Request.Url.Host + "/Manager/Pricing/QuoteRequests.aspx</a>";
            emailMessage = emailMessage.Replace("{" + CustomEmailManager.Placeholder.QUOTE_LINK + "}", quoteLink);
            emailMessage = EmailTemplateManager.ApplyTemplateToEmail(PortalId, emailMessage);

            foreach (string email in managers)
            {
                MembershipUser manager = Membership.Provider.GetUser(email, true);
                if (manager != null && manager.Email != null)
                {
                    string errormsg;
                    // This send uses Global.GetPortalId() rather than PortalId, and the error text
                    // from each send is ignored.
                    Email.SendEmail(GetEfContext(), manager.Email,
                        emailSubject, emailMessage, Global.GetPortalId(),
                        out errormsg);
                }
            }
        }

        /// <summary>
        /// Merges Manager and Administrator user names without duplicates and emails each one that
        /// has an address.
        /// </summary>
        private void SendPriceNotSetEmailToManagersAndAdmin(string orderId, string productName)
        {
            string[] managers = Roles.GetUsersInRole("Manager");
            string[] admins = Roles.GetUsersInRole("Administrator");
            ArrayList allMangers = new ArrayList();
            foreach (string manager in managers)
            {
                allMangers.Add(manager);
            }
            foreach (string admin in admins)
            {
                if (!allMangers.Contains(admin))
                {
                    allMangers.Add(admin);
                }
            }

            string emailMessage = CustomEmailManager.GetEmailContent(PortalId, CustomEmailManager.EmailType.NoPriceSet);

            string emailSubject = Emails.NoPriceSetSubject;

            // The NoPriceSet template gets {0} = order id, {1} = product name and {2} = current
            // user name.
            emailMessage = string.Format(emailMessage, orderId, productName, CurrentUserName);
            emailMessage = EmailTemplateManager.ApplyTemplateToEmail(PortalId, emailMessage);


            string emailAddress;
            string returnerr;

            foreach (string user in allMangers)
            {
                if (Membership.Provider.GetUser(user, true) != null)
                {
                    emailAddress = Membership.Provider.GetUser(user, true).Email;
                    if (emailAddress != null)
                    {
                        Email.SendEmail(GetEfContext(), emailAddress, emailSubject, emailMessage, PortalId, out returnerr);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string on success or an error message. It emails the user's allocated
        /// approvers; if there are none, it emails the default approvers, then the administrators.
        /// The first failed send stops the loop and returns its error.
        /// </summary>
        private string SendApprovalEmailsToAllApprovers()
        {
            SkylineEntities context = GetEfContext();
            string result = string.Empty;
            int approverCount = 0;

            try
            {
                // get the email translations
                string emailSubjectTemplate = context.CustomEmails.Where(ce => ce.PortalId == PortalId && ce.EmailType == 7).Select(ce => ce.EmailSubject).FirstOrDefault();
                // A custom email for this portal overrides the default subject and body only when
                // its text is not empty.
                string subject = string.IsNullOrEmpty(emailSubjectTemplate) ? Emails.NewOrdersAwaitingApproval : emailSubjectTemplate;

                string emailMessageTemplate = context.CustomEmails.Where(ce => ce.PortalId == PortalId && ce.EmailType == 7).Select(ce => ce.EmailContent).FirstOrDefault();
                string messageBody = string.IsNullOrEmpty(emailMessageTemplate) ? Emails.NewOrdersAwaitingApprovalEmail : emailMessageTemplate;

                // The portal's HTTPS flag picks the link scheme, and a null flag counts as false.
                bool useHttps = context.Portals.Where(p => p.PortalId == PortalId).Select(p => p.HTTPS).FirstOrDefault() ?? false;
                string http = useHttps ? "https://" : "http://";

                string appLink = "<a href='" + http + Request.Url.Host + "/Approval.aspx'>" + http + Request.Url.Host + "/Approval.aspx</a>";
                messageBody = messageBody.Replace("{" + CustomEmailManager.Placeholder.APPROVAL_LINK + "}", appLink);
                messageBody = EmailTemplateManager.ApplyTemplateToEmail(PortalId, messageBody);

                // Approver links here are matched by user only, with no portal filter.
                List<Guid> approvers = (from au in context.ApproverUsers
                                        where au.UserId == CurrentUserGuid
                                        select au.ApproverId).ToList();

                // With allocated approvers, the method always returns inside this block. Approvers
                // without a membership record or e-mail address are skipped silently.
                if (approvers.Any())
                {
                    approverCount = approvers.Count;
                    foreach (Guid approver in approvers)
                    {
                        try
                        {
                            // A lookup that throws ends the method with that approver's id in the
                            // message.
                            Membership.Provider.GetUser(approver, true);
                        }
                        catch (Exception ex)
                        {
                            return "Could not find the details of user ID : " + approver + "<br/>" + ex.Message;
                        }

                        if (Membership.Provider.GetUser(approver, true) != null)
                        {
                            string emailAddress = string.Empty;
                            MembershipUser username = Membership.Provider.GetUser(approver, true);
                            if (username != null)
                            {
                                emailAddress = username.Email;
                            }

                            if (!string.IsNullOrEmpty(emailAddress))
                            {
                                bool success = Email.SendEmail(context, emailAddress, subject, messageBody, PortalId, out result);
                                if (!success)
                                {
                                    return "Unable to send email to allocated approver " + emailAddress + "\n\n" + result;
                                }
                            }
                        }
                    }

                    // no errors, return an empty string
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                return "Unable to send email to allocated approvers. Number of approvers allocated to this user: " + approverCount + "\n\n" + ex.Message;
            }

            // The {username} placeholder in the default subject and body is replaced with the
            // bolded user name.
            string emailSubjectDefault = ConfigHelper.GetPortalConfig(context, "Approvers.DefaultApproversMessageSubject", PortalId);
            if (string.IsNullOrEmpty(emailSubjectDefault))
            {
                emailSubjectDefault = "No approver for a user";
            }
            emailSubjectDefault = emailSubjectDefault.Replace("{username}", "<b>" + CurrentUserName + "</b>");

            string emailMessageDefault = ConfigHelper.GetPortalConfig(context, "Approvers.DefaultApproversMessageBody", PortalId);
            if (string.IsNullOrEmpty(emailMessageDefault))
            {
                emailMessageDefault = "The user {username} has placed an order but they do not have an approver allocated to them. Please allocate an approver to this user";
            }
            emailMessageDefault = emailMessageDefault.Replace("{username}", "<b>" + CurrentUserName + "</b>");

            // Default approvers come first. Every address gets the same message, and the first
            // failure is returned.
            if (OrderManager.AreThereAnyDefaultApprovers(PortalId, context))
            {
                try
                {
                    List<string> defaultApprovers = OrderManager.GetAllDefaultApproverEmails(PortalId, context);
                    foreach (string email in defaultApprovers)
                    {
                        bool success = Email.SendEmail(context, email, emailSubjectDefault, emailMessageDefault, PortalId, out result);
                        if (!success)
                        {
                            return "Unable to send email to default approver: " + email + "\n\n" + result;
                        }
                    }

                    // no errors, return an empty string
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    return "There was an error sending an email to default approvers.\n\n" + ex.Message;
                }
            }
            else
            {
                try
                {
                    // With no default approvers, each administrator with an address is emailed.
                    string[] admins = Roles.GetUsersInRole("Administrator");
                    if (admins.Any())
                    {
                        foreach (string admin in admins)
                        {
                            if (Membership.Provider.GetUser(admin, true) != null)
                            {
                                string adminEmail = Membership.Provider.GetUser(admin, true).Email;
                                if (adminEmail != null)
                                {
                                    bool success = Email.SendEmail(context, adminEmail, emailSubjectDefault, emailMessageDefault, PortalId, out result);
                                    if (!success)
                                    {
                                        return "Unable to send email to administrator: " + adminEmail + "\n\n" + result;
                                    }
                                }
                            }
                        }

                        // no errors, return an empty string
                        return string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    return "Unable to send email to administrators \n\n" + ex.Message;
                }
                // Reached only when there is no allocated approver, no default approver and no
                // administrator.
                return "No allocated or default approver for this user and no administrators defined";
            }
        }

        /// <summary>
        /// Deletes every basket line of the current user and the additional-field rows whose
        /// BasketId equals a line's ItemId, all in one save. An empty basket changes nothing.
        /// </summary>
        private void EmptyBasketOrderDetail()
        {
            SkylineEntities context = GetEfContext();

            var basketItems = (from b in context.Baskets
                               join bi in context.BasketItems
                               on b.BasketId equals bi.BasketId
                               where b.UserId == CurrentUserGuid
                               select bi).ToList();

            if (basketItems.Any())
            {
                foreach (var abc in basketItems)
                {
                    Guid basketItemId = abc.ItemId;
                    var basketItemAdditionalFields = from biafs in context.BasketItemAdditionalFields
                                                     where biafs.BasketId == basketItemId
                                                     select biafs;

                    foreach (var basketAdditionalField in basketItemAdditionalFields)
                    {
                        context.BasketItemAdditionalFields.Remove(basketAdditionalField);
                    }
                }

                context.BasketItems.RemoveRange(basketItems);

                context.SaveChanges();
            }
        }

        /// <summary>
        /// True only when the text parses as a Guid and names an order owned by the current user.
        /// Empty or malformed text gives false without a query.
        /// </summary>
        private bool IsCurrentUsersOrder(string orderIdValue)
        {
            Guid orderId;
            if (!Guid.TryParse(orderIdValue, out orderId))
                return false;

            return GetEfContext().Orders.Any(o => o.OrderId == orderId && o.UserId == CurrentUserGuid);
        }

        /// <summary>
        /// Checks the hidden order id first. When it is empty or belongs to someone else, only an
        /// empty-basket alert is shown and nothing is deleted.
        /// </summary>
        protected void CancelImage_Click(object sender, ImageClickEventArgs e)
        {
            if (orderIdHidden.Value == string.Empty || !IsCurrentUsersOrder(orderIdHidden.Value))
            {
                pnl.Alert(Website.EmptyBasket);
                return;
            }

            // The basket is emptied before Decline deletes the orders and redirects.
            EmptyBasketOrderDetail();
            Decline();
        }

        protected void CancelButton_Click(object sender, EventArgs e)
        {
            if (orderIdHidden.Value == string.Empty || !IsCurrentUsersOrder(orderIdHidden.Value))
            {
                pnl.Alert(Website.EmptyBasket);
                return;
            }

            EmptyBasketOrderDetail();
            Decline();
        }

        /// <summary>
        /// Until the hidden field holds an order of the current user, the grid binds to an empty
        /// array instead of failing to parse the id.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // populate the ones which haven't been confirmed
            if (!IsCurrentUsersOrder(orderIdHidden.Value))
            {
                RadGrid1.DataSource = new object[0];
                return;
            }

            Guid orderId = new Guid(orderIdHidden.Value);
            RadGrid1.DataSource = TrackingManager.GetOrderDetails(GetEfContext(), orderId);
        }

        //To show the MessageBox 
        private void ShowMessageBox(string message, string title)
        {
            // Both scripts are registered under fixed keys, and RegisterStartupScript ignores a
            // second script with the same key in one request.
            Page page = HttpContext.Current.Handler as Page;
            page.RegisterStartupScript("key2", "<script>alert('" + message + "');</script>");
            page.RegisterStartupScript("key3", "<script>document.title = '" + title + "';</script>");
        }

        /// <summary>
        /// After the ownership check, the basket is emptied before Confirm runs. If Confirm returns
        /// early, for example when no date is selected, the basket is already empty.
        /// </summary>
        protected void UxButtonConfirm_Click(object sender, EventArgs e)
        {
            if (orderIdHidden.Value == string.Empty || !IsCurrentUsersOrder(orderIdHidden.Value))
            {
                pnl.Alert(Website.EmptyBasket);
                return;
            }

            EmptyBasketOrderDetail();

            // Hides the basket link in the master page's login view so it no longer shows the
            // emptied basket.
            HyperLink lnkBasket = (HyperLink)this.Master.FindControl("LoginView1").FindControl("lnkBasket");
            lnkBasket.Visible = false;

            Confirm();
        }

        /// <summary>
        /// Writes the same billing code, name and description to every job ticket of the order,
        /// sets the order's Pharos refer id, and saves everything in one call.
        /// </summary>
        private void UpdateTrackingBillingCode(Guid orderId, string accountCode, string accountName, string accountDescription, string pharosReferId, SkylineEntities context)
        {
            var query = from od in context.OrderDetails
                        join jtt in context.JobTicketTrackings on od.OrderDetailId equals jtt.OrderDetailId
                        where od.OrderId == orderId
                        select jtt;

            List<JobTicketTracking> documents = query.ToList();
            foreach (var d in documents)
            {
                d.BillingCode = accountCode;
                d.BillingCodeName = accountName;
                d.BillingCodeDescription = accountDescription;
            }

            Order order = (from o in context.Orders where o.OrderId == orderId select o).FirstOrDefault();
            if (order != null)
            {
                order.PharosReferID = pharosReferId;
            }

            context.SaveChanges();
        }


        /// <summary>
        /// Resets the cost-code selection, hides the drop-down, and enables confirm only if the
        /// Pharos balance covers the total.
        /// </summary>
        protected void UxOptionPersonalAccount_CheckedChanged(object sender, EventArgs e)
        {
            UxButtonReset_Click(sender, e);
            UxDropDown1.Visible = false;
            UxButtonReset.Visible = false;
            UxButtonConfirm.Enabled = PharosCanCharge();
        }

        /// <summary>
        /// After the reset, the drop-down is forced visible even if the repopulate hid it for
        /// having no cost centres.
        /// </summary>
        protected void UxOptionCostCode_CheckedChanged(object sender, EventArgs e)
        {
            UxButtonReset_Click(sender, e);
            UxDropDown1.Visible = true;
            UxButtonReset.Visible = false;
        }

        protected void UxDropDown1_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // The placeholder item has an empty value and is ignored. Example with categories
            // [Dept, Project]: picking "Sales" gives "Sales" at index 1, then picking "P42" gives
            // "Sales|P42" at index 2, which ends the drop-down.
            if (!String.IsNullOrEmpty(e.Value))
            {
                UxButtonReset.Visible = true;
                UxAccountCode.Text += String.IsNullOrEmpty(UxAccountCode.Text) ? UxDropDown1.Text : "|" + UxDropDown1.Text;
                PharosCurrentCategoryIndex += 1;
                PharosPopulateCostCentreDropDown();
            }
        }

        /// <summary>
        /// Always leaves confirm disabled, even though the repopulate call may have enabled it.
        /// </summary>
        protected void UxButtonReset_Click(object sender, EventArgs e)
        {
            PharosCurrentCategoryIndex = 0;
            PharosPopulateCostCentreDropDown();
            UxAccountCode.Text = String.Empty;
            UxButtonReset.Visible = false;
            UxButtonConfirm.Enabled = false;
            UxDropDown1.Text = String.Empty;
        }

        /// <summary>
        /// Personal account: allowed when total ≤ balance, for example a total of 12.50 against a
        /// balance of 10 shows the insufficient-funds label and returns false. Otherwise allowed
        /// only for cost-centre billing. decimal.Parse throws if TotalOrderCost holds no number.
        /// </summary>
        private bool PharosCanCharge()
        {
            decimal totalCost = decimal.Parse(TotalOrderCost.Text);

            if (UxOptionPersonalAccount.Checked)
            {
                if (totalCost <= PharosUserDetails.AccountBalance)
                {
                    UxlabelInsufficientFunds.Visible = false;
                    return true;
                }
                else
                {
                    UxlabelInsufficientFunds.Visible = true;
                    return false;
                }
            }
            else
            {
                return PharosUserDetails.BillingOption == UserDetails.BillingOptions.CostCentre;
            }
        }

        /// <summary>
        /// Loads the cost centres for the current category, filtered by the codes already chosen.
        /// Confirm is enabled only when nothing is left to pick and the charge is allowed. When no
        /// more categories or centres remain, the drop-down and reset button are hidden.
        /// </summary>
        private void PharosPopulateCostCentreDropDown()
        {
            bool costCentreAvailable = false;
            UxDropDown1.Items.Clear();

            // Stops once the index reaches the category count, which is how the cost-code chain
            // ends.
            if (PharosUserDetails != null
                && PharosUserDetails.UsesCostCenters
                && PharosCategories.Count > 0
                && PharosCurrentCategoryIndex < PharosCategories.Count)
            {
                string item = Website.Select + ": " + PharosCategories[PharosCurrentCategoryIndex];
                RadComboBoxItem blank = new RadComboBoxItem(item, "");

                UxDropDown1.Items.Add(blank);

                PortalPedi portalPedi = PortalPedi.GetPortalPedi(ConfigurationManager.GetPharosLicense(PortalId, GetEfContext()));
                IList<string> costCentres = portalPedi.GetUserCostCentres(CurrentUserName, PharosCategories[PharosCurrentCategoryIndex], UxAccountCode.Text);

                foreach (string s in costCentres)
                {
                    var comboBoxItem = new RadComboBoxItem();
                    comboBoxItem.Text = s;
                    comboBoxItem.Value = s;
                    UxDropDown1.Items.Add(comboBoxItem);
                    costCentreAvailable = true;
                }
            }

            if (!costCentreAvailable)
            {
                UxDropDown1.Visible = false;
                UxButtonReset.Visible = false;
            }
            else
            {
                UxDropDown1.Visible = true;
            }

            UxDropDown1.Text = string.Empty;
            UxButtonConfirm.Enabled = PharosCanCharge() && !costCentreAvailable;
        }

        /// <summary>
        /// Kept in session so the Pharos lookups from PharosSetup carry over to the postbacks of
        /// the option and drop-down handlers.
        /// </summary>
        private UserDetails PharosUserDetails
        {
            get { return (UserDetails)Session["PharosUserDetails"]; }
            set { Session["PharosUserDetails"] = value; }
        }

        private IList<string> PharosCategories
        {
            get { return (IList<string>)Session["PharosCategories"]; }
            set { Session["PharosCategories"] = value; }
        }

        /// <summary>
        /// Unboxing throws if the session entry is missing. PharosSetup sets it to 0 before any
        /// drop-down population.
        /// </summary>
        private int PharosCurrentCategoryIndex
        {
            get { return (int)Session["PharosCurrentCategory"]; }
            set { Session["PharosCurrentCategory"] = value; }
        }

        /// <summary>
        /// Shows the Pharos panel and captions, then fetches the user's Pharos details. The
        /// personal-account and cost-code settings decide which choices appear. Any exception hides
        /// the panel and keeps confirm disabled.
        /// </summary>
        private void PharosSetup()
        {
            PharosPanel.Visible = true;
            UxButtonConfirm.Enabled = false;
            UxLabelAccountCode.Visible = true;
            UxAccountCode.Visible = true;
            UxlabelPharosError.Text = "";
            UxlabelPharosError.Visible = false;

            PleaseConfirmLabel.Text = pharosSettings.CaptionConfirmationTitle;
            UxLabelBalance.Text = pharosSettings.CaptionBalance;
            UxlabelInsufficientFunds.Text = pharosSettings.CaptionFunds;
            UxLabelPersonal.Text = pharosSettings.CaptionPersonal;
            UxOptionPersonalAccount.Text = pharosSettings.CaptionPersonal;
            UxOptionCostCode.Text = pharosSettings.CaptionDropDown;
            UxLabelCostCode.Text = pharosSettings.CaptionDropDown;

            Pharos = true;
            try
            {
                PortalPedi portalPedi = PortalPedi.GetPortalPedi(ConfigurationManager.GetPharosLicense(PortalId, GetEfContext()));

                PharosUserDetails = portalPedi.GetUserDetails(CurrentUserName);

                // With personal accounts hidden and no cost centres for the user, there is no way
                // to pay, so the panel is hidden.
                if (!pharosSettings.ShowPersonalAccount && !PharosUserDetails.UsesCostCenters)
                {
                    UxButtonConfirm.Enabled = false;
                    PharosPanel.Visible = false;
                    UxlabelPharosError.Text = pharosSettings.CaptionSpare2;
                    return;
                }

                ShowBalanceDiv.Visible = pharosSettings.ShowPersonalAccount;
                ShowCostCodeDiv.Visible = pharosSettings.ShowCostCode;

                if (pharosSettings.ShowPersonalAccount && pharosSettings.ShowCostCode)
                {
                    UxOptionPersonalAccount.Checked = false;
                    UxLabelPersonal.Visible = false;
                    UxOptionPersonalAccount.Visible = true;
                    UxLabelCostCode.Visible = false;
                    UxOptionCostCode.Visible = true;
                }
                // Personal-only mode pre-selects personal, checks funds at once, and returns
                // before categories are loaded.
                if (pharosSettings.ShowPersonalAccount && !pharosSettings.ShowCostCode)
                {
                    UxOptionPersonalAccount.Checked = true;
                    UxLabelPersonal.Visible = true;
                    UxOptionPersonalAccount.Visible = false;
                    UxButtonConfirm.Enabled = PharosCanCharge();
                    UxTextboxBalance.Text = PharosUserDetails.AccountBalance.ToString();
                    return;
                }
                if (!pharosSettings.ShowPersonalAccount && pharosSettings.ShowCostCode)
                {
                    UxOptionPersonalAccount.Checked = false;
                    UxLabelCostCode.Visible = true;
                    UxOptionCostCode.Visible = false;
                }

                PharosCurrentCategoryIndex = 0;
                PharosCategories = portalPedi.GetUserCategories();

                // Cost-centre billing hides the balance. Otherwise the balance shows when personal
                // accounts are enabled.
                if (PharosUserDetails.BillingOption == UserDetails.BillingOptions.CostCentre)
                {
                    UxLabelBalance.Visible = false;
                    UxTextboxBalance.Visible = false;
                }
                else
                {
                    UxLabelBalance.Visible = pharosSettings.ShowPersonalAccount;
                    UxTextboxBalance.Visible = pharosSettings.ShowPersonalAccount;
                    UxTextboxBalance.Text = PharosUserDetails.AccountBalance.ToString();
                }

                PharosPopulateCostCentreDropDown();
            }
            catch (Exception pharosException)
            {
                UxlabelPharosError.Text = pharosSettings.CaptionSpare3;
                UxlabelPharosError.Visible = true;
                UxButtonConfirm.Enabled = false;
                PharosPanel.Visible = false;
            }
        }

        /// <summary>
        /// Runs once per rendered day, in this order: past dates, today's rules, non-workdays,
        /// print capacity, then lead time. Disabled dates are added to SpecialDays. Config values
        /// are read again for each day.
        /// </summary>
        protected void UxCalendar_DayRender(object sender, Telerik.Web.UI.Calendar.DayRenderEventArgs e)
        {
            DateTime calendarDate = e.Day.Date;

            e.Cell.CssClass = "calendar-day";

            SkylineEntities context = GetEfContext();

            DateTime local = DocumentManager.LocalDateTime(PortalId, context);
            if (calendarDate < local.Date)
            {
                e.Cell.CssClass = "calendar-day-disabled";
                UxCalendar.SpecialDays.Add(DisableDay(e));
                return;
            }

            string allowJobsToday = ConfigHelper.GetConfigString("SmartCalendar.AllowJobsToday", PortalId, context);
            // Jobs today are allowed unless the setting is exactly "False".
            bool jobsAllowedToday = (allowJobsToday != "False");

            if (jobsAllowedToday == false && calendarDate == local.Date)
            {
                e.Cell.CssClass = "calendar-day-disabled";
                UxCalendar.SpecialDays.Add(DisableDay(e));
                // the disableDays List should get around the incrementor when you pick times
                // that fall out side of the day on the calendar
                disabledDays.Add(e.Day.Date);
                return;
            }
            // Any lead time above 0 disables today. These early returns skip the capacity and lead
            // checks for today.
            if (calendarDate == local.Date && _leadDays > 0)
            {
                e.Cell.CssClass = "calendar-day-disabled";
                UxCalendar.SpecialDays.Add(DisableDay(e));
                // the disableDays List should get around the incrementor when you pick times
                // that fall out side of the day on the calendar
                disabledDays.Add(e.Day.Date);
                return;
            }

            // Each weekday counts as a workday unless its setting is exactly "False". A
            // non-workday is disabled and can add a lead day.
            bool mondayWorkday = ConfigHelper.GetConfigString("SmartCalendar.MondayWorkday", PortalId, context) != "False";
            bool tuesdayWorkday = ConfigHelper.GetConfigString("SmartCalendar.TuesdayWorkday", PortalId, context) != "False";
            bool wednesdayWorkday = ConfigHelper.GetConfigString("SmartCalendar.WednesdayWorkday", PortalId, context) != "False";
            bool thursdayWorkday = ConfigHelper.GetConfigString("SmartCalendar.ThursdayWorkday", PortalId, context) != "False";
            bool fridayWorkday = ConfigHelper.GetConfigString("SmartCalendar.FridayWorkday", PortalId, context) != "False";
            bool saturdayWorkday = ConfigHelper.GetConfigString("SmartCalendar.SaturdayWorkday", PortalId, context) != "False";
            bool sundayWorkday = ConfigHelper.GetConfigString("SmartCalendar.SundayWorkday", PortalId, context) != "False";

            if (e.Day.Date.DayOfWeek == DayOfWeek.Monday && !mondayWorkday)
            {
                UxCalendar.SpecialDays.Add(DisableDay(e));
                IncementLeadDays(e.Day.Date, disabledDays);
            }
            if (e.Day.Date.DayOfWeek == DayOfWeek.Tuesday && !tuesdayWorkday)
            {
                UxCalendar.SpecialDays.Add(DisableDay(e));
                IncementLeadDays(e.Day.Date, disabledDays);
            }
            if (e.Day.Date.DayOfWeek == DayOfWeek.Wednesday && !wednesdayWorkday)
            {
                UxCalendar.SpecialDays.Add(DisableDay(e));
                IncementLeadDays(e.Day.Date, disabledDays);
            }
            if (e.Day.Date.DayOfWeek == DayOfWeek.Thursday && !thursdayWorkday)
            {
                UxCalendar.SpecialDays.Add(DisableDay(e));
                IncementLeadDays(e.Day.Date, disabledDays);
            }
            if (e.Day.Date.DayOfWeek == DayOfWeek.Friday && !fridayWorkday)
            {
                UxCalendar.SpecialDays.Add(DisableDay(e));
                IncementLeadDays(e.Day.Date, disabledDays);
            }
            if (e.Day.Date.DayOfWeek == DayOfWeek.Saturday && !saturdayWorkday)
            {
                UxCalendar.SpecialDays.Add(DisableDay(e));
                IncementLeadDays(e.Day.Date, disabledDays);
            }
            if (e.Day.Date.DayOfWeek == DayOfWeek.Sunday && !sundayWorkday)
            {
                UxCalendar.SpecialDays.Add(DisableDay(e));
                IncementLeadDays(e.Day.Date, disabledDays);
            }

            // Thresholds come from hidden fields that Page_Load filled, so they also hold on
            // postbacks.
            int? thresholdAmber = null, thresholdRed = null, printCapacity = null, specialPrintCapacity = null;
            int result;
            if (Int32.TryParse(ThresholdAmber.Value, out result))
            {
                thresholdAmber = result;
            }
            if (Int32.TryParse(ThresholdRed.Value, out result))
            {
                thresholdRed = result;
            }

            string theDate = e.Day.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            DateTime dateRequired = Convert.ToDateTime(theDate);

            // Adds up TotalPages of every job ticket already booked for this date at midnight.
            // Null page counts are skipped.
            var tpo = (from jtt in context.JobTicketTrackings
                       where jtt.DateRequired == dateRequired
                       select jtt);

            int totalPagesOrdered = 0;
            foreach (var item in tpo)
            {
                int? pages = item.TotalPages;
                if (pages != null)
                {
                    totalPagesOrdered += (pages.HasValue ? pages.Value : 0);
                }
            }

            Label specialDayLabel = new Label();

            string printCapacityString = ConfigHelper.GetConfigString("SmartCalendar.PrintCapacity", PortalId, context);

            if (Int32.TryParse(printCapacityString, out result))
            {
                printCapacity = result;
            }

            string dateString = "SmartCalendar.SpecialDay" + e.Day.Date.ToString("yyyy-MM-dd");
            // A per-date SmartCalendar.SpecialDay key overrides the normal print capacity for that
            // day.
            string customPrintAmount = ConfigHelper.GetConfigString(dateString, PortalId, context);
            if (string.IsNullOrEmpty(customPrintAmount))
            {
                customPrintAmount = ConfigHelper.GetConfigString("SmartCalendar.PrintCapacity", PortalId, context);
            }

            if (Int32.TryParse(customPrintAmount, out result))
            {
                specialPrintCapacity = result;
            }

            // A capacity of 0 closes the day and can add a lead day. A capacity below normal only
            // gives the cell the special class.
            if (specialPrintCapacity == 0 && specialPrintCapacity != null)
            {
                UxCalendar.SpecialDays.Add(DisableDay(e));
                IncementLeadDays(e.Day.Date, disabledDays);
                // The style is set on a label that is added to the cell only in testing mode.
                specialDayLabel.Attributes.Add("style", "background-color: #d0d0d0");
                return;
            }
            else if (printCapacity != null && specialPrintCapacity < printCapacity)
            {
                e.Cell.CssClass = "workday-special";
                specialDayLabel.Attributes.Add("style", "background-color: #90EE90");
            }

            if (specialPrintCapacity != null)
            {
                // Remaining = capacity − pages booked. Example: capacity 1000, 850 booked, red 50,
                // amber 200 gives 150, so the day turns amber. At 50 or less it turns red and is
                // disabled.
                specialPrintCapacity = specialPrintCapacity - totalPagesOrdered;

                if (TestingMode)
                {
                    specialDayLabel.Text = e.Day.Date.Day + "<br/>" + specialPrintCapacity;
                    e.Cell.Controls.Add(specialDayLabel);
                }
                if (thresholdRed != null && specialPrintCapacity <= thresholdRed)
                {
                    UxCalendar.SpecialDays.Add(ThresholdRedDay(e));
                    specialDayLabel.Attributes.Add("style", "background-color: #FF5043");
                    return;
                }
                else if (thresholdAmber != null && specialPrintCapacity <= thresholdAmber)
                {
                    e.Cell.CssClass = "workday-amber";
                    specialDayLabel.Attributes.Add("style", "background-color: #FFC107");
                    return;
                }
            }

            // Check Lead Time
            if (calendarDate > local.Date)
            {
                // Days ahead below _leadDays are disabled. Example: today Monday with 2 lead days
                // disables Tuesday and allows Wednesday.
                int leadNum = (int)(calendarDate - local.Date).TotalDays;

                if (leadNum < _leadDays)
                {
                    UxCalendar.SpecialDays.Add(DisableDay(e));
                }
            }
        }

        /// <summary>
        /// This method is part of a chain of checks that finds dates that dno not fall into the printers defined lead times.
        ///  e.g. The Printer requires a minimum lead time of two days, so you cannot order the same day or the next day.
        /// </summary>
        /// <param name="dayDate">dayDate is the day row from the days in the calendar at the time being assessed</param>
        /// <param name="disabledDays">disabledDays is a list of days to disable by their DateTime Format</param>
        private void IncementLeadDays(DateTime dayDate, List<DateTime> disabledDays)
        {
            DateTime yDay;
            DateTime leadDate = DateTime.Today;
            // Compares against DateTime.Today (the server date), while UxCalendar_DayRender uses
            // the portal's local date.
            yDay = leadDate.Date.AddDays(_leadDays);

            // the things that are tested here are: 
            // 1. is the yDay date later than the Day we're reading right now
            // 2. The disabled days lists just returns whether the day was set as disabled or not earlier in the list of checks.
            
            if (yDay > dayDate && !disabledDays.Contains(dayDate))
            {
                disabledDays.Add(dayDate);
                _leadDays++;
            }
        }

        /// <summary>
        /// Sets the disabled class on the cell and returns a special day that blocks selecting this
        /// date.
        /// </summary>
        private RadCalendarDay DisableDay(Telerik.Web.UI.Calendar.DayRenderEventArgs e)
        {
            e.Cell.CssClass = "calendar-day-disabled";
            return new RadCalendarDay() { Date = e.Day.Date, IsDisabled = true, IsSelectable = false };
        }

        /// <summary>
        /// Same as DisableDay but for a given date, while the class still goes on the current cell.
        /// </summary>
        private RadCalendarDay DisableDate(Telerik.Web.UI.Calendar.DayRenderEventArgs e, DateTime date)
        {
            e.Cell.CssClass = "calendar-day-disabled";
            return new RadCalendarDay() { Date = date, IsDisabled = true, IsSelectable = false };
        }

        /// <summary>
        /// Red days get their own class but are disabled and unselectable like closed days.
        /// </summary>
        private RadCalendarDay ThresholdRedDay(Telerik.Web.UI.Calendar.DayRenderEventArgs e)
        {
            e.Cell.CssClass = "workday-red";
            return new RadCalendarDay() { Date = e.Day.Date, IsDisabled = true, IsSelectable = false };
        }
        /// <summary>
        /// Checks that the selected date still has room for this order's pages, and sets the
        /// confirm button accordingly.
        /// </summary>
        protected void UxCalendar_SelectionChanged(object sender, Telerik.Web.UI.Calendar.SelectedDatesEventArgs e)
        {
            DateTime selectedDate = UxCalendar.SelectedDate;

            // An empty selection is the default DateTime, whose year is 1, so confirm is disabled.
            if (selectedDate.Year == 1)
            {
                UxButtonConfirm.Enabled = false;
                return;
            }

            SkylineEntities context = GetEfContext();

            int result;
            string dateString = "SmartCalendar.SpecialDay" + UxCalendar.SelectedDate.ToString("yyyy-MM-dd");
            string customPrintAmount = ConfigHelper.GetConfigString(dateString, PortalId, context);
            string theAmount = string.IsNullOrEmpty(customPrintAmount) ? ConfigHelper.GetConfigString("SmartCalendar.PrintCapacity", PortalId, context) : customPrintAmount;
            // A capacity that is missing or not a number parses to 0, so any order with pages
            // exceeds it.
            Int32.TryParse(theAmount, out result);
            int printCapacity = result;

            string theDate = selectedDate.ToString("yyyy-MM-dd") + " 00:00:00.000";
            DateTime dateRequired = Convert.ToDateTime(theDate);

            var tpo = (from jtt in context.JobTicketTrackings
                       where jtt.DateRequired == dateRequired
                       select jtt);

            int alreadyOrder = 0;
            foreach (var item in tpo)
            {
                int? pages = item.TotalPages;
                if (pages != null)
                {
                    alreadyOrder += (pages.HasValue ? pages.Value : 0);
                }
            }

            int totalPagesOrdered = 0;
            if (!string.IsNullOrEmpty(TotalPagesOrdered.Value))
            {
                totalPagesOrdered = Convert.ToInt32(TotalPagesOrdered.Value);
            }

            alreadyOrder += totalPagesOrdered;

            // Example: capacity 1000, 900 pages already booked and 150 in this order give 1050,
            // which is over capacity, so an alert is shown and confirm is disabled.
            if (alreadyOrder > printCapacity)
            {
                theAmount = ConfigHelper.GetConfigString("SmartCalendar.LowCapacityMessage", PortalId, context);
                string message = string.IsNullOrEmpty(theAmount) ? "Your order exceeds the print capacity for this date. Please select another date" : theAmount;
                pnl.Alert(message);
                UxButtonConfirm.Enabled = false;
            }
            else
            {
                UxButtonConfirm.Enabled = true;
            }
        }

        /// <summary>
        /// Hides a "0.00" price in quote mode when the line's product is fixed-price.
        /// setToWaitingForQuote comes from Page_Init, so it is set during rebinds on postbacks too.
        /// </summary>
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = e.Item as GridDataItem;

                Label uxLabelPrice = (Label)item.FindControl("PriceLabel");

                bool costNotInFixedProduct = false;

                Hashtable keys = new Hashtable();
                item.ExtractValues(keys);
                string orderDetailIdString = item.GetDataKeyValue("OrderDetailId").ToString();
                if (!string.IsNullOrEmpty(orderDetailIdString))
                {
                    Guid orderDetailId = new Guid(orderDetailIdString);

                    Guid? productId = (from od in GetEfContext().OrderDetails where od.OrderDetailId == orderDetailId select od.ProductID).FirstOrDefault();

                    // When the detail has no pricing product, FirstOrDefault gives false and the
                    // price stays visible.
                    costNotInFixedProduct = (from pp in GetEfContext().PricingProducts where pp.ProductId == productId select pp.FixedPrice).FirstOrDefault();

                }
                if (uxLabelPrice != null && uxLabelPrice.Text == "0.00")
                {
                    if (setToWaitingForQuote)
                    {
                        if (costNotInFixedProduct)
                        {
                            uxLabelPrice.Visible = false;
                        }
                    }
                }

            }
        }
        /// <summary>
        /// One document row built from an order, its detail and its job ticket tracking. Confirm
        /// uses it for the per-document loop and copies it into the pending list for the grouped
        /// email.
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
    }
}
