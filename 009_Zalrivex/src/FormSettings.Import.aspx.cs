/*
 * Imports a form definition from an uploaded XML file into the database, and lets an admin preview
 * an .xlsx worksheet in a grid and then fill a dropdown from one of its columns. The upload
 * handler saves the file under Temp/FormUpload and parses it. It builds one UserForm, a
 * UserFormsField for each UserFormField element and a UserFormsOption for each UserFormOptions
 * child. It writes them all in a single SaveChanges and then reloads the forms dropdown.
 * GetStringValue and GetUniqueFormName handle attribute truncation and name clashes for the
 * import. The spreadsheet handlers run in order: loading the spreadsheet validates the inputs,
 * sets the sheet and column bounds and enables the search-data button, and loading search data
 * then reads the chosen sheet and column from those same controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.Jdf;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages.Admin;
using Zalrivex.Syline.Translations;
using Telerik.Web.UI;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using Telerik.Windows.Documents.Spreadsheet.Model;
using System.Linq;
using Telerik.Windows.Zip;
using System.IO;
using System.Web;
using System.Xml;
using System.Xml.Linq;

public partial class Admin_FormsSettings : AdminBasePage
{
    #region Events

    /// <summary>
    /// Runs when an upload finishes; the early failure paths set UxLabelUploadEror or raise an
    /// alert and return before any database work starts.
    /// </summary>
    protected void Upload_FileUploaded(object sender, FileUploadedEventArgs e)
    {
        UxLabelUploadEror.Visible = false;

        //prepare the file and path to upload
        string importFolderPath = System.IO.Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), "FormUpload");
        if (!Directory.Exists(importFolderPath))
        {
            Logging.DebugLog("FormSettings.aspx.cs", "Upload_FileUploaded", "Creating directory " + importFolderPath);
            Directory.CreateDirectory(importFolderPath);
        }

        string ext = e.File.GetExtension();
        string name = e.File.FileName;
        // Only the extension is checked, and case-insensitively, so "Form.XML" passes; the content
        // is validated later when it is parsed.
        if (ext.ToLower() != ".xml")
        {
            RadAjaxPanel.Alert("XML file required");
            return;
        }

        // The saved copy is named after the uploaded file and SaveAs is called with overwrite set,
        // so a later upload with the same name replaces it.
        string path = System.IO.Path.Combine(importFolderPath, e.File.GetName());

        #region Save File

        // The new form row is assigned to this portal.
        var portalId = base.PortalId;

        try
        {
            e.File.SaveAs(path, true);
        }
        catch (Exception ex)
        {
            UxLabelUploadEror.Text = "Error saving XML File";
            Logging.ErrorLog("FormSettings", "Upload_FileUploaded Save File", ex.Message);
            return;
        }

        UxLabelUploadEror.Visible = true;
        // A second check that the file is really on disk after SaveAs returned without throwing.
        if (!System.IO.File.Exists(path))
        {	        /* file not uploaded correctly */
            UxLabelUploadEror.Text = "Error uploading XML File";
            Logging.ErrorLog("FormSettings", "Upload_FileUploaded Save File", "File not found after upload: " + path);
            return;
        }

        #endregion

        try
        {
            /*************************************
             * Get the XML have from the file
             *************************************/
            XDocument doc;
            // DTDs are skipped, no external resources are resolved, and whitespace-only nodes are
            // dropped while loading.
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, IgnoreWhitespace = true };
            using (var reader = XmlReader.Create(path, readerSettings))
            {
                doc = XDocument.Load(reader);
            }

            // Descendants searches the whole tree, so SkylineForm need not be the root; if there
            // are several, only the first supplies the form attributes.
            XElement form = doc.Descendants("SkylineForm").FirstOrDefault();

            #region check for the correct form element

            if (form == null)
            {
                UxLabelUploadEror.Text = "Not a valid Skyline Form";
                Logging.ErrorLog("FormSettings", "Upload_FileUploaded Save File", "Not a valid Skyline Form. SkylineForm node not found: " + path);
                return;
            }
            Logging.DebugLog("FormSettings", "Upload_FileUploaded", "SkylineForm node exists!");

            #endregion

            #region get the form id. name, ect

            // A missing form-level attribute becomes an empty string here, not null.
            string formIdString = string.Empty;
            if (form.Attribute("FormId") != null)
            {
                formIdString = form.Attribute("FormId").Value;
            }

            string formName = string.Empty;
            if (form.Attribute("FormName") != null)
            {
                formName = form.Attribute("FormName").Value;
            }

            string formDescription = string.Empty;
            if (form.Attribute("FormDescription") != null)
            {
                formDescription = form.Attribute("FormDescription").Value;
            }

            string submitButtonText = string.Empty;
            if (form.Attribute("SubmitButtonText") != null)
            {
                submitButtonText = form.Attribute("SubmitButtonText").Value;
            }

            string confirmationMessage = string.Empty;
            if (form.Attribute("ConfirmationMessage") != null)
            {
                confirmationMessage = form.Attribute("ConfirmationMessage").Value;
            }

            #region form id check

            // The import is rejected unless FormId is present and parses as a GUID; the row saved
            // below gets its own new id (fId) either way.
            if (string.IsNullOrEmpty(formIdString))
            {
                UxLabelUploadEror.Text = "formID missing in the XML file";
                Logging.ErrorLog("FormSettings", "Upload_FileUploaded Save File", "formID missing in the XML file: " + path);
                return;
            }

            Guid formId;
            if (!Guid.TryParse(formIdString, out formId))
            {
                UxLabelUploadEror.Text = "Invalid formID in the XML file";
                Logging.ErrorLog("FormSettings", "Upload_FileUploaded Save File", "Invalid formID in the XML file: ");
                return;
            }

            #endregion

            #endregion

            #region check for a form with the same id and create a new id if one is found

            /*************************
             * Create database objects for user form and fields
             *************************/
            using (var db = new SkylineEntities())
            {
                //Check for existing formId
                var userForm = db.UserForms.Where(uf => uf.FormId == formId).FirstOrDefault();
                if (userForm != null)
                {
                    Logging.DebugLog("FormSettings", "Upload_FileUploaded", "Existing form found with the same ID as the uploaded XML. New ID generated");
                    formId = Guid.NewGuid();
                }

                // Every form name in the table is loaded, with no portal filter, and each is
                // compared case-insensitively with the imported name.
                var userFormNames = db.UserForms.Select(ufs => ufs.FormName).ToList();
                foreach (var userFormName in userFormNames)
                {
                    // After a rename the loop goes on, and the remaining names are compared
                    // against the renamed value; for example, "Survey" against ["Survey", "Survey
                    // Copy"] ends as "Survey Copy Copy".
                    if (formName.ToLower() == userFormName.ToLower())
                    {
                        formName = GetUniqueFormName(formName, userFormNames);
                        Logging.DebugLog("FormSettings", "Upload_FileUploaded", "Existing form found with the same name. New formName = " + formName);
                    }
                }

                #endregion

                #region Save User form to the database

                //create user form
                Guid fId = Guid.NewGuid();
                // Every field row below references this form through fId.
                UserForm uf = new UserForm();
                uf.FormId = fId;
                uf.PortalId = portalId;
                uf.FormName = formName;
                uf.FormDescription = formDescription;
                // DateTime.Now is the server's local time.
                uf.CreatedDate = DateTime.Now;
                uf.SubmitButtonText = submitButtonText;
                uf.ConfirmationMessage = confirmationMessage;
                // Add only stages the row; nothing reaches the database until the single
                // SaveChanges at the end of the using block.
                db.UserForms.Add(uf);

                #endregion

                #region Save User Forms Fields to the database

                // Descendants again searches the whole document, not only inside the SkylineForm
                // element found above.
                var userFormdataFiels = doc.Descendants("UserFormField");

                foreach (var userFormField in userFormdataFiels)
                {
                    // sourceFieldId stays Guid.Empty when FieldId is absent or does not parse; it
                    // is used only to find this field's options in the XML.
                    Guid sourceFieldId = Guid.Empty;
                    var fieldIdString = string.Empty;
                    if (userFormField.Attribute("FieldId") != null)
                    {
                        fieldIdString = userFormField.Attribute("FieldId").Value;
                        Guid.TryParse(fieldIdString, out sourceFieldId);
                    }

                    //required:, MaxLength: 50, Type = string
                    var fieldType = GetStringValue(userFormField, "FieldType", 50);

                    //required:, MaxLength: 50, Type = string
                    var fieldName = GetStringValue(userFormField, "FieldName", 50);

                    //not required:, MaxLength: 200, Type = string
                    var emptyText = GetStringValue(userFormField, "EmptyText", 200);

                    //not required:, MaxLength: 200, Type = string
                    var defultText = GetStringValue(userFormField, "DefaultText", 200);


                    //not required:, Type = bool
                    bool? mandatory = null;
                    var mandatoryText = string.Empty;
                    if (userFormField.Attribute("Mandatory") != null)
                    {
                        mandatoryText = userFormField.Attribute("Mandatory").Value;
                        if (!string.IsNullOrEmpty(mandatoryText))
                        {
                            // Only "true", in any letter case, gives true; other non-empty text
                            // such as "1" or "yes" gives false, and empty text leaves null.
                            mandatory = mandatoryText.ToLower() == "true";
                        }
                    }

                    //not required:, MaxLength: 200, Type = string
                    var mandatoryMessage = GetStringValue(userFormField, "MandatoryMessage", 200);


                    //not required:, Type = int
                    int? width = null;
                    var widthText = string.Empty;
                    int outInt;
                    if (userFormField.Attribute("Width") != null)
                    {
                        widthText = userFormField.Attribute("Width").Value;
                        if (!string.IsNullOrEmpty(widthText))
                        {
                            // Text that is not an int leaves width null instead of failing the
                            // import; outInt is reused by each int attribute in this loop.
                            if (int.TryParse(widthText, out outInt))
                            {
                                width = outInt;
                            }
                        }
                    }

                    //not required:, Type = int
                    int? height = null;
                    var heightText = string.Empty;
                    if (userFormField.Attribute("Height") != null)
                    {
                        heightText = userFormField.Attribute("Height").Value;
                        if (!string.IsNullOrEmpty(heightText))
                        {
                            if (int.TryParse(heightText, out outInt))
                            {
                                height = outInt;
                            }
                        }
                    }

                    //not required:, Type = bool
                    bool? hidden = null;
                    var hiddenText = string.Empty;
                    if (userFormField.Attribute("Hidden") != null)
                    {
                        hiddenText = userFormField.Attribute("Hidden").Value;
                        if (!string.IsNullOrEmpty(hiddenText))
                        {
                            // Same rule as Mandatory: only "true" in any case gives true, and
                            // empty text stays null.
                            hidden = hiddenText.ToLower() == "true";
                        }
                    }

                    //required:, MaxLength: 200, Type = string
                    var mask = GetStringValue(userFormField, "Mask", 200);

                    //not required:, Guid 
                    Guid? defaultOptionId = null;
                    if (userFormField.Attribute("DefaultOptionId") != null)
                    {
                        var defaultOptionIdText = userFormField.Attribute("DefaultOptionId").Value;
                        Guid outGuid;
                        // There is no empty-text check here because TryParse simply fails on empty
                        // text and leaves the value null.
                        if (Guid.TryParse(defaultOptionIdText, out outGuid))
                        {
                            defaultOptionId = outGuid;
                        }
                    }

                    //not required:, Type = bool
                    bool? startWithBlank = null;
                    if (userFormField.Attribute("StartWithBlank") != null)
                    {
                        var startWithBlankText = userFormField.Attribute("StartWithBlank").Value;
                        if (!string.IsNullOrEmpty(startWithBlankText))
                        {
                            startWithBlank = startWithBlankText.ToLower() == "true";
                        }
                    }

                    //not required:, Type = int
                    int? displayOrder = null;
                    if (userFormField.Attribute("DisplayOrder") != null)
                    {
                        var displayOrderText = userFormField.Attribute("DisplayOrder").Value;
                        if (!string.IsNullOrEmpty(displayOrderText))
                        {
                            if (int.TryParse(displayOrderText, out outInt))
                            {
                                displayOrder = outInt;
                            }
                        }
                    }

                    //not required:, MaxLength: 200, Type = string
                    var helpMessage = GetStringValue(userFormField, "HelpMessage", 200);


                    //not required:, MaxLength: 200, Type = string
                    var validateExpression = GetStringValue(userFormField, "ValidationExpression", 200);


                    //not required:, MaxLength: 50, Type = string
                    var fieldCaption = GetStringValue(userFormField, "FieldCaption", 50);


                    //not required:, MaxLength: 50, Type = string
                    var dataFieldType = GetStringValue(userFormField, "DataFieldType", 50);


                    //not required:, MaxLength: 200, Type = string
                    var dataSource = GetStringValue(userFormField, "DataSource", 200);


                    //not required:, Type = int
                    int? worksheatNumber = null;
                    var worksheatNumberText = string.Empty;
                    // XElement.Attribute matches names exactly and case-sensitively, so these
                    // names must match the XML attributes character for character.
                    if (userFormField.Attribute("WorksheatNumber") != null)
                    {
                        worksheatNumberText = userFormField.Attribute("WorksheatNumber").Value;
                        if (!string.IsNullOrEmpty(worksheatNumberText))
                        {
                            if (int.TryParse(worksheatNumberText, out outInt))
                            {
                                worksheatNumber = outInt;
                            }
                        }
                    }

                    //not required:, Type = bool
                    bool? workseatRowHearer = null;
                    var workseatRowHearerText = string.Empty;
                    if (userFormField.Attribute("WorkseatRowHearer") != null)
                    {
                        workseatRowHearerText = userFormField.Attribute("WorkseatRowHearer").Value;
                        if (!string.IsNullOrEmpty(workseatRowHearerText))
                        {
                            workseatRowHearer = workseatRowHearerText.ToLower() == "true";
                        }
                    }

                    //not required:, Type = int
                    int? workseatColumnNumber = null;
                    var workseatColumnNumberText = string.Empty;
                    if (userFormField.Attribute("WorksheatColumnNumber") != null)
                    {
                        workseatColumnNumberText = userFormField.Attribute("WorksheatColumnNumber").Value;
                        if (!string.IsNullOrEmpty(workseatColumnNumberText))
                        {
                            if (int.TryParse(workseatColumnNumberText, out outInt))
                            {
                                workseatColumnNumber = outInt;
                            }
                        }
                    }

                    // Each imported field gets a fresh id, and the options below hang off this id
                    // rather than the source FieldId.
                    Guid ffieldId = Guid.NewGuid();
                    UserFormsField uff = new UserFormsField();
                    uff.FormId = fId;
                    uff.FieldId = ffieldId;
                    uff.FieldType = fieldType;
                    uff.FieldName = fieldName;
                    uff.EmptyText = emptyText;
                    uff.DefaultText = defultText;
                    uff.Mandatory = mandatory;
                    uff.MandatoryMessage = mandatoryMessage;
                    uff.Width = width;
                    uff.Height = height;
                    uff.Mask = mask;
                    uff.DefaultOptionId = defaultOptionId;
                    uff.StartWithBlank = startWithBlank;
                    uff.DisplayOrder = displayOrder;
                    uff.HelpMessage = helpMessage;
                    uff.ValidationExpression = validateExpression;
                    uff.FieldCaption = fieldCaption;
                    uff.Hidden = hidden;
                    uff.DataFieldType = dataFieldType;
                    uff.DataSource = dataSource;
                    uff.WorksheatNumber = worksheatNumber;
                    uff.WorkseatRowHearer = workseatRowHearer;
                    uff.WorksheatColumnNumber = workseatColumnNumber;
                    db.UserFormsFields.Add(uff);

                    #endregion

                    #region Save User Forms Option to the database

                    // Options are found by searching the whole document again for UserFormField
                    // elements whose FieldId text equals sourceFieldId.ToString(), the lowercase
                    // hyphenated form. A source id written in uppercase or with braces does not
                    // match, and several elements sharing an id all contribute their options to
                    // this one field.
                    XElement[] options = doc.Descendants("UserFormField")
                        .Where(uff2 => uff2.Attribute("FieldId").Value == sourceFieldId.ToString()).ToArray();

                    if (options.Any())
                    {
                        // Elements takes only the direct UserFormOptions children of each matched
                        // field element.
                        foreach (var option in options.Elements("UserFormOptions"))
                        {
                            //required:, MaxLength: 2000, Type = string
                            var optionText = GetStringValue(option, "OptionText", 2000);

                            //not required, Type = int
                            int? displayOrder2 = null;
                            var displayOrderText = string.Empty;
                            if (option.Attribute("DisplayOrder") != null)
                            {
                                displayOrderText = option.Attribute("DisplayOrder").Value;
                                int outInt2;
                                // There is no empty check here, so empty text just fails TryParse
                                // and leaves DisplayOrder null.
                                if (int.TryParse(displayOrderText, out outInt2))
                                {
                                    displayOrder2 = outInt2;
                                }
                            }

                            UserFormsOption uffOpt = new UserFormsOption();
                            uffOpt.OptionId = Guid.NewGuid();
                            // Links the option to the newly generated field id, not to the id from
                            // the XML.
                            uffOpt.FieldId = ffieldId;
                            uffOpt.OptionText = optionText;
                            uffOpt.DisplayOrder = displayOrder2;
                            db.UserFormsOptions.Add(uffOpt);

                        }
                    }

                    #endregion
                }

                // One SaveChanges writes the form, its fields and its options together, so an
                // exception anywhere before this point leaves the database unchanged.
                db.SaveChanges();
            }
            // Rebuilds the forms dropdown so the imported form can be picked.
            LoadFormsDropDown(Guid.Empty);

            UxLabelUploadEror.Visible = false;
            RadAjaxPanel.Alert("Form Imported.");

        }
        catch (Exception ex)
        {
            UxLabelUploadEror.Visible = true;
            UxLabelUploadEror.Text = "Error reading the XML file";
            // Logs the deepest message up to two inner levels: for A wrapping B wrapping C, C's
            // message is logged, and a fourth level would not be reached.
            var err = ex.Message;
            if (ex.InnerException != null)
            {
                err = ex.InnerException.Message;
                if (ex.InnerException.InnerException != null)
                {
                    err = ex.InnerException.InnerException.Message;
                }
            }
            Logging.ErrorLog("FormSettings.aspx", "Upload_FileUploaded", err);
        }
    }

    /// <summary>
    /// Returns null when the attribute is absent and otherwise its value cut to maxLength
    /// characters; a 60-character FieldName with maxLength 50 keeps its first 50, and an empty
    /// attribute returns an empty string.
    /// </summary>
    private string GetStringValue(XElement userFormField, string attributeName, int maxLength)
    {
        string outString = null;
        if (userFormField.Attribute(attributeName) != null)
        {
            outString = userFormField.Attribute(attributeName).Value;
            if (outString.Length > maxLength)
            {
                outString = outString.Substring(0, maxLength);
            }
        }
        return outString;
    }

    /// <summary>
    /// Appends " Copy" until the name is not in the list, using an exact, case-sensitive match;
    /// "Survey" with ["Survey", "Survey Copy"] gives "Survey Copy Copy".
    /// </summary>
    private string GetUniqueFormName(string formName, List<string> userFormNames)
    {
        while (userFormNames.Contains(formName))
        {
            formName = formName + " Copy";
        }
        return formName;
    }

    /// <summary>
    /// Validates the inputs in order and stops at the first failure with an alert. On success it
    /// shows the chosen sheet in UxGridSearchBox and enables the button that fills the search
    /// dropdown, which reads the same sheet and header settings.
    /// </summary>
    protected void UxButtonLoadSpreadsheet_OnClick(object sender, EventArgs e)
    {
        //Validations
        if (string.IsNullOrEmpty(UxTextBoxSearchBoxName.Text))
        {
            RadAjaxPanel.Alert("Search Box Name Required");
            return;
        }
        if (string.IsNullOrEmpty(UxTextBoxSearchBoxCaption.Text))
        {
            RadAjaxPanel.Alert("Search Box Caption Required");
            return;
        }
        if (!UxDropdownExcelList.Items.Any())
        {
            RadAjaxPanel.Alert("No Excel Spreadsheet found");
            return;
        }
        if (string.IsNullOrEmpty(UxDropdownExcelList.SelectedText))
        {
            RadAjaxPanel.Alert("Excel Spreadsheet Name Required");
            return;
        }

        var fileName = UxDropdownExcelList.SelectedText;
        var extension = System.IO.Path.GetExtension(fileName);
        if (string.IsNullOrEmpty(extension))
        {
            RadAjaxPanel.Alert("The spreadsheet extension is missing. XLSX expected");
            return;
        }
        // Compared case-insensitively; only .xlsx is accepted because XlsxFormatProvider reads
        // that format.
        if (extension.ToLower() != ".xlsx")
        {
            RadAjaxPanel.Alert("The spreadsheet extension is not valid. XLSX expected");
            return;
        }
        // hidSearchPath holds the spreadsheet folder, and the dropdown's file name is combined
        // with it.
        var path = hidSearchPath.Value;
        if (string.IsNullOrEmpty(path))
        {
            Logging.ErrorLog("FormSettings", "UxButtonLoadSpreadsheet_Click", "SearchBoxPath is null");
            RadAjaxPanel.Alert("Unable to find the Spreadsheet folder");
            return;
        }
        if (!Directory.Exists(path))
        {
            Logging.ErrorLog("FormSettings", "UxButtonLoadSpreadsheet_Click", "The SearchBoxPath does not exist: " + path);
            RadAjaxPanel.Alert("Unable to find the Spreadsheet folder");
            return;
        }
        var searchFile = System.IO.Path.Combine(path, fileName);
        if (!File.Exists(searchFile))
        {
            RadAjaxPanel.Alert("Excel file not found on the server");
            return;
        }

        try
        {
            // The sheet number box is 1-based and is turned into an index below.
            int sheetNumber = Convert.ToInt32(UxTextBoxSheetNumber.Value);
            var firstRowHeader = UxCheckBoxFirstRowHeader.Checked ?? false;
            XlsxFormatProvider fileFormatProvider = new XlsxFormatProvider();
            using (var fs = new FileStream(searchFile, FileMode.Open))
            {
                var workbook = fileFormatProvider.Import(fs);
                var count = workbook.Worksheets.Count;
                // A sheet number past the end is clamped to the last sheet and written back to the
                // box; for example, 5 with 3 sheets becomes 3 and is read at index 2.
                if (sheetNumber > count)
                {
                    sheetNumber = count;
                    UxTextBoxSheetNumber.Value = count;
                }

                // Limits the box to the sheet count and unlocks the sheet, header and column
                // controls for the next step.
                UxTextBoxSheetNumber.MaxValue = count;
                UxTextBoxSheetNumber.Enabled = true;
                UxCheckBoxFirstRowHeader.Enabled = true;
                UxNumericTextBoxColumnNumber.Enabled = true;

                var worksheet = workbook.Worksheets[sheetNumber - 1];

                var dataTable = GetDataTableFromWorksheet(worksheet, firstRowHeader);

                UxGridSearchBox.DataSource = dataTable;
                UxGridSearchBox.DataBind();

                // GetDataTableFromWorksheet always returns a table, so the button is enabled after
                // every load that does not throw, even for an empty sheet.
                if (dataTable != null)
                    UxButtonLoadSearchData.Enabled = true; //finally enabled the button
            }
        }
        catch (Exception ex)
        {
            // The exception is written to console output and rethrown, so it still reaches the
            // page's normal error handling.
            Console.WriteLine(ex);
            throw;
        }
    }

    /// <summary>
    /// Copies the used range into string columns named Column1 to ColumnN and also sets the
    /// column-number box range to 1..N, so it depends on the page controls. For a used range of 4
    /// rows and 3 columns with a header, it reads rows 1 to 3 into three data rows. Header cells
    /// are skipped and are not used as column names.
    /// </summary>
    private DataTable GetDataTableFromWorksheet(Worksheet worksheet, bool firstRowHeader)
    {
        var dataTable = new DataTable();

        var rowCount = worksheet.UsedCellRange.RowCount;
        var columnCount = worksheet.UsedCellRange.ColumnCount;

        UxNumericTextBoxColumnNumber.MinValue = 1;
        UxNumericTextBoxColumnNumber.MaxValue = columnCount;

        //prepare the columns
        for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
        {
            dataTable.Columns.Add("Column" + (columnIndex + 1));
        }

        var dataStartRowIndex = firstRowHeader ? 1 : 0;

        for (int rowIndex = dataStartRowIndex; rowIndex < rowCount; rowIndex++)
        {
            System.Data.DataRow dataRow = dataTable.NewRow();

            for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
            {
                var cellValue = worksheet.Cells[rowIndex, columnIndex].GetValue().Value;
                // Empty cells become empty strings; otherwise the cell's RawValue text is stored.
                dataRow[columnIndex] = cellValue != null ? cellValue.RawValue : String.Empty;
            }

            dataTable.Rows.Add(dataRow);
        }

        return dataTable;
    }

    /// <summary>
    /// Reads one column of the selected sheet into UxDropdownSearch, using the sheet, header and
    /// column settings unlocked by the spreadsheet load.
    /// </summary>
    protected void UxButtonLoadSearchData_OnClick(object sender, EventArgs e)
    {
        // With no spreadsheets listed it returns silently, unlike the load button, which alerts.
        if (!UxDropdownExcelList.Items.Any())
        {
            return;
        }

        var fileName = UxDropdownExcelList.SelectedText;
        var path = hidSearchPath.Value;
        if (string.IsNullOrEmpty(path))
        {
            RadAjaxPanel.Alert("Excel file not found on the server");
            return;
        }
        var searchFile = System.IO.Path.Combine(path, fileName);
        if (!File.Exists(searchFile))
        {
            RadAjaxPanel.Alert("Excel file not found on the server");
            return;
        }

        try
        {
            int sheetNumber = Convert.ToInt32(UxTextBoxSheetNumber.Value);
            var firstRowHeader = UxCheckBoxFirstRowHeader.Checked ?? false;
            // The column box is 1-based; a value of 2 becomes index 1, the second column.
            var columnNumber = Convert.ToInt32(UxNumericTextBoxColumnNumber.Value) - 1;
            XlsxFormatProvider fileFormatProvider = new XlsxFormatProvider();
            using (var fs = new FileStream(searchFile, FileMode.Open))
            {
                var workbook = fileFormatProvider.Import(fs);
                var count = workbook.Worksheets.Count;
                // The same clamp as the load button uses, but here the box value is not written
                // back.
                if (sheetNumber > count)
                {
                    sheetNumber = count;
                }

                UxTextBoxSheetNumber.MaxValue = count;

                var worksheet = workbook.Worksheets[sheetNumber - 1];

                var list = GetListFromWorksheet(worksheet, firstRowHeader, columnNumber);

                // Clearing first makes a repeated load replace the list rather than append to it.
                UxDropdownSearch.Items.Clear();
                foreach (var item in list)
                {
                    var ddItem = new DropDownListItem();
                    ddItem.Text = item;
                    UxDropdownSearch.Items.Add(ddItem);
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
            throw;
        }
    }

    /// <summary>
    /// Returns one string per row, from dataStartRowIndex up to the used row count, taken from the
    /// given 0-based column. Empty cells give empty strings and are kept, so the list has exactly
    /// one entry per data row.
    /// </summary>
    private List<string> GetListFromWorksheet(Worksheet worksheet, bool firstRowHeader, int columnNumber)
    {
        List<string> list = new List<string>();

        var rowCount = worksheet.UsedCellRange.RowCount;

        var dataStartRowIndex = firstRowHeader ? 1 : 0;

        for (int rowIndex = dataStartRowIndex; rowIndex < rowCount; rowIndex++)
        {
            var cellValue = worksheet.Cells[rowIndex, columnNumber].GetValue().Value;
            var dataRow = cellValue != null ? cellValue.RawValue : String.Empty;
            list.Add(dataRow);
        }
        return list;
    }

    /// <summary>
    /// Any change to the checkbox enables the save button; nothing here disables it again.
    /// </summary>
    protected void UxCheckboxProtect_CheckedChanged(object sender, EventArgs e)
    {
        UxButtonSaveForm.Enabled = true;
    }

    #endregion
}
