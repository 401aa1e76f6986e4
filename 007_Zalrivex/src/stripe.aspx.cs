/*
 * Turns the signed-in user's basket into an order and a Stripe Checkout session, and can show a
 * capacity calendar for choosing a production date. On the first load, Page_Load copies portal
 * settings into labels and hidden fields. While the grid binds, ItemDataBound adds each row's
 * price into hidTotalPrice. DataBound then creates the order, records delivery and priority, and
 * makes a Stripe product and price for each charged line before opening the session. DayRender
 * disables past, closed and full days and lengthens the lead window through _leadDays and
 * disabledDays, which last one request. SelectionChanged checks the chosen date's remaining
 * capacity against this order's pages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using Stripe;
using LicenseHelper;
using System.Web;
using System.Globalization;

public partial class stripe : BasePage
{
    /// <summary>
    /// Held per page instance, so each request starts with an empty list of closed days.
    /// </summary>
    private List<DateTime> disabledDays = new List<DateTime>();

    /// <summary>
    /// Held per page instance. Page_Load sets it from the lead days setting on every request.
    /// IncementLeadDays then raises it during rendering for this request only.
    /// </summary>
    private int _leadDays = 0;
    /// <summary>
    /// Set only on a first load, from the calendar prompt text. On postbacks it keeps its default
    /// of false, so the per-day capacity numbers in DayRender appear only on the first render.
    /// </summary>
    private bool TestingMode;
    /// <summary>
    /// Built on the first load when a secret key is configured. It is null on postbacks and when no
    /// key exists, so DataBound falls back to GetStripeRequestOptions.
    /// </summary>
    private Stripe.RequestOptions _stripeRequestOptions;


    /// <summary>
    /// Runs on every request, but the Stripe keys, return URLs and calendar labels are set only
    /// when the page is not a postback. Those controls keep their values across postbacks, while
    /// plain fields such as TestingMode do not.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Event handlers do not survive between requests, so the language-change handler is
        // attached again on every load.
        Master.LanguageHasChanged += MasterPage_LanguageChanged;
        // Parsed before the first-load branch so that DayRender starts from the configured lead
        // days on postbacks too. If the value cannot be parsed, TryParse leaves _leadDays at 0.
        int.TryParse(ConfigHelper.GetConfigString("SmartCalendar.LeadDays", PortalId, GetEfContext()), out _leadDays);

        if (!Page.IsPostBack)
        {
            CreateUi();
            Translate();
            var context = GetEfContext();

            string publicKey = ConfigHelper.GetConfigString("stripe.publicKey", PortalId, context);
            if (!string.IsNullOrEmpty(publicKey))
            {
                // The stored key is encrypted. The decrypted public key goes into a hidden field,
                // and the PublicKey property reads it back from there.
                hidPublicKey.Value = Encryption.Decrypt(publicKey);
            }

            string secretKey = ConfigHelper.GetConfigString("stripe.secretKey", PortalId, context);
            if (!string.IsNullOrEmpty(secretKey))
            {
                _stripeRequestOptions = new Stripe.RequestOptions { ApiKey = Encryption.Decrypt(secretKey) };
            }

            // Stripe needs absolute return URLs. They are built from the current request's scheme
            // and host plus the application-rooted page path, so the customer returns to the same
            // site.
            hidSuccessUrl.Value =  HttpContext.Current.Request.Url.Scheme + "://" + HttpContext.Current.Request.Url.Authority + VirtualPathUtility.ToAbsolute("~/StripeSuccess.aspx");
            hidCancelUrl.Value = HttpContext.Current.Request.Url.Scheme + "://" + HttpContext.Current.Request.Url.Authority + VirtualPathUtility.ToAbsolute("~/StripeCancel.aspx");
            // ItemDataBound adds each row's price to this value with decimal.Parse, which throws
            // on an empty string. It must therefore hold "0" before the grid binds.
            hidTotalPrice.Value = "0";

            SmartCalendar.Visible = false;
            string useSmartCalendar = ConfigHelper.GetConfigString("SmartCalendar.UseCalendar", PortalId, GetEfContext());
            // Only the exact text "True" turns the calendar on. Any other value, including a
            // missing setting, leaves it hidden and lets DataBound enable the pay button.
            if (!string.IsNullOrEmpty(useSmartCalendar) && useSmartCalendar == "True")
            {
                ThresholdAmber.Value = ConfigHelper.GetConfigString("SmartCalendar.ThresholdAmber", PortalId, context);
                ThresholdRed.Value = ConfigHelper.GetConfigString("SmartCalendar.ThresholdRed", PortalId, context);
                string userPrompt = ConfigHelper.GetConfigString("SmartCalendar.UserPrompt", PortalId, context);
                if (string.IsNullOrEmpty(userPrompt))
                {
                    userPrompt = "Select Date Required";
                }
                UxCalendarLabel.Text = userPrompt;
                // An exact prompt text of "testing mode" makes DayRender write the remaining
                // capacity into each day cell. It also shows the page-count label.
                TestingMode = userPrompt == "testing mode";

                string heading = ConfigHelper.GetConfigString("SmartCalendar.CheckoutHeading", PortalId, context);
                PleaseConfirmLabel.Text = string.IsNullOrEmpty(heading) ? Zalrivex.Skyline.Translations.Website.CheckOrderDetailsBeforeConfirm : heading;

                string mandatory = ConfigHelper.GetConfigString("SmartCalendar.Mandatory", PortalId, context);
                // The extra CSS class marks the date as mandatory. Nothing on the server enforces
                // it.
                UxCalendarLabel.CssClass = mandatory == "True" ? "jtt-date-required jtt-mandatory" : "jtt-date-required";

                string dateAvailable = ConfigHelper.GetConfigString("SmartCalendar.DateAvailableText", PortalId, context);
                UxLabeDatelAvailable.Text = string.IsNullOrEmpty(dateAvailable) ? "Date available" : dateAvailable;

                string lowCapacity = ConfigHelper.GetConfigString("SmartCalendar.ReducedPrintingCapacityText", PortalId, context);
                UxLabelDateGreen.Text = string.IsNullOrEmpty(lowCapacity) ? "Reduced printing capacity" : lowCapacity;

                string lowCapacityText = ConfigHelper.GetConfigString("SmartCalendar.LowPrintingCapacityText", PortalId, context);
                UxLabelDateAmber.Text = string.IsNullOrEmpty(lowCapacityText) ? "Low printing capacity" : lowCapacityText;

                string dateNotAvailable = ConfigHelper.GetConfigString("SmartCalendar.DateNotAvailableText", PortalId, context);
                UxLabelDateRed.Text = string.IsNullOrEmpty(dateNotAvailable) ? "Date not available" : dateNotAvailable;

                string lockedText = ConfigHelper.GetConfigString("SmartCalendar.Closed", PortalId, context);
                UxLabelDateDisabled.Text = string.IsNullOrEmpty(lockedText) ? "Closed or date in the past" : lockedText;

                // With the calendar shown, paying waits for UxCalendar_SelectionChanged to accept
                // a date.
                UxButtonPay.Enabled = false;
                SmartCalendar.Visible = true;

                // Sums pages times copies over the basket. For example, 10 pages × 3 copies plus 4
                // pages × 1 copy gives 34. The total goes into a hidden field because
                // SelectionChanged runs on a postback, when this loop does not run.
                int totalPages = 0;
                var lstBasket = BasketManager.GetBasket(CurrentUserGuid, GetEfContext());
                foreach (var basketItem in lstBasket)
                {
                    int pages = basketItem.Pages;
                    int quantity = basketItem.Quantity;
                    totalPages += (pages * quantity);
                }
                TotalPagesOrdered.Value = totalPages.ToString();
                UxLabelPagesOrdered.Text = "Total number of pages in this order: " + totalPages.ToString();
                UxLabelPagesOrdered.Visible = TestingMode;
                // Reads the same setting as the start of Page_Load, so _leadDays ends up with the
                // same value. An unparseable setting gives 0.
                string leadDaysStr = ConfigHelper.GetConfigString("SmartCalendar.LeadDays", PortalId, context);
                // If the setting cannot be parsed, the lead days are set to 0.
                int.TryParse(leadDaysStr, out _leadDays);
            }
        }
    }

    /// <summary>
    /// Holds the Checkout session id that DataBound writes after the session is created. It is
    /// empty until then, or if creation failed.
    /// </summary>
    protected string SessionId
    {
        get { return hidSessionId.Value; }
    }

    protected string PublicKey
    {
        get { return hidPublicKey.Value; }
    }

    private void Translate()
    {
    }

    /// <summary>
    /// The delivery and priority captions set here are also used as the Stripe product names for
    /// those fee lines in DataBound. They fall back to translated defaults when the setting is
    /// empty.
    /// </summary>
    private void CreateUi()
    {
        var priorityLabel = ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
        UxLabelPriorityCaption.Text = string.IsNullOrEmpty(priorityLabel) ? Zalrivex.Skyline.Translations.Common.Priority : priorityLabel;

        var deliveryLabel = ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
        UxLabelDeliveryCaption.Text = string.IsNullOrEmpty(deliveryLabel) ? Zalrivex.Skyline.Translations.Common.Delivery : deliveryLabel;

        var additionalCosts = ConfigurationManager.GetValue("accounts.AdditionalCosts", PortalId);
       
    }

    /// <summary>
    /// Binds the grid to the current user's basket. The same rows are later read back, cell by
    /// cell, as text.
    /// </summary>
    protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        RadGrid1.DataSource = BasketManager.GetBasket(CurrentUserGuid, GetEfContext());
    }


    /// <summary>
    /// Runs once per grid row. It hides a zero price when Quotes.SetToWaitingForQuote is "true" in
    /// any letter case. It also keeps a running total as text: rows priced 12.50, 0 and 7.25 leave
    /// "19.75".
    /// </summary>
    protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
    {
        var hideIfPriceIsZero = ConfigHelper.GetConfigString("Quotes.SetToWaitingForQuote", PortalId, GetEfContext());
        if (e.Item is GridDataItem)
        {
            var item = e.Item as GridDataItem;
            string priceStr = item["Price"].Text;
            decimal price = new decimal(0);
            if (!string.IsNullOrEmpty(priceStr))
            {
                 price = Convert.ToDecimal(priceStr);
            }
            if (!string.IsNullOrEmpty(hideIfPriceIsZero) && price == new decimal(0) && hideIfPriceIsZero.ToLower() == "true")
            {
                item["Price"].Visible = false;
            }

            // The hidden field carries the sum from row to row, so the total depends on the reset
            // to "0" in Page_Load.
            decimal total = decimal.Parse(hidTotalPrice.Value);
            if (!string.IsNullOrEmpty(priceStr))
            {
                
                total += Convert.ToDecimal(priceStr);
            }
            hidTotalPrice.Value= total.ToString();

        }
    }

    /// <summary>
    /// Creates the order and then the Stripe session, in that order. The session's
    /// ClientReferenceId is the order number returned by CreateOrder.
    /// </summary>
    protected void RadGrid1_DataBound(object sender, EventArgs e)
    {
        // The order and its checkout session are made once per visit, on the first load: a
        // postback that rebinds the grid (paging, sorting, refresh) keeps them.
        if (IsPostBack) return;
        UxTotalPrice.Text = hidTotalPrice.Value;
        decimal totalPrice = decimal.Parse(hidTotalPrice.Value);

        // second, create the order (job ticket) record(s)
        bool isDefault = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));
        Guid? portalIdOrDefault = !isDefault ? PortalId : (Guid?) null as Guid?;
        // Reads the same setting by its lower-case key, and compares it as text rather than
        // converting it.
        bool createUpdate = ConfigHelper.GetConfig(Global.GlobalConfigs, "formscreator.usedefault",PortalId).ToLower()=="true";
        var pricingMode = ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", PortalId);
        var orderMask = ConfigHelper.GetConfig(Global.GlobalConfigs, "Ordering.OrderNumberMask", PortalId);
        // The member's email is stored with the order and sent to Stripe as the customer email.
        var membershipUser = Membership.Provider.GetUser(CurrentUserName, true);
        string email = membershipUser.Email;
        Guid orderId = Guid.Empty;
        // Returns the order number and sets orderId through an out parameter. Both are checked
        // below before anything is charged.
        string orderNumber = BasketManager.CreateOrder(CurrentUserGuid, PortalId, "false", orderMask, pricingMode, totalPrice, out orderId, email,
                                                       portalIdOrDefault, (string)"User", (string)"User",true, GetEfContext(), createUpdate);
        // Either failure stops here. The pay button stays disabled and no Stripe objects are
        // created.
        if (String.IsNullOrEmpty(orderNumber))
        {
            UxButtonPay.Enabled = false;
            UxLabelErrorHeader.Text = "Unable to create the order";
            UxErrorPanel.Style.Add("display", "block");
            return;
        }
        if (orderId == Guid.Empty)
        {
            UxButtonPay.Enabled = false;
            UxLabelErrorHeader.Text = "Unable to create the order";
            UxErrorPanel.Style.Add("display", "block");
            return;
        }
        // Keeps the new order's id in session state for later requests.
        Session["OrderId"] = orderId;

        // third, record the delivery and priority in the order
        decimal deliveryPrice = new decimal(0);
        decimal priorityFee = new decimal(0);

        var context = GetEfContext();
        // A non-empty response is error text. Response.Redirect with one argument ends the
        // response, so nothing below runs.
        var response = BasketManager.SaveAdditionalOrderPrice(orderNumber, PortalId, context);
        if (!string.IsNullOrEmpty(response))
        {
              Response.Redirect("~/Error/Error.aspx?error=" + response);
        }
        // Delivery and priority are read only after SaveAdditionalOrderPrice has run. They stay
        // zero when the result is new, and are rounded to two places otherwise.
        var result = TrackingManager.GetOrderTotalPrices(orderId);
        if (!result.IsNew)
        {
            deliveryPrice = (Math.Round(result.Delivery, 2));
            priorityFee = (Math.Round(result.Priority, 2));
        }

        // With the calendar shown, the button stays off here. Only a date accepted in
        // SelectionChanged turns it on.
        if (!SmartCalendar.Visible)
        {
            UxButtonPay.Enabled = true;
        }
        // Items, delivery and priority are added together. For example, 19.75 + 5.00 + 2.50 shows
        // 27.25.
        UxOrderTotal.Text = (totalPrice + deliveryPrice + priorityFee).ToString();
        UxLabelDelivery.Text = string.Format("{0:0.00}",deliveryPrice);
        UxLabelPriority.Text = string.Format("{0:0.00}",priorityFee);
        BasketManager.UpdateOrderPrice(orderId, totalPrice, deliveryPrice, priorityFee, context);

        // Compared later with the number of zero-priced rows, to find a basket with nothing to
        // charge.
        int itemCount = RadGrid1.Items.Count;
        int zeroPriced = 0;
        // The currency is the portal's: the region of its language (LookAndFeel.Language, a neutral
        // one taken as its specific culture), whatever language the customer reads the page in.
        RegionInfo regionInfo = new RegionInfo(CultureInfo.CreateSpecificCulture(ConfigHelper.GetConfig(Global.GlobalConfigs, "LookAndFeel.Language", PortalId)).LCID);
        // Stripe takes the ISO code in lower case. For example, a portal language of en-GB gives
        // "gbp".
        string currencyCode = regionInfo.ISOCurrencySymbol.ToLower();
        // Needed when the page is a postback, because _stripeRequestOptions is set only on the
        // first load.
        var requestOptions = _stripeRequestOptions ?? GetStripeRequestOptions();

        var items = new List<Stripe.Checkout.SessionLineItemOptions>();
        // Each charged row becomes a new Stripe product and price. The row's price is the unit
        // amount and the quantity is 1. The copy count appears only in the description text.
        foreach (GridDataItem item in RadGrid1.Items)
        {
            string priceStr = item["Price"].Text;
            decimal price = new decimal(0);
            if (!string.IsNullOrEmpty(priceStr))
            {
                price = Convert.ToDecimal(priceStr);
            }
            // Zero-priced rows are counted but not sent to Stripe.
            if (price == new decimal(0))
            {
                zeroPriced++;
                continue;  // skip document order with no price
            }
            var lineItem = new Stripe.Checkout.SessionLineItemOptions();
            if (item != null)
            {
                string itemName = item["DocumentName"].Text;

                int quantity = Convert.ToInt32(item["Quantity"].Text);
                string qtyStr = quantity > 1 ? quantity.ToString() + " copies" : quantity.ToString() + " copy";

                var pages = Convert.ToInt32(item["Pages"].Text);
                // A row with zero pages redirects to the error page and ends the request. No
                // session is created.
                if (pages == 0)
                {
                    Response.Redirect("~/Error/Error.aspx?error=The order for document \"" + itemName + "\" has zero pages. Please remove this order from your basket and re-order it separately");
                }
                string pagesStr = pages > 1 ? pages.ToString() + " pages" : pages.ToString() + " page";
                itemName = itemName + ", " + pagesStr;

                var productName = item["ProductName"].Text;
                productName = qtyStr + ", " + productName;

                // Stripe amounts are in minor units. For example, 12.50 becomes 1250.
                // Convert.ToInt64 rounds any half unit to the nearest even number.
                var productPrice = Convert.ToInt64((Convert.ToDecimal(item["Price"].Text)) * 100);
                var options = new Stripe.ProductCreateOptions
                {
                    Name = itemName,
                    Description = productName
                };
                var productservice = new Stripe.ProductService();
                var product = productservice.Create(options, requestOptions);

                var Pricingoptions = new Stripe.PriceCreateOptions
                {
                    Product = product.Id,
                    UnitAmount = productPrice,
                    Currency = currencyCode,
                };
                var priceService = new Stripe.PriceService();
                var priceResult = priceService.Create(Pricingoptions, requestOptions);

                lineItem.Price = priceResult.Id;
                lineItem.Quantity = 1;
                items.Add(lineItem);
            }
        }
        // Also true for an empty grid, since 0 equals 0. The redirect ends the request before any
        // Stripe session is created, but Stripe products already made for earlier rows remain.
        if (itemCount == zeroPriced)
        {
            // nothing to pay
            bool showAccounts = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Accounts.showAccountsScreen", PortalId));
            string url = showAccounts ? "~/Account.aspx" : "~/Confirmation.aspx";
            Response.Redirect(url);
        } 

        // Delivery is charged as its own line, named with the delivery caption. With no delivery
        // charge, the row is hidden instead.
        if (deliveryPrice > new decimal(0))
        {
            var deliveryTotal = Convert.ToInt64((deliveryPrice) * 100);
            var deliveryLineItem = new Stripe.Checkout.SessionLineItemOptions();

            var deliveryOptions = new Stripe.ProductCreateOptions
            {
                Name = UxLabelDeliveryCaption.Text,
            };
            var deliveryService = new Stripe.ProductService();
            var deliveryProduct = deliveryService.Create(deliveryOptions, requestOptions);

            var deliveryPrOptions = new Stripe.PriceCreateOptions
            {
                Product = deliveryProduct.Id,
                UnitAmount = deliveryTotal,
                Currency = currencyCode
            };
            var deliveryPrService = new Stripe.PriceService();
            var deliveryPriceResult = deliveryPrService.Create(deliveryPrOptions, requestOptions);

            deliveryLineItem.Price = deliveryPriceResult.Id;
            deliveryLineItem.Quantity = 1;

            items.Add(deliveryLineItem);
        }
        else
        {
            UxDeliveryRow.Visible = false;
        }

        // Priority is handled the same way as delivery, using its own caption and amount.
        if (priorityFee > new decimal(0))
        {
            var priorityTotal = Convert.ToInt64((priorityFee) * 100);

            var priceLineItem = new Stripe.Checkout.SessionLineItemOptions();

            var priorityOptions = new Stripe.ProductCreateOptions
            {
                Name = UxLabelPriorityCaption.Text,
            };
            var priorityService = new Stripe.ProductService();
            var priorityProduct = priorityService.Create(priorityOptions, requestOptions);

            var priorityPrOptions = new Stripe.PriceCreateOptions
            {
                Product = priorityProduct.Id,
                UnitAmount = priorityTotal,
                Currency = currencyCode
            };
            var priorityPrService = new Stripe.PriceService();
            var priorityPriceResult = priorityPrService.Create(priorityPrOptions, requestOptions);

            priceLineItem.Price = priorityPriceResult.Id;
            priceLineItem.Quantity = 1;

            items.Add(priceLineItem);
        }
        else
        {
            UxPriorityRow.Visible = false;
        }
        // Create the session with the properties we created earlier.
        var sessionOptions = new Stripe.Checkout.SessionCreateOptions
        {
            PaymentMethodTypes = new List<string> { "card" },
            Mode = "payment",
            LineItems = items,

            // SuccessUrl:
            //   The URL the customer will be directed to after the payment or subscription
            //   creation is successful.
            //
            // CancelUrl:
            //   The URL the customer will be directed to if they decide to cancel payment and
            //   return to your website.
            SuccessUrl = hidSuccessUrl.Value,
            CancelUrl = hidCancelUrl.Value,
            CustomerEmail = email,
            ClientReferenceId = orderNumber,
        };

        // bool.TryParse accepts "true" in any letter case. Any other value, or a missing setting,
        // leaves promotion codes off.
        bool allowPromotionCode = false;
        string useAllowPromotionCode = ConfigHelper.GetConfigString("Stripe.AllowPromotionCodes", PortalId, GetEfContext());
        bool.TryParse(useAllowPromotionCode, out allowPromotionCode);
        sessionOptions.AllowPromotionCodes = allowPromotionCode;



        // On success, the session id is kept both in the hidden field for the page and in session
        // state.
        try
        {
            var sessionService = new Stripe.Checkout.SessionService();
            var session = sessionService.Create(sessionOptions, requestOptions);

            hidSessionId.Value = session.Id;
            Session["SessionId"] = session.Id;
        }
        catch (Exception ex)
        {
               // The redirect ends the request, so hidSessionId stays empty.
               Response.Redirect("~/Error/Error.aspx?error=There was a problem placing this order||" + ex.Message);
        }
    }

    /// <summary>
    /// Called once per day cell the calendar renders. Checks run in order: past days, today, closed
    /// weekdays, a zero special capacity, red and amber thresholds, then the lead window. Each
    /// check that returns leaves the later ones unapplied.
    /// </summary>
    protected void UxCalendar_DayRender(object sender, Telerik.Web.UI.Calendar.DayRenderEventArgs e)
    {
        DateTime selectedDay = e.Day.Date;
        e.Cell.CssClass = "calendar-day";
        var context = GetEfContext();
        var portalDateTime = DocumentManager.LocalDateTime(PortalId, context);
        // Past days are disabled but not added to disabledDays, so they never lengthen the lead
        // window.
        if (selectedDay < portalDateTime.Date)
        {
            e.Cell.CssClass = "calendar-day-disabled";
            UxCalendar.SpecialDays.Add(DisableDay(e));
            return;
        }
        var allowJobsToday = ConfigHelper.GetConfigString("SmartCalendar.AllowJobsToday", PortalId, context);
        // Only the exact value "False" blocks today. A missing setting allows it.
        bool allowProductionToday = allowJobsToday != "False";
        if (!allowProductionToday && selectedDay == portalDateTime.Date)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
            disabledDays.Add(e.Day.Date);
            return;
        }
        // Any lead time at all makes today unselectable.
        if (selectedDay == portalDateTime.Date && _leadDays > 0)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
            disabledDays.Add(e.Day.Date);
            return;
        }
        // Read for every rendered cell. A weekday is a workday unless its setting is exactly
        // "False".
        var ok = ConfigHelper.GetConfigString("SmartCalendar.MondayWorkday", PortalId, context);
        bool allowProductionOnMonday = ok != "False";
        ok = ConfigHelper.GetConfigString("SmartCalendar.TuesdayWorkday", PortalId, context);
        bool allowProductionOnTuesday = ok != "False";
        ok = ConfigHelper.GetConfigString("SmartCalendar.WednesdayWorkday", PortalId, context);
        bool allowProductionOnWednesday = ok != "False";
        ok = ConfigHelper.GetConfigString("SmartCalendar.ThursdayWorkday", PortalId, context);
        bool allowProductionOnThursday = ok != "False";
        ok = ConfigHelper.GetConfigString("SmartCalendar.FridayWorkday", PortalId, context);
        bool allowProductionOnFriday = ok != "False";
        ok = ConfigHelper.GetConfigString("SmartCalendar.SaturdayWorkday", PortalId, context);
        bool allowProductionOnSaturday = ok != "False";
        ok = ConfigHelper.GetConfigString("SmartCalendar.SundayWorkday", PortalId, context);
        bool allowProductionOnSunday = ok != "False";
        // Closed weekdays do not return, so the capacity checks below still run for them and can
        // change the cell's CSS class.
        if ((selectedDay.DayOfWeek == DayOfWeek.Monday) && !allowProductionOnMonday)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
            IncementLeadDays(e.Day.Date, disabledDays);
        }
        if ((selectedDay.DayOfWeek == DayOfWeek.Tuesday) && !allowProductionOnTuesday)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
            IncementLeadDays(e.Day.Date, disabledDays);
        }
        if ((selectedDay.DayOfWeek == DayOfWeek.Wednesday) && !allowProductionOnWednesday)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
            IncementLeadDays(e.Day.Date, disabledDays);
        }
        if ((selectedDay.DayOfWeek == DayOfWeek.Thursday) && !allowProductionOnThursday)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
            IncementLeadDays(e.Day.Date, disabledDays);
        }
        if ((selectedDay.DayOfWeek == DayOfWeek.Friday) && !allowProductionOnFriday)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
            IncementLeadDays(e.Day.Date, disabledDays);
        }
        if ((selectedDay.DayOfWeek == DayOfWeek.Saturday) && !allowProductionOnSaturday)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
            IncementLeadDays(e.Day.Date, disabledDays);
        }
        if ((selectedDay.DayOfWeek == DayOfWeek.Sunday) && !allowProductionOnSunday)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
            IncementLeadDays(e.Day.Date, disabledDays);
        }


        // The thresholds come from hidden fields filled on the first load. Those fields keep their
        // values across postbacks.
        int? thresholdAmber = null;
        int? thresholdRed = null;
        int? capacity = null;
        int? specialCapacity = null;
        int id;
        if (int.TryParse(ThresholdAmber.Value, out id))
        {
            thresholdAmber = id;
        }
        if (int.TryParse(ThresholdRed.Value, out id))
        {
            thresholdRed = id;
        }
        // Builds midnight of the rendered day, because tickets are matched on an exact
        // DateRequired value.
        string day = selectedDay.ToString("yyyy-MM-dd") + " 00:00:00.000";
        DateTime dateRequired = Convert.ToDateTime(day);
        // One database query per rendered day. Pages of tickets with no total are ignored.
        var tickets = context.JobTicketTrackings.Where(jtt => jtt.DateRequired == dateRequired);
        int pageCount = 0;
        foreach (var ticket in tickets)
        {
            int? pages = ticket.TotalPages;
            if (pages.HasValue)
            {
               pageCount += pages.GetValueOrDefault();
            }
        }
        // Added to the cell only in testing mode, where it shows the day number above the
        // remaining capacity.
        var lowCapacityLabel = new Label();
        string printCapacity = ConfigHelper.GetConfigString("SmartCalendar.PrintCapacity", PortalId, context);
        if (int.TryParse(printCapacity, out id))
        {
            capacity = id;
        }

        // The key is the prefix followed by the date as yyyy-MM-dd. An empty per-date value falls
        // back to the general print capacity.
        string sp = "SmartCalendar.SpecialDay" + selectedDay.ToString("yyyy-MM-dd");
        string printCapcitySpecial = ConfigHelper.GetConfigString(sp, PortalId, context);
        if (string.IsNullOrEmpty(printCapcitySpecial))
        {
            printCapcitySpecial = ConfigHelper.GetConfigString("SmartCalendar.PrintCapacity", PortalId, context);
        }
        if (int.TryParse(printCapcitySpecial, out id))
        {
            specialCapacity = id;
        }

        // A capacity of 0 on a date closes it. The closed day also counts toward the lead window.
        if (specialCapacity == 0 && specialCapacity != null)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
            IncementLeadDays(e.Day.Date, disabledDays);
            lowCapacityLabel.Attributes.Add("style", "background-color: #d0d0d0");
            return;
        }

        // A per-date capacity below the general one marks the day green. If either value is
        // missing, the comparison is false.
        if (capacity.HasValue && specialCapacity < capacity)
        {
            e.Cell.CssClass = "workday-special";
            lowCapacityLabel.Attributes.Add("style", "background-color: #90EE90");
        }

        if (specialCapacity != null)
        {
            // Remaining capacity is the configured figure minus pages already booked. For example,
            // 1000 − 850 = 150: with red at 100 and amber at 200, the day is amber. Red is checked
            // first.
            specialCapacity = specialCapacity - pageCount;

            if (TestingMode)
            {
                lowCapacityLabel.Text = e.Day.Date.Day + "<br/>" + specialCapacity;
                e.Cell.Controls.Add(lowCapacityLabel);
            }
            if (thresholdRed.HasValue && specialCapacity <= thresholdRed)
            {

                UxCalendar.SpecialDays.Add(ThresholdRedDay(e));
                lowCapacityLabel.Attributes.Add("style", "background-color: #FF5043");
                return;
            }
            if (thresholdAmber.HasValue && specialCapacity <= thresholdAmber)
            {
                e.Cell.CssClass = "workday-amber";
                lowCapacityLabel.Attributes.Add("style", "background-color: #FFC107");
                return;
            }
        }
        // Lead window: with _leadDays of 3, days 1 and 2 after today are disabled and day 3 is
        // allowed. Red and amber days have already returned and skip this check.
        if (selectedDay > portalDateTime.Date)
        {
            int days = (int)(selectedDay - portalDateTime.Date).TotalDays;
            if (days < _leadDays)
            {
                UxCalendar.SpecialDays.Add(DisableDay(e));
                return;
            }

        }


    }

    /// <summary>
    /// Each closed day that falls inside the lead window pushes the window out by one day.
    /// disabledDays stops the same date from counting twice. For example, leads of 2 from a Friday
    /// with a closed Saturday become 3, so Monday, not Sunday, is the first allowed day.
    /// </summary>
    private void IncementLeadDays(DateTime dayDate, List<DateTime> disabledDays)
    {
        // count weekends or non-working days in the lead days, else they arent being taken into account against the lead days
        var nextStart = DateTime.Today.Date.AddDays(_leadDays);
        if (nextStart > dayDate && !disabledDays.Contains(dayDate))
        {
            disabledDays.Add(dayDate);
            _leadDays = _leadDays + 1;
        }
    }

    /// <summary>
    /// Greys the cell and returns a disabled, unselectable day entry. Callers add it to
    /// SpecialDays.
    /// </summary>
    private RadCalendarDay DisableDay(Telerik.Web.UI.Calendar.DayRenderEventArgs e)
    {
        e.Cell.CssClass = "calendar-day-disabled";
        return new RadCalendarDay() {Date = e.Day.Date, IsDisabled = true, IsSelectable = false};
    }

    /// <summary>
    /// Same as DisableDay, but gives the cell the red class, for days at or below the red
    /// threshold.
    /// </summary>
    private RadCalendarDay ThresholdRedDay(Telerik.Web.UI.Calendar.DayRenderEventArgs e)
    {
        e.Cell.CssClass = "workday-red";
        return new RadCalendarDay() { Date = e.Day.Date, IsDisabled = true, IsSelectable = false };
    }

    /// <summary>
    /// Returns null when no secret key is configured.
    /// </summary>
    private Stripe.RequestOptions GetStripeRequestOptions()
    {
        string secretKey = ConfigHelper.GetConfigString("stripe.secretKey", PortalId, GetEfContext());
        return string.IsNullOrEmpty(secretKey) ? null : new Stripe.RequestOptions { ApiKey = Encryption.Decrypt(secretKey) };
    }


    /// <summary>
    /// Recomputes capacity on the server for the chosen date instead of trusting the calendar
    /// colours. Only a date that fits enables the pay button.
    /// </summary>
    protected void UxCalendar_SelectionChanged(object sender, Telerik.Web.UI.Calendar.SelectedDatesEventArgs e)
    {
        DateTime selectedDate = UxCalendar.SelectedDate;
        // A date in year 1, DateTime's default, is treated as no selection.
        if (selectedDate.Year == 1)
        {
            UxButtonPay.Enabled = false;
            return;
        }

        var context = GetEfContext();
        string sp = "SmartCalendar.SpecialDay" + UxCalendar.SelectedDate.ToString("yyyy-MM-dd");
        string printCapacitySpecial = ConfigHelper.GetConfigString(sp, PortalId, context);
        // A per-date capacity overrides the general one. If neither parses, capacity is 0, so any
        // order is refused.
        string printCapcity = string.IsNullOrEmpty(printCapacitySpecial) ? ConfigHelper.GetConfigString("SmartCalendar.PrintCapacity", PortalId, context) : printCapacitySpecial;
        int printCapacity = 0;
        int.TryParse(printCapcity, out printCapacity);
        string day = selectedDate.ToString("yyyy-MM-dd") + " 00:00:00.000";
        DateTime dateRequired = Convert.ToDateTime(day);
        var tickets = context.JobTicketTrackings.Where(jtt => jtt.DateRequired == dateRequired);
        int pageCount = 0;
        foreach (var ticket in tickets)
        {
            int? pages = ticket.TotalPages;
            if (pages.HasValue)
            {
                    pageCount += pages.GetValueOrDefault();
            }
        }
        // add the pages in this order
        int pagesOrdered = 0;
        if (!string.IsNullOrEmpty(TotalPagesOrdered.Value))
        {
            // Page total saved on the first load. Without it the order adds no pages.
            pagesOrdered = Convert.ToInt32(TotalPagesOrdered.Value);
        }
        pageCount = pageCount + pagesOrdered;

        // Filling capacity exactly is accepted. For example, 900 booked plus 150 ordered is 1050,
        // which a capacity of 1000 refuses.
        if (pageCount > printCapacity)
        {
            printCapcity = ConfigHelper.GetConfigString("SmartCalendar.LowCapacityMessage", PortalId, context);
            string msg = string.IsNullOrEmpty(printCapcity) ? "Your order exceeds the print capacity for this date. Please select another date" : printCapcity;
            UxLabelErrorHeader.Text = msg;
            UxErrorPanel.Style.Add("display", "block");
            UxButtonPay.Enabled = false;
            return;
        }
        UxErrorPanel.Style.Add("display", "none");
        // The accepted date is kept in session state for later requests.
        Session["SelectedDate"] = selectedDate;
        UxButtonPay.Enabled = true;
    }

   protected new ProfileCommon Profile
    {
        get
        {
        return ((ProfileCommon)(this.Context.Profile));
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
        return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    /// <summary>
    /// Typed as the site's master page so Page_Load can attach to its LanguageHasChanged event.
    /// </summary>
    public new Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
}
