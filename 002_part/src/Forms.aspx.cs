/*
 * Renders a user-defined form from database rows and turns the visitor's answers into an XML file
 * on disk. On every request whose formid query value parses as a Guid, Page_Init rebuilds the
 * field controls inside PlaceholderFormFields from the UserForms, UserFormsFields and
 * UserFormsOptions rows, and keeps the field rows in _userFormFields. The Add* builders name their
 * controls "FormField", "FormLabel" and "HelpLabel" followed by the field's DisplayOrder. On
 * submit, CheckAllRequiredFields and the get*Values readers find the controls again by those IDs,
 * and uxButtonSubmit_Click writes one "section" element per answer, moves uploaded files out of a
 * per-user temp folder, and saves the document under ~/Automate. Reading the answers depends on
 * the control tree being rebuilt first, so CreateFormFields has to run in Page_Init, before posted
 * values are applied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using App_Code;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Controls;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.Utilities;
using Path = System.IO.Path;

public class Forms : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected RadAjaxManager RadAjaxManager1;
    protected HiddenField hidFormId;
    protected RadAjaxLoadingPanel LoadingPanel;
    protected RadAjaxPanel RadAjaxPanel1;
    protected System.Web.UI.WebControls.Label UxLabelAdminHeader;
    protected RadButton UxButtonBack;
    protected System.Web.UI.WebControls.Panel PreviewPanel;
    protected PlaceHolder PlaceholderFormFields;
    protected RadButton uxButtonSubmit;
    protected RadButton uxButtonClose;
    protected RadTextBox UxTextBoxError;
    protected RadLabel UxLabelConfirmation;
    protected System.Web.UI.WebControls.Panel UxPanelConfirmation;
    protected RadTextBox UxTextboxXml;

    /// <summary>
    /// Field rows of the loaded form, sorted by DisplayOrder. CreateFormFields fills the list
    /// during Page_Init, and the submit handler and CheckAllRequiredFields read it later in the
    /// same request, because a page instance does not survive between requests. The list stays
    /// empty when formid is missing or not a Guid, or when the form has no fields; in that case
    /// submit finds nothing to validate and writes only the user attributes and the datestamp.
    /// </summary>
    private List<UserFormsField> _userFormFields = new List<UserFormsField>();

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // A new page object is built for each request, so the handler is attached again on every
        // load, postbacks included. Master here is the typed cast defined at the end of the class.
        Master.LanguageHasChanged += MasterPage_LanguageChanged;

            if (Page.IsPostBack) return;
            {
                CreateUi();
                Translate();
            }
    }

    private void CreateUi()
    {
        
    }

    private void Translate()
    {
        
    }

    /// <summary>
    /// Init runs before view state and posted values are applied. Dynamically created controls must
    /// exist by then for their posted values to reach them on a postback. A missing or empty formid
    /// leaves the placeholder empty. A formid that is not a Guid is still stored in hidFormId,
    /// where the submit handler uses it as the fallback folder name and the Back button passes it
    /// on.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        string formIdValue = Request.QueryString["formid"];

        if (!string.IsNullOrEmpty(formIdValue))
        {
            string previewValue = Request.QueryString["preview"];
            if (!string.IsNullOrWhiteSpace(previewValue))
            {
                // Any non-blank preview value, for example "1", shows PreviewPanel. After saving,
                // the submit handler checks PreviewPanel.Visible to decide whether to show the
                // saved XML.
                PreviewPanel.Visible = true;
            }
                
            // This is stored before the Guid check, so Back and submit still get the raw query
            // value even when it does not parse.
            hidFormId.Value = formIdValue;
            Guid formId = Guid.Empty;
            if (Guid.TryParse(formIdValue, out formId))
            {
                CreateFormFields(formId);
            }
        }
    }

    /// <summary>
    /// Adds one "form-body" div to the placeholder and appends a section to it for each field row,
    /// in DisplayOrder. The submit-button caption and the confirmation text come from the UserForm
    /// row; the defaults apply when that row is missing or when a value is null. Field types the
    /// switch does not list, such as SubHeading rows, add nothing on their own; sub-heading text
    /// appears only through a Heading field.
    /// </summary>
    private void CreateFormFields(Guid formId)
    {
        HtmlGenericControl newDiv = new HtmlGenericControl("DIV");
        newDiv.Attributes.Add("class", "form-body");
        PlaceholderFormFields.Controls.Add(newDiv);

        using (SkylineEntities db = new SkylineEntities())
        {
            //get the form info first
            UserForm userForm = db.UserForms.Where(uf => uf.FormId.Equals(formId)).FirstOrDefault();

            if (userForm != null)
            {
                // The "??" fallback covers null only, so a stored empty string gives an empty
                // caption rather than "Submit".
                uxButtonSubmit.Text = userForm.SubmitButtonText ?? "Submit";
                UxLabelConfirmation.Text = userForm.ConfirmationMessage ?? "Thank you for submitting the form";
            }

            //continue on with the field setup
            _userFormFields = db.UserFormsFields.Where(uff => uff.FormId.Equals(formId)).OrderBy(uff => uff.DisplayOrder).ToList();

            // With no field rows, the page keeps just the empty form-body div.
            if (!_userFormFields.Any())
            {
                //there's no form to load so we can end processing
                return;
            }

            // The context stays open for the whole loop because the drop-down, option-list,
            // checkbox-list, upload and HTML builders query option rows through it.
            foreach (UserFormsField userFormField in _userFormFields)
            {
                switch (userFormField.FieldType)
                {
                    case "Heading":
                        // The sub-heading is taken from a SubHeading field of the same form,
                        // whatever its DisplayOrder. FirstOrDefault has no ordering here, so if
                        // several exist, which one is chosen is not fixed. The heading text is the
                        // heading field's first option row, and the field's Height is passed on as
                        // the size code. When the form has no SubHeading field, the sub-heading
                        // text comes back empty and AddFormTitle leaves it out.
                        Guid subHeadingFieldId = db.UserFormsFields.Where(uff => uff.FormId.Equals(formId) && uff.FieldType.Equals("SubHeading")).Select(uff => uff.FieldId).FirstOrDefault();
                        int? height = db.UserFormsFields.Where(uff => uff.FieldId.Equals(userFormField.FieldId)).Select(uff => uff.Height).FirstOrDefault();
                        string headingText = db.UserFormsOptions.Where(ufo => ufo.FieldId.Equals(userFormField.FieldId)).Select(ufo => ufo.OptionText).FirstOrDefault();
                        string subHeadingText = db.UserFormsOptions.Where(ufo => ufo.FieldId.Equals(subHeadingFieldId)).Select(ufo => ufo.OptionText).FirstOrDefault();
                        AddFormTitle(newDiv, headingText, height, subHeadingText);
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
                        AddDropDownList(newDiv, userFormField, db);
                        break;
                    case "OptionList":
                        AddOptionsList(newDiv, userFormField, db);
                        break;
                    case "CheckBoxList":
                        AddCheckBoxList(newDiv, userFormField, db);
                        break;
                    case "Upload":
                        AddUpload(newDiv, userFormField, db);
                        break;
                    case "HtmlEditor":
                        AddHtml(newDiv, userFormField, db);
                        break;
                    case "DatePicker":
                        AddDatePicker(newDiv, userFormField);
                        break;
                    case "SearchBox":
                        AddSearchBox(newDiv, userFormField);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Builds a quarter-width section with a search box. Its suggestion list is read from one
    /// column of an xlsx workbook stored under App_Data/SearchBoxFiles/{PortalId}/{DataSource}.
    /// When the file is missing, the box is disabled and the help text is replaced by a not-found
    /// message. The typed text is read back at submit by getSerachBoxValues. Null Width and Height
    /// fall back to 200 and 30.
    /// </summary>
    private void AddSearchBox(HtmlGenericControl newDiv, UserFormsField field)
    {
        HtmlGenericControl divSections = new HtmlGenericControl("DIV");
        divSections.Attributes.Add("class", "form-section quarter-width");

        int displayOrder = field.DisplayOrder ?? 0;

        RadLabel uxLabelHeading = new RadLabel();
        uxLabelHeading.Text = field.FieldCaption;
        uxLabelHeading.ID = "FormLabel" + displayOrder;
        uxLabelHeading.CssClass += "form-section-heading ";
        uxLabelHeading.RenderMode = RenderMode.Lightweight;

        if (field.Mandatory ?? false)
        {
            uxLabelHeading.CssClass += " form-fields-required";
        }

        // Initialize RadSearchBox
        RadSearchBox uxSearchBox = new RadSearchBox
        {
            ID = "FormField" + displayOrder,
            Width = field.Width ?? 200,
            Height = field.Height ?? 30,
            CssClass = "form-field-datepicker ",
            RenderMode = RenderMode.Lightweight,
            Skin = "Silk",
            Filter = SearchBoxFilter.StartsWith,
            MaxResultCount = 20,
            ShowSearchButton = false,
            MinFilterLength = 1,
            OnClientLoad = "setDelay",

        };
        // File path for reading items
        string datasource = field.DataSource;
        // For example, DataSource "Products.xlsx" on portal 7 resolves to
        // ~/App_Data/SearchBoxFiles/7/Products.xlsx, so each portal has its own set of source
        // files.
        string appdata = Server.MapPath("~/App_Data");
        string Base_Path = Path.Combine(appdata, "SearchBoxFiles");
        string portalIdFolder = PortalId.ToString();
        string portalIdPath = Path.Combine(Base_Path,portalIdFolder);
        string fullpath = Path.Combine(portalIdPath, datasource);
        bool exists = false;

        try
        {
             exists = File.Exists(fullpath);
            if (exists)
            {
                // File format may apt to change but currently it is assumed that excel file will be used with following parameters
                int worksheetNumber = field.WorksheatNumber ?? 1;
                bool isFirstRowHeader = field.WorkseatRowHearer ?? false;
                // Worksheet and column numbers are configured 1-based and converted to 0-based
                // indexes. A column setting of 3 becomes index 2, and worksheet 1 becomes
                // Worksheets[0]. When unset, both default to 1, meaning the first sheet and the
                // first column.
                int columnNumber = (field.WorksheatColumnNumber ?? 1) - 1;

                // Load the searchbox files from the local directory
                var provider = new XlsxFormatProvider();
                    // The stream is disposed once Import returns. The item list is built from the
                    // in-memory workbook, so it no longer depends on the file.
                    using (var stream = new FileStream(fullpath, FileMode.Open))
                    {
                        var workbook = provider.Import(stream);
                        var worksheet = workbook.Worksheets[worksheetNumber - 1];
                        List<string> items = GetListFromWorksheet(worksheet, isFirstRowHeader, columnNumber);
                        uxSearchBox.DataSource = items;
                    }
        
                // Enabled is set only after the import succeeds. If Import or the worksheet index
                // throws, control jumps to the catch and the box keeps whatever Enabled state it
                // was created with.
                uxSearchBox.Enabled = true;
            }
            else
            {
                uxSearchBox.Enabled = false;
            }
        }
        catch (Exception ex)
        {
            // The error is logged and swallowed so the remaining fields still render. Because
            // exists may already be true at that point, the configured help message is shown
            // instead of the not-found text.
            Logging.ErrorLog("Forms.aspx", "AddSearchBox", "Unexpected error: " + ex.Message);
        }

        RadLabel uxHelpLabel = new RadLabel();
        if (exists)
        {
            uxHelpLabel.Text = field.HelpMessage;
        }
        else {
            uxHelpLabel.Text = "Search Box Data Source not found on the server";
        }
        uxHelpLabel.RenderMode = RenderMode.Lightweight;
        uxHelpLabel.ID = "HelpLabel" + displayOrder;
        uxHelpLabel.CssClass = "form-section-helpmessage";

        // Finalize UI
        newDiv.Controls.Add(divSections);
        divSections.Controls.Add(uxLabelHeading);
        divSections.Controls.Add(uxSearchBox);
        // The help label, including the not-found message, is added only when a HelpMessage is
        // configured. A missing file with no help message therefore shows just a disabled box.
        if (!String.IsNullOrEmpty(field.HelpMessage))
        {
            divSections.Controls.Add(uxHelpLabel);
        }
    }

    private void SearchBoxOnSearch(object sender, SearchBoxEventArgs e)
    {
        if (!string.IsNullOrEmpty(e.Text))
        {
            string searchText = e.Text.Trim();

            RadSearchBox searchBox = (RadSearchBox)sender;
            List<string> filterDataSource = (List<string>)searchBox.DataSource;

            // filter items
            List<string> filteredItems = filterDataSource
                .Where(item => item.StartsWith(searchText, StringComparison.OrdinalIgnoreCase))
                .ToList();

            PopulateRadSearchBox(searchBox, filteredItems);
        }
    }

    private void PopulateRadSearchBox(RadSearchBox searchBox, List<string> filteredItems)
    {
        // Clear previous items
        searchBox.Text = "";
        foreach (var item in filteredItems)
        {
        }
    }

    /// <summary>
    /// Reads one column from top to bottom, covering row indexes startRow through RowCount - 1,
    /// with 0-based cell coordinates. For example, 10 used rows with a header give rows 1 to 9,
    /// which is 9 items. Empty cells become "", so blank rows still produce entries in the list.
    /// The value taken is the cell's raw value string, not its displayed format.
    /// </summary>
    private List<string> GetListFromWorksheet(Worksheet worksheet, bool firstRowHeader,int columnNumber)
    {
        List<string> items = new List<string>();

        int numberOfUsedRows = worksheet.UsedCellRange.RowCount; // Number of used rows in the worksheet
        int startRow = firstRowHeader ? 1 : 0; // Start from 1 if first row has header, else 0

        for (int rowIndex = startRow; rowIndex < numberOfUsedRows; rowIndex++)
        {
            var cellValue = worksheet.Cells[rowIndex, columnNumber].GetValue().Value;
            string value = cellValue != null ? cellValue.RawValue : string.Empty;
            items.Add(value);
        }

        return items;
    }

    /// <summary>
    /// Builds a quarter-width date section, 200 by 30 unless Width or Height is set. With typing
    /// disabled, a date can only come from the picker popup, so SelectedDate is either a picked
    /// date or null. getDatePickerValues and the mandatory check in CheckAllRequiredFields rely on
    /// that.
    /// </summary>
    private void AddDatePicker(HtmlGenericControl newDiv, UserFormsField field)
    {
        HtmlGenericControl divSections = new HtmlGenericControl("DIV");
        divSections.Attributes.Add("class", "form-section quarter-width");

        int displayOrder = field.DisplayOrder ?? 0;

        RadLabel uxLabelHeading = new RadLabel();
        uxLabelHeading.Text = field.FieldCaption;
        uxLabelHeading.ID = "FormLabel" + displayOrder;
        uxLabelHeading.CssClass += "form-section-heading ";
        uxLabelHeading.RenderMode = RenderMode.Lightweight;

        if(field.Mandatory ?? false)
        {
            uxLabelHeading.CssClass += " form-fields-required";
        }

        RadDatePicker uxDatePicker = new RadDatePicker();
        uxDatePicker.ID = "FormField" + displayOrder;
        uxDatePicker.Width = field.Width ?? 200;
        uxDatePicker.Height = field.Height ?? 30;
        uxDatePicker.CssClass += "form-field-datepicker ";
        uxDatePicker.RenderMode = RenderMode.Lightweight;
        uxDatePicker.EnableTyping = false;
        uxDatePicker.Skin = "Silk";

        RadLabel uxHelpLabel = new RadLabel();
        uxHelpLabel.Text = field.HelpMessage;
        uxHelpLabel.RenderMode = RenderMode.Lightweight;
        uxHelpLabel.ID = "HelpLabel" + displayOrder;
        uxHelpLabel.CssClass = "form-section-helpmessage";

        newDiv.Controls.Add(divSections);
        divSections.Controls.Add(uxLabelHeading);
        divSections.Controls.Add(uxDatePicker);
        if (!String.IsNullOrEmpty(field.HelpMessage))
        {
            divSections.Controls.Add(uxHelpLabel);
        }
    }

    /// <summary>
    /// Builds a static content block with no input control. The submit switch has no HtmlEditor
    /// case, so nothing from it reaches the XML. Width above 400 gives the full-width class; a null
    /// Width compares false and falls back to the normal class.
    /// </summary>
    private void AddHtml(HtmlGenericControl newDiv, UserFormsField field, SkylineEntities context)
    {
        HtmlGenericControl divSections = new HtmlGenericControl("DIV");
        if (field.Width > 400)
        {
            divSections.Attributes.Add("class", "form-section full-width");
        } 
        else
        {
            divSections.Attributes.Add("class", "form-section");
        }

        int displayOrder = field.DisplayOrder ?? 0;

        Literal uxLiteralFormField = new Literal();
        // The ID comes from a new GUID, so it changes on every request; nothing looks this literal
        // up again.
        uxLiteralFormField.ID = "Literal" + Guid.NewGuid();

        // The option text is stored HTML-encoded. The first option by DisplayOrder is decoded and
        // given to the Literal, which writes its Text into the page as-is. With no option row, the
        // text is null and the block renders empty.
        string htmlEncoded = context.UserFormsOptions.Where(ufo => ufo.FieldId == field.FieldId).OrderBy(ufo => ufo.DisplayOrder).Select(ufo => ufo.OptionText).FirstOrDefault();
        string htmlDecoded = HttpUtility.HtmlDecode(htmlEncoded);

        uxLiteralFormField.Text = htmlDecoded;

        newDiv.Controls.Add(divSections);
        divSections.Controls.Add(uxLiteralFormField);
    }

    /// <summary>
    /// Builds a single-file upload section. field.Mask is reused as a comma-separated list of
    /// allowed extensions, and DefaultText becomes the select-button caption, defaulting to
    /// "Upload". Uploaded files go to the per-user temp folder through Upload_FileUploaded, and the
    /// submit handler moves them from there.
    /// </summary>
    private void AddUpload(HtmlGenericControl newDiv, UserFormsField field, SkylineEntities context)
    {
        HtmlGenericControl divSections = new HtmlGenericControl("DIV");
        divSections.Attributes.Add("class", "form-section");

        int displayOrder = field.DisplayOrder ?? 0;

        HtmlGenericControl divUpload = new HtmlGenericControl("DIV");
        divUpload.Attributes.Add("class", "form-upload-div");
        divUpload.Attributes.Add("runat", "server");
        divUpload.Attributes.Add("id", "UploadDiv");

        RadLabel uxHelpLabel = new RadLabel();
        uxHelpLabel.Text = field.HelpMessage;
        uxHelpLabel.RenderMode = RenderMode.Lightweight;
        uxHelpLabel.ID = "HelpLabel" + displayOrder;
        uxHelpLabel.CssClass = "form-section-helpmessage";

        string allowedFileTypes = field.Mask;
        // An empty Mask returns before anything is added to newDiv, so the field is absent from
        // the page. The submit handler's Upload case still runs for the field and checks the temp
        // folder.
        if (string.IsNullOrEmpty(allowedFileTypes))
        {
            return;
        }
        // For example, Mask ".pdf,.docx" gives the array [".pdf", ".docx"], and the label below
        // reads "Allowed file types: .pdf .docx".
        string[] allowedExtensions = allowedFileTypes.Split(new char[] { ',' }).ToArray();

        RadAsyncUpload uxFileUpload = new RadAsyncUpload();
        // DisableUploadButton finds the control by this fixed ID rather than by a
        // DisplayOrder-based one.
        uxFileUpload.ID = "FileUpload";
        uxFileUpload.RenderMode = RenderMode.Lightweight;
        uxFileUpload.AllowedFileExtensions = allowedExtensions;
        uxFileUpload.MultipleFileSelection = Telerik.Web.UI.AsyncUpload.MultipleFileSelection.Disabled; // single file selection
        uxFileUpload.UploadedFilesRendering = Telerik.Web.UI.AsyncUpload.UploadedFilesRendering.BelowFileInput; // display files below Browse button
        uxFileUpload.CssClass = "form-upload";
        uxFileUpload.HideFileInput = true;
        uxFileUpload.InputSize = 32;
        uxFileUpload.ChunkSize = 2097152; // 2 MB upload chunck size
        uxFileUpload.TemporaryFileExpiration = new TimeSpan(1, 0, 0); // 1 hour time span to automatically remove file. this can be set on client side with ExpireIn parameter

        string uploadText = field.DefaultText;
        if(string.IsNullOrEmpty(uploadText))
        {
            uploadText = "Upload";
        }
        uxFileUpload.Localization.Select = uploadText;

        // The handler stores each uploaded file on the server when the upload control raises its
        // event during a postback.
        uxFileUpload.FileUploaded += new FileUploadedEventHandler(Upload_FileUploaded);


        RadLabel allowedExtensions_uxLabelHelpMessage = new RadLabel();
        allowedExtensions_uxLabelHelpMessage.Text = "Allowed file types: " + allowedFileTypes.Replace(",", " ");
        allowedExtensions_uxLabelHelpMessage.RenderMode = RenderMode.Lightweight;
        allowedExtensions_uxLabelHelpMessage.ID = "AllowedExtenstions" + displayOrder;
        allowedExtensions_uxLabelHelpMessage.CssClass = "form-label-allowed-extensions";

        newDiv.Controls.Add(divSections);
        divUpload.Controls.Add(uxFileUpload);
        divUpload.Controls.Add(allowedExtensions_uxLabelHelpMessage);
        divSections.Controls.Add(divUpload);
        divSections.Controls.Add(uxHelpLabel);
    }

    /// <summary>
    /// Saves an uploaded file under ~/UploadTemp/{CurrentUserGuid}, creating both folders when
    /// missing. The submit handler later reads every file in that same per-user folder, moves it to
    /// ~/Automate/Uploads, and deletes the folder.
    /// </summary>
    private void Upload_FileUploaded(object sender, FileUploadedEventArgs e)
    {
        var uploadPath = HttpContext.Current.Server.MapPath(("~/UploadTemp"));

        if (!Directory.Exists(uploadPath))
            Directory.CreateDirectory(uploadPath);

        var savePath = Path.Combine(uploadPath, CurrentUserGuid.ToString());

        if (!Directory.Exists(savePath))
            Directory.CreateDirectory(savePath);

        // saveRoot ends with a separator, so the prefix test matches whole folder names only. With
        // root ...\UploadTemp\abc\, a path under ...\UploadTemp\abcd\ does not match.
        // Path.GetFileName drops any directory part of the client-supplied name, so
        // "docs\report.pdf" becomes "report.pdf".
        string saveRoot = Path.GetFullPath(savePath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string filename = Path.GetFullPath(Path.Combine(saveRoot, Path.GetFileName(e.File.GetName())));
        // A resolved path outside saveRoot, or one equal to it as an empty name produces, returns
        // without saving and without any error. SaveAs overwrites, so a later upload with the same
        // name replaces the earlier file.
        if (!filename.StartsWith(saveRoot, StringComparison.OrdinalIgnoreCase) || filename.Length == saveRoot.Length)
        {
            return;
        }
        e.File.SaveAs(filename, true);

    }

    /// <summary>
    /// Builds the heading group: a title label plus an optional sub-heading div, added to the form
    /// body at the heading field's position. headingSize is the heading field's Height, mapped to a
    /// font size of 8 + 4 × size; for example, Height 3 gives 20 and Height 0 gives 8. A null
    /// Height leaves the font size to the CSS. An empty sub-heading adds no sub-heading div.
    /// </summary>
    private void AddFormTitle(HtmlGenericControl newDiv, string headingText, int? headingSize, string subHeadingText)
    {
        HtmlGenericControl divHeaders = new HtmlGenericControl("DIV");
        divHeaders.Attributes.Add("class", " form-header-group");
        divHeaders.Attributes.Add("id", "HeadGroupDiv");
        divHeaders.Attributes.Add("runat", "server");

        HtmlGenericControl divHeader = new HtmlGenericControl("DIV");
        divHeader.Attributes.Add("class", " form-header");
        divHeaders.Controls.Add(divHeader);


        RadLabel uxLabelFormFieldsTitle = new RadLabel();
        uxLabelFormFieldsTitle.RenderMode = RenderMode.Lightweight;
        uxLabelFormFieldsTitle.ID = "uxLabelFormFieldsTitle";
        uxLabelFormFieldsTitle.Text = headingText;
        uxLabelFormFieldsTitle.CssClass += "header-text";
        if (headingSize != null)
        {
            int size = headingSize ?? 0;
            int fontSize = 8 + (size * 4);
            uxLabelFormFieldsTitle.Font.Size = fontSize;
        }

        divHeader.Controls.Add(uxLabelFormFieldsTitle);


        if (!string.IsNullOrEmpty(subHeadingText))
        {
            HtmlGenericControl divSubHeader = new HtmlGenericControl("DIV");
            divSubHeader.Attributes.Add("class", " form-subheader");
            RadLabel uxLabelFormFieldsSubTitle = new RadLabel();
            uxLabelFormFieldsSubTitle.RenderMode = RenderMode.Lightweight;
            uxLabelFormFieldsSubTitle.ID = "uxLabelFormFieldsSubTitle";
            uxLabelFormFieldsSubTitle.Text = subHeadingText;
            uxLabelFormFieldsSubTitle.CssClass += "subheader-text";
            divSubHeader.Controls.Add(uxLabelFormFieldsSubTitle);

            divHeaders.Controls.Add(divSubHeader);
        }

        newDiv.Controls.Add(divHeaders);

    }

    private void AddFromSubTitle(HtmlGenericControl newDiv, string subHeadingText)
    {
        HtmlGenericControl divSubHeader = new HtmlGenericControl("DIV");
        divSubHeader.Attributes.Add("class", " form-subheader");
        RadLabel uxLabelFormFieldsSubTitle = new RadLabel();
        uxLabelFormFieldsSubTitle.RenderMode = RenderMode.Lightweight;
        uxLabelFormFieldsSubTitle.ID = "uxLabelFormFieldsSubTitle";
        uxLabelFormFieldsSubTitle.Text = subHeadingText;
        uxLabelFormFieldsSubTitle.CssClass += "subheader-text";
        divSubHeader.Controls.Add(uxLabelFormFieldsSubTitle);

        newDiv.Controls.Add(divSubHeader);

    }

    /// <summary>
    /// Builds a checkbox whose caption is its own text, so there is no FormLabel control;
    /// getCheckBoxValues therefore names the answer from FieldName alone. A hidden field uses
    /// visibility:hidden, which keeps its layout space while the control stays on the page and its
    /// value is still posted.
    /// </summary>
    private void AddCheckBox(HtmlGenericControl newDiv, UserFormsField field)
    {
        HtmlGenericControl divSections = new HtmlGenericControl("DIV");
        divSections.Attributes.Add("class", "form-section");

        int displayOrder = field.DisplayOrder ?? 0;

        RadCheckBox uxCheckBox = new RadCheckBox();
        uxCheckBox.ID = "FormField" + displayOrder;
        uxCheckBox.Text = field.FieldCaption;
        uxCheckBox.CssClass += "form-field-checkbox";
        uxCheckBox.CausesValidation = false;
        uxCheckBox.AutoPostBack = false;
        uxCheckBox.RenderMode = RenderMode.Lightweight;

        if (field.Mandatory ?? false)
        {
            uxCheckBox.CssClass += " form-fields-required";
        }

        RadLabel uxHelpLabel = new RadLabel();
        uxHelpLabel.Text = field.HelpMessage;
        uxHelpLabel.RenderMode = RenderMode.Lightweight;
        uxHelpLabel.ID = "HelpLabel" + displayOrder;
        uxHelpLabel.CssClass = "form-section-helpmessage";

        newDiv.Controls.Add(divSections);
        divSections.Controls.Add(uxCheckBox);
        if (!String.IsNullOrEmpty(field.HelpMessage))
        {
            divSections.Controls.Add(uxHelpLabel);

        }
        if (field.Hidden ?? false)
        {
            divSections.Attributes.Add("style", "visibility: hidden");
        }
    }

    /// <summary>
    /// Builds a multi-line text section, defaulting to 400 by 100. Width above 400 gives the
    /// full-width class: Width 500 becomes full-width, and a null Width both compares false and
    /// falls back to 400. The answer is read by getTextBoxValues, the same reader single-line boxes
    /// use.
    /// </summary>
    private void AddMultilineTextBox(HtmlGenericControl newDiv, UserFormsField field)
    {
        HtmlGenericControl divSections = new HtmlGenericControl("DIV");
        if (field.Width > 400)
        {
            divSections.Attributes.Add("class", "form-section full-width");
        }
        else
        {
            divSections.Attributes.Add("class", "form-section");
        }

        int displayOrder = field.DisplayOrder ?? 0;

        RadLabel uxLabelHeading = new RadLabel();
        uxLabelHeading.Text = field.FieldCaption;
        uxLabelHeading.ID = "FormLabel" + displayOrder;
        uxLabelHeading.RenderMode = RenderMode.Lightweight;
        uxLabelHeading.CssClass += "form-section-heading ";

        if (field.Mandatory ?? false)
        {
            uxLabelHeading.CssClass += " form-fields-required";
        }

        RadTextBox uxTextBoxMultiLine = new RadTextBox();
        uxTextBoxMultiLine.ID = "FormField" + displayOrder;
        uxTextBoxMultiLine.TextMode = InputMode.MultiLine;
        uxTextBoxMultiLine.Width = field.Width ?? 400;
        uxTextBoxMultiLine.Height = field.Height ?? 100;
        uxTextBoxMultiLine.CssClass += "form-field-textbox-multiline ";
        uxTextBoxMultiLine.EmptyMessage = field.EmptyText;
        uxTextBoxMultiLine.Text = field.DefaultText;
        uxTextBoxMultiLine.RenderMode = RenderMode.Lightweight;

        RadLabel uxHelpLabel = new RadLabel();
        uxHelpLabel.Text = field.HelpMessage;
        uxHelpLabel.RenderMode = RenderMode.Lightweight;
        uxHelpLabel.ID = "HelpLabel" + displayOrder;
        uxHelpLabel.CssClass = "form-section-helpmessage";

        newDiv.Controls.Add(divSections);
        divSections.Controls.Add(uxLabelHeading);
        divSections.Controls.Add(uxTextBoxMultiLine);
        if (!String.IsNullOrEmpty(field.HelpMessage))
        {
            divSections.Controls.Add(uxHelpLabel);

        }
        if (field.Hidden ?? false) 
        {
            divSections.Attributes.Add("style", "visibility: hidden");
        }

    }

    /// <summary>
    /// Builds a list box with checkboxes, one item per option in DisplayOrder. The item Value holds
    /// OptionId, but getListBoxValues submits the item Text. Each checked item becomes its own XML
    /// section, and a mandatory list with nothing checked is reported by CheckAllRequiredFields.
    /// </summary>
    private void AddCheckBoxList(HtmlGenericControl newDiv, UserFormsField field, SkylineEntities context)
    {
        HtmlGenericControl divSections = new HtmlGenericControl("DIV");
        divSections.Attributes.Add("class", "form-section");

        int displayOrder = field.DisplayOrder ?? 0;

        List<UserFormsOption> formOptions = context.UserFormsOptions.Where(ufo => ufo.FieldId == field.FieldId).OrderBy(ufo => ufo.DisplayOrder).ToList();

        RadLabel uxLabelHeading = new RadLabel();
        uxLabelHeading.Text = field.FieldCaption;
        uxLabelHeading.ID = "FormLabel" + displayOrder;
        uxLabelHeading.RenderMode = RenderMode.Lightweight;
        uxLabelHeading.CssClass += "form-section-heading ";

        if (field.Mandatory ?? false)
        {
            uxLabelHeading.CssClass += "form-fields-required";
        }

        RadListBox uxListBox = new RadListBox();
        uxListBox.ID = "FormField" + displayOrder;
        uxListBox.Width = field.Width ?? 400;
        uxListBox.CheckBoxes = true;
        uxListBox.ShowCheckAll = false;
        uxListBox.CssClass += "form-field-listbox";
        uxListBox.RenderMode = RenderMode.Lightweight;

        foreach (UserFormsOption option in formOptions)
        {
            RadListBoxItem item = new RadListBoxItem();
            item.Text = option.OptionText;
            item.Value = option.OptionId.ToString();
            uxListBox.Items.Add(item);
        }

        RadLabel uxHelpLabel = new RadLabel();
        uxHelpLabel.Text = field.HelpMessage;
        uxHelpLabel.ID = "HelpLabel" + displayOrder;
        uxHelpLabel.RenderMode = RenderMode.Lightweight;
        uxHelpLabel.CssClass = "form-section-helpmessage";

        newDiv.Controls.Add(divSections);
        divSections.Controls.Add(uxLabelHeading);
        divSections.Controls.Add(uxListBox);
        if (!String.IsNullOrEmpty(field.HelpMessage))
        {
            divSections.Controls.Add(uxHelpLabel);
        }
    }

    /// <summary>
    /// Builds a drop-down of the field's options in DisplayOrder, with an optional blank first item
    /// and an optional default selection. The submitted value is the selected text, which
    /// getDropDownValues reads.
    /// </summary>
    private void AddDropDownList(HtmlGenericControl newDiv, UserFormsField field, SkylineEntities context)
    {
        HtmlGenericControl divSections = new HtmlGenericControl("DIV");
        divSections.Attributes.Add("class", "form-section");

        int displayOrder = field.DisplayOrder ?? 0;

        List<UserFormsOption> formOptions = context.UserFormsOptions.Where(ufo => ufo.FieldId == field.FieldId).OrderBy(ufo => ufo.DisplayOrder).ToList();

        RadLabel uxLabelHeading = new RadLabel();
        uxLabelHeading.Text = field.FieldCaption;
        uxLabelHeading.ID = "FormLabel" + displayOrder;
        uxLabelHeading.RenderMode = RenderMode.Lightweight;
        uxLabelHeading.CssClass += "form-section-heading ";

        if (field.Mandatory ?? false)
        {
            uxLabelHeading.CssClass += " form-fields-required";
        }

        RadDropDownList uxDropDownList = new RadDropDownList();
        uxDropDownList.ID = "FormField" + displayOrder;
        uxDropDownList.Width = field.Width ?? 400;
        uxDropDownList.CssClass += "form-dropdown-list";
        uxDropDownList.CausesValidation = true;
        uxDropDownList.RenderMode = RenderMode.Lightweight;

        // A blank top item with null text is what the list shows first when no default is found.
        // Its empty SelectedText is what the mandatory check compares against.
        if (field.StartWithBlank ?? false)
        {
            DropDownListItem itemTop = new DropDownListItem();
            itemTop.Text = null;
            uxDropDownList.Items.Add(itemTop);
        }

        foreach (UserFormsOption option in formOptions)
        {
            DropDownListItem item = new DropDownListItem();
            item.Text = option.OptionText;
            item.Value = option.OptionId.ToString();
            uxDropDownList.Items.Add(item);
        }

        // ToString on a null Guid? gives "", which skips the lookup. A set default is matched
        // against item values, that is OptionId strings. An id that matches no option leaves the
        // selection unchanged.
        string defaultOptionID = field.DefaultOptionId.ToString();
        if (!string.IsNullOrEmpty(defaultOptionID))
        {
            DropDownListItem defaultItem = uxDropDownList.FindItemByValue(defaultOptionID);
            if (defaultItem != null)
            {
                defaultItem.Selected = true;
            }
        }

        RadLabel uxHelpLabel = new RadLabel();
        uxHelpLabel.Text = field.HelpMessage;
        uxHelpLabel.ID = "HelpLabel" + displayOrder;
        uxHelpLabel.RenderMode = RenderMode.Lightweight;
        uxHelpLabel.CssClass = "form-section-helpmessage";

        newDiv.Controls.Add(divSections);
        divSections.Controls.Add(uxLabelHeading);
        divSections.Controls.Add(uxDropDownList);
        if (!String.IsNullOrEmpty(field.HelpMessage))
        {
            divSections.Controls.Add(uxHelpLabel);
        }
    }

    /// <summary>
    /// Builds a masked text section whose mask is field.Mask. There is no validator control. The
    /// mandatory and partial-entry checks are done at submit in getMaskedTextBoxValues, whose
    /// results CheckAllRequiredFields inspects.
    /// </summary>
    private void AddMaskedTextBox(HtmlGenericControl newDiv, UserFormsField field)
    {
        HtmlGenericControl divSections = new HtmlGenericControl("DIV");
        divSections.Attributes.Add("class", "form-section");

        int displayOrder = field.DisplayOrder ?? 0;

        RadLabel uxLabelHeading = new RadLabel();
        uxLabelHeading.Text = field.FieldCaption;
        uxLabelHeading.ID = "FormLabel" + displayOrder;
        uxLabelHeading.RenderMode = RenderMode.Lightweight;
        uxLabelHeading.CssClass += "form-section-heading ";

        if (field.Mandatory ?? false)
        {
            uxLabelHeading.CssClass += " form-fields-required";
        }

        RadMaskedTextBox uxTextBoxMasked = new RadMaskedTextBox();
        uxTextBoxMasked.ID = "FormField" + displayOrder;
        uxTextBoxMasked.Width = field.Width ?? 400;
        uxTextBoxMasked.CssClass += "form-field-masked ";
        uxTextBoxMasked.EmptyMessage = field.EmptyText;
        uxTextBoxMasked.Text = field.DefaultText;
        uxTextBoxMasked.Mask = field.Mask;
        uxTextBoxMasked.RenderMode = RenderMode.Lightweight;

        RadLabel uxHelpLabel = new RadLabel();
        uxHelpLabel.Text = field.HelpMessage;
        uxHelpLabel.RenderMode = RenderMode.Lightweight;
        uxHelpLabel.ID = "HelpLabel" + displayOrder;
        uxHelpLabel.CssClass = "form-section-helpmessage";

        newDiv.Controls.Add(divSections);
        divSections.Controls.Add(uxLabelHeading);
        divSections.Controls.Add(uxTextBoxMasked);
        if (!String.IsNullOrEmpty(field.HelpMessage))
        {
            divSections.Controls.Add(uxHelpLabel);

        }
        if (field.Hidden ?? false)
        {
            divSections.Attributes.Add("style", "visibility: hidden");
        }

    }

    /// <summary>
    /// Builds a radio-button list of the field's options in DisplayOrder. The option whose OptionId
    /// equals DefaultOptionId starts selected; when the default is null, no option is preselected.
    /// The submitted value is the selected item's text.
    /// </summary>
    private void AddOptionsList(HtmlGenericControl newDiv, UserFormsField field, SkylineEntities context)
    {
        HtmlGenericControl divSections = new HtmlGenericControl("DIV");
        divSections.Attributes.Add("class", "form-section");

        int displayOrder = field.DisplayOrder ?? 0;

        List<UserFormsOption> formOptions = context.UserFormsOptions.Where(ufo => ufo.FieldId == field.FieldId).OrderBy(ufo => ufo.DisplayOrder).ToList();

        RadLabel uxLabelHeading = new RadLabel();
        uxLabelHeading.Text = field.FieldCaption;
        uxLabelHeading.ID = "FormLabel" + displayOrder;
        uxLabelHeading.CssClass += "form-section-heading ";
        uxLabelHeading.RenderMode = RenderMode.Lightweight;

        if (field.Mandatory ?? false)
        {
            uxLabelHeading.CssClass += " form-fields-required";
        }

        RadRadioButtonList uxRadioButtonList = new RadRadioButtonList();
        uxRadioButtonList.ID = "FormField" + displayOrder;
        uxRadioButtonList.CssClass = "form-radio-button-list";
        uxRadioButtonList.AutoPostBack = false;
        uxRadioButtonList.CausesValidation = false;
        uxRadioButtonList.RenderMode = RenderMode.Lightweight;
        uxRadioButtonList.Width = field.Width ?? 400;

        Guid? defaultOptionID = field.DefaultOptionId;

        foreach (UserFormsOption option in formOptions)
        {
            ButtonListItem item = new ButtonListItem();
            item.Text = option.OptionText;
            item.Value = option.OptionId.ToString();

            Guid optionId = option.OptionId;
            if (defaultOptionID != null && optionId == defaultOptionID)
            {
                item.Selected = true;
            }

            uxRadioButtonList.Items.Add(item);
        }

        RadLabel uxHelpLabel = new RadLabel();
        uxHelpLabel.Text = field.HelpMessage;
        uxHelpLabel.ID = "HelpLabel" + displayOrder;
        uxHelpLabel.RenderMode = RenderMode.Lightweight;
        uxHelpLabel.CssClass = "form-section-helpmessage";

        newDiv.Controls.Add(divSections);
        divSections.Controls.Add(uxLabelHeading);
        divSections.Controls.Add(uxRadioButtonList);
        if (!String.IsNullOrEmpty(field.HelpMessage))
        {
            divSections.Controls.Add(uxHelpLabel);

        }

    }

    /// <summary>
    /// Builds a single-line text section, defaulting to 400 by 30, using the same full-width rule
    /// as multi-line text. A regular-expression validator is attached only when
    /// ValidationExpression is set.
    /// </summary>
    private void AddTextBox(HtmlGenericControl newDiv, UserFormsField field)
    {
        HtmlGenericControl divSections = new HtmlGenericControl("DIV");
        if (field.Width > 400)
        {
            divSections.Attributes.Add("class", "form-section full-width");
        }
        else
        {
            divSections.Attributes.Add("class", "form-section");
        }

        int displayOrder = field.DisplayOrder ?? 0;

        RadLabel uxLabelHeading = new RadLabel();
        uxLabelHeading.Text = field.FieldCaption;
        uxLabelHeading.ID = "FormLabel" + displayOrder;
        uxLabelHeading.CssClass += "form-section-heading ";
        uxLabelHeading.RenderMode = RenderMode.Lightweight;

        if (field.Mandatory ?? false) 
        {
            uxLabelHeading.CssClass += " form-fields-required";
        }

        RadTextBox uxTextBox = new RadTextBox();
        uxTextBox.ID = "FormField" + displayOrder;
        uxTextBox.Width = field.Width ?? 400;
        uxTextBox.Height = field.Height ?? 30;
        uxTextBox.CssClass += "form-field-textbox ";
        uxTextBox.EmptyMessage = field.EmptyText;
        uxTextBox.Text = field.DefaultText;
        uxTextBox.RenderMode = RenderMode.Lightweight;

        RadLabel uxHelpLabel = new RadLabel();
        uxHelpLabel.Text = field.HelpMessage;
        uxHelpLabel.RenderMode = RenderMode.Lightweight;
        uxHelpLabel.ID = "HelpLabel" + displayOrder;
        uxHelpLabel.CssClass = "form-section-helpmessage";

        // The validator is tied to the text box through the matching "FormField" + DisplayOrder ID
        // string, and its error text is MandatoryMessage. Empty input passes a
        // RegularExpressionValidator, so emptiness of mandatory boxes is checked separately in
        // CheckAllRequiredFields.
        RegularExpressionValidator descriptionsRequired = new RegularExpressionValidator();
        descriptionsRequired.Display = ValidatorDisplay.Dynamic;
        descriptionsRequired.ErrorMessage = field.MandatoryMessage;
        descriptionsRequired.ControlToValidate = "FormField" + displayOrder;
        if(!string.IsNullOrEmpty(field.ValidationExpression))
        {
            descriptionsRequired.ValidationExpression = field.ValidationExpression;
        }
        descriptionsRequired.CssClass += "form-fields-validator";
        descriptionsRequired.EnableClientScript = true;

        newDiv.Controls.Add(divSections);
        divSections.Controls.Add(uxLabelHeading);
        divSections.Controls.Add(uxTextBox);
        if (!string.IsNullOrEmpty(field.ValidationExpression))
        {
            divSections.Controls.Add(descriptionsRequired);

        }
        if (!string.IsNullOrEmpty(field.HelpMessage))
        {
            divSections.Controls.Add(uxHelpLabel);
        }
        if (field.Hidden ?? false)
        {
            divSections.Attributes.Add("style", "visibility: hidden");
        }
    }

    /// <summary>
    /// Validates the answers, then builds the XML document: user attributes, a datestamp, one
    /// section per answered field, and one section per moved upload. It then chooses the target
    /// folder and file name, saves the document, and switches the page to its confirmation state.
    /// The validation failure path returns before any file or folder under ~/Automate/Uploads is
    /// touched and before any upload is moved.
    /// </summary>
    protected void uxButtonSubmit_Click(object sender, EventArgs e)
    {
        List<string> missingRequiredField = new List<string>();

        missingRequiredField = CheckAllRequiredFields(missingRequiredField);

        // For example, with two missing captions the message is the translated header, a newline,
        // and each caption on its own line. It is shown both in UxTextBoxError and as an Ajax
        // alert. Uploaded temp files stay in place, so they are still available when the form is
        // submitted again.
        if (missingRequiredField.Any())
        {
            string missingFields = string.Empty;
            foreach (string item in missingRequiredField)
            {
                missingFields = missingFields + item + Environment.NewLine;
            }

            string errorMessage = Zalrivex.Skyline.Translations.Website.ValidationSummaryHeader + Environment.NewLine + missingFields;
            UxTextBoxError.Text = errorMessage;

            UxTextBoxError.Visible = true;
            RadAjaxPanel1.Alert(errorMessage);
            return;
        }
        else
        {
            UxTextBoxError.Text = string.Empty;
            UxTextBoxError.Visible = false;
        }

        // for file upload
        bool hasUpload = false;

        // The shared uploads folder is created on every successful submit, whether or not the form
        // has an upload field.
        string uploadsFolder = Path.Combine(Server.MapPath("~/Automate"), "Uploads");

        if (!Directory.Exists(uploadsFolder))
        {
            Directory.CreateDirectory(uploadsFolder);
        }
        

        // The user's email goes into the root attributes and is also the first source for the file
        // name built further down.
        var user = Membership.Provider.GetUser(CurrentUserName, true);
        string currentUserEmail = user.Email;

        XDeclaration dec = new XDeclaration("1.0", "utf-8", "yes");
        XDocument doc = new XDocument(
           dec,
           new XComment("Skyline User Form")
        );

        XElement skylineForm = new XElement("skylineform");

        var attributeUsername = new XAttribute("Username", CurrentUserName);
        var attributeUserid = new XAttribute("UserId", CurrentUserGuid);
        var attributeuserEmailAddress = new XAttribute("UserEmailAddress", currentUserEmail);

        skylineForm.Add(attributeUsername);
        skylineForm.Add(attributeUserid);
        skylineForm.Add(attributeuserEmailAddress);

        // The datestamp uses local server time in the current culture's "G" format, whereas the
        // file name below uses UTC.
        var datestampElement = new XElement("datestamp", DateTime.Now.ToString("G"));
        skylineForm.Add(datestampElement);

        // _userFormFields is sorted by DisplayOrder, so sections appear in the order the fields
        // are shown on the form.
        foreach (UserFormsField field in _userFormFields)
        {
            int index = field.DisplayOrder ?? 0;

            ControlValues singleValue = new ControlValues();

            switch (field.FieldType)
            {
                case "TextBox":
                case "MultiLine":
                    singleValue = getTextBoxValues(field, index);
                    break;
                case "numeric":
                    break;
                case "FormattedTextBox":
                    singleValue = getMaskedTextBoxValues(field, index);
                    break;
                case "CheckBox":
                    singleValue = getCheckBoxValues(field, index);
                    break;
                case "DropDownList":
                    singleValue = getDropDownValues(field, index);
                    break;
                case "MultiLineTextBox":
                    singleValue = getTextBoxValues(field, index);
                    break;
                case "OptionList":
                    singleValue = getRadioButtonListValues(field, index);
                    break;
                case "CheckBoxList":
                    // Each checked item becomes its own section sharing the field's FieldName.
                    // singleValue is blanked so the shared append after the switch adds nothing
                    // for this field.
                    singleValue.ControlName = string.Empty;
                    singleValue.ControlValue = string.Empty;
                    List<ControlValues> readFormCheckBoxValues = getListBoxValues(field, index);
                    foreach (ControlValues value in readFormCheckBoxValues)
                    {
                        var attribute = new XElement("section",
                                                        new XAttribute("name", value.ControlName),
                                                        new XAttribute("value", value.ControlValue),
                                                        new XAttribute("caption", value.Caption ?? string.Empty));
                        skylineForm.Add(attribute);
                    }
                    break;
                // This case only records whether the per-user temp folder holds files; the files
                // themselves are moved after the loop. The upload control is disabled for the
                // response that follows.
                case "Upload":

                    string currentUploadFolder = Path.Combine(HttpContext.Current.Server.MapPath("~/UploadTemp"),CurrentUserGuid.ToString());
                    if (Directory.Exists(currentUploadFolder))
                    {
                        var fileList = Directory.GetFiles(currentUploadFolder);
                        if (fileList.Any())
                        {
                            hasUpload = true;
                        }
                    }

                    DisableUploadButton(field, index);
                    break;
                case "DatePicker":
                    singleValue = getDatePickerValues(field, index);
                    break;
                case "SearchBox":
                    singleValue = getSerachBoxValues(field, index);
                    break;
            }

            // A section is written only when both name and value are non-empty. Unanswered text
            // fields, unselected lists and dates without a value are left out. A checkbox value is
            // "True" or "False", so a checkbox with a FieldName is written whether or not it is
            // ticked.
            if(!string.IsNullOrEmpty(singleValue.ControlName) && !string.IsNullOrEmpty(singleValue.ControlValue))
            {
                var attribute = new XElement("section",
                                                new XAttribute("name", singleValue.ControlName),
                                                new XAttribute("value", singleValue.ControlValue),
                                                new XAttribute("caption", singleValue.Caption ?? string.Empty));

                skylineForm.Add(attribute);
            }
        }

        // Each temp file gets a new GUID name that keeps its extension. For example, "report.pdf"
        // becomes "{guid}.pdf", and the section value reads "report.pdf|{guid}.pdf", so both names
        // can be recovered. The copy overwrites, and the source is deleted only once the
        // destination exists; the whole temp folder is then removed recursively.
        if (hasUpload)
        {
            var uploadTempFolder = Path.Combine(HttpContext.Current.Server.MapPath("~/UploadTemp"), CurrentUserGuid.ToString());
            

            var fileList = Directory.GetFiles(uploadTempFolder);
            foreach (var uploadedFile in fileList)
            {
                string tempFilename = Path.GetExtension(uploadedFile);
                string newFilename = Guid.NewGuid().ToString() + tempFilename;
                string originalFileName = Path.GetFileName(uploadedFile);

                string destinationFile = Path.Combine(uploadsFolder, newFilename);

                var attribute = new XElement("section",
                   new XAttribute("name", "File Upload"),
                   new XAttribute("value", originalFileName + "|" + newFilename));
                skylineForm.Add(attribute);

                // Directory.GetFiles returns full paths, and Path.Combine returns its second
                // argument when that argument is rooted, so this equals uploadedFile.
                string sourceFilename = Path.Combine(uploadTempFolder, uploadedFile);

                File.Copy(sourceFilename, destinationFile, true);

                if (File.Exists(destinationFile))
                {
                    File.Delete(sourceFilename);
                }
            }
            //delete folder

            if (Directory.Exists(uploadTempFolder))
            {
                Directory.Delete(uploadTempFolder, true);
            }
        }

        // The root element is attached only after all sections are added, so the saved document is
        // complete.
        doc.Add(skylineForm);

        // place in the automate folder
        string formIdValue = hidFormId.Value;

        Guid formId = Guid.Empty;
        string foldername = "unknown";
        string clientSitePath = string.Empty;
        string basefolderpath = string.Empty;
        string folderpath = string.Empty;

        // The form's name and its portal's name are read from the database. When hidFormId does
        // not parse, foldername stays "unknown" and is replaced by the raw hidFormId value just
        // below.
        if (Guid.TryParse(formIdValue, out formId))
        {
            using (var db = new SkylineEntities())
            {
                var userForm = db.UserForms.FirstOrDefault(uf => uf.FormId == formId);

                foldername = userForm.FormName;

                var portalId = userForm.PortalId;
                clientSitePath = db.Portals.Where(p => p.PortalId == portalId).Select(p => p.PortalName).FirstOrDefault();
            }
        }

        if(foldername == "unknown") {
            foldername = formIdValue;
        }

        // The layout is ~/Automate/{portal name}/{form name}/ when a portal name is found, and
        // ~/Automate/{form name}/ otherwise. Both names pass through FileHelper.GetValidFolderName
        // and then FileHelper.RemoveSpaces before use.
        if (!string.IsNullOrEmpty(clientSitePath))
        {
            string correctClientSitePathFolder = FileHelper.GetValidFolderName(clientSitePath);
            string correctClientSitePathFolderWithoutSpaces = FileHelper.RemoveSpaces(correctClientSitePathFolder);

            basefolderpath = Path.Combine(Server.MapPath("~/Automate"), correctClientSitePathFolderWithoutSpaces);


            if (!Directory.Exists(basefolderpath))
            {
                Directory.CreateDirectory(basefolderpath);
            }
        }
        string correctFolderName = FileHelper.GetValidFolderName(foldername);
        correctFolderName= FileHelper.RemoveSpaces(correctFolderName);

       
        if (string.IsNullOrEmpty(basefolderpath))
        {
            folderpath = Path.Combine(Server.MapPath("~/Automate"), correctFolderName);
        }
        else {
            folderpath = Path.Combine(basefolderpath, correctFolderName);
        }
       

        if (!Directory.Exists(folderpath))
        {
            Directory.CreateDirectory(folderpath);
        }

        // The user part of the file name is the text before "@" in the email, falling back to the
        // same cut of the user name. Dots are then removed, so "ab.cd" becomes "abcd".
        string filename = GetCharactersBeforeAtSymbol(currentUserEmail);
        if (string.IsNullOrEmpty(filename))
        {
            filename = GetCharactersBeforeAtSymbol(CurrentUserName);
        }
        filename = RemoveDots(filename);
        string validFilename = FileHelper.GetValidFileName(filename, "");
        DateTime now = DateTime.UtcNow;
        // The "u" format gives "yyyy-MM-dd HH:mm:ssZ". After the replacements it reads
        // "yyyy-MM-dd~HH-mm-ssZ", so the name takes the shape
        // "{folder}~{user}~yyyy-MM-dd~HH-mm-ssZ.xml".
        string s = now.ToString("u");
        s = s.Replace(" ", "~");
        s = s.Replace(":", "-");
        string ununiqueFilename = correctFolderName + "~" + validFilename + "~" + s + ".xml";

        ununiqueFilename = FileHelper.GetValidFileName(ununiqueFilename, "automate.xml");

        // The name returned by FileHelper.GetUniqueFileName for folderpath is the one the document
        // is saved under.
        string uniqueFilename = FileHelper.GetUniqueFileName(folderpath, ununiqueFilename);
        string fullpath = Path.Combine(folderpath, uniqueFilename);

        doc.Save(fullpath);

        // The file is read back so the preview shows what was written to disk. ToString on the
        // root element leaves out the XML declaration and the comment node.
        XElement skylineFormData = XElement.Load(fullpath);

        // After a successful save, Submit is hidden and Close shown, so the same page cannot
        // submit again without reloading.
        uxButtonSubmit.Visible = false;
        uxButtonClose.Visible = true;
        UxPanelConfirmation.Visible = true;

        if (PreviewPanel.Visible)
        {
            UxTextboxXml.Visible = true;
            UxTextboxXml.Text = skylineFormData.ToString();
            UxTextboxXml.Focus();
        }

        // add script to scroll down to confirmation tile
        string script = @"var element = document.getElementById('submitAnchor');element.scrollIntoView();";
        // The registered script runs once the response is rendered and scrolls to the element with
        // id 'submitAnchor' in the page markup.
        ScriptManager.RegisterStartupScript(this, GetType(), "ScrollToAnchorScript", script, true);
    }

    /// <summary>
    /// One answer as read back from a control. ControlName, ControlValue and Caption become the
    /// name, value and caption attributes of a "section" element. A reader leaves fields null when
    /// a control or label is not found, and the submit handler then skips the section.
    /// </summary>
    private class ControlValues
    {
        public string ControlName { get; set; }
        public string ControlValue { get; set; }
        public string Caption { get; set; }
    }

    /// <summary>
    /// Finds the placeholder, then the search box and its label by the index-based IDs. The value
    /// is the box's current Text, whether typed or picked from suggestions. The name prefers
    /// FieldName and falls back to the label text. If no label is found, ControlName stays null and
    /// the submit handler writes no section. Caption is set whenever the placeholder is found.
    /// </summary>
    private ControlValues getSerachBoxValues(UserFormsField field, int index)
    {
        ControlValues singleValue = new ControlValues();

        string FormField = "FormField" + index;
        string FormLabel = "FormLabel" + index;

        string parentControlId = PlaceholderFormFields.ID;
        PlaceHolder uxPlaceholder = (PlaceHolder)this.Page.FindControlRecursive(parentControlId);
        if (uxPlaceholder != null)
        {
            RadSearchBox uxRadSearchBox = (RadSearchBox)uxPlaceholder.FindControlRecursive(FormField);
            if (uxRadSearchBox != null)
            {
                string value = uxRadSearchBox.Text;
                singleValue.ControlValue = value;
            }

            RadLabel uxLabel = (RadLabel)uxPlaceholder.FindControlRecursive(FormLabel);
            if (uxLabel != null)
            {
                singleValue.ControlName = field.FieldName ?? uxLabel.Text;
            }
            singleValue.Caption = field.FieldCaption;
        }
        return singleValue;
    }
    /// <summary>
    /// ControlValue stays null when no date is picked, which is what CheckAllRequiredFields tests
    /// for a mandatory picker. The "u" format does not convert time zones, so a picked day is
    /// written as "yyyy-MM-dd 00:00:00Z" with a literal Z appended.
    /// </summary>
    private ControlValues getDatePickerValues(UserFormsField field, int index)
    {
        ControlValues singleValue = new ControlValues();

        string FormField = "FormField" + index;
        string FormLabel = "FormLabel" + index;

        string parentControlId = PlaceholderFormFields.ID;
        PlaceHolder uxPlaceholder = (PlaceHolder)this.Page.FindControlRecursive(parentControlId);
        if (uxPlaceholder != null)
        {
            RadDatePicker uxRadDatePicker = (RadDatePicker)uxPlaceholder.FindControlRecursive(FormField);
            if (uxRadDatePicker != null)
            {
                if (uxRadDatePicker.SelectedDate != null)
                {
                    DateTime selectedDate = uxRadDatePicker.SelectedDate.Value;
                    string dateString = selectedDate.ToString("u");
                    singleValue.ControlValue = dateString;
                }
            }

            RadLabel uxLabel = (RadLabel)uxPlaceholder.FindControlRecursive(FormLabel);
            if (uxLabel != null)
            {
                singleValue.ControlName = field.FieldName ?? uxLabel.Text;
            }
            singleValue.Caption = field.FieldCaption;

        }

        return singleValue;
    }

    /// <summary>
    /// Looks the upload control up by the fixed "FileUpload" ID that AddUpload assigns and disables
    /// it; the field and index arguments do not affect the lookup.
    /// </summary>
    private void DisableUploadButton(UserFormsField field, int index)
    {
        string FormField = "FileUpload";

        string parentControlId = PlaceholderFormFields.ID;
        PlaceHolder uxPlaceholder = (PlaceHolder)this.Page.FindControlRecursive(parentControlId);
        if (uxPlaceholder != null)
        {
            RadAsyncUpload uxRadAsyncUpload = (RadAsyncUpload)uxPlaceholder.FindControlRecursive(FormField);
            if (uxRadAsyncUpload != null)
            {
                uxRadAsyncUpload.Enabled = false;
            }
        }
    }
    /// <summary>
    /// Removes every run of dots, so "a..b.c" becomes "abc" and a name made only of dots becomes
    /// empty.
    /// </summary>
    private string RemoveDots(string input)
    {
        return Regex.Replace(input, @"\.+", "");
    }
    /// <summary>
    /// Returns the text before the first "@": "name@host" gives "name". A string without "@" gives
    /// empty, and so does one that starts with "@", which makes the caller fall back to the user
    /// name.
    /// </summary>
    public static string GetCharactersBeforeAtSymbol(string input)
    {
        int atIndex = input.IndexOf('@');

        if (atIndex == -1)
        {
            return string.Empty;
        }

        string result = input.Substring(0, atIndex);

        return result;
    }
    /// <summary>
    /// The value is the checkbox state as "True" or "False", and the name is FieldName only, since
    /// a checkbox has no FormLabel. If the checkbox is not found, ControlValue stays null.
    /// </summary>
    private ControlValues getCheckBoxValues(UserFormsField field, int index)
    {
        ControlValues singleValue = new ControlValues();

        string FormField = "FormField" + index;
        string FormLabel = "FormLabel" + index;

        string parentControlId = PlaceholderFormFields.ID;
        PlaceHolder uxPlaceholder = (PlaceHolder)this.Page.FindControlRecursive(parentControlId);
        if (uxPlaceholder != null)
        {
            RadCheckBox uxRadCheckBox = (RadCheckBox)uxPlaceholder.FindControlRecursive(FormField);
            if (uxRadCheckBox != null)
            {
                singleValue.ControlValue = uxRadCheckBox.Checked.ToString();
                singleValue.ControlName = field.FieldName;
            }
            singleValue.Caption = field.FieldCaption;
        }

        return singleValue;
    }


    /// <summary>
    /// Returns one entry per checked item, each carrying the item Text, the field's FieldName and
    /// its caption. The list is empty when nothing is checked or the control is not found;
    /// CheckAllRequiredFields treats a count of zero as missing.
    /// </summary>
    private List<ControlValues> getListBoxValues(UserFormsField field, int index)
    {
        List<ControlValues> singleValue = new List<ControlValues>();

        string FormField = "FormField" + index;
        string FormLabel = "FormLabel" + index;

        string parentControlId = PlaceholderFormFields.ID;
        PlaceHolder uxPlaceholder = (PlaceHolder)this.Page.FindControlRecursive(parentControlId);
        if (uxPlaceholder != null)
        {
            string answersAsString = field.FieldName;

            RadListBox uxRadListBox = (RadListBox)uxPlaceholder.FindControlRecursive(FormField);
            if (uxRadListBox != null)
            {
                IList<RadListBoxItem> checkedOptions = uxRadListBox.CheckedItems;
                foreach (RadListBoxItem item in checkedOptions)
                {
                    ControlValues id = new ControlValues();
                    id.ControlValue = item.Text;
                    id.ControlName = answersAsString;
                    id.Caption = field.FieldCaption;
                    singleValue.Add(id);
                }
            }
        }

        return singleValue;
    }
    /// <summary>
    /// Reads a masked box and encodes two error states in ControlValue for CheckAllRequiredFields:
    /// "" for a mandatory box left empty, and the text "Partial entry not allowed" for an
    /// incomplete entry when StartWithBlank is set. On a mandatory miss it also adds the required
    /// CSS class to the label, so the flag shows in the response that reports the error.
    /// </summary>
    private ControlValues getMaskedTextBoxValues(UserFormsField field, int index)
    {
        ControlValues singleValue = new ControlValues();
        bool maskIsMandatory = false;

        string FormField = "FormField" + index;
        string FormLabel = "FormLabel" + index;

        string parentControlId = PlaceholderFormFields.ID;
        PlaceHolder uxPlaceholder = (PlaceHolder)this.Page.FindControlRecursive(parentControlId);
        if(uxPlaceholder != null)
        {
            RadMaskedTextBox uxRadMaskedTextBox = (RadMaskedTextBox)uxPlaceholder.FindControlRecursive(FormField);
            if (uxRadMaskedTextBox != null) 
            {
                // check mandatory setting
                string maskedText = uxRadMaskedTextBox.Text;
                bool mandatory = field.Mandatory ?? false;
                // A mandatory empty box gets "", which the required check matches exactly.
                // Otherwise the value is TextWithLiterals, the entry including the mask's literal
                // characters.
                if (string.IsNullOrEmpty(maskedText) && mandatory != false )
                {
                    // set the mark as mandatory is the data is left empty            
                    maskIsMandatory = true;
                    // Set value ti empty string to display mandatory message on submit even though field is left empty.
                    singleValue.ControlValue = string.Empty;
                }
                else {
                //setting the value as textwithliterals so we can add in a prompt for missing entries
                    singleValue.ControlValue = uxRadMaskedTextBox.TextWithLiterals; 
                }

                int mask = uxRadMaskedTextBox.Mask.Length; // this should give the full number even if the mask is not completed but has a separate value
                int maskValue = uxRadMaskedTextBox.TextWithLiterals.Length; // this should mirror the mask length if it is complete. if it is less than the mask length then it is incomplete

                // check for incomplete mask
                if ( !string.IsNullOrEmpty(maskedText) ) {
                    bool startWithBlank = field.StartWithBlank ?? false;
                    if (startWithBlank && startWithBlank && mask > maskValue && !maskIsMandatory)
                    {
                        // these should match if the entry is complete; an incomplete entry is reported as a partial entry
                        singleValue.ControlValue = "Partial entry not allowed";
                    }
                }
            }

           RadLabel uxLabel = (RadLabel)uxPlaceholder.FindControlRecursive(FormLabel);
           if (uxLabel != null)
           {
               singleValue.ControlName = field.FieldName ?? uxLabel.Text;

               if (maskIsMandatory )
               {
                   // mark labelt as mandatory so we can address this separately since we want to preserve hte mask and can't put in a mandatory validator.
                  uxLabel.CssClass += " form-fields-required";
               }
           }
           singleValue.Caption = field.FieldCaption;

        }

        return singleValue;
    }
    /// <summary>
    /// The value is the selected item's Text, or null when nothing is selected; the mandatory check
    /// uses IsNullOrEmpty, so both cases count as missing. The name again prefers FieldName over
    /// the label text.
    /// </summary>
    private ControlValues getRadioButtonListValues(UserFormsField field, int index)
    {
        ControlValues singleValue = new ControlValues();

        string FormField = "FormField" + index;
        string FormLabel = "FormLabel" + index;

        string parentControlId = PlaceholderFormFields.ID;
        PlaceHolder uxPlaceholder = (PlaceHolder)this.Page.FindControlRecursive(parentControlId);
        if (uxPlaceholder != null)
        {
            RadRadioButtonList uxRadRadioButtonList = (RadRadioButtonList)uxPlaceholder.FindControlRecursive(FormField);
            if (uxRadRadioButtonList != null)
            {
                if (uxRadRadioButtonList.SelectedItem != null)
                {
                    singleValue.ControlValue = uxRadRadioButtonList.SelectedItem.Text;
                }
            }

            RadLabel uxLabel = (RadLabel)uxPlaceholder.FindControlRecursive(FormLabel);
            if (uxLabel != null)
            {
                singleValue.ControlName = field.FieldName ?? uxLabel.Text;
            }
            singleValue.Caption = field.FieldCaption;

        }

        return singleValue;
    }
    /// <summary>
    /// The value is SelectedText. The blank top item added by StartWithBlank gives an empty string,
    /// which the mandatory check compares with string.Empty.
    /// </summary>
    private ControlValues getDropDownValues(UserFormsField field, int index)
    {
        ControlValues singleValue = new ControlValues();

        string FormField = "FormField" + index;
        string FormLabel = "FormLabel" + index;

        string parentControlId = PlaceholderFormFields.ID;
        PlaceHolder uxPlaceholder = (PlaceHolder)this.Page.FindControlRecursive(parentControlId);
        if (uxPlaceholder != null)
        {
            RadDropDownList uxRadDropDownList = (RadDropDownList)uxPlaceholder.FindControlRecursive(FormField);
            if (uxRadDropDownList != null)
            {
                singleValue.ControlValue = uxRadDropDownList.SelectedText;
            }

            RadLabel uxLabel = (RadLabel)uxPlaceholder.FindControlRecursive(FormLabel);
            if (uxLabel != null)
            {
                singleValue.ControlName = field.FieldName ?? uxLabel.Text;
            }
            singleValue.Caption = field.FieldCaption;
        }

        return singleValue;
    }
    /// <summary>
    /// Single-line and multi-line fields are both RadTextBox controls, so this one reader serves
    /// TextBox, MultiLine and MultiLineTextBox. An empty box gives "", which the mandatory checks
    /// compare against.
    /// </summary>
    private ControlValues getTextBoxValues(UserFormsField field, int index)
    {
        ControlValues singleValue = new ControlValues();

        string FormField = "FormField" + index;
        string FormLabel = "FormLabel" + index;

        string parentControlId = PlaceholderFormFields.ID;
        PlaceHolder uxPlaceholder = (PlaceHolder)this.Page.FindControlRecursive(parentControlId);
        if (uxPlaceholder != null)
        {
            RadTextBox uxRadTextBox = (RadTextBox)uxPlaceholder.FindControlRecursive(FormField);
            if(uxRadTextBox != null)
            {
                singleValue.ControlValue = uxRadTextBox.Text;
            }

            RadLabel uxLabel = (RadLabel)uxPlaceholder.FindControlRecursive(FormLabel);
            if (uxLabel != null)
            {
                singleValue.ControlName = field.FieldName ?? uxLabel.Text;
            }
            singleValue.Caption = field.FieldCaption;
        }
        
        return singleValue;
    }

    /// <summary>
    /// Appends the caption of each unanswered mandatory field to the given list and returns that
    /// same list, in DisplayOrder. Hidden fields are skipped, as are types without a case, such as
    /// Upload and HtmlEditor. For example, a blank mandatory text box "Name" and an incomplete
    /// masked "Phone" give ["Name", "Phone: Partial entry not allowed"].
    /// </summary>
    private List<string> CheckAllRequiredFields(List<string> missingRequiredField)
    {
        var fields = _userFormFields.OrderBy(o => o.DisplayOrder).ToList();

        foreach (var field in fields)
        {
            if (field.Hidden ?? false) continue;

            int index = field.DisplayOrder ?? 0;

            if (field.FieldType == "DatePicker")
            {
                if (field.Mandatory ?? false)
                {
                    ControlValues checkFormat = getDatePickerValues(field, index);
                    // A null value means no date was picked; an unfound picker also leaves it null
                    // and is reported as missing.
                    if (checkFormat.ControlValue == null)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }
            if (field.FieldType == "CheckBox") 
            {
                if (field.Mandatory ?? false)
                {
                    ControlValues checkFormat = getCheckBoxValues(field, index);
                    if (checkFormat.ControlValue.ToLower() == "false")
                    {
                        string caption = checkFormat.Caption;
                        missingRequiredField.Add(caption);
                    }
                }
            }
            if (field.FieldType == "CheckBoxList") // checkbox list
            {
                if (field.Mandatory ?? false)
                {
                    List<ControlValues> checkFormat = getListBoxValues(field, index);
                    if (checkFormat.Count == 0)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }
            if (field.FieldType == "DropDownList")
            {
                if (field.Mandatory ?? false)
                {
                    ControlValues checkFormat = getDropDownValues(field, index);
                    if (checkFormat.ControlValue == string.Empty)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }
            if (field.FieldType == "FormattedTextBox")
            {
                // The masked reader runs even for optional fields because the partial-entry rule
                // does not depend on Mandatory. It also adds the required CSS class to the label
                // when a mandatory box is empty.
                ControlValues checkFormat = getMaskedTextBoxValues(field, index);
                
                if ((field.Mandatory ?? false) && checkFormat.ControlValue == string.Empty)
                {
                    missingRequiredField.Add(field.FieldCaption);
                }
                // The StartWithBlank test mirrors the condition under which getMaskedTextBoxValues
                // produces this text, and the caption gets a suffix so the message says why the
                // field failed.
                if ((field.StartWithBlank ?? false) && checkFormat.ControlValue == "Partial entry not allowed")
                {
                    missingRequiredField.Add(field.FieldCaption + ": Partial entry not allowed");
                }

            }
            if (field.FieldType == "MultiLine")
            {
                if (field.Mandatory ?? false)
                {
                    ControlValues checkFormat = getTextBoxValues(field, index);
                    if (checkFormat.ControlValue == string.Empty)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }
            if (field.FieldType == "OptionList") // radio button list
            {
                if (field.Mandatory ?? false)
                {
                    ControlValues checkFormat = getRadioButtonListValues(field, index);
                    if (string.IsNullOrEmpty(checkFormat.ControlValue))
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }
            if (field.FieldType == "TextBox")
            {
                if (field.Mandatory ?? false)
                {
                    ControlValues checkFormat = getTextBoxValues(field, index);
                    if (checkFormat.ControlValue == string.Empty)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }
            if (field.FieldType == "SearchBox")
            {
                if (field.Mandatory ?? false)
                {
                    ControlValues checkFormat = getSerachBoxValues(field, index);
                    if (checkFormat.ControlValue == string.Empty)
                    {
                        missingRequiredField.Add(field.FieldCaption);
                    }
                }
            }
        }

        return missingRequiredField;
    }

    /// <summary>
    /// Returns to the settings page for the same form, passing along the raw hidFormId value; the
    /// redirect ends the current response.
    /// </summary>
    protected void UxButtonBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Admin/FormsSettings.aspx?formid=" + hidFormId.Value);
    }

    protected void uxButtonClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Default.aspx");
    }

    /// <summary>
    /// Returns the sites custom profile
    /// </summary>
    protected new ProfileCommon Profile
    {
        get { return (ProfileCommon)(this.Context.Profile); }
    }

    /// <summary>
    /// Returns the application instance for this website
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    /// <summary>
    /// Returns the master page for this page
    /// </summary>
    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        // Page_Load subscribes to LanguageHasChanged through this typed cast of the base Master
        // property.
        get { return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master)); }
    }
}
