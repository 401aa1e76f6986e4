/*
 * Runs a checkout page that turns the user's basket into an order and hands payment to an external
 * WPM payment page. On the first load the Telerik grid binds the basket. Each row's price is added
 * to TotalPrice, and once binding finishes an order is created, its delivery and priority charges
 * are looked up, and the order number and id are stored in Session. When the pay button posts
 * back, CreateXmlAndPost reads those Session values and the total labels, decrypts the WPM
 * settings into hidden fields, and builds a signed XML payment request with one payment entry per
 * priced item plus priority and delivery. The XML goes out in a self-submitting HTML form.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityClasses;

public partial class wpm : BasePage
{
    /// <summary>
    /// Hidden fields filled by CreateXmlAndPost with decrypted per-portal WPM settings; all nine
    /// must be non-empty before the XML is built.
    /// </summary>
    protected HiddenField clientId;
    protected HiddenField pathwayId;
    protected HiddenField deptId;
    protected HiddenField secret;
    protected HiddenField paymentOption;
    protected HiddenField fromEmail;
    protected HiddenField callbackUrl;
    protected HiddenField redirectUrl;
    protected HiddenField pathwayUrl;
    /// <summary>
    /// The error header, message and panel are shared by every failure path: each sets the texts,
    /// disables the pay button and reveals the panel by setting display:block.
    /// </summary>
    protected Label UxLabelErrorHeader;
    protected Label UxLabelErrorMessage;
    protected System.Web.UI.HtmlControls.HtmlGenericControl UxErrorPanel;
    protected Telerik.Web.UI.RadGrid RadGrid1;
    protected Telerik.Web.UI.RadLabel UxTotalPrice;
    protected Telerik.Web.UI.RadLabel UxLabelTotalCaption;
    protected Telerik.Web.UI.RadLabel UxLabelPriority;
    protected Telerik.Web.UI.RadLabel UxLabelPriorityCaption;
    protected System.Web.UI.HtmlControls.HtmlGenericControl UxPriorityRow;
    protected Telerik.Web.UI.RadLabel UxLabelDelivery;
    protected Telerik.Web.UI.RadLabel UxLabelDeliveryCaption;
    protected System.Web.UI.HtmlControls.HtmlGenericControl UxDeliveryRow;
    protected Telerik.Web.UI.RadLabel UxOrderTotal;
    protected Telerik.Web.UI.RadLabel UxOrderTotalCaption;
    protected Button UxButtonPay;
    protected System.Web.UI.HtmlControls.HtmlGenericControl TotalRow;

    /// <summary>
    /// The language event is subscribed on every request, but the UI is built only on the first
    /// load, so postbacks rely on the captions and totals already set.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        Master.LanguageHasChanged += MasterPage_LanguageChanged;
        if (!Page.IsPostBack)
        {
            CreateUi();
            Translate();
        }
    } 

    private void Translate()
    {
    }

    /// <summary>
    /// Each caption uses the portal's configured label if one exists, otherwise the translated
    /// default text; the same captions later become the descriptions of the priority and delivery
    /// payment entries.
    /// </summary>
    private void CreateUi()
    {
        string priorityLabel = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("accounts.PriorityLabel", PortalId);
        this.UxLabelPriorityCaption.Text = string.IsNullOrEmpty(priorityLabel) ? Zalrivex.Skyline.Translations.Common.Priority : priorityLabel;

        string deliveryLabel = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetValue("accounts.DeliveryLabel", PortalId);
        this.UxLabelDeliveryCaption.Text = string.IsNullOrEmpty(deliveryLabel) ? Zalrivex.Skyline.Translations.Common.Delivery : deliveryLabel;
    }

    /// <summary>
    /// Hashes the ASCII bytes of the input and returns 32 hex characters; X2 gives uppercase pairs,
    /// which ToLower turns into lowercase. Characters outside ASCII are encoded as '?' before
    /// hashing.
    /// </summary>
    public static string CreateMD5(string input)
    {
        // Use input string to calculate MD5 hash
        using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
        {
            byte[]  inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hashBytes = md5.ComputeHash(inputBytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                sb.Append(hashBytes[i].ToString("X2"));
            }
            return sb.ToString().ToLower();
        }
    }

    /// <summary>
    /// Running sum of row prices for the current request, built up by RadGrid1_ItemDataBound and
    /// read by RadGrid1_DataBound after all rows have bound; it starts at zero on each request.
    /// </summary>
    private decimal TotalPrice = 0;

    /// <summary>
    /// Telerik raises this whenever the grid needs data, so the basket is re-read from the database
    /// each time the grid rebinds.
    /// </summary>
    protected void RadGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        RadGrid1.DataSource = BasketManager.GetBasket(CurrentUserGuid,GetEfContext());
    }

    /// <summary>
    /// The config value is read once per bound item, header and footer included, but is only used
    /// for data rows.
    /// </summary>
    protected void RadGrid1_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        string fieldToHideForNoCost = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("Quotes.SetToWaitingForQuote", PortalId, GetEfContext());
        if (e.Item is Telerik.Web.UI.GridDataItem)
        {
            decimal itemPrice = 0;
            // Get the Grid item being bound
            Telerik.Web.UI.GridDataItem item = e.Item as Telerik.Web.UI.GridDataItem;

            // The Price cell's text is parsed with the current culture. An empty cell leaves
            // itemPrice at 0, so that row adds nothing and can still be hidden below.
            string price = item["Price"].Text;
            if (!string.IsNullOrEmpty(price))
            {
                itemPrice = System.Convert.ToDecimal(price);
                this.TotalPrice += itemPrice;
            }

            // Hides the price cell only when the setting is "true" (any case) and the row's price
            // is zero. For example, with the setting "True", a row priced 0.00 has its cell
            // hidden, while a row priced 4.50 stays visible.
            if (!string.IsNullOrEmpty(fieldToHideForNoCost) && itemPrice == 0 && fieldToHideForNoCost.ToLower() == "true") //the item does not have a price
            {
                item["Price"].Visible = false;
            }
        }
    }

    protected void RadGrid1_DataBound(object sender, EventArgs e)
    {
        // The order is made once per visit, on the first load: a postback that rebinds the grid keeps it.
        if (IsPostBack) return;
        this.UxTotalPrice.Text = this.TotalPrice.ToString();

        // When the default forms creator is switched on, a null portal id is passed to
        // CreateOrder; otherwise the current portal id is passed.
        bool UseDefaultFormsCreator = Convert.ToBoolean(ConfigHelper.GetConfig(Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs, "FormsCreator.UseDefault", this.PortalId));
        Guid? oPortalId = (!UseDefaultFormsCreator) ? this.PortalId : (Guid?)null;

        bool useSelectedFormforAll = ConfigHelper.GetConfig(Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs, "formscreator.usedefault", this.PortalId).ToLower() == "true";
        string pricingMode = ConfigHelper.GetConfig(Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs, "Pricing.Mode", this.PortalId);
        string orderMask = ConfigHelper.GetConfig(Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs, "Ordering.OrderNumberMask", this.PortalId);
        // The user's e-mail address is recorded on the order that is created below.
        MembershipUser user = Membership.Provider.GetUser(CurrentUserName, true);
        string email = user.Email;
        Guid orderId = Guid.Empty;
        // CreateOrder returns the order number and sets orderId through the out parameter. Both
        // must be present, so either check below stops the page with the pay button disabled.
        string orderNumber = BasketManager.CreateOrder(CurrentUserGuid, this.PortalId, "false", orderMask, pricingMode, this.TotalPrice, out orderId, email, oPortalId, "User", "User", true, GetEfContext(), useSelectedFormforAll);
        if (string.IsNullOrEmpty(orderNumber))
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
        // These Session entries carry the order across to the pay-button postback, where
        // CreateXmlAndPost reports an expired session if either is gone.
        Session["OrderId"] = orderId;
        Session["OrderNumber"] = orderNumber;

        decimal deliveryPrice = 0;
        decimal priorityPrice = 0;
        SkylineEntities context = GetEfContext();
        // A non-empty return is an error message; the user is sent to the error page with that
        // text in the query string.
        string errMsg = BasketManager.SaveAdditionalOrderPrice(orderNumber, this.PortalId, context);
        if (!string.IsNullOrEmpty(errMsg))
        {
            Response.Redirect("~/Error/Error.aspx?error=" + errMsg);
        }

        // IsNew means no stored price record for the order, in which case delivery and priority
        // stay at zero; otherwise both are rounded to two decimals.
        OrderPriceTrackingEntity oppe = TrackingManager.GetOrderTotalPrices(orderId);
        if (!oppe.IsNew) //the order data is still there
        {
            deliveryPrice = Math.Round(oppe.Delivery, 2);
            priorityPrice = Math.Round(oppe.Priority, 2);
        }
        UxButtonPay.Enabled = true;

        // The grand total is the basket sum plus the two extra charges, for example 10.00 + 2.50 +
        // 5.00 = 17.50. That text is later used in the request hash.
        decimal total = TotalPrice + deliveryPrice + priorityPrice;
        UxOrderTotal.Text = total.ToString();

        UxLabelDelivery.Text = string.Format("{0:0.00}", deliveryPrice);
        UxLabelPriority.Text = string.Format("{0:0.00}", priorityPrice);

        // The delivery and priority rows are shown only for positive amounts, but their labels are
        // always set, and CreateXmlAndPost reads them back on postback.
        UxDeliveryRow.Visible = deliveryPrice > 0 ? true : false;
        UxPriorityRow.Visible = priorityPrice > 0 ? true : false;

        // The combined total and its two parts are written back to the order so the stored price
        // matches what is displayed.
        BasketManager.UpdateOrderPrice(orderId, total, deliveryPrice, priorityPrice, context);
    }

    /// <summary>
    /// Builds the payment request XML, saves it to the user's temp folder, reads it back and wraps
    /// it in a POST form. An empty string means failure, with the reason already shown in the error
    /// panel. The order of steps matters: the client id and secret are decrypted first because the
    /// message id hash needs them, and the Session order values come from the first-load binding.
    /// </summary>
    private string CreateXmlAndPost()
    {
        SkylineEntities context = GetEfContext();

        string clientIdWithEncryption = ConfigHelper.GetConfigString("wpm.clientId", PortalId, context);
        if (!string.IsNullOrEmpty(clientIdWithEncryption))
        {
            clientId.Value = LicenseHelper.Encryption.Decrypt(clientIdWithEncryption);
        }

        string secretWithEncryption = ConfigHelper.GetConfigString("wpm.sharedSecret", PortalId, context);
        if (!string.IsNullOrEmpty(secretWithEncryption))
        {
            secret.Value = LicenseHelper.Encryption.Decrypt(secretWithEncryption);
        }

        // Session values are gone once the session expires, so the user is asked to log in again
        // instead of getting a null reference.
        if (Session["OrderNumber"] == null)
        {
            UxButtonPay.Enabled = false;
            UxLabelErrorHeader.Text = "Your session has expired. You will need to log in again";
            UxLabelErrorMessage.Text = "";
            UxErrorPanel.Style.Add("display", "block");
            return string.Empty;
        }
        string orderNumber = Session["OrderNumber"].ToString();
        if (string.IsNullOrEmpty(orderNumber))
        {
            UxButtonPay.Enabled = false;
            UxLabelErrorHeader.Text = "Unable to read the Order Number";
            UxLabelErrorMessage.Text = "";
            UxErrorPanel.Style.Add("display", "block");
            return string.Empty;
        }
        // The message id is the lowercase MD5 of client id, order number, total text and secret
        // joined with no separator. For example, "C1", "ORD-9", "17.50" and "s" are hashed as
        // "C1ORD-917.50s".
        String totalAsString = String.Format("{0:0.00}", this.UxOrderTotal.Text);
        string str = this.clientId.Value + orderNumber + totalAsString + this.secret.Value;
        string msgId = CreateMD5(str);

        string pathwayIdWithEncryption = ConfigHelper.GetConfigString("wpm.pathwayId", PortalId, context);
        if (!string.IsNullOrEmpty(pathwayIdWithEncryption))
        {
            pathwayId.Value = LicenseHelper.Encryption.Decrypt(pathwayIdWithEncryption);
        }

        string deptIdWithEncryption = ConfigHelper.GetConfigString("wpm.deptId", PortalId, context);
        if (!string.IsNullOrEmpty(deptIdWithEncryption))
        {
            deptId.Value = LicenseHelper.Encryption.Decrypt(deptIdWithEncryption);
        }

        string paymentOptionWithEncryption = ConfigHelper.GetConfigString("wpm.paymentOption", PortalId, context);
        if (!string.IsNullOrEmpty(paymentOptionWithEncryption))
        {
            paymentOption.Value = LicenseHelper.Encryption.Decrypt(paymentOptionWithEncryption);
        }

        string fromEmailWithEncryption = ConfigHelper.GetConfigString("wpm.fromEmail", PortalId, context);
        if (!string.IsNullOrEmpty(fromEmailWithEncryption))
        {
            fromEmail.Value = LicenseHelper.Encryption.Decrypt(fromEmailWithEncryption);
        }

        string callbackUrlWithEncryption = ConfigHelper.GetConfigString("wpm.callbackUrl", PortalId, context);
        if (!string.IsNullOrEmpty(callbackUrlWithEncryption))
        {
            callbackUrl.Value = LicenseHelper.Encryption.Decrypt(callbackUrlWithEncryption);
        }

        string redirectUrlWithEncryption = ConfigHelper.GetConfigString("wpm.redirectUrl", PortalId, context);
        if (!string.IsNullOrEmpty(redirectUrlWithEncryption))
        {
            redirectUrl.Value = LicenseHelper.Encryption.Decrypt(redirectUrlWithEncryption);
        }

        string pathwayUrlWithEncryption = ConfigHelper.GetConfigString("wpm.pathwayUrl", PortalId, context);
        if (!string.IsNullOrEmpty(pathwayUrlWithEncryption))
        {
            pathwayUrl.Value = LicenseHelper.Encryption.Decrypt(pathwayUrlWithEncryption);
        }

        // Every WPM setting is required; if any decrypted value is missing, nothing is written and
        // the administrator is asked to complete the portal settings.
        if (string.IsNullOrEmpty(clientId.Value) || string.IsNullOrEmpty(pathwayId.Value) || string.IsNullOrEmpty(deptId.Value) || string.IsNullOrEmpty(secret.Value) || string.IsNullOrEmpty(paymentOption.Value) || string.IsNullOrEmpty(callbackUrl.Value) || string.IsNullOrEmpty(redirectUrl.Value) || string.IsNullOrEmpty(pathwayUrl.Value) || string.IsNullOrEmpty(fromEmail.Value))
        {
            UxButtonPay.Enabled = false;
            UxLabelErrorHeader.Text = "Some of the WPM Payments options are missing";
            UxLabelErrorMessage.Text = "Please inform the administrator for this portal";
            UxErrorPanel.Style.Add("display", "block");
            return string.Empty;
        }

        string userGuid = CurrentUserGuid.ToString();
        // Each user gets a folder named after their user id under ~/Temp/wpm, and any earlier
        // wpm.xml there is deleted so the file only ever holds the latest request.
        string rootDir = Server.MapPath("~/Temp/wpm");
        string filename = string.Empty;
        try
        {
            if (!Directory.Exists(rootDir))
            {
                Directory.CreateDirectory(rootDir);
            }

            string userDir = Path.Combine(rootDir, userGuid);
            if (!Directory.Exists(userDir))
            {
                Directory.CreateDirectory(userDir);
            }

            filename = Path.Combine(userDir, "wpm.xml");
            if (System.IO.File.Exists(filename))
            {
                System.IO.File.Delete(filename);
            }
        }
        catch (Exception ex)
        {
            UxButtonPay.Enabled = false;
            UxLabelErrorHeader.Text = "Unexpected error trying to create the user WPM directory";
            UxLabelErrorMessage.Text = ex.Message;                        
            UxErrorPanel.Style.Add("display", "block");
            return string.Empty;
        }

        if (string.IsNullOrEmpty(filename))
        {
            UxButtonPay.Enabled = false;
            UxLabelErrorHeader.Text = "Unexpected error trying to create the user WPM file";
            UxLabelErrorMessage.Text = "The XML filename in empty";
            UxErrorPanel.Style.Add("display", "block");
            return string.Empty;
        }


        if (Session["OrderId"] == null)
        {
            UxButtonPay.Enabled = false;
            UxLabelErrorHeader.Text = "Your session has expired. You will need to log in again";
            UxLabelErrorMessage.Text = "";
            UxErrorPanel.Style.Add("display", "block");
            return string.Empty;
        }
        string orderIdAsString = Session["OrderId"].ToString();

        if (string.IsNullOrEmpty(orderIdAsString))
        {
            UxButtonPay.Enabled = false;
            UxLabelErrorHeader.Text = "Unable to read the Order ID";
            UxLabelErrorMessage.Text = "";
            UxErrorPanel.Style.Add("display", "block");
            return string.Empty;
        }

        Guid orderId = Guid.Empty;
        // The order id is stored in Session as a Guid, so it is parsed back from its string form
        // here.
        if (!Guid.TryParse(orderIdAsString, out orderId))
        {
            UxButtonPay.Enabled = false;
            UxLabelErrorHeader.Text = "Unable to get the Order ID";
            UxLabelErrorMessage.Text = "";
            UxErrorPanel.Style.Add("display", "block");
            return string.Empty;
        }

        try
        {
            // The root element carries the msgid hash as an attribute. The header children follow
            // in a fixed order: client id, request type 1, pathway id, department id and an empty
            // staff id.
            XDocument xDocument = new System.Xml.Linq.XDocument();

            XElement wpmpaymentrequest = new XElement("wpmpaymentrequest"); //Root Element
            XAttribute wpmpaymentrequestMsgIdAttribute = new XAttribute("msgid", msgId);
            wpmpaymentrequest.Add(wpmpaymentrequestMsgIdAttribute);

            XElement clientIdXml = new XElement("clientid", clientId.Value);
            wpmpaymentrequest.Add(clientIdXml);

            XElement requestTypeXml = new XElement("requesttype","1");
            wpmpaymentrequest.Add(requestTypeXml);

            XElement pathwayIdXml = new XElement("pathwayid", pathwayId.Value);
            wpmpaymentrequest.Add(pathwayIdXml);

            XElement departmentIdXml = new XElement("departmentid", deptId.Value);
            wpmpaymentrequest.Add(departmentIdXml);

            XElement staffIdXml = new XElement("staffid", "");
            wpmpaymentrequest.Add(staffIdXml);

            UserEntity user = UserManager.GetUser(CurrentUserGuid);
            // Every job ticket row of the order is loaded once. The same list feeds the zero-page
            // check, the customer details and the per-item payment entries below.
            List<JobTicketTracking> jobTickets = context.JobTicketTrackings.Where(j => j.OrderId == orderId).ToList();

            //Verify for files with zero pages. WPM module does not allow this condition and generated the error:
            //'There were too many/few payments to match the transaction total.'

            foreach(JobTicketTracking jtt in jobTickets)
            {
                string documentName = jtt.DocumentName;
                int? pages = jtt.NumberOfPages;
                // Only a page count of exactly 0 stops the request; a null count is allowed.
                // Response.Redirect ends this response, so no XML is produced.
                if (pages == 0 && pages != null)
                {
                    Logging.ErrorLog("wpm.aspx.cs", "CreateXMLAmdPost", $"The order for document '{documentName}. has zero pages. Please remove this order from your basket and re-order it separatel");
                    Response.Redirect($"~/Error/Error.aspx?error=The order for document \"{documentName}\" has zero pages. Please remove this order from your basket and re-order it separately");
                }
            }


            // Customer name, e-mail and billing address are all taken from the first job ticket
            // row of the order.
            JobTicketTracking first = jobTickets.Select(o => o).FirstOrDefault();

            // Free-text customer values are wrapped in CDATA so characters such as & or < do not
            // need escaping in the saved XML.
            XElement customerIdXml = new XElement("customerid", new XCData(user.UserName));
            wpmpaymentrequest.Add(customerIdXml);

            XElement titleXml = new XElement("title", new XCData(first.CustomerPrefix));
            wpmpaymentrequest.Add(titleXml);

            XElement firstNameXml = new XElement("firstname", new XCData(first.CustomerFirstName));
            wpmpaymentrequest.Add(firstNameXml);

            XElement middleNameXml = new XElement("middlename", "");
            wpmpaymentrequest.Add(middleNameXml);

            XElement lastNameXml = new XElement("lastname", new XCData(first.CustomerFamilyName));
            wpmpaymentrequest.Add(lastNameXml);

            XElement emailFromXml = new XElement("emailfrom", new XCData(fromEmail.Value));
            wpmpaymentrequest.Add(emailFromXml);

            XElement toEmailXml = new XElement("toemail", new XCData(first.CustomerEmail));
            wpmpaymentrequest.Add(toEmailXml);

            XElement transactionReferenceXml = new XElement("transactionreference", new XCData(orderNumber.ToString()));
            wpmpaymentrequest.Add(transactionReferenceXml);

            XElement redirectUrlXml = new XElement("redirecturl", new XCData(redirectUrl.Value));
            wpmpaymentrequest.Add(redirectUrlXml);

            XElement callbackUrlXml = new XElement("callbackurl", new XCData(callbackUrl.Value));
            wpmpaymentrequest.Add(callbackUrlXml);

            XElement billAddress1Xml = new XElement("billaddress1", new XCData(first.CustomerCompanyName));
            wpmpaymentrequest.Add(billAddress1Xml);

            XElement billAddress2Xml = new XElement("billaddress2", new XCData(first.Street));
            wpmpaymentrequest.Add(billAddress2Xml);

            XElement billTownXml = new XElement("billtown", new XCData(first.City));
            wpmpaymentrequest.Add(billTownXml);
            
            XElement billCountyXml = new XElement("billcounty", new XCData(first.Region));
            wpmpaymentrequest.Add(billCountyXml);

            XElement billPostCodeXml = new XElement("billpostcode", new XCData(first.PostCode));
            wpmpaymentrequest.Add(billPostCodeXml);

            // These values are declared outside the item loop, so each item starts with whatever
            // the previous item left in them unless the loop overwrites them.
            string customDocumentFieldValue = string.Empty;
            string qsBudget = string.Empty;
            string qsAccount = string.Empty;
            string qsCode = string.Empty;
            string qsTaxsystem = string.Empty;
            double taxRate = 0;
            string txtCustomField1 = string.Empty;
            int payId = 0;

            foreach (JobTicketTracking jtt in jobTickets)
            {
                decimal? price = jtt.Price;
                // Items with a price of exactly zero get no payment entry and do not advance
                // payId; items with a null price are still sent.
                if (price.HasValue && price == 0m)
                {
                    continue; //non priced products should not be sent to WPM
                }

                Guid orderDetailId = jtt.OrderDetailId;

                // The item's product is found through its order detail, and the tax rate comes
                // from that product's pricing record.
                Guid? prodcutId = (from od in context.OrderDetails
                                 where od.OrderDetailId == orderDetailId
                                 select od.ProductID).FirstOrDefault();

                if (prodcutId != null)
                {
                    PricingProduct product = context.PricingProducts.Where(pp => pp.ProductId == prodcutId).FirstOrDefault();
                    taxRate = product.TaxRate;
                    decimal markup = (decimal)product.Markup;
                }

                string txtTax = string.Empty;
                // A positive tax rate gives VAT code S1 and tax system STD; zero gives SZ and NTX.
                // The custom module settings below can override both.
                if (taxRate > 0)
                {
                    txtTax = "S1";
                    qsTaxsystem = "STD";
                }
                else
                {
                    txtTax = "SZ";
                    qsTaxsystem = "NTX";
                }

                //check if there are any customisations
                qsBudget = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("wpm.CustomWPMModule", this.PortalId, context);
                // The customisation branch runs only when wpm.CustomWPMModule holds one particular
                // key. In that branch the account code, project code, VAT code and tax system can
                // each be taken from one of the order detail's custom document options, named by a
                // config setting.
                if (!string.IsNullOrEmpty(qsBudget))
                {
                    if (qsBudget == "<custom-wpm-module-key>")
                    { // the module is using the custom version
                        customDocumentFieldValue = string.Empty;
                        qsBudget = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("wpm.BudgetCategory", this.PortalId, context);
                        string accountCodeKey = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("wpm.AccountCode", this.PortalId, context);
                        if (!string.IsNullOrEmpty(accountCodeKey)) //we have a config value
                        {
                            customDocumentFieldValue = GetCustomDocumentValue(accountCodeKey, orderDetailId, context);
                            if (!string.IsNullOrEmpty(customDocumentFieldValue)) //we have a real value
                            {
                                qsAccount = customDocumentFieldValue;
                            }
                        }
                        string projectCodeKey = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("wpm.ProjectCode", this.PortalId, context);
                        if (!string.IsNullOrEmpty(projectCodeKey)) //we have a config value
                        {
                            customDocumentFieldValue = GetCustomDocumentValue(projectCodeKey, orderDetailId, context);
                            if (!string.IsNullOrEmpty(customDocumentFieldValue)) //we have a real value
                            {
                                qsCode = customDocumentFieldValue;
                            }
                        }
                        string vatCodeKey = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("wpm.vatcode", this.PortalId, context);
                        if (!string.IsNullOrEmpty(vatCodeKey)) //we have a config value
                        {
                            customDocumentFieldValue = GetCustomDocumentValue(vatCodeKey, orderDetailId, context);
                            if (!string.IsNullOrEmpty(customDocumentFieldValue)) //we have a real value
                            {
                                txtTax = customDocumentFieldValue;
                            }
                        }
                        string taxSystemKey = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("wpm.taxsystem", this.PortalId, context);
                        if (!string.IsNullOrEmpty(taxSystemKey)) //we have a config value
                        {
                            customDocumentFieldValue = GetCustomDocumentValue(taxSystemKey, orderDetailId, context);
                            if (!string.IsNullOrEmpty(customDocumentFieldValue)) //we have a real value
                            {
                                qsTaxsystem = customDocumentFieldValue;
                            }
                        }
                        // The account, project code and budget category are packed into one
                        // pipe-delimited field. For example, account "A1", code "P2" and budget
                        // "B3" give "A1||P2||||B3|".
                        txtCustomField1 = qsAccount + "||" + qsCode + "||||" + qsBudget + "|";

                    }
                }

                // Payment ids are numbered consecutively across items, priority and delivery. For
                // example, two priced items plus a priority charge give ids 1, 2 and 3.
                payId++;
                XElement paymentXml = new XElement("payments", new XAttribute("id", payId.ToString()), new XAttribute("type", "PN"), new XAttribute("payoption", paymentOption.Value));
                wpmpaymentrequest.Add(paymentXml);

                string documentBodyMediaName = GetDocumentBodyMediaName(orderDetailId, context);

                string useMediaName = ConfigHelper.GetConfigString("WPM.AddMediaName", this.PortalId);
                // When WPM.AddMediaName is "true", the description names the document and its
                // paper; otherwise it names the document, its page count and its copies.
                if (!string.IsNullOrEmpty(useMediaName) && useMediaName.ToLower() == "true")
                {
                    XElement descriptionXml1 = new XElement("description", new XCData("Document name: " + jtt.DocumentName + ", Paper:" + documentBodyMediaName));
                    paymentXml.Add(descriptionXml1);

                }
                else
                {
                    XElement descriptionXml1 = new XElement("description", new XCData("Document name: " + jtt.DocumentName + ", Pages:" + jtt.NumberOfPages + " Copies:" + jtt.DocumentQuantity));
                    paymentXml.Add(descriptionXml1);
                }

                XElement paymentNestedXml = new XElement("payment", new XAttribute("payid", payId.ToString()));
                paymentXml.Add(paymentNestedXml);


                if (!string.IsNullOrEmpty(txtCustomField1)) //use custom values
                {
                    XElement cf1Xml = new XElement("customfield1", new XCData(txtCustomField1));
                    paymentNestedXml.Add(cf1Xml);
                }

                if (!string.IsNullOrEmpty(qsTaxsystem)) //use custom values
                {
                    XElement cf2Xml = new XElement("customfield2", new XCData(qsTaxsystem));
                    paymentNestedXml.Add(cf2Xml);
                }

                // The item price is sent with two decimals; a null price formats as an empty
                // string.
                String totalPaid = String.Format("{0:0.00}", price);
                XElement amountToPayXml = new XElement("amounttopay", totalPaid);
                paymentNestedXml.Add(amountToPayXml);

                string amountToPay = totalPaid;
                string amountToPayVAT = "0";
                string payDescription = "Exempt";
                // A taxed price is treated as VAT-inclusive and split into net and VAT. For
                // example, 12.00 at a rate of 20 gives t = 0.2, net 12.00 / 1.2 = 10.00 and VAT
                // 10.00 × 0.2 = 2.00. Untaxed items send the full price as net, 0 as VAT and
                // "Exempt".
                if (taxRate > 0)
                {
                    decimal pricePaid = price ?? 0;
                    decimal t = (decimal)taxRate / 100;
                    decimal amountPriceExVat = pricePaid / (1 + t);
                    decimal amountPriceVat = amountPriceExVat * t;
                    amountToPay = String.Format("{0:0.00}", amountPriceExVat);
                    amountToPayVAT = String.Format("{0:0.00}", amountPriceVat);
                    payDescription = "Standard";
                }
                    XElement amountToPayVatXml = new XElement("amounttopayvat", amountToPayVAT);
                paymentNestedXml.Add(amountToPayVatXml);

                XElement amountToPayExVatXml = new XElement("amounttopayexvat", amountToPay);
                paymentNestedXml.Add(amountToPayExVatXml);

                XElement vatDescXml = new XElement("vatdesc", payDescription);
                paymentNestedXml.Add(vatDescXml);

                string useVat = string.IsNullOrEmpty(txtTax) ? "E" : txtTax;
                XElement vatCodeXml = new XElement("vatcode", useVat);
                paymentNestedXml.Add(vatCodeXml);

                XElement vatRateXml = new XElement("vatrate", taxRate);
                paymentNestedXml.Add(vatRateXml);

                // The payment date is the server's local time in year-month-day
                // hours:minutes:seconds form.
                string paymentDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                XElement paymentDateXml = new XElement("dateofpayment", paymentDate);
                paymentNestedXml.Add(paymentDateXml);

                // Each amount is fixed: editable is 0 with both limits 0, and mandatory is 1.
                XElement editableXml = new XElement("editable", "0", new XAttribute("minamount", "0"), new XAttribute("maxamount", "0"));
                paymentNestedXml.Add(editableXml);

                XElement mandatoryXml = new XElement("mandatory", "1");
                paymentNestedXml.Add(mandatoryXml);
            }

            //Add the Priority value, if any
            double priorityPrice = string.IsNullOrEmpty(this.UxLabelPriority.Text) ? 0 : Convert.ToDouble(this.UxLabelPriority.Text);
            if (priorityPrice > 0)
            {
                payId++;
                XElement paymentXml = new XElement("payments", new XAttribute("id", payId.ToString()), new XAttribute("type", "PN"), new XAttribute("payoption", paymentOption.Value));
                wpmpaymentrequest.Add(paymentXml);

                XElement descriptionXml1 = new XElement("description", new XCData(this.UxLabelPriorityCaption.Text));
                paymentXml.Add(descriptionXml1);

                XElement paymentNestedXml = new XElement("payment", new XAttribute("payid", payId.ToString()));
                paymentXml.Add(paymentNestedXml);

                String totalPaid = String.Format("{0:0.00}", priorityPrice);

                XElement amountToPayXml = new XElement("amounttopay", totalPaid);
                paymentNestedXml.Add(amountToPayXml);

                XElement amountToPayVatXml = new XElement("amounttopayvat", "0");
                paymentNestedXml.Add(amountToPayVatXml);

                XElement amountToPayExVatXml = new XElement("amounttopayexvat", totalPaid);
                paymentNestedXml.Add(amountToPayExVatXml);

                XElement vatDescXml = new XElement("vatdesc", "Exempt");
                paymentNestedXml.Add(vatDescXml);

                XElement vatCodeXml = new XElement("vatcode", "E");
                paymentNestedXml.Add(vatCodeXml);

                XElement vatRateXml = new XElement("vatrate", "0");
                paymentNestedXml.Add(vatRateXml);

                string paymentDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                XElement paymentDateXml = new XElement("dateofpayment", paymentDate);
                paymentNestedXml.Add(paymentDateXml);

                XElement editableXml = new XElement("editable", "0", new XAttribute("minamount", "0"), new XAttribute("maxamount", "0"));
                paymentNestedXml.Add(editableXml);

                XElement mandatoryXml = new XElement("mandatory", "1");
                paymentNestedXml.Add(mandatoryXml);
            }

            //Add the Delivery value, if any
            double deliveryPrice = string.IsNullOrEmpty(this.UxLabelDelivery.Text) ? 0 : Convert.ToDouble(this.UxLabelDelivery.Text);
            if (deliveryPrice > 0)
            {
                payId++;
                XElement paymentXml = new XElement("payments", new XAttribute("id", payId.ToString()), new XAttribute("type", "PN"), new XAttribute("payoption", paymentOption.Value));
                wpmpaymentrequest.Add(paymentXml);

                XElement descriptionXml1 = new XElement("description", new XCData(this.UxLabelDeliveryCaption.Text));
                paymentXml.Add(descriptionXml1);

                XElement paymentNestedXml = new XElement("payment", new XAttribute("payid", payId.ToString()));
                paymentXml.Add(paymentNestedXml);

                String totalPaid = String.Format("{0:0.00}", deliveryPrice);

                XElement amountToPayXml = new XElement("amounttopay", totalPaid);
                paymentNestedXml.Add(amountToPayXml);

                XElement amountToPayVatXml = new XElement("amounttopayvat", "0");
                paymentNestedXml.Add(amountToPayVatXml);

                XElement amountToPayExVatXml = new XElement("amounttopayexvat", totalPaid);
                paymentNestedXml.Add(amountToPayExVatXml);

                XElement vatDescXml = new XElement("vatdesc", "Exempt");
                paymentNestedXml.Add(vatDescXml);

                XElement vatCodeXml = new XElement("vatcode", "E");
                paymentNestedXml.Add(vatCodeXml);

                XElement vatRateXml = new XElement("vatrate", "0");
                paymentNestedXml.Add(vatRateXml);

                string paymentDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                XElement paymentDateXml = new XElement("dateofpayment", paymentDate);
                paymentNestedXml.Add(paymentDateXml);

                XElement editableXml = new XElement("editable", "0", new XAttribute("minamount", "0"), new XAttribute("maxamount", "0"));
                paymentNestedXml.Add(editableXml);

                XElement mandatoryXml = new XElement("mandatory", "1");
                paymentNestedXml.Add(mandatoryXml);
            }

            xDocument.Add(wpmpaymentrequest);
            // The document is saved to disk and then read back as text, so the posted XML is
            // exactly the content of the saved file.
            xDocument.Save(filename);

            String text = File.ReadAllText(filename);
            // The form's action is the decrypted pathway URL, and the XML travels in a field named
            // "xml".
            string postForm = PreparePostForm(pathwayUrl.Value, text);
            Logging.DebugLog("wpm.aspx", "CreateXmlAndPost", $"Posting data to WPM: '{postForm}'");
            return postForm;
        }
        catch (Exception ex)
        {
            UxButtonPay.Enabled = false;
            UxLabelErrorHeader.Text = "Unexpected error generating the WPM XML file";
            UxLabelErrorMessage.Text = ex.Message;
            Logging.ErrorLog("wpm", "CreateXmlAndPost. Unexpected error generating the WPM XML file: ", ex.Message);
            UxErrorPanel.Style.Add("display", "block");
            return string.Empty;
        }
    }

    /// <summary>
    /// Finds the order detail's first tracking row and returns the media name of the first document
    /// body linked to it. It returns an empty string when there is no tracking row, and null when a
    /// tracking row has no body record.
    /// </summary>
    private string GetDocumentBodyMediaName(Guid orderDetailId, SkylineEntities context)
    {
        Guid trackingId = (from jtt in context.JobTicketTrackings
                           where jtt.OrderDetailId == orderDetailId
                           select jtt.TrackingId).FirstOrDefault();

        if (trackingId != Guid.Empty)
        {
            string mediaName = (from dbt in context.DocumentBodyTrackings
                                where dbt.TrackingID == trackingId
                                select dbt.MediaName).FirstOrDefault();
            return mediaName;
        }
        return string.Empty;
    }
    /// <summary>
    /// Maps a setting value such as "Custom Document Option3" to the matching custom option column
    /// of the order detail. An unrecognised key returns the text "_error_", and a missing order
    /// detail returns null.
    /// </summary>
    private string GetCustomDocumentValue(string keyValue, Guid orderDetailId, SkylineEntities context)
    {
        string txt = "_error_";
        switch (keyValue)
        {
            case "Custom Document Option1":
                txt = (from od in context.OrderDetails
                       where od.OrderDetailId == orderDetailId
                       select od.CustomDocumentOption1Value).FirstOrDefault();
                break;
            case "Custom Document Option2":
                txt = (from od in context.OrderDetails
                       where od.OrderDetailId == orderDetailId
                       select od.CustomDocumentOption2Value).FirstOrDefault();
                break;
            case "Custom Document Option3":
                txt = (from od in context.OrderDetails
                       where od.OrderDetailId == orderDetailId
                       select od.CustomDocumentOption3Value).FirstOrDefault();
                break;
            case "Custom Document Option4":
                txt = (from od in context.OrderDetails
                       where od.OrderDetailId == orderDetailId
                       select od.CustomDocumentOption4Value).FirstOrDefault();
                break;
            case "Custom Document Option5":
                txt = (from od in context.OrderDetails
                       where od.OrderDetailId == orderDetailId
                       select od.CustomDocumentOption5Value).FirstOrDefault();
                break;
            case "Custom Document Option6":
                txt = (from od in context.OrderDetails
                       where od.OrderDetailId == orderDetailId
                       select od.CustomDocumentOption6Value).FirstOrDefault();
                break;
            default:
                break;
        }
        return txt;
    }

    /// <summary>
    /// The URL is attribute-encoded and the XML is HTML-encoded inside a hidden textarea; a browser
    /// decodes textarea content, so the field is posted as the original XML.
    /// </summary>
    private static string PreparePostForm(string url, string xmlString)
    {
        string formId = "WpmForm";
        StringBuilder strForm = new StringBuilder();

        strForm.Append("<form id=\"" + formId + "\" name=\"" + formId + "\" action=\"" + HttpUtility.HtmlAttributeEncode(url) + "\" method=\"POST\">");
        strForm.Append("<textarea name=\"xml\" id=\"freetextxml\" style=\"visibility:hidden\">");
        strForm.Append(HttpUtility.HtmlEncode(xmlString));
        strForm.Append("</textarea>");
        strForm.Append("</form>");
        return strForm.ToString();
    }

    /// <summary>
    /// The script looks up the form by the id "WpmForm", which must stay the same as the formId in
    /// PreparePostForm, and submits it as soon as the script runs.
    /// </summary>
    private void WpmPostScript(System.Web.UI.Page Page)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(@"<script language='javascript'>");
        sb.Append(@"var ctlForm = document.getElementById('WpmForm');");
        sb.Append(@"ctlForm.submit();");
        sb.Append(@"</script>");
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "WPMSubmit", sb.ToString());
    }

    /// <summary>
    /// The form is written straight into the response during the postback, which puts it ahead of
    /// the page's own markup. The registered script is rendered inside the page form later on, so
    /// WpmForm already exists when the script submits it. Nothing is written if building the
    /// request failed.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string postForm = CreateXmlAndPost();
        if (string.IsNullOrEmpty(postForm))
            return;

        Response.Write(postForm);
        WpmPostScript(this.Page);
    }

}
