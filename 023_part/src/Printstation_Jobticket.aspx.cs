/*
 * Renders a read-only print job ticket for one order detail, identified by the orderDetailId
 * query-string value. Page_Init checks that value is a Guid, copies it into a hidden field and
 * loads the stored product XML into the read-only parts control; when the XML is missing or fails
 * to load, it shows the archived-document message and hides the ticket. On the first request only,
 * Page_Load reads the id back from the hidden field and fills the labels from the job ticket, its
 * tracking row and its document, encoding user data as HTML and formatting values under the user's
 * culture. Each Add* method builds one labelled, non-editable row for an additional field.
 */
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Linq;
using App_Code;
using ASP;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.EntityFramework;
using Telerik.Web.UI;
using Zalrivex.Skyline.Library.Debugging;
using Translations = Zalrivex.Skyline.Translations;

public partial class Printstation_Jobticket : BasePage
{
    protected ScriptManager script;
    /// <summary>
    /// Carries the validated order detail id from Page_Init, which writes it from the query string,
    /// to Page_Load, which reads it back on the first request.
    /// </summary>
    protected HiddenField hidOrderDetailId;
    /// <summary>
    /// Filled only when the job ticket has a document; otherwise it keeps its markup value.
    /// </summary>
    protected HiddenField hidDocumentId;
    /// <summary>
    /// Page_Init decides whether this message is visible; Page_Load sets its text.
    /// </summary>
    protected System.Web.UI.WebControls.Label UxLabelDocumentDeleted;
    protected HtmlInputButton printbutton;
    protected Literal ProductType;
    protected Image imgProduct;
    protected System.Web.UI.WebControls.Label DocumentName;
    protected System.Web.UI.WebControls.Label ReferenceNumber;
    protected System.Web.UI.WebControls.Label Created;
    protected System.Web.UI.WebControls.Label RequiredDate;
    protected System.Web.UI.WebControls.Label Owner;
    protected System.Web.UI.WebControls.Label Pages;
    protected System.Web.UI.WebControls.Label Quantity;
    protected System.Web.UI.WebControls.Label Status;
    protected System.Web.UI.WebControls.Label Account;
    protected System.Web.UI.WebControls.Label AccountName;
    protected System.Web.UI.WebControls.Label AccountDescription;
    protected System.Web.UI.WebControls.Label Price;
    protected System.Web.UI.WebControls.Label OriginalPrice;
    protected HyperLink lnkInkCoverage;
    protected Image imgThumb;
    protected Label UxLabelColourPagesTitle;
    protected Label UxLabelColourPages;
    protected Label UxLabelMonoPagesTitle;
    protected Label UxLabelMonoPages;
    protected Panel ColourAnalysis;
    /// <summary>
    /// Populated from the order's product XML in Page_Init, with editing turned off.
    /// </summary>
    protected Zalrivex.Skyline.Jdf.WebControls.Parts productParts;
    protected PlaceHolder PlaceholderAdditionalFields;
    protected System.Web.UI.WebControls.Panel UxJobTicket;
    protected HtmlForm form1;

    /// <summary>
    /// Typed access to the request profile and application object, cast from the untyped Context
    /// values.
    /// </summary>
    protected new ProfileCommon Profile => (ProfileCommon)Context.Profile;
    protected new global_asax ApplicationInstance => (global_asax)Context.ApplicationInstance;

    #region Overrides

    /// <summary>
    /// Runs after Page_Init, so the hidden order detail id is already filled or the request has
    /// already been redirected.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Sets the thread culture again, so the date, price and required-date text built below
        // uses the user's language.
        SetCulture();

