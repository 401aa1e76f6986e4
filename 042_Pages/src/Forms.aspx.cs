/*
 * Renders a user-defined form from database rows and turns a submission into an XML file. On every
 * request Page_Init reads the formid query value, loads the form settings and field rows, and has
 * one builder per field type add a control named FormField<n> with a label FormLabel<n>, where n
 * is the field's DisplayOrder. The rows stay in _userFormFields, so on submit
 * CheckAllRequiredFields and the value readers can find each control again by those IDs. The
 * submit handler writes the values as XML sections, moves uploaded files into Automate/Uploads,
 * saves the XML under Automate and can email it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Enums;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Objects;
using Telerik.Web.UI;
using eWorld.UI;
using System.Data.Entity.Core.Metadata.Edm;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using System.IO;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using System.Text.RegularExpressions;
using Zalrivex.Skyline.Web.Pages;
using Email = Zalrivex.Skyline.BusinessLayer.Email;

public partial class Forms : Zalrivex.Skyline.Web.Pages.BasePage
{
    /// <summary>
    /// Carries one field's result out of a value reader: ControlName becomes the XML section's name
    /// attribute, ControlValue its value and Caption its caption. The submit loop writes a section
    /// only when both name and value are non-empty.
    /// </summary>
    private class ControlValues
    {
        public string ControlName { get; set; }

        /// <summary>
        /// Holds the text read from the control, or a marker: "*error*" from the search-box reader
        /// stops the submit, and "Partial entry not allowed" comes from the masked-box reader. It
        /// stays null when the reader cannot find the control.
        /// </summary>
        public string ControlValue { get; set; }

        public string Caption { get; set; }
    }

    /// <summary>
    /// Field rows loaded by CreateFormFields during Page_Init, ordered by DisplayOrder. A new page
    /// instance serves each request, so the list is refilled on every postback before the submit
    /// handler and CheckAllRequiredFields iterate it. It stays empty when formid is missing, is not
    /// a Guid or has no field rows.
    /// </summary>
    private List<UserFormsField> _userFormFields = new List<UserFormsField>();

    #region Properties

    /// <summary>
    /// Hides the base Profile and casts the context profile to the typed profile class; the cast
    /// throws if the profile is of another type.
    /// </summary>
    protected new ProfileCommon Profile
    {
        get
        {
            return (ProfileCommon)Context.Profile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// The typed Master is needed so Page_Load can subscribe to the master page's
    /// LanguageHasChanged event.
    /// </summary>
    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get
        {
            return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;
        }
    }

    #endregion
    #region Page Events

    /// <summary>
    /// Runs after Page_Init, so the dynamic field controls already exist when this executes. The
    /// language-change handler is attached on every request, postbacks included, because event
    /// subscriptions on the master do not carry over between requests; the UI setup and translation
    /// run only on the first load.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        Master.LanguageHasChanged += MasterPage_LanguageChanged;

        if (!Page.IsPostBack)
        {
            //Create the Ui
            CreateUi();

            Translate();
        }
    }

    #endregion

    #region Functions

    private void CreateUi()
    {
    }

    private void Translate()
    {
    }

    #endregion

    /// <summary>
    /// The field controls are built here on every request, first load and postbacks alike, so they
    /// exist with the same IDs before view state and posted values are applied. Built any later in
    /// the life cycle, they would not receive what the user typed, and the submit readers would
    /// find empty controls.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        #region Get formid and generate form from database

        // Without a formid nothing is built: the placeholder stays empty and _userFormFields stays
        // an empty list.
        string formId = Request.QueryString["formid"];
        if (!string.IsNullOrEmpty(formId))
        {
            // Check for preview request
            var preview = Request.QueryString["preview"];
            // Any non-blank preview value shows the panel. The submit handler later checks
            // PreviewPanel.Visible to decide whether to show the saved XML.
            if (!string.IsNullOrWhiteSpace(preview))
            {
                // Display the preview
                PreviewPanel.Visible = true;
            }

            // There is a FormId, so we need to query the data to see what to create
            hidFormId.Value = formId;

            // Convert the FormId to a Guid
            Guid checkedFormGuid = Guid.Empty;
            // The raw string is stored in hidFormId before parsing, even when it is not a Guid;
            // only a parsable id builds fields. For example formid=abc gives an empty form, and a
            // submit then saves under a folder derived from "abc", because the form name falls
            // back to the raw id.
            if (Guid.TryParse(formId, out checkedFormGuid))
            {
                CreateFormFields(checkedFormGuid);
            }
        }
        #endregion
    }

    /// <summary>
    /// Adds one wrapper div with class form-body to the placeholder, then uses a single
    /// SkylineEntities context to read the form row and its field rows. Each field is handed to the
    /// builder for its FieldType, which appends a form-section block to the wrapper, so fields
    /// appear in DisplayOrder order.
    /// </summary>
    private void CreateFormFields(Guid formId)
    {
        #region Set up variable
        HtmlGenericControl newDiv;
        newDiv = new HtmlGenericControl("DIV");
        newDiv.Attributes.Add("class", "form-body");
        // The wrapper is attached before any database lookup, so it is present even when the form
        // row or its fields are missing.
        PlaceholderFormFields.Controls.Add(newDiv);
        #endregion

        using (var context = new SkylineEntities())
        {
            #region Retrieve UserForm data and apply form settings

            // A missing form row leaves the submit button and confirmation texts as set in markup
            // and leaves hidEmailAddress empty; the field rows are still queried by the same
            // FormId.
            var userForm = context.UserForms.FirstOrDefault(uf => uf.FormId == formId);
            if (userForm is not null)
            {
                // Null database values fall back to fixed English texts.
                uxButtonSubmit.Text = userForm.SubmitButtonText ?? "Submit";
                UxLabelConfirmation.Text = userForm.ConfirmationMessage ?? "Thank you for submitting the form";
                string email = userForm.EmailAddress;
                if (!string.IsNullOrEmpty(email))
                {
                    hidEmailAddress.Value = email;
                }
            }

            #endregion
            #region Retrieve UserFormsFields data
            // Ordering by DisplayOrder sets both the on-page order and the control ID suffixes.
            // The readers rely on one number per field, so DisplayOrder values are expected to be
            // distinct within a form; nulls all become 0.
            _userFormFields = context.UserFormsFields.Where(uff => uff.FormId == formId).OrderBy(uff=>uff.DisplayOrder).ToList();
            if (!_userFormFields.Any())
            {
                // Returning here leaves only the empty form-body div. A later submit loops over no
                // fields and saves an XML that holds just the user header.
                return;
            }

            #endregion
            #region Loop round UserFormsFields to create controls depending on field type

            foreach (var userFormField in _userFormFields)
            {
                // FieldType must match these case labels exactly. A type with no case, such as
                // SubHeading, creates nothing here.
                switch (userFormField.FieldType)
                {
                    // A Heading takes its size from the field's Height column and its text from
                    // the first option row of that field. The sub-heading is the first SubHeading
                    // field found anywhere in the form, not necessarily the one next to this
                    // heading.
                    case "Heading":
                        // This queries the same row again by FieldId, so headingSize equals
                        // userFormField.Height.
                        var headingSize = context.UserFormsFields.Where(uff => uff.FieldId == userFormField.FieldId)
                            .Select(uff => uff.Height).FirstOrDefault();
                        var headingText = context.UserFormsOptions.Where(ufo => ufo.FieldId == userFormField.FieldId).Select(ufo => ufo.OptionText).FirstOrDefault();
                        // FirstOrDefault without an ordering takes whichever SubHeading row the
                        // database returns first. AddFormTitle adds the sub-heading only when the
                        // text found is non-empty.
                        var subHeadingFieldId = context.UserFormsFields
                            .Where(uff => uff.FormId == formId && uff.FieldType == "SubHeading")
                            .Select(uff => uff.FieldId).FirstOrDefault();

                        var actualSubHeadingText = context.UserFormsOptions
                            .Where(ufo => ufo.FieldId == subHeadingFieldId)
                            .Select(ufo => ufo.OptionText).FirstOrDefault();


                        AddFormTitle(newDiv, headingText, headingSize, actualSubHeadingText);
                        break;

                    case "TextBox":
                        AddTextBox(newDiv, userFormField);
                        break;
                    case "MultiLine":
                        AddMultilineTextBox(newDiv, userFormField);
                        break;
                    case "FormattedTextBox":
                        AddMaskedTextBox(newDiv, userFormField);
                        break;
                    case "CheckBox":
                        AddCheckBox(newDiv, userFormField);
                        break;
                    case "DropDownList":
                        // The list-type builders get the open context so they can load the field's
                        // option rows within the same using block.
                        AddDropDownList(newDiv, userFormField, context);
                        break;
                    // MultiLineTextBox builds no control here. Multi-line inputs are built under
                    // the MultiLine type.
                    case "MultiLineTextBox":
                        break;
                    case "OptionList":
                        AddOptionsList(newDiv, userFormField, context);
                        break;
                    case "CheckBoxList":
                        AddCheckBoxList(newDiv, userFormField, context);
                        break;
                    case "Upload":
                        AddUpload(newDiv, userFormField, context);
                        break;
                    case "HtmlEditor":
                        AddHtml(newDiv, userFormField, context);
                        break;
                    case "DatePicker":
                        AddDatePicker(newDiv, userFormField);
                        break;
                    case "SearchBox":
                        AddSearchBox(newDiv, userFormField);
                        break;
                    case "NumericTextBox":
                        AddNumericTextBox(newDiv, userFormField);
                        break;
                }
            }
            #endregion
        }
    }

    /// <summary>
    /// Builds a labelled RadNumericTextBox. Its number type comes from DataFieldType, its decimal
    /// count from DecimalDigits and its separators from the user's language. It gets an optional
    /// regular-expression validator and help label, and is read back by getNumericTextBoxValues
    /// through the FormField&lt;n&gt; ID.
    /// </summary>
    private void AddNumericTextBox(HtmlGenericControl newDiv, UserFormsField field)
    {
        // New Form group
        HtmlGenericControl formGroup = new HtmlGenericControl("DIV");

        // Decide which width to use
        if (field.Width != null && field.Width > 400 && field.Width is not null)
        {
            // Widths above 400 make the section full width. For example Width 500 gives
            // "form-section full-width", while 400 or null gives plain "form-section".
            formGroup.Attributes.Add("class", "form-section full-width");
        }
        else
        {
            formGroup.Attributes.Add("class", "form-section");
        }

        // Null DisplayOrder becomes 0. This number is the suffix the submit readers use to find
        // the label and input again; for example DisplayOrder 3 gives FormLabel3 and FormField3.
        int displayOrder = field.DisplayOrder ?? 0;

        // The Control Title
        RadLabel labelFormHeading = new RadLabel();
        labelFormHeading.Text = field.FieldCaption;
        labelFormHeading.ID = "FormLabel" + displayOrder;
        labelFormHeading.CssClass += "form-section-heading ";
        labelFormHeading.RenderMode = RenderMode.Lightweight;

        // Mandatory only adds a style to the label here; the actual presence check happens in
        // CheckAllRequiredFields on submit.
        if (field.Mandatory == true)
        {
            labelFormHeading.CssClass += " form-fields-required";
        }


        // The numeric TextBox
        var numericTextBox = new RadNumericTextBox();
        numericTextBox.ID = "FormField" + displayOrder;
        // Width and Height are taken as pixel counts from the database and default to 400 by 30.
        numericTextBox.Width = field.Width ?? new Unit(400);
        numericTextBox.Height = field.Height ?? new Unit(30);
        numericTextBox.CssClass += "form-field-textbox ";
        numericTextBox.EmptyMessage = field.EmptyText;
        numericTextBox.Text = field.DefaultText;

        // Set the numeric type based on the specified value
        switch (field.DataFieldType)
        {
            // Any DataFieldType other than Percent or Currency, null included, falls to the
            // default case and gives a plain number.
            case "Percent":
                numericTextBox.Type = NumericType.Percent;
                break;

            case "Currency":
                numericTextBox.Type = NumericType.Currency;
                break;

            default:
                numericTextBox.Type = NumericType.Number;
                break;
        }

        // With both off, neither arrow keys nor mouse-wheel scrolling over the box change its
        // value.
        numericTextBox.IncrementSettings.InterceptArrowKeys = false;
        numericTextBox.IncrementSettings.InterceptMouseWheel = false;
        numericTextBox.ShowSpinButtons = field.ShowSpinButtons ?? false;
        // Uses two decimal places when DecimalDigits is null.
        numericTextBox.NumberFormat.DecimalDigits = field.DecimalDigits ?? 2;
        // The user's language preference decides the decimal and group separators and the currency
        // symbol. new CultureInfo throws CultureNotFoundException for a culture name the runtime
        // does not recognise.
        CultureInfo culture = new CultureInfo(App_Code.PreferenceHelper.GetUserLanguage());
        numericTextBox.Culture = culture;
        numericTextBox.RenderMode = RenderMode.Lightweight;

        // The Destination Control Help label
        var helpLabel = new RadLabel();
        helpLabel.Text = field.HelpMessage;
        helpLabel.RenderMode = RenderMode.Lightweight;
        helpLabel.ID = "HelpLabel" + displayOrder;
        helpLabel.CssClass = "form-section-helpmessage";
        // The validator finds its target by ID, so ControlToValidate must match the FormField<n>
        // ID given to the box above. A RegularExpressionValidator passes empty input, so only
        // CheckAllRequiredFields reports a missing value; this one reports MandatoryMessage when
        // text is present but does not match the pattern.
        var validator = new RegularExpressionValidator();
        validator.Display = ValidatorDisplay.Dynamic;
        validator.ErrorMessage = field.MandatoryMessage;
        validator.ControlToValidate = "FormField" + displayOrder;
        if (!string.IsNullOrEmpty(field.ValidationExpression))
        {
            validator.ValidationExpression = field.ValidationExpression;
        }

        validator.CssClass += "form-fields-validator";
        validator.EnableClientScript = true;


        // The group joins the page tree first and its children follow. The validator is added only
        // when a pattern exists, and the help label only when there is help text.
        newDiv.Controls.Add(formGroup);
        formGroup.Controls.Add(labelFormHeading);
        formGroup.Controls.Add(numericTextBox);

        if (!string.IsNullOrEmpty(field.ValidationExpression))
        {
            formGroup.Controls.Add(validator);
        }

        if (!string.IsNullOrEmpty(field.HelpMessage))
        {
            formGroup.Controls.Add(helpLabel);
        }

        // visibility:hidden keeps the section's space in the layout and the control still posts
        // its value; CheckAllRequiredFields skips hidden fields.
        if (field.Hidden == true && field.Hidden is not null)
        {
            formGroup.Attributes.Add("style", "visibility: hidden");
        }
    }

    /// <summary>
    /// Builds a quarter-width RadSearchBox whose suggestion list is one column of an xlsx workbook
    /// stored at App_Data/SearchBoxFiles/&lt;PortalId&gt;/&lt;DataSource&gt;. When the file is
    /// missing, or reading it throws, the box is left without data; a missing file also disables
    /// the box and changes the help text.
    /// </summary>
    private void AddSearchBox(HtmlGenericControl newDiv, UserFormsField field)
    {
        HtmlGenericControl formGroup;
        formGroup = new HtmlGenericControl("DIV");
        formGroup.Attributes.Add("class", "form-section quarter-width");

        // Add the label
        int displayOrder = field.DisplayOrder ?? 0;
        var labelFormHeading = new RadLabel();
        labelFormHeading.Text = field.FieldCaption;
        labelFormHeading.ID = "FormLabel" + displayOrder;
        labelFormHeading.CssClass += "form-section-heading ";
        labelFormHeading.RenderMode = RenderMode.Lightweight;

        if (field.Mandatory == true)
        {
            labelFormHeading.CssClass += " form-fields-required";
        }


        // Create the radsearch box

        var searchBox = new RadSearchBox();
        searchBox.ID = "FormField" + displayOrder;
        searchBox.Width = field.Width ?? new Unit(200);
        searchBox.Height = field.Height ?? new Unit(30);
        searchBox.CssClass += "form-field-datepicker ";
        searchBox.RenderMode = RenderMode.Lightweight;
        searchBox.Skin = "Silk";

        bool containsText = field.ContainsText ?? false;
        // ContainsText picks substring matching; when it is null or false, entries must start with
        // the typed text.
        searchBox.Filter = containsText ? SearchBoxFilter.Contains : SearchBoxFilter.StartsWith;


        // At most 20 suggestions are shown, filtering starts from the first typed character, and
        // there is no search button.
        searchBox.MaxResultCount = 20;
        searchBox.ShowSearchButton = false;
        searchBox.MinFilterLength = 1;
        // Names a client-side function that the box calls when it loads.
        searchBox.OnClientLoad = "setDelay";

        // Get the dataSourceName
        var dataSource = field.DataSource;          // The filename of the datasource


        // Create the base path
        string path = Server.MapPath("~/App_Data");
        string searchBoxDirectory = Path.Combine(path, "SearchBoxFiles");

        // Add the skyline portal id to the path
        string portalId = PortalId.ToString();
        // Workbooks are kept per portal: the folder is the PortalId text. Despite the csv wording
        // in the variable names, the file is opened with the xlsx reader below.
        string csvPortalDirectory = Path.Combine(searchBoxDirectory, portalId);

        // Add the dataSourceName to the path
        string csvFullPath = Path.Combine(csvPortalDirectory, dataSource);

        // Stays false when the file is missing or File.Exists throws. In both cases the
        // missing-file help text is used.
        bool IsExistingFile = false;

        try
        {
            IsExistingFile = File.Exists(csvFullPath);
            if (IsExistingFile)
            {
                // The worksheet and column numbers stored in the database are 1-based and default
                // to 1, and are turned into 0-based indexes below. For example WorksheatNumber 2
                // with column 3 reads Worksheets[1] and column index 2.
                int worksheetIndex = field.WorksheatNumber ?? 1;
                // With a header row, reading starts at row index 1 so the header is not offered as
                // a suggestion.
                bool firstRowHeader = field.WorkseatRowHearer ?? false;
                int worksheetColumn = field.WorksheatColumnNumber ?? 1;

                // Create a new instance of the XlsxFormatProvider class.
                XlsxFormatProvider provider = new XlsxFormatProvider();

                // Open the XLS file.
                using (FileStream fileStream = new FileStream(csvFullPath, FileMode.Open))
                {
                    // Import the file into a Workbook instance.
                    var workbook = provider.Import(fileStream);
                    var workSheet = workbook.Worksheets[worksheetIndex - 1];

                    var data = GetListFromWorksheet(workSheet, firstRowHeader, worksheetColumn - 1);


                    // The box is rebuilt in Page_Init on every request, so DataSource is filled
                    // again before the submit reader compares the typed text against this list.
                    searchBox.DataSource = data;
                }
            }
            // If the import throws, this line is skipped and Enabled keeps its default.
            searchBox.Enabled = IsExistingFile;



        }
        catch (Exception ex)
        {
            // The error is logged and swallowed so the remaining fields still render.
            Logging.ErrorLog("Forms.aspx", "AddSearchBox", "Unexpected error: " + ex.Message);
        }

        // Add an Help label
        var helpLabel = new RadLabel();

        // The missing-file text replaces HelpMessage. Like the normal help text, it is only added
        // to the page when HelpMessage is non-empty, as checked further down.
        if (IsExistingFile == true)
        {
            helpLabel.Text = field.HelpMessage;
        }
        else
        {
            helpLabel.Text = "Search Box Data Source not found on the server";
        }
        helpLabel.RenderMode = RenderMode.Lightweight;
        helpLabel.ID = "HelpLabel" + displayOrder;
        helpLabel.CssClass = "form-section-helpmessage";



        // Add the controls
        newDiv.Controls.Add(formGroup);
        formGroup.Controls.Add(labelFormHeading);
        formGroup.Controls.Add(searchBox);

        if (!string.IsNullOrEmpty(field.HelpMessage))
        {
            formGroup.Controls.Add(helpLabel);
        }
    }



    /// <summary>
    /// Filters the box's DataSource list by the trimmed text, keeping entries that start with it
    /// without regard to case, and passes the matches to PopulateRadSearchBox.
    /// </summary>
    private void SearchBoxOnSearch(object sender, SearchBoxEventArgs e)
    {
        #region Filtering items by user input
        // Empty text leaves the box unchanged.
        if (!string.IsNullOrEmpty(e.Text))
        {
            string searchText = e.Text.Trim();

            // Get the RadSearchBox that triggered the event
            RadSearchBox searchBox = (RadSearchBox)sender;

            // Access the dataSource using the RadSearchBox instance
            var dataSource = (List<string>)searchBox.DataSource;

            // Filter the items based on user input
            var filteredItems = dataSource
                .Where(item => item.StartsWith(searchText, StringComparison.OrdinalIgnoreCase))
                .ToList();

            // Populate the RadSearchBox with the filtered items
            PopulateRadSearchBox(searchBox, filteredItems);
        }
        #endregion
    }

    private void PopulateRadSearchBox(RadSearchBox searchBox, List<string> filteredItems)
    {
        // Clear the existing items in the RadSearchBox
        searchBox.Text = "";

        foreach (var item in filteredItems)
        {
        }
    }

    /// <summary>
    /// Reads one column of the worksheet into a list of strings, one entry per row from the start
    /// row up to UsedCellRange.RowCount. A cell with no value becomes an empty string, so blank
    /// rows add empty entries rather than being skipped.
    /// </summary>
    private List<string> GetListFromWorksheet(Telerik.Windows.Documents.Spreadsheet.Model.Worksheet worksheet, bool firstRowHeader, int columnNumber)
    {
        List<string> result = new List<string>();
        int rowCount = worksheet.UsedCellRange.RowCount;
        // For example, a used range of 5 rows with a header row reads row indexes 1 to 4, giving
        // four entries.
        int startingRow = firstRowHeader ? 1 : 0;

        for (int rowIndex = startingRow; rowIndex < rowCount; rowIndex++)
        {
            // Get the value of the cell in the desired column
            var cellValue = worksheet.Cells[rowIndex, columnNumber].GetValue().Value;

            // Convert the cell value to a string and add it to the list
            string cellStringValue = cellValue != null ? cellValue.RawValue : string.Empty;

            // Entries keep the row order of the sheet; duplicates are kept as they are.
            result.Add(cellStringValue);

        }


        return result;
    }

    /// <summary>
    /// Builds a labelled RadDatePicker at quarter width. Typing is switched off, so a date can only
    /// be chosen through the picker. getDatePickerValues later reads it as yyyy-MM-dd HH:mm:ss, and
    /// leaves the value null when nothing is chosen.
    /// </summary>
    private void AddDatePicker(HtmlGenericControl newDiv, UserFormsField field)
    {
        #region Loop around depending on type of DataType creating Webcontrols
        HtmlGenericControl formGroup;
        formGroup = new HtmlGenericControl("DIV");
        formGroup.Attributes.Add("class", "form-section quarter-width");

        // Add the label
        int displayOrder = field.DisplayOrder ?? 0;
        var labelFormHeading = new RadLabel();
        labelFormHeading.Text = field.FieldCaption;
        labelFormHeading.ID = "FormLabel" + displayOrder;
        labelFormHeading.CssClass += "form-section-heading ";
        labelFormHeading.RenderMode = RenderMode.Lightweight;

        if (field.Mandatory == true)
        {
            labelFormHeading.CssClass += " form-fields-required";
        }


        // Create the Data

        var datepicker = new RadDatePicker();
        datepicker.ID = "FormField" + displayOrder;
        // Defaults to 200 by 30 pixels when the database gives no size.
        datepicker.Width = field.Width ?? new Unit(200);
        datepicker.Height = field.Height ?? new Unit(30);
        datepicker.CssClass += "form-field-datepicker ";
        datepicker.RenderMode = RenderMode.Lightweight;
        datepicker.EnableTyping = false;
        datepicker.Skin = "Silk";

        // Add an Help label
        var helpLabel = new RadLabel();
        helpLabel.Text = field.HelpMessage;
        helpLabel.RenderMode = RenderMode.Lightweight;
        helpLabel.ID = "HelpLabel" + displayOrder;
        helpLabel.CssClass = "form-section-helpmessage";



        // Add the controls
        newDiv.Controls.Add(formGroup);
        formGroup.Controls.Add(labelFormHeading);
        formGroup.Controls.Add(datepicker);

        if (!string.IsNullOrEmpty(field.HelpMessage))
        {
            formGroup.Controls.Add(helpLabel);
        }

        #endregion
    }




    /// <summary>
    /// Inserts stored HTML into the form. The first option row of the field, by option
    /// DisplayOrder, holds entity-encoded markup, which is decoded and written through a Literal,
    /// so its tags render as markup. The section gets full width above 400 like the text fields.
    /// </summary>
    private void AddHtml(HtmlGenericControl newDiv, UserFormsField field, SkylineEntities context)
    {
        #region Loop around depending on type of DataType creating Webcontrols

        // New Form goup
        var formGroup = new HtmlGenericControl("DIV");

        // Decide which width to use
        if (field.Width != null && field.Width > 400 && field.Width is not null)
        {
            formGroup.Attributes.Add("class", "form-section full-width");
        }
        else
        {
            formGroup.Attributes.Add("class", "form-section");
        }

        var displayOrder = field.DisplayOrder ?? 0;

        var literalHtmlCodes = new Literal();

        // The Literal gets a new random ID on each build; the submit handler has no HtmlEditor
        // case, so nothing looks this control up by ID.
        literalHtmlCodes.ID = "Literal" + Guid.NewGuid();

        var entityHtmlCodes = context.UserFormsOptions.Where(ufo => ufo.FieldId == field.FieldId).OrderBy(ufo => ufo.DisplayOrder)
            .Select(ufo => ufo.OptionText)
            .FirstOrDefault();
        // Decode the HTML

        var htmlCodes = HttpUtility.HtmlDecode(entityHtmlCodes);

        // HtmlDecode turns, for example, "&lt;b&gt;Note&lt;/b&gt;" back into "<b>Note</b>", which
        // the Literal writes out as it is.
        literalHtmlCodes.Text = htmlCodes;

        newDiv.Controls.Add(formGroup);


        formGroup.Controls.Add(literalHtmlCodes);

        #endregion
    }



    /// <summary>
    /// Builds the upload section. Mask holds a comma-separated list of allowed extensions, and
    /// without it no upload control is created. Files are saved per user by Upload_FileUploaded as
    /// they arrive, and the submit handler later moves them into Automate/Uploads.
    /// </summary>
    private void AddUpload(HtmlGenericControl newDiv, UserFormsField field, SkylineEntities context)
    {



        // New Form goup
        var formGroup = new HtmlGenericControl("DIV");

        formGroup.Attributes.Add("class", "form-section");

        var displayOrder = field.DisplayOrder ?? 0;

        // Create a div container for the upload button
        HtmlGenericControl uploadContainerDiv;
        uploadContainerDiv = new HtmlGenericControl("DIV");
        uploadContainerDiv.Attributes.Add("class", "form-upload-div");
        // Adding runat and id as attributes only writes them into the HTML; it does not make the
        // div a server control or give it a server-side ID.
        uploadContainerDiv.Attributes.Add("runat", "server");
        uploadContainerDiv.Attributes.Add("id", "UploadDiv");



        // Add an Help label
        var helpLabel = new RadLabel();
        helpLabel.Text = field.HelpMessage;
        helpLabel.RenderMode = RenderMode.Lightweight;
        helpLabel.ID = "HelpLabel" + displayOrder;
        helpLabel.CssClass = "form-section-helpmessage";

        // Create the radUpload
        var maskExtension = field.Mask;
        // An empty Mask returns before the group is attached to the page, so the field leaves
        // nothing on the page.
        if (string.IsNullOrEmpty(maskExtension))
        {
            return;
        }








        // Convert the comma-separated keywords to a string[]
        string[] allowedExtensions = maskExtension.Split(',').ToArray();


        var fileUploader = new RadAsyncUpload();
        // The fixed ID FileUpload is what DisableUploadButton searches for, so a form is expected
        // to hold a single upload field.
        fileUploader.ID = "FileUpload";
        fileUploader.RenderMode = RenderMode.Lightweight;
        // For example, Mask ".pdf,.docx" allows the two entries .pdf and .docx.
        fileUploader.AllowedFileExtensions = allowedExtensions;
        fileUploader.MultipleFileSelection = Telerik.Web.UI.AsyncUpload.MultipleFileSelection.Automatic;

        // Render the uploaded files list, you must be careful if you set it to false
        fileUploader.UploadedFilesRendering = Telerik.Web.UI.AsyncUpload.UploadedFilesRendering.BelowFileInput;

        fileUploader.CssClass = "form-upload";
        fileUploader.HideFileInput = true;
        // InputSize sets the width of the file input. Below it, each chunk is 2 × 1024 × 1024 =
        // 2,097,152 bytes, and temporary files expire after one hour.
        fileUploader.InputSize = 32;


        // To use the chunk upload in modern browsers you need to just set the ChunkSize property.
        // It received as a parameter he size of each file chunk in bytes.
        fileUploader.ChunkSize = (1024 * 1024) * 2;

        // To finish the chunk upload you need to remove the temporary file, because sending chunks each of them is saved in a temp file and then merged by one.
        fileUploader.TemporaryFileExpiration = new TimeSpan(1, 0, 0);


        // The select button's text reuses DefaultText and falls back to Upload.
        string button = field.DefaultText;
        if (string.IsNullOrEmpty(button))
        {
            button = "Upload";
        }
        fileUploader.Localization.Select = button;


        // The handler is attached each time the control is rebuilt in Page_Init, so it is in place
        // when posted files raise FileUploaded later in the same request.
        fileUploader.FileUploaded += Upload_FileUploaded;



        // Label listing the allowed file types
        var labelAllowedExtensions = new RadLabel();
        // For example, Mask ".pdf,.docx" shows "Allowed file types: .pdf .docx".
        labelAllowedExtensions.Text = "Allowed file types: " + maskExtension.Replace(",", " ");
        labelAllowedExtensions.RenderMode = RenderMode.Lightweight;
        labelAllowedExtensions.ID = "AllowedExtenstions" + displayOrder;
        labelAllowedExtensions.CssClass = "form-label-allowed-extensions";








        // Add the controls to the parent container (DIV)
        newDiv.Controls.Add(formGroup);
        uploadContainerDiv.Controls.Add(fileUploader);
        uploadContainerDiv.Controls.Add(labelAllowedExtensions);


        formGroup.Controls.Add(uploadContainerDiv);
        // Unlike the other builders, the help label is added here even when HelpMessage is empty.
        formGroup.Controls.Add(helpLabel);



    }
    /// <summary>
    /// Saves each uploaded file under ~/UploadTemp/&lt;current user Guid&gt;/ with the file's own
    /// name. The submit handler reads that folder afterwards: it moves every file in it to
    /// Automate/Uploads and then deletes the folder.
    /// </summary>
    private void Upload_FileUploaded(object sender, FileUploadedEventArgs e)
    {
        // The path is mapped from the site root, so the folder is shared by all forms and
        // separated only by user Guid.
        string uploadTempDirectory = HttpContext.Current.Server.MapPath("~/UploadTemp");

        // Check if the "UploadTemp" directory exists
        if (!Directory.Exists(uploadTempDirectory))
        {
            Directory.CreateDirectory(uploadTempDirectory);
        }
        // Create a subdirectory within "UploadTemp" with the name of the current user's guid
        string uploadTempGuidDirectory = Path.Combine(uploadTempDirectory, CurrentUserGuid.ToString());

        if (!Directory.Exists(uploadTempGuidDirectory))
        {
            Directory.CreateDirectory(uploadTempGuidDirectory);
        }


        // Save the uploaded file to the subdirectory
        string filePath = Path.Combine(uploadTempGuidDirectory, e.File.GetName());
        // The second argument allows overwriting, so uploading two files with the same name before
        // submitting keeps only the last one.
        e.File.SaveAs(filePath, true);
    }


    /// <summary>
    /// Builds the header block: a heading label inside a form-header div, and a form-subheader div
    /// when sub-heading text exists. Both labels use fixed IDs, uxLabelFormFieldsTitle and
    /// uxLabelFormFieldsSubTitle. The block is appended to the form body at the position of the
    /// Heading field.
    /// </summary>
    private void AddFormTitle(HtmlGenericControl newDiv, string headingText, int? headingSize, string subHeadingText)
    {
        // New Form group
        var formGroup = new HtmlGenericControl("DIV");
        formGroup.Attributes.Add("class", " form-header-group");
        formGroup.Attributes.Add("id", "HeadGroupDiv");
        formGroup.Attributes.Add("runat", "server");



        // Create the heading div
        HtmlGenericControl headerGroup;
        headerGroup = new HtmlGenericControl("DIV");
        headerGroup.Attributes.Add("class", " form-header");
        formGroup.Controls.Add(headerGroup);




        // Add the controls
        var labelFormHeading = new RadLabel();
        labelFormHeading.RenderMode = RenderMode.Lightweight;
        labelFormHeading.ID = "uxLabelFormFieldsTitle";
        labelFormHeading.Text = headingText;
        labelFormHeading.CssClass += "header-text";


        // Set the headingsize
        if (headingSize.HasValue)
        {
            var checkedHeadingSize = headingSize ?? 0;
            // The font size grows by 4 per heading step from a base of 8; for example Height 3
            // gives 8 + 3 × 4 = 20. A null size leaves the size to the CSS class.
            int fontSize = 8 + (checkedHeadingSize * 4);
            labelFormHeading.Font.Size = fontSize;
        }

        headerGroup.Controls.Add(labelFormHeading);


        // Sub Heading


        if (!string.IsNullOrEmpty(subHeadingText))
        {
            // Create the heading div
            HtmlGenericControl subheaderGroup = new HtmlGenericControl("DIV");
            subheaderGroup.Attributes.Add("class", " form-subheader");



            var labelFormSubHeading = new RadLabel();
            labelFormSubHeading.RenderMode = RenderMode.Lightweight;
            labelFormSubHeading.ID = "uxLabelFormFieldsSubTitle";
            labelFormSubHeading.Text = subHeadingText;
            labelFormSubHeading.CssClass += "subheader-text";


            subheaderGroup.Controls.Add(labelFormSubHeading);
            formGroup.Controls.Add(subheaderGroup);

        }

        // Add to the page
        newDiv.Controls.Add(formGroup);


    }


    /// <summary>
    /// Appends a standalone sub-heading div straight to the given container, with the same class
    /// and label ID that AddFormTitle uses for its sub-heading.
    /// </summary>
    private void AddFromSubTitle(HtmlGenericControl newDiv, string subHeadingText)
    {

        // Create the heading div
        HtmlGenericControl subheaderGroup = new HtmlGenericControl("DIV");
        subheaderGroup.Attributes.Add("class", " form-subheader");

        var labelFormSubHeading = new RadLabel();
        labelFormSubHeading.RenderMode = RenderMode.Lightweight;
        labelFormSubHeading.ID = "uxLabelFormFieldsSubTitle";
        labelFormSubHeading.Text = subHeadingText;
        labelFormSubHeading.CssClass += "subheader-text";


        subheaderGroup.Controls.Add(labelFormSubHeading);
        newDiv.Controls.Add(subheaderGroup);
    }

    /// <summary>
    /// Builds a single RadCheckBox whose own text is the caption, so no FormLabel&lt;n&gt; exists
    /// for it. getCheckBoxValues therefore takes the XML name from FieldName only.
    /// </summary>
    private void AddCheckBox(HtmlGenericControl newDiv, UserFormsField field)
    {
        #region Loop around depending on type of DataType creating Webcontrols
        // New Form group
        var formGroup = new HtmlGenericControl("DIV");
        formGroup.Attributes.Add("class", "form-section");

        // The Control Title
        var displayOrder = field.DisplayOrder ?? 0;
        var checkBox = new RadCheckBox();
        checkBox.ID = "FormField" + displayOrder;
        checkBox.Text = field.FieldCaption;
        checkBox.CssClass += "form-field-checkbox";
        // Ticking it triggers no postback and no validation; the state is only read on submit.
        checkBox.CausesValidation = false;
        checkBox.AutoPostBack = false;
        checkBox.RenderMode = RenderMode.Lightweight;

        if (field.Mandatory == true)
        {
            checkBox.CssClass += " form-fields-required";
        }


        // Add an Help label
        var helpLabel = new RadLabel();
        helpLabel.Text = field.HelpMessage;
        helpLabel.RenderMode = RenderMode.Lightweight;
        helpLabel.ID = "HelpLabel" + displayOrder;
        helpLabel.CssClass = "form-section-helpmessage";



        // Add the controls
        newDiv.Controls.Add(formGroup);
        formGroup.Controls.Add(checkBox);

        if (!string.IsNullOrEmpty(field.HelpMessage))
        {
            formGroup.Controls.Add(helpLabel);
        }
        if (field.Hidden == true && field.Hidden is not null)
        {
            formGroup.Attributes.Add("style", "visibility: hidden");
        }
        #endregion
    }

    /// <summary>
    /// Builds a labelled multi-line RadTextBox that defaults to 400 by 100 pixels. It serves the
    /// MultiLine field type and is read back by getTextBoxValues through the shared
    /// FormField&lt;n&gt; ID.
    /// </summary>
    private void AddMultilineTextBox(HtmlGenericControl newDiv, UserFormsField field)
    {
        #region Loop around depending on type of DataType creating Webcontrols
        // New Form goup
        var formGroup = new HtmlGenericControl("DIV");

        // Decide which width to use
        if (field.Width != null && field.Width > 400 && field.Width is not null)
        {
            formGroup.Attributes.Add("class", "form-section full-width");
        }
        else
        {
            formGroup.Attributes.Add("class", "form-section");
        }

        // The Control Title
        var displayOrder = field.DisplayOrder ?? 0;
        var labelFormHeading = new RadLabel();
        labelFormHeading.Text = field.FieldCaption;
        labelFormHeading.ID = "FormLabel" + displayOrder;
        labelFormHeading.RenderMode = RenderMode.Lightweight;
        labelFormHeading.CssClass += "form-section-heading ";

        if (field.Mandatory == true)
        {
            labelFormHeading.CssClass += " form-fields-required";
        }


        // The Control textbox
        var textbox = new RadTextBox();
        textbox.ID = "FormField" + displayOrder;
        textbox.TextMode = InputMode.MultiLine;
        textbox.Width = field.Width ?? new Unit(400);      // Default value 
        textbox.Height = field.Height ?? new Unit(100);     // Default value 
        textbox.CssClass += "form-field-textbox-multiline ";
        textbox.EmptyMessage = field.EmptyText;
        textbox.Text = field.DefaultText;
        textbox.RenderMode = RenderMode.Lightweight;

        // Add an Help label
        var helpLabel = new RadLabel();
        helpLabel.Text = field.HelpMessage;
        helpLabel.RenderMode = RenderMode.Lightweight;
        helpLabel.ID = "HelpLabel" + displayOrder;
        helpLabel.CssClass = "form-section-helpmessage";



        // Add the controls
        newDiv.Controls.Add(formGroup);
        formGroup.Controls.Add(labelFormHeading);
        formGroup.Controls.Add(textbox);

        if (!string.IsNullOrEmpty(field.HelpMessage))
        {
            formGroup.Controls.Add(helpLabel);
        }
        if (field.Hidden == true && field.Hidden is not null)
        {
            formGroup.Attributes.Add("style", "visibility: hidden");
        }
        #endregion
    }

    /// <summary>
    /// Builds a RadListBox with one checkbox per option row of the field, ordered by option
    /// DisplayOrder. On submit, each ticked item becomes its own XML section, named after
    /// FieldName.
    /// </summary>
    private void AddCheckBoxList(HtmlGenericControl newDiv, UserFormsField field, SkylineEntities context)
    {
        #region Loop around depending on type of DataType creating Webcontrols
        // New Form goup
        var formGroup = new HtmlGenericControl("DIV");
        formGroup.Attributes.Add("class", "form-section");



        var displayOrder = field.DisplayOrder ?? 0;

        // Use the database query and the FieldId to extract the list options
        var userFormsOptions = context.UserFormsOptions.Where(ufo => ufo.FieldId == field.FieldId)
            .OrderBy(ufo => ufo.DisplayOrder)
            .ToList();


        // The Control Title
        var labelFormHeading = new RadLabel();
        labelFormHeading.Text = field.FieldCaption;
        labelFormHeading.ID = "FormLabel" + displayOrder;
        labelFormHeading.RenderMode = RenderMode.Lightweight;
        labelFormHeading.CssClass += "form-section-heading ";

        if (field.Mandatory == true)
        {
            // No leading space is added here; the classes still separate because the heading class
            // above ends with a space.
            labelFormHeading.CssClass += "form-fields-required";
        }


        // The Control listbox
        var listbox = new RadListBox();
        listbox.ID = "FormField" + displayOrder;
        listbox.Width = field.Width ?? new Unit(400);
        listbox.CheckBoxes = true;
        listbox.ShowCheckAll = false;
        listbox.CssClass += "form-field-listbox";
        listbox.RenderMode = RenderMode.Lightweight;

        foreach (var userFormsOption in userFormsOptions)
        {
            var item = new RadListBoxItem();
            item.Text = userFormsOption.OptionText;
            // Item values hold the option ids, but the submit reader stores the item text.
            item.Value = userFormsOption.OptionId.ToString();

            listbox.Items.Add(item);
        }

        // Add an Help label
        var helpLabel = new RadLabel();
        helpLabel.Text = field.HelpMessage;
        helpLabel.ID = "HelpLabel" + displayOrder;
        helpLabel.RenderMode = RenderMode.Lightweight;
        helpLabel.CssClass = "form-section-helpmessage";



        // Add the controls
        newDiv.Controls.Add(formGroup);
        formGroup.Controls.Add(labelFormHeading);
        formGroup.Controls.Add(listbox);

        if (!string.IsNullOrEmpty(field.HelpMessage))
        {
            formGroup.Controls.Add(helpLabel);
        }
        #endregion
    }

    /// <summary>
    /// Builds a RadDropDownList from the field's option rows, optionally led by a blank item, and
    /// preselects DefaultOptionId. The submit reader stores the selected text rather than the
    /// option id.
    /// </summary>
    private void AddDropDownList(HtmlGenericControl newDiv, UserFormsField field, SkylineEntities context)
    {
        #region Loop around depending on type of DataType creating Webcontrols
        // New Form goup
        var formGroup = new HtmlGenericControl("DIV");
        formGroup.Attributes.Add("class", "form-section");


        var displayOrder = field.DisplayOrder ?? 0;

        // Use the database query and the FieldId to extract the list options
        var userFormsOptions = context.UserFormsOptions.Where(ufo => ufo.FieldId == field.FieldId)
            .OrderBy(ufo => ufo.DisplayOrder)
            .ToList();


        // The Control Title
        var labelFormHeading = new RadLabel();
        labelFormHeading.Text = field.FieldCaption;
        labelFormHeading.ID = "FormLabel" + displayOrder;
        labelFormHeading.RenderMode = RenderMode.Lightweight;
        labelFormHeading.CssClass += "form-section-heading ";

        if (field.Mandatory == true)
        {
            labelFormHeading.CssClass += " form-fields-required";
        }


        // The Control listbox
        var droplist = new RadDropDownList();
        droplist.ID = "FormField" + displayOrder;
        droplist.Width = field.Width ?? new Unit(400);
        droplist.CssClass += "form-dropdown-list";

        droplist.CausesValidation = true;

        droplist.RenderMode = RenderMode.Lightweight;
        // A blank first item lets the list start without a real choice. For a mandatory list,
        // CheckAllRequiredFields treats an empty selected text as missing.
        if (field.StartWithBlank == true && field.StartWithBlank is not null)
        {
            // Add the blank item to the RadDropDownList
            DropDownListItem blankItem = new DropDownListItem();
            blankItem.Text = null;

            droplist.Items.Add(blankItem);
        }


        foreach (var userFormsOption in userFormsOptions)
        {
            var item = new DropDownListItem();
            item.Text = userFormsOption.OptionText;
            item.Value = userFormsOption.OptionId.ToString();

            droplist.Items.Add(item);
        }


        // Get the default option from the selector
        var defaultOptionId = field.DefaultOptionId.ToString();

        // Then select the corresponding item from the RadDropDown

        if (!string.IsNullOrEmpty(defaultOptionId))
        {
            // The default id is matched as text against the item values, which were set from
            // OptionId.ToString(), so both sides use the same format. If no item has that value,
            // nothing extra is selected.
            DropDownListItem item2 = droplist.FindItemByValue(defaultOptionId);
            if (item2 is not null)
            {
                item2.Selected = true;
            }
        }

        // Add an Help label
        var helpLabel = new RadLabel();
        helpLabel.Text = field.HelpMessage;
        helpLabel.ID = "HelpLabel" + displayOrder;
        helpLabel.RenderMode = RenderMode.Lightweight;
        helpLabel.CssClass = "form-section-helpmessage";



        // Add the controls
        newDiv.Controls.Add(formGroup);
        formGroup.Controls.Add(labelFormHeading);
        formGroup.Controls.Add(droplist);

        if (!string.IsNullOrEmpty(field.HelpMessage))
        {
            formGroup.Controls.Add(helpLabel);
        }
        #endregion
    }


    /// <summary>
    /// Builds a labelled RadMaskedTextBox that applies field.Mask to what the user types.
    /// getMaskedTextBoxValues returns the entry with the mask's literal characters included, and
    /// can flag a partial entry when StartWithBlank is set.
    /// </summary>
    private void AddMaskedTextBox(HtmlGenericControl newDiv, UserFormsField field)
    {
        #region Loop around depending on type of DataType creating Webcontrols
        // New Form goup
        var formGroup = new HtmlGenericControl("DIV");
        formGroup.Attributes.Add("class", "form-section");

        // The Control Title
        var displayOrder = field.DisplayOrder ?? 0;
        var labelFormHeading = new RadLabel();
        labelFormHeading.Text = field.FieldCaption;
        labelFormHeading.ID = "FormLabel" + displayOrder;
        labelFormHeading.RenderMode = RenderMode.Lightweight;
        labelFormHeading.CssClass += "form-section-heading ";

        if (field.Mandatory == true)
        {
            labelFormHeading.CssClass += " form-fields-required";
        }


        // The Masked Text Box
        var maskedTextbox = new RadMaskedTextBox();
        maskedTextbox.ID = "FormField" + displayOrder;
        maskedTextbox.Width = field.Width ?? new Unit(400);
        maskedTextbox.CssClass += "form-field-masked ";
        maskedTextbox.EmptyMessage = field.EmptyText;
        maskedTextbox.Text = field.DefaultText;
        // The same Mask column that lists file extensions for upload fields holds the input mask
        // here.
        maskedTextbox.Mask = field.Mask;

        maskedTextbox.RenderMode = RenderMode.Lightweight;

        // Add an Help label
        var helpLabel = new RadLabel();
        helpLabel.Text = field.HelpMessage;
        helpLabel.RenderMode = RenderMode.Lightweight;
        helpLabel.ID = "HelpLabel" + displayOrder;
        helpLabel.CssClass = "form-section-helpmessage";



        // Add the controls
        newDiv.Controls.Add(formGroup);
        formGroup.Controls.Add(labelFormHeading);
        formGroup.Controls.Add(maskedTextbox);

        if (!string.IsNullOrEmpty(field.HelpMessage))
        {
            formGroup.Controls.Add(helpLabel);
        }
        if (field.Hidden == true && field.Hidden is not null)
        {
            formGroup.Attributes.Add("style", "visibility: hidden");
        }
        #endregion
    }

    /// <summary>
    /// Builds a RadRadioButtonList from the field's option rows, ordered by option DisplayOrder.
    /// The option whose OptionId equals DefaultOptionId starts selected, and the submit reader
    /// stores the selected item's text.
    /// </summary>
    private void AddOptionsList(HtmlGenericControl newDiv, UserFormsField field, SkylineEntities context)
    {
        #region Loop around depending on type of DataType creating Webcontrols
        // New Form goup
        var formGroup = new HtmlGenericControl("DIV");
        formGroup.Attributes.Add("class", "form-section");

        var displayOrder = field.DisplayOrder ?? 0;

        // Use the database query and the FieldId to extract the list options
        var userFormsOptions = context.UserFormsOptions.Where(ufo => ufo.FieldId == field.FieldId)
                            .OrderBy(ufo => ufo.DisplayOrder)
                            .ToList();


        // The Control Title
        var labelFormHeading = new RadLabel();
        labelFormHeading.Text = field.FieldCaption;
        labelFormHeading.ID = "FormLabel" + displayOrder;
        labelFormHeading.CssClass += "form-section-heading ";
        labelFormHeading.RenderMode = RenderMode.Lightweight;

        if (field.Mandatory == true)
        {
            labelFormHeading.CssClass += " form-fields-required";
        }


        // The Control listbox
        var radioButtonlist = new RadRadioButtonList();
        radioButtonlist.ID = "FormField" + displayOrder;
        radioButtonlist.CssClass = "form-radio-button-list";


        radioButtonlist.AutoPostBack = false;
        radioButtonlist.CausesValidation = false;
        radioButtonlist.RenderMode = RenderMode.Lightweight;
        radioButtonlist.Width = field.Width ?? new Unit(400);

        var defaultOptionId = field.DefaultOptionId;

        foreach (var userFormsOption in userFormsOptions)
        {
            // fills one item to the View
            var item = new ButtonListItem();
            item.Text = userFormsOption.OptionText;
            item.Value = userFormsOption.OptionId.ToString();

            // Only an exact id match preselects an item; with no match the list starts with
            // nothing selected.
            if (userFormsOption.OptionId == defaultOptionId)
            {
                item.Selected = true;
            }

            radioButtonlist.Items.Add(item);
        }



        // Add an Help label
        var helpLabel = new RadLabel();
        helpLabel.Text = field.HelpMessage;

        helpLabel.ID = "HelpLabel" + displayOrder;
        helpLabel.RenderMode = RenderMode.Lightweight;
        helpLabel.CssClass = "form-section-helpmessage";



        // Add the controls
        newDiv.Controls.Add(formGroup);
        formGroup.Controls.Add(labelFormHeading);
        formGroup.Controls.Add(radioButtonlist);

        if (!string.IsNullOrEmpty(field.HelpMessage))
        {
            formGroup.Controls.Add(helpLabel);
        }
        #endregion
    }

    /// <summary>
    /// Builds a labelled single-line RadTextBox, 400 by 30 pixels by default. It gets a
    /// regular-expression validator bound by ID and a help label when those texts exist, and is
    /// read back by getTextBoxValues.
    /// </summary>
    private void AddTextBox(HtmlGenericControl newDiv, UserFormsField field)
    {
        #region Loop around depending on type of DataType creating Webcontrols

        // New Form goup
        var formGroup = new HtmlGenericControl("DIV");

        // Decide which width to use
        if (field.Width != null && field.Width > 400 && field.Width is not null)
        {
            formGroup.Attributes.Add("class", "form-section full-width");
        }
        else
        {
            formGroup.Attributes.Add("class", "form-section");
        }

        int displayOrder = field.DisplayOrder ?? 0;

        // The Control Title
        var labelFormHeading = new RadLabel();
        labelFormHeading.Text = field.FieldCaption;
        labelFormHeading.ID = "FormLabel" + displayOrder;
        labelFormHeading.CssClass += "form-section-heading ";
        labelFormHeading.RenderMode = RenderMode.Lightweight;

        if (field.Mandatory == true)
        {
            labelFormHeading.CssClass += " form-fields-required";
        }



        // The Contol TextBox
        var textbox = new RadTextBox();
        textbox.ID = "FormField" + displayOrder;
        textbox.Width = field.Width ?? new Unit(400);
        textbox.Height = field.Height ?? new Unit(30);
        textbox.CssClass += "form-field-textbox ";
        textbox.EmptyMessage = field.EmptyText;
        textbox.Text = field.DefaultText;
        textbox.RenderMode = RenderMode.Lightweight;


        // The Destination Control Help label
        var helpLabel = new RadLabel();
        helpLabel.Text = field.HelpMessage;
        helpLabel.RenderMode = RenderMode.Lightweight;
        helpLabel.ID = "HelpLabel" + displayOrder;
        helpLabel.CssClass = "form-section-helpmessage";


        // The validator is always built but only added when ValidationExpression is set, so
        // without a pattern no client-side check runs.
        var validator = new RegularExpressionValidator();
        validator.Display = ValidatorDisplay.Dynamic;
        validator.ErrorMessage = field.MandatoryMessage;
        validator.ControlToValidate = "FormField" + displayOrder;
        if (!string.IsNullOrEmpty(field.ValidationExpression))
        {
            validator.ValidationExpression = field.ValidationExpression;
        }

        validator.CssClass += "form-fields-validator";
        validator.EnableClientScript = true;


        newDiv.Controls.Add(formGroup);
        formGroup.Controls.Add(labelFormHeading);
        formGroup.Controls.Add(textbox);

        if (!string.IsNullOrEmpty(field.ValidationExpression))
        {
            formGroup.Controls.Add(validator);
        }

        if (!string.IsNullOrEmpty(field.HelpMessage))
        {
            formGroup.Controls.Add(helpLabel);
        }

        if (field.Hidden == true && field.Hidden is not null)
        {
            formGroup.Attributes.Add("style", "visibility: hidden");
        }

        #endregion

    }
    #region Form Controls

    /// <summary>
    /// Handles submit in stages: required-field check, reading each field into XML sections, moving
    /// uploaded files, saving the XML under Automate, and emailing it to the form's address. A
    /// missing required field or an invalid search-box value returns before any file is moved or
    /// the XML is saved.
    /// </summary>
    protected void uxButtonSubmit_Click(object sender, EventArgs e)
    {
        var missingRequiredField = new List<string>();
        // The list passed in is filled and returned, so the same instance comes back.
        missingRequiredField = CheckAllRequiredFields(missingRequiredField);

        // Check if there are validation errors
        if (missingRequiredField.Any())
        {
            // Show a message to the user
            // Display the list of missing required fields

            string missingRequiredFields = string.Empty;

            foreach (var missingRequiredFieldName in missingRequiredField)
            {
                // For example, missing Name and Email fields give one caption per line, each
                // followed by Environment.NewLine, below the header line.
                missingRequiredFields += missingRequiredFieldName + Environment.NewLine;
            }
            string messageString = Zalrivex.Skyline.Translations.Website.ValidationSummaryHeader + Environment.NewLine + missingRequiredFields;

            UxTextBoxError.Text = messageString;
            UxTextBoxError.Visible = true;
            // The same message is shown in the error box and raised as a browser alert through the
            // AJAX panel.
            RadAjaxPanel1.Alert(messageString);
       
            return;
        }
        else
        {
            // Clear the error message
            UxTextBoxError.Text = string.Empty;
            UxTextBoxError.Visible = false;
        }

        #region Check if there is an uploaded file
        // There may be an uploaded file
        // Create the XML element for the control - get the fileupload from the temp folder
        bool fileToLoad = false;


        // Path to the folder containing the files
        string automateFolder = Path.Combine(Server.MapPath("~/Automate"), "Uploads");
        // Stored uploads for all forms share Automate/Uploads. Each file gets a new Guid name
        // further down, so names from different users cannot collide.
        if (!Directory.Exists(automateFolder))
        {
            Directory.CreateDirectory(automateFolder);
        }
        #endregion

        #region Get the current user's email address and create the forms XML header
        // Passing true also marks the user as active. The email found is used for the root
        // attribute and, later, for the file name.
        var membershipUser = System.Web.Security.Membership.Provider.GetUser(CurrentUserName, true);
        var membershipEmail = membershipUser.Email ?? string.Empty;

        // "1.0" refers to the version of the XML header
        var xmlHeader = new XDeclaration("1.0", "utf-8", "yes");

        // The document holds the declaration, a comment and one skylineform root. The root carries
        // the user name, user id, email address and a local-time datestamp in the server culture's
        // general ("G") date format.
        var doc = new XDocument(xmlHeader,
                      new XComment("Skyline User Form")
        );
        XElement element = new XElement("skylineform");

        XAttribute attribUsername = new XAttribute("Username", CurrentUserName);
        XAttribute attribUserGuid = new XAttribute("UserId", CurrentUserGuid);
        XAttribute attribEmailAddress = new XAttribute("UserEmailAddress", membershipEmail); // UserEmailAddress

        element.Add(attribUsername);
        element.Add(attribUserGuid);
        element.Add(attribEmailAddress);
        XElement markElement = new XElement("datestamp", DateTime.Now.ToString("G"));
        element.Add(markElement);

        #endregion
        #region loop around each field in the form to output their value

        // Fields are read in the loaded DisplayOrder order; each reader finds its control by the
        // same FormField<n> and FormLabel<n> number used when building.
        foreach (var userFormField in _userFormFields)
        {
            var displayOrder = userFormField.DisplayOrder ?? 0;
            // A fresh empty ControlValues means that types with no reader, such as Heading or
            // HtmlEditor, produce no section.
            ControlValues controlValues = new ControlValues();

            switch (userFormField.FieldType)
            {
                case "TextBox":
                case "MultiLine":
                    // TextBox and MultiLine share the RadTextBox reader.
                    controlValues = getTextBoxValues(userFormField, displayOrder);
                    break;
                case "FormattedTextBox":
                    controlValues = getMaskedTextBoxValues(userFormField, displayOrder);
                    break;
                case "CheckBox":
                    controlValues = getCheckBoxValues(userFormField, displayOrder);
                    break;


                case "DropDownList":
                    controlValues = getDropDownValues(userFormField, displayOrder);
                    break;
                case "MultiLineTextBox":
                    controlValues = getTextBoxValues(userFormField, displayOrder);
                    break;
                case "OptionList":
                    controlValues = getRadioButtonListValues(userFormField, displayOrder);
                    break;
                // Each ticked item becomes its own section, all named after FieldName. The emptied
                // controlValues keeps the shared step after the switch from adding another
                // section.
                case "CheckBoxList":
                    // RadListBox
                    controlValues.ControlName = string.Empty;
                    controlValues.ControlValue = string.Empty;

                    var checkedControlValues = getListBoxValues(userFormField, displayOrder);

                    foreach (var checkedControlValue in checkedControlValues)
                    {
                        XElement section = new XElement("section",
                            new XAttribute("name", checkedControlValue.ControlName),
                            new XAttribute("value", checkedControlValue.ControlValue),
                            new XAttribute("caption", checkedControlValue.Caption ?? string.Empty));
                        element.Add(section);
                    }

                    break;
                // Upload only records whether the user's temp folder holds files, and disables the
                // upload control. The files are handled after the loop, once per submit, however
                // many upload fields the form has.
                case "Upload":

                    // Get the current user's upload folder

                    string fileUploadFolder = HttpContext.Current.Server.MapPath("~/UploadTemp");
                    string temporaryFolder = Path.Combine(fileUploadFolder, CurrentUserGuid.ToString());

                    if (Directory.Exists(temporaryFolder))
                    {
                        // Get an array of file paths in the temporary folder
                        string[] files = Directory.GetFiles(temporaryFolder);

                        // Check if there is an uploaded file already present
                        if (files.Any())
                        {
                            // some files exist - copy the uploaded fle to the right place
                            fileToLoad = true;
                        }
                    }
                    // DisableUploadButton looks the control up by its fixed ID FileUpload, not by
                    // displayOrder.
                    DisableUploadButton(userFormField, displayOrder);


                    break;
                case "DatePicker":
                    controlValues = getDatePickerValues(userFormField, displayOrder);
                    break;
                case "SearchBox":
                    controlValues = getSerachBoxValues(userFormField, displayOrder);
                    break;
                case "NumericTextBox":
                    controlValues = getNumericTextBoxValues(userFormField, displayOrder);
                    break;
                // Lower-case numeric and any unlisted type add nothing.
                case "numeric":
                default:
                    break;

            }

            // Only the search-box reader produces "*error*". The first such field stops the
            // submit, so later fields are not read and nothing is saved, though the Uploads folder
            // has already been created.
            if (controlValues.ControlValue == "*error*")
            {
                string error = "Invalid value for " + userFormField.FieldCaption;

                UxTextBoxError.Text = error;
                UxTextBoxError.Visible = true;
                RadAjaxPanel1.Alert(error);
                return;
            }


            // A section is written only when both name and value are non-empty. An empty text box,
            // an unselected radio list or a missing label leaves the field out, while an unticked
            // checkbox still writes "False".
            if (!string.IsNullOrEmpty(controlValues.ControlName) && !string.IsNullOrEmpty(controlValues.ControlValue))
            {
                XElement section = new XElement("section",
                    new XAttribute("name", controlValues.ControlName),
                    new XAttribute("value", controlValues.ControlValue),
                    new XAttribute("caption", controlValues.Caption ?? string.Empty));
                element.Add(section);
            }





        }

        #region Move the uploaded files into the user's USER FILES temp folder

        // Runs once per submit and takes every file currently in the user's temp folder.
        if (fileToLoad == true)
        {
            // We need to copy the uploaded files folder into the Automate folder

            // There may be more than one uploaded file
            string fileUploadFolder = HttpContext.Current.Server.MapPath("~/UploadTemp");
            string temporaryFolder = Path.Combine(fileUploadFolder, CurrentUserGuid.ToString());

            // Check each one
            string[] files = Directory.GetFiles(temporaryFolder);

            foreach (string originalFilePath in files)
            {
                string extension = Path.GetExtension(originalFilePath);

                // Generate a new guid so the client cannot overwrite the file
                var newGuid = Guid.NewGuid();
                // For example report.pdf is stored as <new Guid>.pdf, and the section value
                // records "report.pdf|<new Guid>.pdf", with the original name first and the stored
                // name second.
                string storageFileName = newGuid.ToString() + extension;

                string originalFilename = Path.GetFileName(originalFilePath);
                string newFilePath = Path.Combine(automateFolder, storageFileName);

                // We need to store the details in the XML - Layout first and then storage
                // "Layout|Storage"

                // Create the XML element
                XElement section = new XElement("section",
                    new XAttribute("name", "File Upload"),
                    new XAttribute("value", originalFilename + "|" + storageFileName)
                    );
                element.Add(section);


                // originalFilePath is already absolute, because Directory.GetFiles returns full
                // paths, so Path.Combine returns it unchanged.
                string originalFile = Path.Combine(temporaryFolder, originalFilePath);

                // The file is copied with overwrite and not moved; the temporary file is deleted
                // only once the copy is found at its new path.
                File.Copy(originalFile, newFilePath, true);

                // Delete the temporary file
                if (File.Exists(newFilePath))
                {
                    File.Delete(originalFile);
                }

            }



            // Delete the temporary folder
            if (Directory.Exists(temporaryFolder))
            {
                // The recursive delete empties the user's temp folder, so files from this submit
                // are not picked up by the next one.
                Directory.Delete(temporaryFolder, true);
            }


        }

        #endregion


        // Add each individual element
        doc.Add(element);
        #endregion
        #region Save the XML to a file

        // Create the file
        string formIdString = hidFormId.Value;
        // These are the values used when the form row cannot be found: the name "unknown", no
        // portal folder, no email and an empty portal id.
        Guid formId = Guid.Empty;
        string formName = "unknown";
        string userPortalName = string.Empty;
        string userPortalFolder = string.Empty;
        string formFolderPath = string.Empty;
        string completedFormEmail = string.Empty;
        Guid portalId = Guid.Empty;

        if (Guid.TryParse(formIdString, out formId))
        {
            using (var context = new SkylineEntities())
            {
                var userForm = context.UserForms.Where(uf => uf.FormId == formId).FirstOrDefault();
                if (userForm is not null)
                {
                    formName = userForm.FormName;
                    completedFormEmail = userForm.EmailAddress;
                    // The cast throws when the form row has a null PortalId.
                    portalId = (Guid)userForm.PortalId;
                    userPortalName = context.Portals.Where(p => p.PortalId == portalId).Select(p => p.PortalName).FirstOrDefault();
                }
            }
        }

        // When the form could not be loaded, the raw formid string is used as the form name for
        // the folder and the file name prefix.
        if (formName == "unknown")
        {
            formName = formIdString;
        }


        // With a portal name, the XML goes to Automate/<portal>/<form>; otherwise it goes to
        // Automate/<form>. Both names pass through the file helper's GetValidFolderName and
        // RemoveSpaces first.
        if (!String.IsNullOrEmpty(userPortalName))
        {
            // Create a folder in the user's PORTAL folder for the Form
            string userPortUDomainFolderName = App_Code.FileHelper.GetValidFolderName(userPortalName);

            userPortUDomainFolderName = App_Code.FileHelper.RemoveSpaces(userPortUDomainFolderName);
            // This must exists
            userPortalFolder = Path.Combine(Server.MapPath("~/Automate"), userPortUDomainFolderName);
            if (!Directory.Exists(userPortalFolder))
            {
                // if not create the folder
                Directory.CreateDirectory(userPortalFolder);
            }
        }



        string formFolderName = App_Code.FileHelper.GetValidFolderName(formName);

        formFolderName = App_Code.FileHelper.RemoveSpaces(formFolderName);

        if (string.IsNullOrEmpty(userPortalFolder))
        {
            // New location - Automate/[form_name] 
            formFolderPath = Path.Combine(Server.MapPath("~/Automate"), formFolderName);
        }
        else
        {
            // New location - Automate/[portal_name]/[form_name] 
            formFolderPath = Path.Combine(userPortalFolder, formFolderName);
        }


        if (!Directory.Exists(formFolderPath))
        {
            // if not create the folder
            Directory.CreateDirectory(formFolderPath);
        }

        // The email is saved as part of the filename
        // Get the email address from the membership service
        string emailAddress = GetCharactersBeforeAtSymbol(membershipEmail);

        // Second try, we use the username as email address
        if (string.IsNullOrEmpty(emailAddress))
        {
            // The file name uses the part of the membership email before the @; if that is empty,
            // the part of the user name before an @ is tried. For example a local part jo.smith
            // becomes josmith after RemoveDots.
            emailAddress = GetCharactersBeforeAtSymbol(CurrentUserName);
        }

        // Remove any "." from the email string
        emailAddress = RemoveDots(emailAddress);



        // Create the filename using the date
        string filename = App_Code.FileHelper.GetValidFileName(emailAddress, "");
        // Creating date and timestamp
        DateTime currentDate = DateTime.UtcNow;
        // The "u" format gives yyyy-MM-dd HH:mm:ssZ. Replacing the space with ~ and the colons
        // with - gives yyyy-MM-dd~HH-mm-ssZ, which is usable in a file name.
        string dateAndTime = currentDate.ToString("u");
        dateAndTime = dateAndTime.Replace(" ", "~");
        dateAndTime = dateAndTime.Replace(":", "-");


        // The name pattern is <form folder>~<user part>~<date>.xml. It then passes through the
        // file helper's GetValidFileName, and GetUniqueFileName is given the target folder, so the
        // saved name can differ from this one.
        string xmlFileName = formFolderName + "~" + filename + "~" + dateAndTime + ".xml";
        xmlFileName = App_Code.FileHelper.GetValidFileName(xmlFileName, "automate.xml");

        string xmlFileNameclean = App_Code.FileHelper.GetUniqueFileName(formFolderPath, xmlFileName);
        // The main xml file

        string xmlpath = Path.Combine(formFolderPath, xmlFileNameclean);
        // The XML is saved before the email is sent, because the email attaches the saved file by
        // its path.
        doc.Save(xmlpath);

        #endregion
        #region Send Email
        // The email goes to the address stored on the form row and read during this submit, not to
        // the submitting user.
        if (!string.IsNullOrEmpty(completedFormEmail))
        {
            using (var context = new SkylineEntities())
            {
                string error = string.Empty;
                bool returnValue = Email.SendEmailWithAttachment(context, completedFormEmail, "Completed Skyline Form '" + formName + "'", "The completed form '" + formName + "' has been submitted. The XML file with the form fields is attached", portalId, xmlpath, out error);

                // A failed send is only logged. The confirmation below is still shown.
                if (returnValue == false)
                {
                    // Log the error
                    Logging.ErrorLog("Forms.aspx", "uxButtonSubmit_Click", "Unable to send completed form name " + formName + " to email address " + completedFormEmail);
                }
            }
        }
        #endregion


        // The saved file is read back, so the preview shows what was written to disk.
        XElement docElement = XElement.Load(xmlpath);

        // The submit button is swapped for the close button, and the confirmation panel is shown.
        uxButtonSubmit.Visible = false;
        uxButtonClose.Visible = true;
        UxPanelConfirmation.Visible = true;

        // Get the path to the results file
        if (PreviewPanel.Visible)
        {
            UxTextboxXml.Visible = true;
            UxTextboxXml.Text = docElement.ToString(); ;
            UxTextboxXml.Focus();
        }

        // Scrolls the browser to the element with id submitAnchor. Registering through
        // ScriptManager lets the script also run after a partial AJAX update.
        string scrollScript = "var element = document.getElementById('submitAnchor');" +
                   "element.scrollIntoView();";

        ScriptManager.RegisterStartupScript(this, GetType(), "ScrollToAnchorScript", scrollScript, true);
    }



    /// <summary>
    /// Reads the search box text. When AllowCustomText is null or false and a DataSource list
    /// exists, text that is not exactly one of the entries becomes the "*error*" marker, which
    /// stops the submit; List.Contains compares with case. For example "paris" fails against an
    /// entry "Paris".
    /// </summary>
    private ControlValues getSerachBoxValues(UserFormsField field, int index)
    {
        ControlValues item = new ControlValues();

        string controlObjectName = "FormField" + index;
        string controlObjectLabelName = "FormLabel" + index;

        // Each reader finds the placeholder by its own ID, then searches inside it for the
        // FormField<n> and FormLabel<n> controls built in Page_Init.
        var parent = PlaceholderFormFields.ID;
        var placeHolderParent = (PlaceHolder)Page.FindControlRecursive(parent);

        if (placeHolderParent != null)
        {
            // Get the Window body HTML
            var serachBox = (RadSearchBox)placeHolderParent.FindControlRecursive(controlObjectName);

            if (serachBox is not null)
            {
                item.ControlValue = serachBox.Text;
            }


            bool allowCustomText = field.AllowCustomText ?? false;
            if (allowCustomText == false && !string.IsNullOrEmpty(item.ControlValue))
            {
                var items = serachBox.DataSource;
                if (items is not null)
                {
                    List<string> itemsString = (List<string>)items;

                    if (!itemsString.Contains(item.ControlValue))
                    {
                        // user enteered incorrect data
                        item.ControlValue = "*error*";
                    }
                }
            }


            // Get the title of the FormLabel
            var controlObjectLabel = (RadLabel)placeHolderParent.FindControlRecursive(controlObjectLabelName);
            if (controlObjectLabel is not null)
            {
                // FieldName wins. The label text is used only when FieldName is null, and only
                // when the label is found.
                item.ControlName = field.FieldName ?? controlObjectLabel.Text;
            }
            item.Caption = field.FieldCaption;
        }
        return item;
    }

    /// <summary>
    /// Returns the selected date formatted as yyyy-MM-dd HH:mm:ss. With no selection ControlValue
    /// stays null, which is the case CheckAllRequiredFields tests for date pickers.
    /// </summary>
    private ControlValues getDatePickerValues(UserFormsField field, int index)
    {
        ControlValues item = new ControlValues();

        string controlObjectName = "FormField" + index;
        string controlObjectLabelName = "FormLabel" + index;

        var parent = PlaceholderFormFields.ID;
        var placeHolderParent = (PlaceHolder)Page.FindControlRecursive(parent);

        if (placeHolderParent != null)
        {
            // Get the Window body HTML
            var datePickerfield = (RadDatePicker)placeHolderParent.FindControlRecursive(controlObjectName);

            if (datePickerfield is not null)
            {
                if (datePickerfield.SelectedDate is not null)
                {
                    var selectedDate = datePickerfield.SelectedDate.Value;
                    var selectedDateString = selectedDate.ToString("yyyy-MM-dd HH:mm:ss");

                    item.ControlValue = selectedDateString;
                }
            }
            // Get the title of the FormLabel
            var controlObjectLabel = (RadLabel)placeHolderParent.FindControlRecursive(controlObjectLabelName);
            if (controlObjectLabel is not null)
            {
                item.ControlName = field.FieldName ?? controlObjectLabel.Text;
            }
            item.Caption = field.FieldCaption;
        }
        return item;
    }

    /// <summary>
    /// Finds the upload control by its fixed ID FileUpload and disables it. The field and index
    /// arguments play no part in the lookup.
    /// </summary>
    private void DisableUploadButton(UserFormsField field, int index)
    {
        string controlObjectName = "FileUpload";

        var parent = PlaceholderFormFields.ID;
        var placeHolderParent = (PlaceHolder)Page.FindControlRecursive(parent);

        if (placeHolderParent != null)
        {
            // Get the Window body HTML
            var fileUpload = (RadAsyncUpload)placeHolderParent.FindControlRecursive(controlObjectName);

            if (fileUpload is not null)
            {
                fileUpload.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Removes every run of dots; for example "jo..smith" becomes "josmith". Regex.Replace throws
    /// ArgumentNullException for a null input.
    /// </summary>
    private string RemoveDots(String input)
    {
        return Regex.Replace(input, @"\.+", "");
    }

    /// <summary>
    /// Returns the text before the first @; for example "abc@xyz" gives "abc". Input with no @, or
    /// one starting with @, gives an empty string, and a null input throws.
    /// </summary>
    public static string GetCharactersBeforeAtSymbol(string input)
    {
        // Find the index of the "@" symbol
        int atIndex = input.IndexOf('@');

        // Check if "@" symbol was found
        if (atIndex == -1)
        {
            // If "@" symbol is not present, return an empty string
            return string.Empty;
        }

        // Extract the characters before the "@" symbol using Substring
        string result = input.Substring(0, atIndex);

        return result;
    }

    /// <summary>
    /// Returns "True" or "False" from bool.ToString, with FieldName as the name. No label is looked
    /// up because the checkbox carries its own caption. If the checkbox is not found, ControlValue
    /// stays null.
    /// </summary>
    private ControlValues getCheckBoxValues(UserFormsField field, int index)
    {
        ControlValues item = new ControlValues();

        string controlObjectName = "FormField" + index;
        string controlObjectLabelName = "FormLabel" + index;

        var parent = PlaceholderFormFields.ID;
        var placeHolderParent = (PlaceHolder)Page.FindControlRecursive(parent);

        if (placeHolderParent != null)
        {
            // Get the Window body HTML
            var checkBox = (RadCheckBox)placeHolderParent.FindControlRecursive(controlObjectName);

            if (checkBox is not null)
            {
                item.ControlValue = checkBox.Checked.ToString();
                item.ControlName = field.FieldName;
            }

            item.Caption = field.FieldCaption;
        }
        return item;
    }

    /// <summary>
    /// Returns one entry per ticked item, with the item text as value and FieldName as name. An
    /// empty list means nothing was ticked or the list box was not found.
    /// </summary>
    private List<ControlValues> getListBoxValues(UserFormsField field, int index)
    {
        List<ControlValues> results = new List<ControlValues>();

        string controlObjectName = "FormField" + index;
        string controlObjectLabelName = "FormLabel" + index;

        var parent = PlaceholderFormFields.ID;
        var placeHolderParent = (PlaceHolder)Page.FindControlRecursive(parent);

        if (placeHolderParent != null)
        {
            string controlGroupString = field.FieldName;

            // Get the Window body HTML
            var listboxes = (RadListBox)placeHolderParent.FindControlRecursive(controlObjectName);

            if (listboxes is not null)
            {
                var listItemCollection = listboxes.CheckedItems;
                foreach (var listItem in listItemCollection)
                {
                    ControlValues item = new ControlValues();
                    item.ControlValue = listItem.Text;
                    item.ControlName = controlGroupString;
                    item.Caption = field.FieldCaption;

                    results.Add(item);
                }
            }

        }
        return results;
    }

    /// <summary>
    /// Returns the masked box's TextWithLiterals, which is the entry with the mask's literal
    /// characters included. A mandatory box with empty Text returns an empty value and adds the
    /// required style to its label. When StartWithBlank is set, a non-empty entry shorter than the
    /// mask is replaced by "Partial entry not allowed".
    /// </summary>
    private ControlValues getMaskedTextBoxValues(UserFormsField field, int index)
    {

        ControlValues item = new ControlValues();

        bool missingRequiredField = false;

        string controlObjectName = "FormField" + index;
        string controlObjectLabelName = "FormLabel" + index;

        var parent = PlaceholderFormFields.ID;
        var placeHolderParent = (PlaceHolder)Page.FindControlRecursive(parent);

        if (placeHolderParent != null)
        {
            // Get the Window body HTML
            var maskedTextBox = (RadMaskedTextBox)placeHolderParent.FindControlRecursive(controlObjectName);

            if (maskedTextBox is not null)
            {
                var maskedtext = maskedTextBox.Text;

                bool mandatory = field.Mandatory ?? false;
                if (string.IsNullOrEmpty(maskedtext) && mandatory == true)
                {
                    missingRequiredField = true;
                    item.ControlValue = string.Empty;
                }
                else
                {
                    // Get the output as masked text without the number symbol
                    item.ControlValue = maskedTextBox.TextWithLiterals;

                }
                // Completeness is judged only by length. For example, a 10-character
                // TextWithLiterals against a 14-character Mask counts as partial.
                int maskTextWithLiteralsLength = maskedTextBox.Mask.Length;
                int textWithTextWithLiteralsLength = maskedTextBox.TextWithLiterals.Length;

                if (!string.IsNullOrEmpty(maskedtext))
                {
                    // StartWithBlank serves here as the switch for the partial-entry check.
                    bool blankAllowed = field.StartWithBlank ?? false;
                    if (blankAllowed && maskTextWithLiteralsLength > textWithTextWithLiteralsLength && missingRequiredField == false)
                    {
                        // user enteered incomplete data
                        item.ControlValue = "Partial entry not allowed";
                    }

                }



            }
            // Get the title of the FormLabel
            var controlObjectLabel = (RadLabel)placeHolderParent.FindControlRecursive(controlObjectLabelName);
            if (controlObjectLabel is not null)
            {
                item.ControlName = field.FieldName ?? controlObjectLabel.Text;

                if (missingRequiredField)
                {
                    controlObjectLabel.CssClass += " form-fields-required";
                }
            }
            item.Caption = field.FieldCaption;


        }
        return item;
    }

    /// <summary>
    /// Returns the selected item's text, not its option id. With nothing selected ControlValue
    /// stays null.
    /// </summary>
    private ControlValues getRadioButtonListValues(UserFormsField field, int index)
    {
        ControlValues item = new ControlValues();

        string controlObjectName = "FormField" + index;
        string controlObjectLabelName = "FormLabel" + index;

        var parent = PlaceholderFormFields.ID;
        var placeHolderParent = (PlaceHolder)Page.FindControlRecursive(parent);

        if (placeHolderParent != null)
        {
            // Get the Window body HTML
            var radioButtonList = (RadRadioButtonList)placeHolderParent.FindControlRecursive(controlObjectName);

            if (radioButtonList is not null)
            {
                if (radioButtonList.SelectedItem is not null)
                {
                    item.ControlValue = radioButtonList.SelectedItem.Text;
                }

            }
            // Get the title of the FormLabel
            var controlObjectLabel = (RadLabel)placeHolderParent.FindControlRecursive(controlObjectLabelName);
            if (controlObjectLabel is not null)
            {
                item.ControlName = field.FieldName ?? controlObjectLabel.Text;
            }
            item.Caption = field.FieldCaption;
        }
        return item;
    }

    /// <summary>
    /// Returns SelectedText. When the blank first item is chosen, this is what the mandatory check
    /// compares with an empty string.
    /// </summary>
    private ControlValues getDropDownValues(UserFormsField field, int index)
    {
        ControlValues item = new ControlValues();

        string controlObjectName = "FormField" + index;
        string controlObjectLabelName = "FormLabel" + index;

        var parent = PlaceholderFormFields.ID;
        var placeHolderParent = (PlaceHolder)Page.FindControlRecursive(parent);

        if (placeHolderParent != null)
        {
            // Get the Window body HTML
            var dropDownBox = (RadDropDownList)placeHolderParent.FindControlRecursive(controlObjectName);

            if (dropDownBox is not null)
            {
                item.ControlValue = dropDownBox.SelectedText;
            }
            // Get the title of the FormLabel
            var controlObjectLabel = (RadLabel)placeHolderParent.FindControlRecursive(controlObjectLabelName);
            if (controlObjectLabel is not null)
            {
                item.ControlName = field.FieldName ?? controlObjectLabel.Text;
            }

            item.Caption = field.FieldCaption;
        }
        return item;
    }

    /// <summary>
    /// Reads RadTextBox.Text for the TextBox, MultiLine and MultiLineTextBox types, with the name
    /// taken from FieldName or else the label text.
    /// </summary>
    private ControlValues getTextBoxValues(UserFormsField field, int index)
    {
        ControlValues item = new ControlValues();

        string controlObjectName = "FormField" + index;
        string controlObjectLabelName = "FormLabel" + index;

        var parent = PlaceholderFormFields.ID;
        var placeHolderParent = (PlaceHolder)Page.FindControlRecursive(parent);

        if (placeHolderParent != null)
        {
            // Get the Window body HTML
            var textbox = (RadTextBox)placeHolderParent.FindControlRecursive(controlObjectName);

            if (textbox is not null)
            {
                item.ControlValue = textbox.Text;
            }
            // Get the title of the FormLabel
            var controlObjectLabel = (RadLabel)placeHolderParent.FindControlRecursive(controlObjectLabelName);
            if (controlObjectLabel is not null)
            {
                item.ControlName = field.FieldName ?? controlObjectLabel.Text;
            }
            item.Caption = field.FieldCaption;
        }
        return item;
    }

    // New is NumericTextBox
    private ControlValues getNumericTextBoxValues(UserFormsField field, int index)
    {
        // Returns the numeric box's Text unchanged, with the name taken from FieldName or else the
        // label text.
        ControlValues item = new ControlValues();

        string controlObjectName = "FormField" + index;
        string controlObjectLabelName = "FormLabel" + index;

        var parent = PlaceholderFormFields.ID;
        var placeHolderParent = (PlaceHolder)Page.FindControlRecursive(parent);

        if (placeHolderParent != null)
        {
            // Get the Window body HTML
            var numericTextbox = (RadNumericTextBox)placeHolderParent.FindControlRecursive(controlObjectName);

            if (numericTextbox is not null)
            {
                item.ControlValue = numericTextbox.Text;
            }
            // Get the title of the FormLabel
            var controlObjectLabel = (RadLabel)placeHolderParent.FindControlRecursive(controlObjectLabelName);
            if (controlObjectLabel is not null)
            {
                item.ControlName = field.FieldName ?? controlObjectLabel.Text;
            }
            item.Caption = field.FieldCaption;
        }
        return item;
    }

    /// <summary>
    /// Walks the visible fields in DisplayOrder and appends the caption of each mandatory field
    /// whose reader reports no value. No value means null for date pickers, "False" for checkboxes,
    /// no ticked items for checkbox lists, null or empty for radio lists, and exactly string.Empty
    /// for the other text-based types and the drop-down. Formatted boxes are also checked for
    /// partial entry when StartWithBlank is set, mandatory or not.
    /// </summary>
    private List<string> CheckAllRequiredFields(List<string> missingRequiredField)
    {

        // Loop through all the fields in the tblforms data
        var softedFields = _userFormFields.OrderBy(o => o.DisplayOrder).ToList();
        // The list is sorted again by DisplayOrder, which keeps the messages in on-page order.
        foreach (var field in softedFields)
        {
            bool hidden = field.Hidden ?? false;
            // Exclude hidden fields
            if (hidden == true)
            {
                // Hidden fields are never reported, even when mandatory.
                continue;

            }

            int displayOrder = field.DisplayOrder ?? 0;




            // Depending on the fieldtype call a function to validate the field data
            if (field.FieldType == "DatePicker")
            {
                bool mandatory = field.Mandatory ?? false;
                if (mandatory == true)
                {
                    var control = getDatePickerValues(field, displayOrder);
                    if (control.ControlValue is null)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }

            if (field.FieldType == "CheckBox")
            {
                bool mandatory = field.Mandatory ?? false;
                if (mandatory == true)
                {
                    var control = getCheckBoxValues(field, displayOrder);
                    if (control.ControlValue.ToLower() == "false")
                    {
                        var caption = control.Caption;
                        missingRequiredField.Add(caption);
                    }
                }
            }

            if (field.FieldType == "CheckBoxList")//listbox
            {
                bool mandatory = field.Mandatory ?? false;
                if (mandatory == true)
                {
                    var controls = getListBoxValues(field, displayOrder);
                    if (controls.Count == 0)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }
            if (field.FieldType == "DropDownList")
            {
                bool mandatory = field.Mandatory ?? false;
                if (mandatory == true)
                {
                    var control = getDropDownValues(field, displayOrder);
                    if (control.ControlValue == string.Empty)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }

            if (field.FieldType == "FormattedTextBox")
            {
                // The masked reader runs even for non-mandatory fields, because the partial-entry
                // check below needs its result.
                var control = getMaskedTextBoxValues(field, displayOrder);

                // Check if the field is required
                bool mandatory = field.Mandatory ?? false;
                if (mandatory == true)
                {
                    if (control.ControlValue == string.Empty)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }

                bool blankAllowed = field.StartWithBlank ?? false;
                if (blankAllowed == true)
                {
                    if (control.ControlValue == "Partial entry not allowed")
                    {
                        // For example, a partial entry in a field captioned Phone is reported as
                        // "Phone: Partial entry not allowed".
                        missingRequiredField.Add(field.FieldCaption + ": Partial entry not allowed");
                    }

                }
            }

            if (field.FieldType == "MultiLine")
            {
                bool mandatory = field.Mandatory ?? false;
                if (mandatory == true)
                {
                    var control = getTextBoxValues(field, displayOrder);
                    if (control.ControlValue == string.Empty)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }

            if (field.FieldType == "OptionList")
            {
                bool mandatory = field.Mandatory ?? false;
                if (mandatory == true)
                {
                    var control = getRadioButtonListValues(field, displayOrder);
                    if (string.IsNullOrEmpty(control.ControlValue))
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }

            if (field.FieldType == "TextBox")
            {
                bool mandatory = field.Mandatory ?? false;
                if (mandatory == true)
                {
                    var control = getTextBoxValues(field, displayOrder);
                    // The exact comparison with string.Empty means a null value, as returned when
                    // the control is not found, is not reported as missing.
                    if (control.ControlValue == string.Empty)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }




            if (field.FieldType == "SearchBox")
            {
                bool mandatory = field.Mandatory ?? false;
                if (mandatory == true)
                {
                    var control = getSerachBoxValues(field, displayOrder);
                    if (control.ControlValue == string.Empty)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }

            if (field.FieldType == "NumericTextBox")
            {
                bool mandatory = field.Mandatory ?? false;
                if (mandatory == true)
                {
                    var control = getNumericTextBoxValues(field, displayOrder);
                    if (control.ControlValue == string.Empty)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }


        }

        return missingRequiredField;
    }

    /// <summary>
    /// Returns to the admin settings page for the same form, passing the raw formid from the hidden
    /// field back in the query string.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. OK in this situation.")]
    protected void UxButtonBack_Click(object sender, EventArgs e)
    {

        Response.Redirect("~/Admin/FormsSettings.aspx?formid=" + hidFormId.Value);
    }

    /// <summary>
    /// Sends the user to the site's home page after a submission.
    /// </summary>
    protected void uxButtonClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Default.aspx");
    }
    #endregion
}
