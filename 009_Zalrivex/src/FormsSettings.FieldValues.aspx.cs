/*
 * Fills the admin form-editor controls with the stored settings of one form field so that an
 * existing field can be edited. The field's type string picks which group of controls gets filled.
 * LoadFieldValues opens its own entity context and reads the UserFormsField row. For types that
 * carry options it also reads the UserFormsOptions rows with the same field id, then copies values
 * into that type's controls. For the SearchBox type it first calls LoadFileList, which refills the
 * spreadsheet drop-down from the .xlsx files in the folder named by a hidden field, and only then
 * selects the saved file. A checkbox handler ties the save button's enabled state to an overwrite
 * checkbox.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Telerik.Web.UI;
using System.IO;

public partial class Admin_FormsSettings : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
{
    /// <summary>
    /// Nothing here clears the controls of other field types. Each case only writes its own group,
    /// and an unknown id or an unrecognised type string leaves every control as it was.
    /// </summary>
    private void LoadFieldValues(Guid fieldId)
    {
        // Every query below runs inside this using block, and the context is disposed when the
        // method leaves it, including on the early return.
        using (SkylineEntities context = new SkylineEntities())
        {
            // FirstOrDefault gives null when no row has this id, and the null check below relies
            // on that.
            UserFormsField selected =
                context.UserFormsFields.Where(uff => uff.FieldId == fieldId).FirstOrDefault();

            if (selected == null)
            {
                // Returning here leaves all controls holding whatever they showed before the call.
                return;
            }

            string fieldType = selected.FieldType;
            // The match is an exact, case-sensitive string comparison, so a type stored as
            // "textbox" would match no case and fill nothing.
            switch (fieldType)
            {
                case "Heading":
                    {
                        // A heading keeps its text in the first option row of the field rather
                        // than on the field row. With no option row the text box is set to null.
                        string text = context.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).Select(ufo => ufo.OptionText).FirstOrDefault();
                        uxTextBoxHeading.Text = text;
                        // This reads Height from the same field row again. When it is null the
                        // slider keeps its previous position.
                        int? height = context.UserFormsFields.Where(uff => uff.FieldId == fieldId).Select(uff => uff.Height).FirstOrDefault();
                        if (height != null)
                        {
                            // The slider is selected by the integer's string form, for example a
                            // height of 24 selects the value "24".
                            uxSliderHeaderSize.SelectedValue = height.ToString();
                        }
                    }
                    break;
                case "SubHeading":
                    {
                        string text = context.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).Select(ufo => ufo.OptionText).FirstOrDefault();
                        uxTextBoxSubHeadingText.Text = text;
                    }
                    break;
                case "TextBox":
                    UxTextBoxName.Text = selected.FieldName;
                    UxTextBoxName.Enabled = false; //diabled because the field name must not be altered on update
                    // The caption falls back to the field name when it is null or empty. For
                    // example, name "Email" with caption "" shows "Email".
                    UxTextBoxCaption.Text = string.IsNullOrEmpty(selected.FieldCaption) ? selected.FieldName : selected.FieldCaption;
                    UxTextBoxEmptyText.Text = selected.EmptyText;
                    UxTextBoxDefaultText.Text = selected.DefaultText;
                    UxCheckBoxTextBoxMandatory.Checked = selected.Mandatory ?? false;
                    // A null width counts as 999, which lands on index 1. A width of 300 gives
                    // index 0, while 500, 600 or null give index 1.
                    UxTextBoxWidth.SelectedIndex = (selected.Width ?? 999) < 500 ? 0 : 1;
                    UxTextBoxMandatoryMessage.Text = selected.MandatoryMessage;
                    UxCheckBoxTextBoxHide.Checked = selected.Hidden ?? false;
                    UxTextBoxHelpMessage.Text = selected.HelpMessage;
                    break;
                case "MultiLine":
                    UxTextBoxMultiLineName.Text = selected.FieldName;
                    UxTextBoxMultiLineName.Enabled = false; //diabled because the field name must not be altered on update
                    UxTextBoxMultiLineCaption.Text = string.IsNullOrEmpty(selected.FieldCaption) ? selected.FieldName : selected.FieldCaption;
                    UxTextBoxMultiLineEmptyText.Text = selected.EmptyText;
                    UxTextBoxMultiLineDefaultText.Text = selected.DefaultText;
                    UxCheckBoxMultiLineMandatory.Checked = selected.Mandatory ?? false;
                    UxMultiLineWidth.SelectedIndex = (selected.Width ?? 999) < 500 ? 0 : 1;
                    // The height uses a threshold of 200 in the same way: 150 gives index 0, while
                    // 200 or null give index 1.
                    UxMultiLineHeight.SelectedIndex = (selected.Height ?? 999) < 200 ? 0 : 1;
                    UxTextBoxMultiLineMandatoryMessage.Text = selected.MandatoryMessage;
                    UxCheckBoxHideMultiline.Checked = selected.Hidden ?? false;
                    UxMultilineTextBoxHelpMessage.Text = selected.HelpMessage;
                    break;
                case "CheckBox":
                    UxTextBoxCheckBoxName.Text = selected.FieldName;
                    UxTextBoxCheckBoxName.Enabled = false;  //diabled because the field name must not be altered on update
                    UxTextBoxCheckBoxCaption.Text = string.IsNullOrEmpty(selected.FieldCaption) ? selected.FieldName : selected.FieldCaption;
                    UxCheckBoxMandatory.Checked = selected.Mandatory ?? false;
                    UxTextBoxCheckBoxMandatoryMessage.Text = selected.MandatoryMessage;
                    UxTextBoxCheckBoxHelpMessage.Text = selected.HelpMessage;
                    break;
                case "CheckBoxList":
                    // Clearing first keeps options from a field loaded earlier from piling up in
                    // the list.
                    UxListBoxCheckBoxList.Items.Clear();

                    // This is the footer box used to type a new option. The as-cast yields null if
                    // the control is absent or of another type, and then clearing is skipped.
                    RadTextBox checkboxOption = UxListBoxCheckBoxList.Footer.FindControl("UxCheckBoxListOption") as RadTextBox;
                    if (checkboxOption != null)
                    {
                        checkboxOption.Text = null;  //clear text box
                    }

                    TextBoxCheckBoxListName.Text = selected.FieldName;
                    TextBoxCheckBoxListName.Enabled = false;  //diabled because the field name must not be altered on update
                    string text1 = selected.FieldCaption;
                    UxTextBoxCheckBoxListCaption.Text = string.IsNullOrEmpty(text1) ? selected.FieldName : text1;
                    UxCheckBoxListMandatory.Checked = selected.Mandatory ?? false;
                    UxTextBoxCheckBoxListMandatoryMessage.Text = selected.MandatoryMessage;
                    UxCheckBoxListHelpMessage.Text = selected.HelpMessage;

                    // Ordering by DisplayOrder makes the list show options in their stored
                    // sequence.
                    List<UserFormsOption> optionsCheck =
                        context.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).OrderBy(ufo => ufo.DisplayOrder).ToList();

                    foreach (UserFormsOption ufo in optionsCheck)
                    {
                        string optionText = ufo.OptionText;

                        // Only the option text is carried onto the item; the option id is not
                        // kept.
                        RadListBoxItem checkBoxItem = new RadListBoxItem();

                        checkBoxItem.Text = optionText;

                        UxListBoxCheckBoxList.Items.Add(checkBoxItem);
                    }
                    break;
                case "DropDownList":
                    UxListDropDown.Items.Clear();

                    RadTextBox dropDownOption = UxListDropDown.Footer.FindControl("UxDropDownListOption") as RadTextBox;
                    if (dropDownOption != null)
                    {
                        dropDownOption.Text = null;  //clear text box
                    }

                    UxTextBoxDropDownName.Text = selected.FieldName;
                    UxTextBoxDropDownName.Enabled = false;  //diabled because the field name must not be altered on update
                    string text2 = selected.FieldCaption;
                    UxTextBoxDropDownCaption.Text = string.IsNullOrEmpty(text2) ? selected.FieldName : text2;
                    // The field row stores the id of its default option, and the loop below looks
                    // for the option with that id.
                    Guid? defaultOptionId = selected.DefaultOptionId;
                    UxCheckBoxDropdownMandatory.Checked = selected.Mandatory ?? false;
                    UxTextBoxDropDownMandatoryMessage.Text = selected.MandatoryMessage;
                    UxCheckBoxStartBlank.Checked = selected.StartWithBlank ?? false;
                    UxDropDownHelpMessage.Text = selected.HelpMessage;

                    List<UserFormsOption> optionsDrop =
                        context.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).OrderBy(ufo => ufo.DisplayOrder).ToList();

                    //get selected option if there is a default
                    //foreach option

                    foreach (UserFormsOption ufo in optionsDrop)
                    {
                        //get option text
                        string optionText = ufo.OptionText;
                        // Each option's id is compared with the stored default to find the one
                        // whose text belongs in the default box.
                        Guid optionId = ufo.OptionId;
                        //if there is a selected option add to default text
                        if (defaultOptionId != null && optionId == defaultOptionId)
                        {
                            // If no option matches, or there is no default, the default text box
                            // is not written and keeps its earlier content.
                            UxTextBoxDefaultDropDownOption.Text = optionText;
                        }

                        RadListBoxItem dropDownItem = new RadListBoxItem();
                        dropDownItem.Text = optionText;
                        UxListDropDown.Items.Add(dropDownItem);
                    }
                    break;
                case "OptionList":
                    UxListBoxOptionsList.Items.Clear();

                    RadTextBox optionListOption = UxListBoxOptionsList.Footer.FindControl("UxOptionListOption") as RadTextBox;
                    if (optionListOption != null)
                    {
                        optionListOption.Text = null;  //clear text box
                    }

                    UxTextBoxOptionListName.Text = selected.FieldName;
                    UxTextBoxOptionListName.Enabled = false;  //diabled because the field name must not be altered on update
                    string text3 = selected.FieldCaption;
                    UxTextBoxOptionListCaption.Text = string.IsNullOrEmpty(text3) ? selected.FieldName : text3;
                    // This reuses the variable declared in the DropDownList section, since switch
                    // sections share one scope. It is assigned here before any read.
                    defaultOptionId = selected.DefaultOptionId;
                    UxCheckBoxOptionsListMandatory.Checked = selected.Mandatory ?? false;
                    UxTextBoxOptionListMandatoryMessage.Text = selected.MandatoryMessage;
                    UxOptionsListHelpMessage.Text = selected.HelpMessage;

                    List<UserFormsOption> optionsList =
                        context.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).OrderBy(ufo => ufo.DisplayOrder).ToList();

                    //get selected option if there is a default
                    //foreach option

                    foreach (UserFormsOption ufo in optionsList)
                    {
                        //get option text
                        string optionText = ufo.OptionText;
                        Guid optionId = ufo.OptionId;
                        //if there is a selected option add to default text
                        if (defaultOptionId != null && optionId == defaultOptionId)
                        {
                            UxTextBoxOptionListDefault.Text = optionText;
                        }

                        RadListBoxItem dropDownItem = new RadListBoxItem();
                        dropDownItem.Text = optionText;
                        UxListBoxOptionsList.Items.Add(dropDownItem);
                    }
                    break;
                case "Upload":
                    // An upload field keeps its message in HelpMessage and its button text in
                    // DefaultText.
                    UxTextBoxUploadMessage.Text = selected.HelpMessage;
                    UxTextBoxUploadButtonText.Text = selected.DefaultText;
                    {
                        // The mask holds comma-separated file type values. For example, "a,b"
                        // selects the items whose Value is exactly "a" or "b". An empty or null
                        // mask leaves the current selection untouched because ClearSelection is
                        // not reached.
                        string mask = selected.Mask;
                        if (!string.IsNullOrEmpty(mask))
                        {
                            uxCheckBoxListFileTypes.ClearSelection();
                            string[] fileTypes = mask.Split(',');
                            foreach (string fileType in fileTypes)
                            {
                                // Every item is checked for each mask entry. Entries with no
                                // matching Value are ignored, and no trimming is done, so " b"
                                // with a leading space would not match "b".
                                for (int i = 0; i < uxCheckBoxListFileTypes.Items.Count; i++)
                                {
                                    if (uxCheckBoxListFileTypes.Items[i].Value == fileType)
                                    {
                                        uxCheckBoxListFileTypes.Items[i].Selected = true;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case "HtmlEditor":
                    UxTextBoxHTMLFieldName.Text = selected.FieldName;
                    UxTextBoxHTMLFieldName.Enabled = false;  //diabled because the field name must not be altered on update
                    {
                        // The editor content is stored as the text of the field's first option
                        // row.
                        string editorAsHtmlText = context.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).Select(ufo => ufo.OptionText).FirstOrDefault();
                        // The stored text is HTML-encoded, so it is decoded before being handed to
                        // the editor as markup.
                        string editorAsHtml = System.Web.HttpUtility.HtmlDecode(editorAsHtmlText);
                        UxHtmlEditor.Content = editorAsHtml;
                    }
                    // The same 500 threshold as the text boxes applies, with a null width again
                    // giving index 1.
                    UxHtmlEditorWidth.SelectedIndex = (selected.Width ?? 999) < 500 ? 0 : 1;
                    break;
                case "FormattedTextBox":
                    UxMaskedTextBoxName.Text = selected.FieldName;
                    UxMaskedTextBoxName.Enabled = false;  //diabled because the field name must not be altered on update
                    string text4 = selected.FieldCaption;
                    UxFormattedTextBoxCaption.Text = string.IsNullOrEmpty(text4) ? selected.FieldName : text4;
                    // For this type the Mask column holds the input mask shown for editing.
                    UxTextBoxMask.Text = selected.Mask;
                    UxCheckBoxMaskedMandatory.Checked = selected.Mandatory ?? false;
                    // The StartWithBlank column drives the partial-entry checkbox here, while in
                    // the DropDownList case the same column drives start-blank.
                    UxChechBoxPartialEntry.Checked = selected.StartWithBlank ?? false;
                    UxMaskedTextBoxMandatoryMessage.Text = selected.MandatoryMessage;
                    UxCheckBoxHideMaskedHidden.Checked = selected.Hidden ?? false;
                    UxFormattedTextBoxHelpMessage.Text = selected.HelpMessage;

                    break;
                case "DatePicker":
                    UxTextBoxDatePickerName.Text = selected.FieldName;
                    UxTextBoxDatePickerName.Enabled = false;  //diabled because the field name must not be altered on update
                    string text5 = selected.FieldCaption;
                    UxTextBoxDatePickerCaption.Text = string.IsNullOrEmpty(text5) ? selected.FieldName : text5;
                    UxTextBoxDatePickerHelpMessage.Text = selected.HelpMessage;
                    UxCheckBoxDatePickerMandatory.Checked = selected.Mandatory ?? false;
                    UxTextBoxDatePickerMandatoryMessage.Text = selected.MandatoryMessage;
                    break;
                case "SearchBox":
                    UxTextBoxSearchBoxName.Text = selected.FieldName;
                    UxTextBoxSearchBoxName.Enabled = false;  //diabled because the field name must not be altered on update
                    string text6 = selected.FieldCaption;
                    UxTextBoxSearchBoxCaption.Text = string.IsNullOrEmpty(text6) ? selected.FieldName : text6;
                    UxTextBoxSearchBoxHelpMessage.Text = selected.HelpMessage;
                    UxCheckBoxSearchBoxMandatory.Checked = selected.Mandatory ?? false;
                    UxTextBoxSearchBoxMandatoryMessage.Text = selected.MandatoryMessage;
                    {
                        // A null ContainsText counts as false. True selects the pattern value "1"
                        // and false selects "0".
                        bool pattern = selected.ContainsText ?? false;
                        UxButtonListPattern.SelectedValue = pattern ? "1" : "0";
                    }
                    UxCheckBoxAllowCustomText.Checked = selected.AllowCustomText ?? false;
                    // This call clears and refills the spreadsheet list, so it has to come before
                    // FindItemByText. Calling it afterwards would wipe the selection made below.
                    LoadFileList();
                    string dataSource = selected.DataSource;
                    if (!string.IsNullOrEmpty(dataSource))
                    {
                        // The saved data source is matched against item text, which LoadFileList
                        // sets to the bare file name. If the file is no longer in the folder,
                        // nothing is selected.
                        DropDownListItem selectedFile = UxDropdownExcelList.FindItemByText(dataSource);
                        if (selectedFile != null)
                        {
                            selectedFile.Selected = true;
                        }
                    }
                    // The worksheet number defaults to 1 and is clamped into the control's
                    // MinValue to MaxValue range. For example, if MaxValue were 10, a stored 12
                    // would be shown as 10.
                    int number = selected.WorksheatNumber ?? 1;
                    if (number > UxTextBoxSheetNumber.MaxValue)
                    {
                        number = Convert.ToInt32(UxTextBoxSheetNumber.MaxValue);
                    }

                    if (number < UxTextBoxSheetNumber.MinValue)
                    {
                        number = Convert.ToInt32(UxTextBoxSheetNumber.MinValue);
                    }

                    UxTextBoxSheetNumber.Value = number;
                    UxCheckBoxFirstRowHeader.Checked = selected.WorkseatRowHearer ?? false;
                    // The column number defaults to 1 and, unlike the sheet number, is assigned
                    // without clamping.
                    UxNumericTextBoxColumnNumber.Value = selected.WorksheatColumnNumber ?? 1;
                    break;
                case "NumericTextBox":
                    UxNumericTextBoxName.Text = selected.FieldName;
                    // Here the caption is copied as stored, with no fallback to the field name.
                    UxNumericTextBoxCaption.Text = selected.FieldCaption;
                    UxNumericTextBoxHelpMessage.Text = selected.HelpMessage;
                    UxNumbericTextBoxMandatoryCheckBox.Checked = selected.Mandatory ?? false;
                    UxNumbericTextBoxSpinButtonsCheckbox.Checked = selected.ShowSpinButtons ?? false;
                    UxNumbericTextBoxMandatoryMessage.Text = selected.MandatoryMessage;
                    // The numeric type is chosen by matching the stored DataFieldType string
                    // against the list values.
                    XuDropDownListNemericTextBoxType.SelectedValue = selected.DataFieldType;
                    // A null digit count defaults to 2.
                    UxNumbericTextBoxDigits.Value = selected.DecimalDigits ?? 2;
                    break;
            }
        }
    }

    /// <summary>
    /// Lists only the top level of the folder, since GetFiles is called without a search option,
    /// and shows each workbook by file name.
    /// </summary>
    private void LoadFileList()
    {
        UxDropdownExcelList.Items.Clear();
        // The default message is what the drop-down shows while no item is selected, which covers
        // the case where no files are found.
        UxDropdownExcelList.DefaultMessage = "Select Spreadsheet";

        // The folder path comes from a hidden field on the page. Directory.GetFiles throws if the
        // path is empty or the folder does not exist.
        string path = hidSearchPath.Value;
        var files = Directory.GetFiles(path, "*.xlsx");

        // With no workbooks the list stays empty and only the default message remains.
        if (!files.Any())
        {
            return;
        }

        foreach (var file in files)
        {
            // Only the file name, not the full path, becomes the item text, and that text is what
            // the SearchBox case matches against DataSource.
            string fileName = Path.GetFileName(file);
            var item = new DropDownListItem();
            item.Text = fileName;
            UxDropdownExcelList.Items.Add(item);
        }
    }

    /// <summary>
    /// The checkbox value is nullable, and null counts as unchecked, so the save button is enabled
    /// only while overwrite is explicitly checked.
    /// </summary>
    protected void UxCheckboxOverwrite_CheckedChanged(object sender, EventArgs e)
    {
        UxButtonSaveForm.Enabled = UxCheckboxOverwrite.Checked ?? false;
    }
}
