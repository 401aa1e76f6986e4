/*
 * Handles admin page actions for deleting one field from a user form, starting a new blank form,
 * resetting the field editor controls, and opening a form preview. The delete handler reads the
 * form and field ids from hidden fields. It removes the field row and any option rows through a
 * SkylineEntities context and saves. It then rebuilds the page by calling ClearAllFields and
 * HideAllPanels and reloading the form's field list. ClearAllFields is shared by the delete and
 * new-form paths, and the preview handler redirects only when a form id is held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Web.Pages.Admin;
using Telerik.Web.UI;

public partial class Admin_FormsSettings : AdminBasePage
{
    /// <summary>
    /// Returns without changing anything when the field id is empty, either id fails to parse, the
    /// form id is Guid.Empty, or no matching field row exists; only past those checks are rows
    /// deleted and the page refreshed.
    /// </summary>
    protected void UxButtonConfirmDeleteFromForm_Click(object sender, EventArgs e)
    {
        var fieldIdString = hidFieldId.Value;

        if (string.IsNullOrEmpty(fieldIdString))
        {
            return;
        }

        Guid formId;

        var formIdString = hidFormId.Value;

        // The form id is checked before the field id, so an unparsable form id stops the handler
        // before any database work.
        if (!Guid.TryParse(formIdString, out formId))
        {
            return;
        }

        Guid fieldId;

        if (Guid.TryParse(fieldIdString, out fieldId))
        {
            if (formId == Guid.Empty)
            {
                return;
            }

            using (var context = new SkylineEntities())
            {
                // Matching on both form id and field id means a field id belonging to another form
                // finds nothing; if several rows match, only the first is deleted.
                var userFormsField = context.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldId == fieldId).FirstOrDefault();

                if (userFormsField == null)
                {
                    return;
                }

                var fieldType = userFormsField.FieldType;

                // A field type not named in any case removes nothing, yet SaveChanges still runs
                // and the page is still refreshed.
                switch (fieldType)
                {
                    case "Heading":
                    case "SubHeading":
                    case "HtmlEditor":
                        // These types keep their content in an option row, and only the first such
                        // row is removed; if none exists the handler returns early, leaving the
                        // field in place, saving nothing and skipping the refresh.
                        var headingField = context.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).FirstOrDefault();
                        if (headingField == null)
                        {
                            return;
                        }

                        context.UserFormsOptions.Remove(headingField);
                        context.UserFormsFields.Remove(userFormsField);
                        break;
                    case "TextBox":
                    case "MultiLine":
                    case "CheckBox":
                    case "FormattedTextBox":
                    case "Upload":
                    case "DatePicker":
                    case "SearchBox":
                    case "NumericTextBox":
                        // No option rows are touched for these types; only the field row is
                        // removed.
                        context.UserFormsFields.Remove(userFormsField);
                        break;
                    case "CheckBoxList":
                    case "DropDownList":
                    case "OptionList":
                        // ToList loads every option row into memory first, so the removals run
                        // over a list rather than an open query; options and field are then
                        // removed in the same save.
                        var options = context.UserFormsOptions.Where(ufo => ufo.FieldId == fieldId).ToList();

                        foreach (var option in options)
                        {
                            context.UserFormsOptions.Remove(option);
                        }

                        context.UserFormsFields.Remove(userFormsField);
                        break;
                }
                // One SaveChanges commits all the removals from the chosen case together.
                context.SaveChanges();
            }
            // The refresh runs after the context is disposed; PopulateFormFields reloads from
            // formId, so the deleted field no longer appears.
            ClearAllFields();
            HideAllPanels();
            PopulateFormFields(formId);
            // Clearing the stored field id makes a repeated confirm click stop at the empty-id
            // check instead of deleting again.
            hidFieldId.Value = null;
            UxDropdownUserForms.ClearSelection();
            UxTabStripFields.SelectedIndex = -1;                   
        }
    }

    /// <summary>
    /// Resets the page to a blank form; with hidFormId cleared, the preview handler does nothing
    /// and the delete handler stops at its form id parse.
    /// </summary>
    protected void UxButtonNewForm_Click(object sender, EventArgs e)
    {
        ClearAllFields();
        HideAllPanels();
        hidFieldId.Value = null;
        hidFormId.Value = null;
        UxListBoxFormFields.Items.Clear();
        UxTabStripFields.SelectedIndex = -1;
        UxTextboxFormName.Text = null;
        UxTextboxFormDescription.Text = null;
        // No form has been saved yet, so there is nothing to delete.
        UxButtonDeleteForm.Visible = false;
        SetProtectedFields(false);
        UxLabelLastSavedDate.Text = string.Empty;
        UxButtonSaveForm.Enabled = true;
        UxDropdownUserForms.ClearSelection();
    }

    //clears text boxes upon deletion of form field or clicking new field
    private void ClearAllFields()
    {
        // Each field type's editor is reset in turn, and every Name box is re-enabled as well as
        // cleared so a new field's name can be typed.
        UxListBoxFormFields.ClearSelection();
        uxTextBoxHeading.Text = null;
        uxTextBoxSubHeadingText.Text = null;
        UxTextBoxName.Text = null;
        UxTextBoxName.Enabled = true;
        UxTextBoxCaption.Text = null;
        UxTextBoxEmptyText.Text = null;
        UxTextBoxDefaultText.Text = null;
        UxCheckBoxTextBoxMandatory.Checked = false;
        UxTextBoxWidth.SelectedIndex = 0;
        UxTextBoxMandatoryMessage.Text = null;
        UxCheckBoxTextBoxHide.Checked = false;
        UxTextBoxHelpMessage.Text = null;
        UxTextBoxMultiLineName.Text = null;
        UxTextBoxMultiLineName.Enabled = true;
        UxTextBoxMultiLineCaption.Text = null;
        UxTextBoxMultiLineEmptyText.Text = null;
        UxTextBoxMultiLineDefaultText.Text = null;
        UxCheckBoxMultiLineMandatory.Checked = false;
        UxMultiLineWidth.SelectedIndex = 0;
        UxMultiLineHeight.SelectedIndex = 0;
        UxTextBoxMultiLineMandatoryMessage.Text = null;
        UxCheckBoxHideMultiline.Checked = false;
        UxMultilineTextBoxHelpMessage.Text = null;
        UxTextBoxCheckBoxName.Text = null;
        UxTextBoxCheckBoxName.Enabled = true;
        UxTextBoxCheckBoxCaption.Text = null;
        UxTextBoxCheckBoxHelpMessage.Text = null;
        UxCheckBoxMandatory.Checked = false;
        UxTextBoxCheckBoxMandatoryMessage.Text = null;
        UxMaskedTextBoxName.Text = null;
        UxMaskedTextBoxName.Enabled = true;
        UxFormattedTextBoxCaption.Text = null;
        UxMaskedTextBoxExample.Text = null;
        UxMaskedTextBoxExample.Mask = string.Empty;
        UxTextBoxMask.Text = null;
        UxCheckBoxMaskedMandatory.Checked = false;
        UxChechBoxPartialEntry.Checked = false;
        UxMaskedTextBoxMandatoryMessage.Text = null;
        UxCheckBoxHideMaskedHidden.Checked = false;
        UxFormattedTextBoxHelpMessage.Text = null;
        UxListBoxCheckBoxList.Items.Clear();
        TextBoxCheckBoxListName.Text = null;
        TextBoxCheckBoxListName.Enabled = true;
        UxTextBoxCheckBoxListCaption.Text = null;
        UxCheckBoxListMandatory.Checked = false;
        UxTextBoxCheckBoxListMandatoryMessage.Text = null;
        // The option entry box lives in the list's footer and is found by id; the null check skips
        // the reset when the footer does not hold that control.
        var tempBoxForControls = UxListBoxCheckBoxList.Footer.FindControl("UxCheckBoxListOption") as RadTextBox;
        if(tempBoxForControls != null)
        { tempBoxForControls.Text = null; }
        UxCheckBoxListHelpMessage.Text = null;
        UxListDropDown.Items.Clear();
        UxTextBoxDropDownName.Text = null;
        UxTextBoxDropDownName.Enabled = true;
        UxTextBoxDropDownCaption.Text = null;
        UxCheckBoxDropdownMandatory.Checked = false;
        UxTextBoxDropDownMandatoryMessage.Text = null;
        tempBoxForControls = UxListDropDown.Footer.FindControl("UxDropDownListOption") as RadTextBox;
        if (tempBoxForControls != null)
        { tempBoxForControls.Text = null; }
        UxCheckBoxStartBlank.Checked = false;
        UxTextBoxDefaultDropDownOption.Text = null;
        UxDropDownHelpMessage.Text = null;
        UxListBoxOptionsList.Items.Clear();
        UxTextBoxOptionListName.Text = null;
        UxTextBoxOptionListName.Enabled = true;
        UxTextBoxOptionListCaption.Text = null;
        UxCheckBoxOptionsListMandatory.Checked = false;
        UxTextBoxOptionListMandatoryMessage.Text = null;
        tempBoxForControls = UxListBoxOptionsList.Footer.FindControl("UxOptionListOption") as RadTextBox;
        if (tempBoxForControls != null)
        { tempBoxForControls.Text = null; }
        UxTextBoxOptionListDefault.Text = null;
        UxOptionsListHelpMessage.Text = null;
        UxTextBoxUploadMessage.Text = null;
        UxTextBoxUploadButtonText.Text = null;
        // Every currently selected file type is deselected one by one, leaving none checked.
        IList<ButtonListItem> bList = uxCheckBoxListFileTypes.SelectedItems;
        foreach (ButtonListItem bItem in bList)
        {
            bItem.Selected = false;
        }
        UxTextBoxHTMLFieldName.Text = null;
        UxTextBoxHTMLFieldName.Enabled = true;
        UxHtmlEditor.Content = null;
        UxTextBoxDatePickerName.Text = null;
        UxTextBoxDatePickerName.Enabled = true;
        UxTextBoxDatePickerCaption.Text = null;
        UxTextBoxDatePickerHelpMessage.Text = null;
        UxCheckBoxDatePickerMandatory.Checked = false;
        UxTextBoxDatePickerMandatoryMessage.Text = null;
        UxTextBoxSearchBoxName.Text = null;
        UxTextBoxSearchBoxName.Enabled = true;
        UxTextBoxSearchBoxCaption.Text = null;
        UxTextBoxSearchBoxHelpMessage.Text = null;
        UxCheckBoxSearchBoxMandatory.Checked = false;
        UxTextBoxSearchBoxMandatoryMessage.Text = null;
        // After LoadFileList, the search box settings return to sheet 1 and column 1, with those
        // inputs and the header option disabled until something enables them again.
        LoadFileList();
        UxTextBoxSheetNumber.Value = 1;        
        UxTextBoxSheetNumber.Enabled = false;
        UxCheckBoxFirstRowHeader.Enabled = false;
        UxCheckBoxFirstRowHeader.Checked = false;
        // Binding an empty array and calling Rebind leaves the search grid showing no rows.
        UxGridSearchBox.DataSource = new string[] {};        
        UxGridSearchBox.Rebind();
        UxNumericTextBoxColumnNumber.Value = 1;
        UxNumericTextBoxColumnNumber.Enabled = false;
        UxDropdownSearch.Items.Clear();
        // Pattern "0", type "Number" and 2 digits are the defaults the editors are reset to.
        UxButtonListPattern.SelectedValue = "0";
        UxCheckBoxAllowCustomText.Checked = false;
        UxNumericTextBoxName.Text = null;
        UxNumericTextBoxCaption.Text = null;
        UxNumericTextBoxHelpMessage.Text = null;
        UxNumbericTextBoxMandatoryCheckBox.Checked = false;
        UxNumbericTextBoxSpinButtonsCheckbox.Checked = false;
        UxNumbericTextBoxMandatoryMessage.Text = null;
        XuDropDownListNemericTextBoxType.SelectedValue = "Number";
        UxNumbericTextBoxDigits.Value = 2;
    }

    /// <summary>
    /// Opens the stored form in preview mode only when a form id is held; with no id the click does
    /// nothing.
    /// </summary>
    protected void UxButtonPreview_Click(object sender, EventArgs e)
    {
        var formIdString = hidFormId.Value;
        if (!string.IsNullOrEmpty(formIdString))
        {
            var url = "~/Forms.aspx?formid=" + formIdString + "&preview=true";
            // Response.Redirect with only a URL ends the current response, so nothing after this
            // call in the request runs.
            Response.Redirect(url);
        }
    }
}