        // At run time the page object is an instance of a generated type derived from this class,
        // so BaseType.FullName names this code-behind class. When getNamespaceId returns 0 for
        // that name, the name is saved before the table is reset.
        if (getNamespaceId(GetType().BaseType.FullName) == 0)
        {
            NamespaceManager.SaveNamespace(GetType().BaseType.FullName);
            ResetNameSpacesHashTable();
        }
        // Labels keep their Text in view state, so they are filled only on the first request and
        // restored on postbacks.
        if (!Page.IsPostBack)
        {
            string orderDetailIdString = hidOrderDetailId.Value;

            // Second guard on the id: Page_Init redirects first, but this check still catches an
            // empty hidden field.
            if (string.IsNullOrEmpty(orderDetailIdString))
            {
                Logging.ErrorLog("PrintStation_Jobticket", "Page_Load", "hidOrderDetailId.Value is NULL");
                Response.Redirect("~/Error/Error.aspx");
                return;
            }
            else
            {
                Guid orderDetailId = Guid.Empty;
                // When parsing fails, TryParse leaves the out value at Guid.Empty, so the single
                // comparison below rejects unparsable text.
                Guid.TryParse(orderDetailIdString, out orderDetailId);

                if (orderDetailId == Guid.Empty)
                {
                    Logging.ErrorLog("PrintStation_Jobticket", "Page_Load", "Unable to convert '" + orderDetailIdString + "' to a Guid");
                    Response.Redirect("~/Error/Error.aspx");
                    return;
                }
                else
                {
                    UxLabelDocumentDeleted.Text = Translations.Website.DocumentHasBeenArchived;

                    // Try to load the order
                    ViewJobTicket jobTicket = JobTicketHelper.GetOrderDetails(orderDetailId, this.GetEfContext());
                    // With no job ticket the method stops here, and every label keeps its markup
                    // default.
                    if (jobTicket == null)
                    {
                        return;
                    }

                    // Labels render their Text as raw HTML, so values that come from data are
                    // passed through HtmlEncode, while the markup and the translated captions are
                    // added as they are.
                    ProductType.Text = "<strong>" + HttpUtility.HtmlEncode(jobTicket.ProductName) + "</strong>";
                    DocumentName.Text = "<strong>" + Translations.Common.DocumentName + ": </strong>" + HttpUtility.HtmlEncode(jobTicket.DocumentName) + "<br />";
                    ReferenceNumber.Text = "<strong>" + Translations.Common.OrderNumber + ": </strong>" + HttpUtility.HtmlEncode(jobTicket.OrderNumber) + "<br />";

                    // Orders with a document show the time with an AM/PM designator and a page-one
                    // thumbnail; orders without one show the time without the designator and no
                    // thumbnail.
                    if (jobTicket.DocumentId.HasValue)
                    {
                        hidDocumentId.Value = jobTicket.DocumentId.ToString();
                        Pages.Text = "<strong>" + Translations.Common.Pages + ": </strong>" + jobTicket.NumberOfPages + "<br />";

                        // Only the en-us language (compared in lower case) puts the month first;
                        // every other language puts the day first.
                        if (PreferenceHelper.GetUserLanguage().ToLower() == "en-us")
                        {
                            Created.Text = "<strong>" + Translations.Common.Created + ": </strong>" + jobTicket.OrderDate.ToString("MM/dd/yyy hh:mm tt") + "<br />";
                        }
                        else
                        {
                            Created.Text = "<strong>" + Translations.Common.Created + ": </strong>" + jobTicket.OrderDate.ToString("dd/MM/yyyy hh:mm tt") + "<br />";
                        }

                        // The thumbnail is requested through Thumbnail.aspx using the document id
                        // and page 1.
                        imgThumb.ImageUrl = "../Thumbnail.aspx?docid=" + jobTicket.DocumentId.ToString() + "&page=1";
                        imgThumb.Attributes.Add("style", "border:solid 1px #ccc");
                    }
                    else
                    {
                        Pages.Text = "<strong>" + Translations.Common.Pages + ": </strong>" + jobTicket.NumberOfPages + "<br />";

                        if (PreferenceHelper.GetUserLanguage().ToLower() == "en-us")
                        {
                            Created.Text = "<strong>" + Translations.Common.Created + ": </strong>" + jobTicket.OrderDate.ToString("MM/dd/yyy hh:mm") + "<br />";
                        }
                        else
                        {
                            Created.Text = "<strong>" + Translations.Common.Created + ": </strong>" + jobTicket.OrderDate.ToString("dd/MM/yyyy hh:mm") + "<br />";
                        }
                    }

                    // Paper originals hide the thumbnail, page count and creation time, whichever
                    // branch set them above.
                    if (jobTicket.PaperOriginal)
                    {
                        // Paper original product
                        imgThumb.Visible = false;
                        Pages.Visible = false;
                        Created.Visible = false;
                    }
                    
                    // Order is valid, so update the UI using the order data
                    SkylineEntities efContext = this.GetEfContext();
                    if (jobTicket.ProductId != null)
                    {
                        Guid productId = (Guid)jobTicket.ProductId;
                        // The config value goes through Convert.ToBoolean, so a missing (null)
                        // value gives false and any text other than true or false throws.
                        bool useDefault = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));
                        imgProduct.ImageUrl = ProductManager.GetProductImageUrl(productId, this.PortalId, useDefault, efContext);
                    }

                    DocumentName.Text = "<strong>" + Translations.Common.DocumentName + ": </strong>" + HttpUtility.HtmlEncode(jobTicket.DocumentName) + "<br />";
                    Owner.Text = "<strong>" + Translations.Common.Owner + ": </strong>" + HttpUtility.HtmlEncode(jobTicket.UserName) + "<br />";
                    Quantity.Text = "<strong>" + Translations.Common.Quantity + ": </strong>" + jobTicket.DocumentQuantity + "<br />";
                    Status.Text = "<strong>" + Translations.Common.Status + ": </strong>" + HttpUtility.HtmlEncode(jobTicket.StatusName) + "<br />";
                    // Takes the first tracking row for this order detail. Below, each of its
                    // billing fields is preferred, and the ticket's own value is used only when
                    // the tracking field is null.
                    JobTicketTracking tracking = efContext.JobTicketTrackings.Where(jtt => jtt.OrderDetailId == orderDetailId).FirstOrDefault();

                    string skylineSettingValue1 = ConfigurationManager.GetValue("accounts.AccountCodeLabel", this.PortalId);
                    // A configured caption for the portal replaces the translated default; a null
                    // or empty setting falls back to the translation. The same pattern applies to
                    // the name and description captions.
                    string name1 = string.IsNullOrEmpty(skylineSettingValue1) ? Translations.Website.AccountCode : skylineSettingValue1;
                    Account.Text = (tracking.BillingCode != null) ? "<strong>" + name1 + ": </strong>" + HttpUtility.HtmlEncode(tracking.BillingCode) + "<br />" : "<strong>" + name1 + ": </strong>" + HttpUtility.HtmlEncode(jobTicket.BillingCode) + "<br />";

                    string skylineSettingValue2 = ConfigurationManager.GetValue("accounts.AccountNameLabel", this.PortalId);
                    string name2 = string.IsNullOrEmpty(skylineSettingValue2) ? Translations.Website.AccountCodeName : skylineSettingValue2;
                    AccountName.Text = (tracking.BillingCodeName != null) ? "<strong>" + name2 + ": </strong>" + HttpUtility.HtmlEncode(tracking.BillingCodeName) + "<br />" : "<strong>" + name2 + ": </strong>" + HttpUtility.HtmlEncode(jobTicket.BillingCodeName) + "<br />";

                    string skylineSettingValue3 = ConfigurationManager.GetValue("accounts.AccountDescLabel", this.PortalId);
                    string name3 = string.IsNullOrEmpty(skylineSettingValue3) ? Translations.Website.AccountCodeDescription : skylineSettingValue3;
                    AccountDescription.Text = (tracking.BillingCodeDescription != null) ? "<strong>" + name3 + ": </strong>" + HttpUtility.HtmlEncode(tracking.BillingCodeDescription) + "<br />" : "<strong>" + name3 + ": </strong>" + HttpUtility.HtmlEncode(jobTicket.BillingCodeDescription) + "<br />";

                    string requiredDate = jobTicket.DateRequired.ToString();
                    // CheckDate turns the text into a short date or an empty string. An empty
                    // result hides the required-date line completely instead of showing an empty
                    // caption.
                    string uiDate = CheckDate(requiredDate);
                    RequiredDate.Text = string.IsNullOrEmpty(uiDate) ? string.Empty : "<strong>" + Translations.Common.RequiredDate + ": </strong>" + uiDate + "<br/>";

                    decimal? price = jobTicket.Price;
                    if (price != null)
                    {
                        string total = price.ToString();
                        // F2 always gives two decimals with the current culture's separator, so
                        // 12.5 becomes "12.50" under en-US and "12,50" under a comma-decimal
                        // culture.
                        total = string.Format("{0:F2}", price);
                        Price.Text = "<strong>" + Translations.Common.PriceEstimate + ": </strong>" + total + "<br />";
                    }
                    else
                    {
                        // Clearing the text hides the estimate line when the ticket has no price.
                        Price.Text = string.Empty;
                    }

                    decimal? originalPrice = jobTicket.OriginalPrice;
                    if (originalPrice != null)
                    {
                        string total = originalPrice.ToString();
                        total = string.Format("{0:F2}", originalPrice);
                        OriginalPrice.Text = "<strong>Original Price: </strong>" + total + "<br />";
                    }
                    else
                    {
                        // Unlike the price, a missing original price shows a message instead of an
                        // empty line.
                        OriginalPrice.Text = "Original Price not available";
                    }

                    printbutton.Value = Translations.Website.PrintJobTicket;

                    // A ticket with no document id becomes Guid.Empty, and the colour panel and
                    // ink icon are then left untouched.
                    Guid documentGuid = jobTicket.DocumentId ?? Guid.Empty;
                    if (documentGuid != Guid.Empty)
                    {
                        bool isDocumentColourAnalysed = false;
                        // Hidden first so that it stays hidden when the document row is not found.
                        ColourAnalysis.Visible = false;
                        Zalrivex.Skyline.EntityFramework.Document document = efContext.Documents.Where(d => d.DocumentId == documentGuid).FirstOrDefault();
                        if (document != null)
                        {
                            isDocumentColourAnalysed = (document.ColourAnalysed ?? false);
                            ColourAnalysis.Visible = isDocumentColourAnalysed;
                            // When the page counts are null, ToString on them gives an empty
                            // string.
                            UxLabelColourPages.Text = document.ColourPages.ToString();
                            UxLabelMonoPages.Text = document.MonoPages.ToString();
                            
                            // The icon is colour when there is at least one colour page and mono
                            // when there are exactly zero. With a null count or no colour
                            // analysis, the icon keeps its markup image.
                            if (isDocumentColourAnalysed &&  document.ColourPages > 0 && document.ColourPages != null)
                            {
                                lnkInkCoverage.ImageUrl = "~/images/cmyk16.png";
                            }
                            if (isDocumentColourAnalysed && document.ColourPages == 0 && document.ColourPages != null)
                            {
                                lnkInkCoverage.ImageUrl = "~/images/mono16.png";
                            }
                        }
                    }

                    CreateAdditionalFields(orderDetailId);
                }
            }

        }
    }

    private void AddDatePicker(HtmlGenericControl newDiv, AdditionalFields field)
    {
        // Each row is a div holding the label, the disabled date picker and a hidden required
        // marker.
        HtmlGenericControl spanControl = new HtmlGenericControl("DIV");
        spanControl.Attributes.Add("class", "additional-field-row");

        RadLabel labelControl = new RadLabel();
        labelControl.Text = field.Label;
        labelControl.ID = "AdditionalLabel" + field.ControlId;
        // CssClass is appended to, and the trailing space keeps the required class added below a
        // separate class name.
        labelControl.CssClass += "title additional-field-label ";
        labelControl.Width = 165;

        if (field.Required ?? false)
        {
            labelControl.CssClass += "additional-field-required";
        }


        RadDatePicker datePickerControl = new RadDatePicker();
        datePickerControl.ID = "AdditionalField" + field.ControlId;
        datePickerControl.AutoPostBack = false;
        datePickerControl.CssClass += "additional-field-checkbox";
        // The typed input is read-only and the whole picker is disabled after it is added, so the
        // row shows the stored date only.
        datePickerControl.DateInput.ReadOnly = true;

        string selectedDateValue = field.Value;
        if (!string.IsNullOrEmpty(selectedDateValue))
        {
            // The stored string is parsed under the thread culture that SetCulture set, so a date
            // saved in another culture's order may be read differently, and text that is not a
            // date throws a FormatException.
            DateTime selectedDate = DateTime.Parse(selectedDateValue);
            datePickerControl.SelectedDate = selectedDate;
        }

        RadLabel requiredLabel = new RadLabel();
        requiredLabel.Text = "*";
        requiredLabel.ID = "RequiredLabel" + field.ControlId;
        requiredLabel.CssClass += "additional-fields-validator";
        // Hidden by default; nothing in this method makes it visible.
        requiredLabel.Visible = false;

        newDiv.Controls.Add(spanControl);
        spanControl.Controls.Add(labelControl);
        spanControl.Controls.Add(datePickerControl);
        spanControl.Controls.Add(requiredLabel);
        datePickerControl.Enabled = false;
    }
    
    /// <summary>
    /// Matches the text exactly and case-sensitively. Null, "currency" in lower case, and any other
    /// text fall through to Number.
    /// </summary>
    public Telerik.Web.UI.NumericType GetNumbericType(string numericType)
    {
        switch (numericType)
        {
            case "Currency": return Telerik.Web.UI.NumericType.Currency;
            case "Percent": return Telerik.Web.UI.NumericType.Percent;
            default: return Telerik.Web.UI.NumericType.Number;
        }
    }

    private void AddTextBox(HtmlGenericControl newDiv, AdditionalFields field)
    {
        HtmlGenericControl spanControl = new HtmlGenericControl("DIV");
        spanControl.Attributes.Add("class", "additional-field-row");

        RadLabel labelControl = new RadLabel();
        labelControl.Text = field.Label;
        labelControl.ID = "AdditionalLabel" + field.ControlId;
        labelControl.CssClass += "title additional-field-label ";
        labelControl.Width = 165;

        if (field.Required ?? false)
        {
            labelControl.CssClass += "additional-field-required";
        }

        RadTextBox textbox = new RadTextBox();
        textbox.ID = "AdditionalField" + field.ControlId;
        textbox.CssClass += "additional-field-textbox";
        textbox.Width = 192;
        textbox.EmptyMessage = field.EmptyMessage;
        // DefaultText is used only when Value is null; an empty stored Value is shown as empty.
        textbox.Text = field.Value ?? field.DefaultText;

        newDiv.Controls.Add(spanControl);
        spanControl.Controls.Add(labelControl);
        spanControl.Controls.Add(textbox);
        
        // Set read-only after the control is added to the row, so the value is shown but cannot be
        // edited.
        textbox.ReadOnly = true;
    }

    private void AddNumericTextBox(HtmlGenericControl newDiv, AdditionalFields field)
    {
        HtmlGenericControl spanControl = new HtmlGenericControl("DIV");
        spanControl.Attributes.Add("class", "additional-field-row");

        RadLabel labelControl = new RadLabel();
        labelControl.Text = field.Label;
        // Unlike the other rows, this label gets no explicit ID, so ASP.NET generates one.
        labelControl.CssClass += "title additional-field-label ";
   
        if (field.Required ?? false)
        {
            labelControl.CssClass += "additional-field-required";
        }

        labelControl.Width = 165;

        // Uses a plain read-only text box, not a numeric input, and shows the stored Value with no
        // DefaultText fallback.
        RadTextBox textbox = new RadTextBox();
        textbox.ID = "AdditionalField" + field.ControlId;
        textbox.RenderMode = RenderMode.Lightweight;
        textbox.Text = field.Value;
        textbox.EmptyMessage = field.EmptyMessage;
        textbox.CssClass += "additional-field-numeric-textbox";
        textbox.Width = 100;

        newDiv.Controls.Add(spanControl);
        spanControl.Controls.Add(labelControl);
        spanControl.Controls.Add(textbox);

        textbox.ReadOnly = true;
    }

    private void AddMaskedTextBox(HtmlGenericControl newDiv, AdditionalFields field)
    {
    }

    private void AddCheckBox(HtmlGenericControl newDiv, AdditionalFields field)
    {
        HtmlGenericControl spanControl = new HtmlGenericControl("DIV");
        spanControl.Attributes.Add("class", "additional-field-row");

        RadLabel labelControl = new RadLabel();
        labelControl.Text = field.Label;
        labelControl.ID = "AdditionalLabel" + field.ControlId;
        labelControl.CssClass += "title additional-field-label ";
        labelControl.Width = 165;

        if (field.Required ?? false)
        {
            labelControl.CssClass += "additional-field-required";
        }

        CheckBox checkboxControl = new CheckBox();
        checkboxControl.ID = "AdditionalField" + field.ControlId;
        checkboxControl.AutoPostBack = false;
        checkboxControl.CssClass += "additional-field-checkbox";

        string initialValue = field.Value;
        if (string.IsNullOrEmpty(initialValue))
        {
            // An empty stored value falls back to the field's default Checked flag, and a null
            // flag means unchecked.
            checkboxControl.Checked = field.Checked ?? false;
        }
        else
        {
            // Any non-empty value other than "true" in any letter case, such as "yes" or "1",
            // leaves the box unchecked.
            checkboxControl.Checked = (initialValue.ToLower() == "true");
        }

        RadLabel requiredLabel = new RadLabel();
        requiredLabel.Text = "*";
        requiredLabel.ID = "RequiredLabel" + field.ControlId;
        requiredLabel.CssClass += "additional-fields-validator";
        requiredLabel.Visible = false;

        newDiv.Controls.Add(spanControl);
        spanControl.Controls.Add(labelControl);
        spanControl.Controls.Add(checkboxControl);
        spanControl.Controls.Add(requiredLabel);
        checkboxControl.Enabled = false;
    }

    private void AddDropDown(HtmlGenericControl newDiv, AdditionalFields field)
    {
        HtmlGenericControl spanControl = new HtmlGenericControl("DIV");
        spanControl.Attributes.Add("class", "additional-field-row");

        RadLabel labelControl = new RadLabel();
        labelControl.Text = field.Label;
        labelControl.ID = "AdditionalLabel" + field.ControlId;
        labelControl.CssClass += "title additional-field-label ";
        labelControl.Width = 165;

        if (field.Required ?? false)
        {
            labelControl.CssClass += "additional-field-required";
        }

        // The stored choice is shown as text in a read-only box, so no list of options is loaded.
        RadTextBox dropDown = new RadTextBox();
        dropDown.ID = "AdditionalField" + field.ControlId;
        dropDown.CssClass += "additional-field-dropdown";
        dropDown.Width = 200;
        dropDown.Text = field.Value;

        newDiv.Controls.Add(spanControl);
        spanControl.Controls.Add(labelControl);
        spanControl.Controls.Add(dropDown);
        dropDown.ReadOnly = true;
    }
    
    private void AddMultilineTextBox(HtmlGenericControl newDiv, AdditionalFields field)
    {
        HtmlGenericControl spanControl = new HtmlGenericControl("DIV");
        spanControl.Attributes.Add("class", "additional-field-row");

        RadLabel labelControl = new RadLabel();
        labelControl.Text = field.Label;
        labelControl.ID = "AdditionalLabel" + field.ControlId;
        labelControl.CssClass += "title additional-field-label ";
        labelControl.Width = 165;

        if (field.Required ?? false)
        {
            labelControl.CssClass += "additional-field-required";
        }

        RadTextBox textboxMultiline = new RadTextBox();
        textboxMultiline.ID = "AdditionalField" + field.ControlId;
        textboxMultiline.TextMode = Telerik.Web.UI.InputMode.MultiLine;
        textboxMultiline.CssClass += "additional-field-multiline-textbox";
        // A null height falls back to 100.
        textboxMultiline.Height = field.Height ?? 100;
        textboxMultiline.Width = 192;
        textboxMultiline.EmptyMessage = field.EmptyMessage;
        // As with the single-line box, DefaultText applies only when Value is null.
        textboxMultiline.Text = field.Value ?? field.DefaultText;

        newDiv.Controls.Add(spanControl);
        spanControl.Controls.Add(labelControl);
        spanControl.Controls.Add(textboxMultiline);
        
        textboxMultiline.ReadOnly = true;
    }
    
    #endregion

    #region Events

    public string CheckDate(string dateValue)
    {
        // An exact text match on this value returns an empty string, the same as an empty input.
        if (dateValue == "01/01/0001 00:00:00")
        {
            return string.Empty;
        }
        else if (!string.IsNullOrEmpty(dateValue))
        {
            // The text is parsed under the current culture and reformatted with that culture's
            // short date pattern, which drops the time part.
            return DateTime.Parse(dateValue.ToString(), CultureInfo.CurrentCulture).ToShortDateString();
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Page Init.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    protected void Page_Init(object sender, EventArgs e)
    {
        // Page_Init runs on every request, including postbacks, so the parts control below is
        // rebuilt each time before view state is used.
        string orderDetailIdString = Request.QueryString["orderDetailId"];

        if (string.IsNullOrEmpty(orderDetailIdString))
        {
            Logging.ErrorLog("PrintStation_Jobticket", "Page_Init", "Request.QueryString[\"orderDetailId\"] is NULL");
            Response.Redirect("~/Error/Error.aspx");
            return;
        }
        else
        {
            Guid orderDetailId = Guid.Empty;
            Guid.TryParse(orderDetailIdString, out orderDetailId);

            if (orderDetailId == Guid.Empty)
            {
                Logging.ErrorLog("PrintStation_Jobticket", "Page_Init", "Unable to convert '" + orderDetailIdString + "' to a Guid");
                Response.Redirect("~/Error/Error.aspx");
                return;
            }
            else
            {
                // Stored in normalised Guid form so that Page_Load can read it back on the first
                // request.
                hidOrderDetailId.Value = orderDetailId.ToString();

                // Page_Init runs before Page_Load, so the culture is set here for the parts
                // control and set again in Page_Load.
                CultureInfo culture = SetCulture();

                XmlDocument productXmlDoc = new XmlDocument();
                // With no resolver, the document's external references such as DTDs are not
                // fetched during LoadXml.
                productXmlDoc.XmlResolver = null;
                try
                {
                    OrderDetailEntity entity = OrderManager.GetOrderDetail(orderDetailId);
                    string docXML = entity.ProductXml;

                    // A missing or empty product XML shows the archived message and hides the
                    // whole ticket panel, and it returns before anything is loaded into the parts
                    // control.
                    if (string.IsNullOrEmpty(docXML))
                    {
                        UxLabelDocumentDeleted.Visible = true;
                        UxJobTicket.Visible = false;
                        return;
                    }

                    // This marker shows the archived message but leaves the ticket visible, and
                    // the empty element is still loaded below.
                    if (docXML == "<empty />")
                    {
                        UxLabelDocumentDeleted.Visible = true;
                    }

                    productXmlDoc.LoadXml(docXML);
                    // Culture, read-only mode and full visibility are set before LoadXML is
                    // called.
                    productParts.Culture = culture.ToString();
                    productParts.ReadOnly = true;
                    productParts.AllControlsVisible = true;
                    productParts.LoadXML(productXmlDoc);
                }
                catch (Exception)
                {
                    // Any failure, such as a missing order detail, malformed XML or a load error
                    // in the parts control, is handled like a missing document: the message is
                    // shown, the ticket is hidden and the error is not logged.
                    UxLabelDocumentDeleted.Visible = true;
                    UxJobTicket.Visible = false;
                }
            }
        }

    }

    /// <summary>
    /// Set Culture.
    /// </summary>
    private CultureInfo SetCulture()
    {
        // The user's language string must be a culture name known to .NET, or the constructor
        // throws.
        CultureInfo ci = new CultureInfo(PreferenceHelper.GetUserLanguage());
        Thread.CurrentThread.CurrentCulture = new CultureInfo(ci.ToString());
        // Number and date formatting and resource lookup both follow the same culture.
        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

        return ci;
    }

    #endregion
}
