/*
 * Saves the settings an administrator has edited for one field of a user-built form. The save
 * handler reads the form and field identifiers from hidden inputs, loads the matching field row,
 * and then branches on the field's stored type. Each branch checks that type's controls, copies
 * their values onto the field row and, for list-style types, rewrites the field's option rows.
 * Nothing is written until the single SaveChanges call at the end of the data-context block, so
 * any early return abandons every change made so far. After a save the editor is cleared, panels
 * hidden, the form's fields repopulated and the tab selection removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.PropertySystem;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using Telerik.Windows.Documents.Spreadsheet.Utilities;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.TextBased.Csv;
using Telerik.Web.UI;
using System.Web.Hosting;
using Telerik.Windows.Documents.Spreadsheet.Expressions.Functions;
using Telerik.Web.UI.Calendar;
using System.Timers;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsb;
using Telerik.Windows.Documents.Spreadsheet.Expressions;
using Telerik.Windows.Data;
using Zalrivex.Skyline.Web.Pages.Admin;
using Zalrivex.Skyline.EntityFramework;

public partial class Admin_FormsSettings : AdminBasePage
    {
        #region Page Event Handlers

        /// <summary>
        /// Runs when the save button is clicked. Control passes through three identifier checks,
        /// then one type branch, then one save and a UI reset. Every failed check returns without
        /// touching the database; some do so after an alert and some silently.
        /// </summary>
        protected void UxButtonSave_Click(object sender, EventArgs e)
        {

            // The field identifier comes from a hidden input on the page; an empty value means no
            // field is being edited, so the click is ignored.
            string pId = hidFieldId.Value;

            if (string.IsNullOrEmpty(pId))
            {
                return;
            }

            Guid formId;
            // Reused by the Heading, SubHeading and HtmlEditor branches, which each edit a single
            // option row belonging to the field.
            UserFormsOption formsOption = null;
            // Stays Guid.Empty unless a DropDownList or OptionList item's text equals the chosen
            // default text; Guid.Empty is the signal for storing no default at all.
            Guid decOptionId = Guid.Empty;

            // A form identifier that is not a valid GUID ends the click silently, before any
            // database work.
            if (!Guid.TryParse(hidFormId.Value, out formId))
            {
                return;
            }

            Guid fieldId;
            // A field identifier that fails to parse skips everything, including the UI reset at
            // the end, because there is no else branch.
            if (Guid.TryParse(pId, out fieldId))
            {

                // One context spans lookup, edits and save, so the loaded field row and any option
                // rows stay tracked and all their changed properties are written together by
                // SaveChanges.
                using (SkylineEntities entities = new SkylineEntities())
                {
                    // Matching on both form and field identifiers means a field identifier from
                    // another form finds nothing and the save stops with nothing changed.
                    UserFormsField formsField = entities.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldId == fieldId).FirstOrDefault();

                    if (formsField == null)
                    {
                        return;
                    }

                    // The type is read from the stored row, not from the page, so the branch
                    // chosen follows the field as it was saved.
                    string fieldType = formsField.FieldType;

                    // Cases are exact, case-sensitive string matches; a type that matches none
                    // falls to default, which changes nothing but still saves and resets the page.
                    switch (fieldType)
                    {
                        #region Heading
                        case "Heading":

                            // Heading text is required and limited to 250 characters, checked in
                            // that order.
                            if (string.IsNullOrEmpty(uxTextBoxHeading.Text))
                            {
                                RadAjaxPanel.Alert("Enter Heading text");
                                return;
                            }
                            if (uxTextBoxHeading.Text.Length > 250)
                            {
                                RadAjaxPanel.Alert("Heading text exceeds 250 characters");
                                return;
                            }

                            // The slider's selected value must be numeric text within the 16-bit
                            // range for Convert.ToInt16 to turn it into the heading height.
                            string height = uxSliderHeaderSize.SelectedValue;

                            formsField.Height = Convert.ToInt16(height);

                            // The heading text lives in the field's option row, not in the field
                            // row. If that row is missing, the return also drops the height set
                            // just above, because SaveChanges is never reached.
                            formsOption = entities.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).FirstOrDefault();

                            if (formsOption == null)
                            {
                                return;
                            }
                            formsOption.OptionText = uxTextBoxHeading.Text;

                            break;
                        #endregion

                        #region SubHeading
                        case "SubHeading":

                            // Sub-heading text is required and may run to 2000 characters, eight
                            // times the heading limit.
                            if (string.IsNullOrEmpty(uxTextBoxSubHeadingText.Text))
                            {
                                RadAjaxPanel.Alert("Enter Sub Heading text");
                                return;
                            }
                            if (uxTextBoxSubHeadingText.Text.Length > 2000)
                            {
                                RadAjaxPanel.Alert("Sub Heading text exceeds 2000 characters");
                                return;
                            }

                            // As for the heading, the text is written to the field's option row,
                            // and a missing row aborts the save.
                            formsOption = entities.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).FirstOrDefault();

                            if (formsOption == null)
                            {
                                return;
                            }
                            formsOption.OptionText = uxTextBoxSubHeadingText.Text;
                            break;
                        #endregion

                        #region TextBox
                        // Checks run in this order: hidden-versus-mandatory conflict, then name,
                        // caption, help, empty text, default text and mandatory message; the first
                        // failure ends the save.
                        case "TextBox":

                            // Checked is a nullable bool; GetValueOrDefault treats an unset box as
                            // unchecked. The mandatory box is compared with == true for the same
                            // reason, so null counts as not mandatory.
                            bool checkedValue = UxCheckBoxTextBoxHide.Checked.GetValueOrDefault();

                            // Hidden and mandatory together would demand a value the user cannot
                            // see, so that pairing is refused before any other check.
                            if (checkedValue && UxCheckBoxTextBoxMandatory.Checked == true)
                            {
                                RadAjaxPanel.Alert("A hidden field cannot be made mandatory");
                                return;
                            }

                            // CheckField takes the control, a flag and a character limit; name and
                            // caption are passed true with a limit of 50, the other text inputs
                            // false with 200. A false result stops the save before any property is
                            // assigned.
                            if (!CheckField(UxTextBoxName, true, 50))
                            {
                                return;
                            }

                            if (!CheckField(UxTextBoxCaption, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxTextBoxHelpMessage, false, 200))
                            {
                                return;

                            }
                            if (!CheckField(UxTextBoxEmptyText, false, 200))
                            {
                                return;
                            }
                            if (!CheckField(UxTextBoxDefaultText, false, 200))
                            {
                                return;
                            }

                            if (!CheckField(UxTextBoxMandatoryMessage, false, 200))
                            {
                                return;
                            }

                            // Assignments happen only after every check has passed, so a rejected
                            // save leaves the tracked row as it was loaded.
                            formsField.FieldName = UxTextBoxName.Text;
                            formsField.FieldCaption = UxTextBoxCaption.Text;
                            formsField.HelpMessage = UxTextBoxHelpMessage.Text;
                            formsField.EmptyText = UxTextBoxEmptyText.Text;
                            formsField.DefaultText = UxTextBoxDefaultText.Text;
                            formsField.Mandatory = UxCheckBoxTextBoxMandatory.Checked;
                            formsField.MandatoryMessage = UxTextBoxMandatoryMessage.Text;
                            // The width list holds a code rather than pixels: value "0" gives 400
                            // and any other value gives 940.
                            formsField.Width = UxTextBoxWidth.SelectedItem.Value == "0" ? 400 : 940;
                            formsField.Hidden = UxCheckBoxTextBoxHide.Checked;

                            break;
                        #endregion

                        #region Multi-Line TextBox
                        case "MultiLine":

                            // Same hidden-versus-mandatory rule as the single-line text box,
                            // applied to the multi-line controls.
                            bool multiChecked = UxCheckBoxHideMultiline.Checked.GetValueOrDefault();

                            if (multiChecked && UxCheckBoxMultiLineMandatory.Checked == true)
                            {
                                RadAjaxPanel.Alert("A hidden field cannot be made mandatory");
                                return;
                            }

                            // Limits match the single-line text box: name and caption 50 with the
                            // flag set, the four optional texts 200 without it.
                            if (!CheckField(UxTextBoxMultiLineName, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxTextBoxMultiLineCaption, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxMultilineTextBoxHelpMessage, false, 200))
                            {
                                return;

                            }
                            if (!CheckField(UxTextBoxMultiLineEmptyText, false, 200))
                            {
                                return;

                            }
                            if (!CheckField(UxTextBoxMultiLineDefaultText, false, 200))
                            {
                                return;

                            }
                            if (!CheckField(UxTextBoxMultiLineMandatoryMessage, false, 200))
                            {
                                return;

                            }

                            formsField.FieldName = UxTextBoxMultiLineName.Text;
                            formsField.FieldCaption = UxTextBoxMultiLineCaption.Text;
                            formsField.HelpMessage = UxMultilineTextBoxHelpMessage.Text;
                            formsField.EmptyText = UxTextBoxMultiLineEmptyText.Text;
                            formsField.DefaultText = UxTextBoxMultiLineDefaultText.Text;
                            formsField.Mandatory = UxCheckBoxMultiLineMandatory.Checked;
                            formsField.MandatoryMessage = UxTextBoxMultiLineMandatoryMessage.Text;
                            formsField.Width = UxMultiLineWidth.SelectedItem.Value == "0" ? 400 : 940;
                            // Height is coded like width: "0" gives 100 and anything else 200.
                            // With both lists on "1", the field is stored 940 wide and 200 high.
                            formsField.Height = UxMultiLineHeight.SelectedItem.Value == "0" ? 100 : 200;
                            formsField.Hidden = UxCheckBoxHideMultiline.Checked;

                            break;
                        #endregion

                        #region CheckBox
                        case "CheckBox":

                            // Hidden and mandatory are mutually exclusive for a single checkbox as
                            // well.
                            bool checkedHidden = UxCheckBoxHideCheckBox.Checked.GetValueOrDefault();

                            if (checkedHidden && UxCheckBoxMandatory.Checked == true)
                            {
                                RadAjaxPanel.Alert("A hidden field cannot be made mandatory");
                                return;
                            }

                            // A checkbox has no empty or default text, so only name, caption, help
                            // and mandatory message are checked and copied.
                            if (!CheckField(UxTextBoxCheckBoxName, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxTextBoxCheckBoxCaption, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxTextBoxCheckBoxHelpMessage, false, 200))
                            {
                                return;
                            }
                            if (!CheckField(UxTextBoxCheckBoxMandatoryMessage, false, 200))
                            {
                                return;
                            }

                            formsField.FieldName = UxTextBoxCheckBoxName.Text;
                            formsField.FieldCaption = UxTextBoxCheckBoxCaption.Text;
                            formsField.Mandatory = UxCheckBoxMandatory.Checked;
                            formsField.MandatoryMessage = UxTextBoxCheckBoxMandatoryMessage.Text;
                            formsField.Hidden = UxCheckBoxHideCheckBox.Checked;
                            formsField.HelpMessage = UxTextBoxCheckBoxHelpMessage.Text;

                            break;
                        #endregion

                        #region Formatted TextBox - Masked Edit
                        // Masked text boxes validate name and caption at 50 characters, and help,
                        // mask and mandatory message at 200, after the hidden-versus-mandatory
                        // check.
                        case "FormattedTextBox":

                            bool formattedChecked = UxCheckBoxHideMaskedHidden.Checked.GetValueOrDefault();

                            if (formattedChecked && UxCheckBoxMaskedMandatory.Checked == true)
                            {
                                RadAjaxPanel.Alert("A hidden field cannot be made mandatory");
                                return;
                            }

                            if (!CheckField(UxMaskedTextBoxName, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxFormattedTextBoxCaption, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxFormattedTextBoxHelpMessage, false, 200))
                            {
                                return;

                            }
                            // The mask is optional here and limited to 200 characters like the
                            // help and mandatory texts.
                            if (!CheckField(UxTextBoxMask, false, 200))
                            {
                                return;

                            }
                            if (!CheckField(UxMaskedTextBoxMandatoryMessage, false, 200))
                            {
                                return;

                            }

                            formsField.FieldName = UxMaskedTextBoxName.Text;
                            formsField.FieldCaption = UxFormattedTextBoxCaption.Text;
                            formsField.HelpMessage = UxFormattedTextBoxHelpMessage.Text;
                            formsField.Mask = UxTextBoxMask.Text;
                            // StartWithBlank is filled from UxChechBoxPartialEntry for this type,
                            // while the DropDownList branch fills the same column from its own
                            // start-blank box.
                            formsField.StartWithBlank = UxChechBoxPartialEntry.Checked;
                            formsField.Mandatory = UxCheckBoxMaskedMandatory.Checked;
                            formsField.MandatoryMessage = UxMaskedTextBoxMandatoryMessage.Text;
                            formsField.Hidden = UxCheckBoxHideMaskedHidden.Checked;
                            break;
                        #endregion

                        #region CheckBox List
                        case "CheckBoxList":

                            // A checkbox list must have at least one option before its text inputs
                            // are even checked.
                            if (UxListBoxCheckBoxList.Items.Count == 0)
                            {
                                RadAjaxPanel.Alert("No CheckBox List options");
                                return;
                            }

                            if (!CheckField(TextBoxCheckBoxListName, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxTextBoxCheckBoxListCaption, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxCheckBoxListHelpMessage, false, 200))
                            {
                                return;

                            }
                            if (!CheckField(UxTextBoxCheckBoxListMandatoryMessage, false, 200))
                            {
                                return;

                            }

                            formsField.FieldName = TextBoxCheckBoxListName.Text;
                            formsField.FieldCaption = UxTextBoxCheckBoxListCaption.Text;
                            formsField.HelpMessage = UxCheckBoxListHelpMessage.Text;
                            formsField.Mandatory = UxCheckBoxListMandatory.Checked;
                            formsField.MandatoryMessage = UxTextBoxCheckBoxListMandatoryMessage.Text;

                            // Options are replaced, not merged: every existing option row for the
                            // field is marked for deletion, then one new row is added per list
                            // item. Both sets apply in the same SaveChanges, so an abort before it
                            // keeps the old options.
                            var formsOptions = entities.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).ToList();

                            if (formsOptions.Any())
                            {
                                foreach (var item in formsOptions)
                                {
                                    entities.UserFormsOptions.Remove(item);
                                }

                            }

                            var items = UxListBoxCheckBoxList.Items;

                            // Each item gets a new OptionId, so option identifiers change on every
                            // save. DisplayOrder is the item's Index: items Red, Green, Blue store
                            // orders 0, 1 and 2.
                            foreach (RadListBoxItem item in items)
                            {

                                int jOrder = item.Index;

                                var jOption = new UserFormsOption();
                                jOption.OptionId = Guid.NewGuid();
                                jOption.FieldId = fieldId;
                                jOption.OptionText = item.Text;
                                jOption.DisplayOrder = jOrder;

                                entities.UserFormsOptions.Add(jOption);

                            }

                            break;
                        #endregion

                        #region DropDown

                        // Unlike the checkbox and option lists, an empty drop-down item list is
                        // not rejected; the save then deletes all options and stores no default.
                        case "DropDownList":

                            if (!CheckField(UxTextBoxDropDownName, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxTextBoxDropDownCaption, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxDropDownHelpMessage, false, 200))
                            {
                                return;

                            }
                            if (!CheckField(UxTextBoxDropDownMandatoryMessage, false, 200))
                            {
                                return;

                            }

                            formsField.FieldName = UxTextBoxDropDownName.Text;
                            formsField.FieldCaption = UxTextBoxDropDownCaption.Text;
                            formsField.HelpMessage = UxDropDownHelpMessage.Text;
                            formsField.Mandatory = UxCheckBoxDropdownMandatory.Checked;
                            formsField.MandatoryMessage = UxTextBoxDropDownMandatoryMessage.Text;
                            formsField.StartWithBlank = UxCheckBoxStartBlank.Checked;

                            // Same delete-then-recreate pattern as the checkbox list, with the
                            // default option picked from the new rows.
                            var ddFormsOptions = entities.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).ToList();

                            if (ddFormsOptions.Any())
                            {
                                foreach (var item in ddFormsOptions)
                                {
                                    entities.UserFormsOptions.Remove(item);
                                }

                            }

                            var ddItems = UxListDropDown.Items;

                            foreach (RadListBoxItem item in ddItems)
                            {

                                int jOrder = item.Index;

                                var jOption = new UserFormsOption();
                                jOption.OptionId = Guid.NewGuid();
                                jOption.FieldId = fieldId;
                                jOption.OptionText = item.Text;
                                jOption.DisplayOrder = jOrder;

                                // The default is found by exact, case-sensitive comparison of item
                                // text with the default text box. If two items share that text,
                                // the later one wins because decOptionId is overwritten; if none
                                // matches, it stays empty.
                                if (item.Text == UxTextBoxDefaultDropDownOption.Text)
                                {
                                    decOptionId = jOption.OptionId;
                                }

                                entities.UserFormsOptions.Add(jOption);

                            }
                            // The new rows have fresh identifiers, so the default is reset on
                            // every save: it points at the new matching row or is cleared to null,
                            // never left pointing at a deleted option.
                            if (decOptionId != Guid.Empty)
                            {
                                formsField.DefaultOptionId = decOptionId;
                            }
                            else
                            {
                                formsField.DefaultOptionId = null;
                            }
                            break;

                        #endregion

                        #region OptionList

                        case "OptionList":

                            // An option list needs at least one option before anything else is
                            // validated.
                            if (UxListBoxOptionsList.Items.Count == 0)
                            {
                                RadAjaxPanel.Alert("No Option List options");
                                return;
                            }

                            if (!CheckField(UxTextBoxOptionListName, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxTextBoxOptionListCaption, true, 50))
                            {
                                return;
                            }
                            // Here the mandatory message is validated before the help message, the
                            // reverse of the other branches.
                            if (!CheckField(UxTextBoxOptionListMandatoryMessage, false, 200))
                            {
                                return;

                            }
                            if (!CheckField(UxOptionsListHelpMessage, false, 200))
                            {
                                return;

                            }

                            formsField.FieldName = UxTextBoxOptionListName.Text;
                            formsField.FieldCaption = UxTextBoxOptionListCaption.Text;
                            formsField.HelpMessage = UxOptionsListHelpMessage.Text;
                            formsField.Mandatory = UxCheckBoxOptionsListMandatory.Checked;
                            formsField.MandatoryMessage = UxTextBoxOptionListMandatoryMessage.Text;

                            // Options are rebuilt exactly as for the drop-down list, with the
                            // default matched against UxTextBoxOptionListDefault.
                            var flsOptions = entities.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).ToList();

                            if (flsOptions.Any())
                            {
                                foreach (var item in flsOptions)
                                {
                                    entities.UserFormsOptions.Remove(item);
                                }

                            }

                            var flsItems = UxListBoxOptionsList.Items;

                            foreach (RadListBoxItem item in flsItems)
                            {

                                int jOrder = item.Index;

                                var jOption = new UserFormsOption();
                                jOption.OptionId = Guid.NewGuid();
                                jOption.FieldId = fieldId;
                                jOption.OptionText = item.Text;
                                jOption.DisplayOrder = jOrder;

                                if (item.Text == UxTextBoxOptionListDefault.Text)
                                {
                                    decOptionId = jOption.OptionId;
                                }

                                entities.UserFormsOptions.Add(jOption);

                            }

                            if (decOptionId != Guid.Empty)
                            {
                                formsField.DefaultOptionId = decOptionId;
                            }
                            else
                            {
                                formsField.DefaultOptionId = null;
                            }

                            break;

                        #endregion

                        #region UploadCtl
                        // The upload field reuses general columns: the user message goes to
                        // HelpMessage, the allowed types to Mask and the button caption to
                        // DefaultText.
                        case "Upload":

                            string helpText = UxTextBoxUploadMessage.Text;

                            // Both texts are limited to 200 characters, but neither is required.
                            if (helpText.Length > 200)
                            {
                                RadAjaxPanel.Alert("The Message to users exceeds 200 characters");
                                return;
                            }

                            string uploadButton = UxTextBoxUploadButtonText.Text;

                            if (uploadButton.Length > 200)
                            {
                                RadAjaxPanel.Alert("Upload button text exceeds 200 characters");
                                return;
                            }

                            // Each selected type value is appended with a comma; for selections
                            // pdf and docx the loop builds "pdf,docx," and TrimEnd below leaves
                            // "pdf,docx".
                            var listItems = uxCheckBoxListFileTypes.SelectedItems;

                            string showFileTypes = string.Empty;

                            foreach (ButtonListItem listItem in listItems)
                            {
                                string value = listItem.Value;
                                showFileTypes = showFileTypes + value + ",";
                            }

                            // The emptiness check runs before trimming, so it catches the case
                            // where no type was selected at all.
                            if (string.IsNullOrEmpty(showFileTypes))
                            {
                                RadAjaxPanel.Alert("Please select at least one File Type");
                                return;
                            }
                            showFileTypes = showFileTypes.TrimEnd(',');

                            // The joined list must fit in 200 characters, measured after the
                            // trailing comma is removed.
                            if (showFileTypes.Length > 200)
                            {
                                RadAjaxPanel.Alert("The Allowed File Types list exceeds 200 characters");
                                return;
                            }

                            formsField.HelpMessage = helpText;
                            formsField.Mask = showFileTypes;
                            formsField.DefaultText = uploadButton;

                            break;
                        #endregion

                        #region HtmlEditor

                        // HTML content is stored HTML-encoded in the field's option row, with the
                        // width kept on the field row.
                        case "HtmlEditor":

                            string htmlContent = UxHtmlEditor.Content;

                            // Empty editor content is refused before any encoding is done.
                            if (string.IsNullOrEmpty(htmlContent))
                            {
                                RadAjaxPanel.Alert("Please add some content to save");
                                return;
                            }

                            // The limit is measured on the encoded text because that is what gets
                            // stored. Markup grows when encoded: "<b>" becomes "&lt;b&gt;", 9
                            // characters instead of 3.
                            string checkHtmlContent = HttpUtility.HtmlEncode(htmlContent);

                            if (checkHtmlContent.Length > 2000)
                            {
                                RadAjaxPanel.Alert("The HTML code exceeds 2000 charcters. Please remove some content");
                                return;
                            }

                            // The stored text is the same encoding that was measured, so the
                            // 2000-character check matches what is saved.
                            string htmlEncoded = HttpUtility.HtmlEncode(htmlContent);

                            // Unlike Heading and SubHeading, a missing option row does not stop
                            // the save here; the content is simply not stored while the width
                            // still is.
                            formsOption = entities.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).FirstOrDefault();

                            if (formsOption != null)
                            {
                                formsOption.OptionText = htmlEncoded;
                            }

                            formsField.Width = UxHtmlEditorWidth.SelectedItem.Value == "0" ? 400 : 940;
                            break;

                        #endregion

                        #region DatePicker

                        case "DatePicker":

                            // Date picker fields store only name, caption, help and mandatory
                            // settings.
                            if (!CheckField(UxTextBoxDatePickerName, true, 50))
                            {
                                return;
                            }

                            if (!CheckField(UxTextBoxDatePickerCaption, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxTextBoxDatePickerMandatoryMessage, false, 200))
                            {
                                return;

                            }
                            if (!CheckField(UxTextBoxDatePickerHelpMessage, false, 200))
                            {
                                return;

                            }

                            formsField.FieldName = UxTextBoxDatePickerName.Text;
                            formsField.FieldCaption = UxTextBoxDatePickerCaption.Text;
                            formsField.HelpMessage = UxTextBoxDatePickerHelpMessage.Text;
                            formsField.Mandatory = UxCheckBoxDatePickerMandatory.Checked;
                            formsField.MandatoryMessage = UxTextBoxDatePickerMandatoryMessage.Text;

                            break;

                        #endregion

                        #region SearchBox

                        // A search box is bound to a column of an Excel workbook; after the usual
                        // text checks it requires a folder path, a chosen spreadsheet that exists
                        // on disk, and signs that the data source was loaded.
                        case "SearchBox":

                            if (!CheckField(UxTextBoxSearchBoxName, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxTextBoxSearchBoxCaption, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxTextBoxSearchBoxMandatoryMessage, false, 200))
                            {
                                return;

                            }
                            if (!CheckField(UxTextBoxSearchBoxHelpMessage, false, 200))
                            {
                                return;

                            }

                            // The spreadsheet folder comes from a hidden input; the selected file
                            // name is joined to it below and must exist before the field may point
                            // at it.
                            string pathItem = hidSearchPath.Value;

                            if (string.IsNullOrEmpty(pathItem))
                            {
                                RadAjaxPanel.Alert("The Excel Spreadsheet path was not found");
                                return;
                            }

                            // At least one spreadsheet must be listed, and then one with non-empty
                            // text must be selected.
                            if (!UxDropdownExcelList.Items.Any())
                            {
                                RadAjaxPanel.Alert("No Excel Spreadsheets found");
                                return;
                            }

                            string exCelName = UxDropdownExcelList.SelectedText;

                            if (string.IsNullOrEmpty(exCelName))
                            {
                                RadAjaxPanel.Alert("Please select an Excel Spreadsheet");
                                return;

                            }

                            string exCellPath = Path.Combine(pathItem, exCelName);

                            // File.Exists returns false both for a missing file and when the path
                            // cannot be checked, and either case aborts the save.
                            if (!File.Exists(exCellPath))
                            {
                                RadAjaxPanel.Alert("Unable to find the Excel Spreadsheet: " + exCelName);
                                return;
                            }

                            // The spreadsheet counts as loaded only if UxDropdownSearch has at
                            // least one item with non-empty text; the loop stops at the first. An
                            // empty list, or one with only blank texts, blocks the save.
                            bool noDataFields = true;

                            foreach (DropDownListItem listItem in UxDropdownSearch.Items)
                            {
                                string listValue = listItem.Text; ;
                                if (!string.IsNullOrEmpty(listValue))
                                {
                                    noDataFields = false;
                                    break;
                                }
                            }

                            if (noDataFields)
                            {
                                RadAjaxPanel.Alert("Please load the Excel Spreadsheet and test the data source");
                                return;
                            }

                            // Pattern value "1" sets ContainsText true; any other value, including
                            // none, sets it false.
                            formsField.ContainsText = UxButtonListPattern.SelectedValue == "1" ? true : false;
                            formsField.AllowCustomText = UxCheckBoxAllowCustomText.Checked;
                            formsField.FieldName = UxTextBoxSearchBoxName.Text;
                            formsField.FieldCaption = UxTextBoxSearchBoxCaption.Text;
                            formsField.HelpMessage = UxTextBoxSearchBoxHelpMessage.Text;
                            formsField.Mandatory = UxCheckBoxSearchBoxMandatory.Checked;
                            formsField.MandatoryMessage = UxTextBoxSearchBoxMandatoryMessage.Text;
                            // DataFieldType is fixed to "xlsx", and DataSource holds only the file
                            // name, not the folder it was found in.
                            formsField.DataFieldType = "xlsx";
                            formsField.DataSource = UxDropdownExcelList.SelectedText;
                            // Sheet and column numbers default to 1 when their boxes are empty.
                            // Convert.ToInt32 rounds a fractional value to the nearest integer
                            // with halves going to the even number: 2.5 gives 2, 3.5 gives 4.
                            formsField.WorksheatNumber = UxTextBoxSheetNumber.Value.HasValue ? Convert.ToInt32(UxTextBoxSheetNumber.Value) : 1;
                            formsField.WorkseatRowHearer = UxCheckBoxFirstRowHeader.Checked;
                            formsField.WorksheatColumnNumber = UxNumericTextBoxColumnNumber.Value.HasValue ? Convert.ToInt32(UxNumericTextBoxColumnNumber.Value) : 1;

                            break;
                        #endregion

                        #region NumericTextBox

                        // Numeric fields use the same 50 and 200 limits, then fill
                        // numeric-specific columns: spin buttons, number type and decimal digits.
                        case "NumericTextBox":

                            if (!CheckField(UxNumericTextBoxName, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxNumericTextBoxCaption, true, 50))
                            {
                                return;
                            }
                            if (!CheckField(UxNumericTextBoxHelpMessage, false, 200))
                            {
                                return;

                            }
                            if (!CheckField(UxNumbericTextBoxMandatoryMessage, false, 200))
                            {
                                return;

                            }

                            // An empty mandatory message is stored as "*"; any other message is
                            // kept as entered.
                            string mandatoyrText = string.IsNullOrEmpty(UxNumbericTextBoxMandatoryMessage.Text) ? "*" : UxNumbericTextBoxMandatoryMessage.Text;

                            formsField.FieldName = UxNumericTextBoxName.Text;
                            formsField.FieldCaption = UxNumericTextBoxCaption.Text;
                            formsField.HelpMessage = UxNumericTextBoxHelpMessage.Text;
                            // Empty and default text are set to null for numeric fields, whatever
                            // they held before.
                            formsField.EmptyText = null;
                            formsField.DefaultText = null;
                            formsField.Mandatory = UxNumbericTextBoxMandatoryCheckBox.Checked;
                            formsField.MandatoryMessage = mandatoyrText;
                            formsField.ShowSpinButtons = UxNumbericTextBoxSpinButtonsCheckbox.Checked;
                            formsField.DataFieldType = XuDropDownListNemericTextBoxType.SelectedValue;
                            // Decimal digits default to 2 when the box is empty, with the same
                            // rounding as the sheet and column numbers.
                            formsField.DecimalDigits = UxNumbericTextBoxDigits.Value.HasValue ? Convert.ToInt32(UxNumbericTextBoxDigits.Value) : 2;
                            break;
                        #endregion

                        default:
                            break;
                    }

                    // The only write: field edits, option deletions and new options from the
                    // chosen branch are committed together.
                    entities.SaveChanges();
                }

                // The UI reset runs after the context is disposed and only when the save path got
                // this far. PopulateFormFields receives the form identifier parsed above, and
                // SelectedIndex -1 leaves no tab selected.
                ClearAllFields();
                HideAllPanels();
                PopulateFormFields(formId);
                UxTabStripFields.SelectedIndex = -1;
            }

        }

        #endregion

    }
