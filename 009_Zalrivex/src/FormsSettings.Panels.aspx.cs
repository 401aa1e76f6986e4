/*
 * Loads a stored user form and its fields into the admin editing controls, and chooses which
 * field-editor panel is visible. The load click parses the selected dropdown value as a Guid and
 * fills the form-level boxes from the UserForms row. It then resets the tab strip and panels and
 * calls PopulateFormFields, which lists the fields in DisplayOrder. SetProtectedFields turns the
 * form's Protected flag into disabled editing controls. A tab click needs a name and a description
 * before HideAllPanels and DisplaySelectedPanel show exactly one field panel. hidFormId records
 * the id of the loaded form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Telerik.Web.UI;

using eWorld.UI;

using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages.Admin;
using Zalrivex.Skyline.Web.Factories;

public partial class Admin_FormsSettings : AdminBasePage
{
    #region DB_FormsHelper
    /// <summary>
    /// Clears the list before anything else, so an unknown formId leaves it empty. Note that
    /// UxButtonLoad is enabled and hidFormId is set before the null check, so both reflect formId
    /// even when no row exists.
    /// </summary>
    private void PopulateFormFields(Guid formId)
    {
        UxListBoxFormFields.Items.Clear();
        using (var e = new SkylineEntities())
        {
            UxButtonLoad.Enabled = true;
            hidFormId.Value = formId.ToString();
            UserForm f = e.UserForms.Where(uf => uf.FormId == formId).FirstOrDefault();
            if (f == null)
            {
                return;
            }
            UxTextboxFormName.Text = f.FormName;
            UxTextboxFormDescription.Text = f.FormDescription;
            UxTextBoxSubmitButton.Text = f.SubmitButtonText;
            UxTextBoxConfirmationMessage.Text = f.ConfirmationMessage;
            // Protected is nullable; a null value is treated as unprotected.
            SetProtectedFields((bool)(f.Protected ?? false));

            // Ascending DisplayOrder sets the list order; each item carries FieldName as its text
            // and the FieldId string as its value.
            List<UserFormsField> fields = e.UserFormsFields.Where(uff => uff.FormId == formId).OrderBy(uff => uff.DisplayOrder).ToList();

            foreach (UserFormsField field in fields)
            {
                RadListBoxItem li = new RadListBoxItem();
                li.Text = field.FieldName;
                li.Value = field.FieldId.ToString();
                this.UxListBoxFormFields.Items.Add(li);
            }
        }
    }
    #endregion DB_FormsHelper

    #region Helpers     

    /// <summary>
    /// One flag drives every control here: true checks the box and shows the warning, and disables
    /// the field list, export, delete, tab strip and save. Passing false undoes all of it.
    /// </summary>
    private void SetProtectedFields(bool formProtected)
    {
        this.UxCheckboxProtect.Checked = formProtected;
        this.UxListBoxFormFields.Enabled = !formProtected;
        this.UxProtectionWarning.Visible = formProtected;
        this.UxButtonExportForm.Enabled = !formProtected;
        this.UxButtonDeleteForm.Enabled = !formProtected;
        this.UxTabStripFields.Enabled = !formProtected;
        this.UxButtonSaveForm.Enabled = !formProtected;
    }

    /// <summary>
    /// Lists only the forms whose PortalId matches this page's PortalId, sorted by name, then tries
    /// to select formId among them.
    /// </summary>
    private void LoadFormsDropDown(Guid formId)
    {
        UxDropdownUserForms.Items.Clear();
        List<UserForm> list;

        using (var e = new SkylineEntities())
        {
            Guid portalId = this.PortalId;
            list = e.UserForms
                .Where(uf => uf.PortalId == portalId)
                .OrderBy(uf => uf.FormName)
                .ToList();

            foreach (UserForm f in list)
            {
                DropDownListItem item = new DropDownListItem();
                item.Text = f.FormName;
                item.Value = f.FormId.ToString();
                this.UxDropdownUserForms.Items.Add(item);
            }
            DropDownListItem selected = UxDropdownUserForms.FindItemByValue(formId.ToString());
            if (selected != null)
            {
                selected.Selected = true;
                // The delete button is made visible only when the item is found; the else branch
                // just clears the selection and leaves the button's visibility unchanged.
                UxButtonDeleteForm.Visible = true;
            }
            else
            {
                UxDropdownUserForms.ClearSelection();
            }
        }
    }

    #endregion Helpers

    #region AddNewFieldControl
    protected void UxTabStripFields_TabClick(object sender, RadTabStripEventArgs e)
    {
        RadTab clickedTab = e.Tab;
        string tabValue = clickedTab.Value;
        string tabText = clickedTab.Text;
        // Name is checked before description, so when both are empty focus goes to the name box.
        // Setting SelectedIndex to -1 deselects the clicked tab, and the method returns without
        // showing any panel.
        if (string.IsNullOrEmpty(UxTextboxFormName.Text))
        {
            UxTextboxFormName.Focus();
            UxTabStripFields.SelectedIndex = -1;
            return;
        }
        if (string.IsNullOrEmpty(UxTextboxFormDescription.Text))
        {
            UxTextboxFormDescription.Focus();
            UxTabStripFields.SelectedIndex = -1;
            return;
        }
        this.ClearAllFields();
        this.DisplaySelectedPanel(tabValue, tabText);
        // These run after DisplaySelectedPanel has shown the Add button, so starting a new field
        // offers Add, not Save or Delete.
        this.UxButtonDeleteFromForm.Visible = false;
        this.UxButtonSave.Visible = false;
    }

    private void DisplaySelectedPanel(string tabValue, string tabText)
    {
        // Hiding everything first guarantees that at most one field panel is visible. An unmatched
        // tabValue leaves only the heading panel and the Add button showing.
        this.HideAllPanels();
        // With an empty tabText the label keeps whatever heading it showed before.
        if (!string.IsNullOrEmpty(tabText))
        {
            this.UxLabelFieldHeading.Text = tabText;
        }
        this.UxPanelFieldHeading.Visible = true;
        this.UxButtonAddFieldToForm.Visible = true;
        this.UxButtonDeleteFromForm.Text = "Delete";
        switch (tabValue)
        {
            case "Heading":
                UxPanelHeading.Visible = true;
                break;
            case "SubHeading":
                UxPanelSubHeading.Visible = true;
                break;
            case "HtmlEditor":
                UxPanelHtmlEditor.Visible = true;
                break;
            case "TextBox":
                UxPanelTextBox.Visible = true;
                break;
            case "MultiLine":
                UxPanelMultiLine.Visible = true;
                break;
            case "CheckBox":
                UxPanelCheckBox.Visible = true;
                break;
            case "DropDownList":
                UxPanelDropDown.Visible = true;
                break;
            case "CheckBoxList":
                UxPanelCheckBoxList.Visible = true;
                break;
            case "OptionList":
                UxPanelOptionList.Visible = true;
                break;
            case "FormattedTextBox":
                UxPanelFormattedTextBox.Visible = true;
                break;
            case "Upload":
                UxPanelUpload.Visible = true;
                break;
            case "DatePicker":
                UxPanelDatePicker.Visible = true;
                break;
            case "SearchBox":
                UxPanelSearcBox.Visible = true;
                break;
            case "NumericTextBox":
                UxPanelNumericTextBox.Visible = true;
                // The type list is cleared before it is refilled, so repeated clicks don't add
                // duplicates. It always ends with Number, Currency and Percent, with each item's
                // text equal to its value.
                this.XuDropDownListNemericTextBoxType.Items.Clear();
                DropDownListItem ddItem1 = new DropDownListItem();
                ddItem1.Text = "Number";
                ddItem1.Value = "Number";
                this.XuDropDownListNemericTextBoxType.Items.Add(ddItem1);
                DropDownListItem ddItem2 = new DropDownListItem();
                ddItem2.Text = "Currency";
                ddItem2.Value = "Currency";
                this.XuDropDownListNemericTextBoxType.Items.Add(ddItem2);
                DropDownListItem ddItem3 = new DropDownListItem();
                ddItem3.Text = "Percent";
                ddItem3.Value = "Percent";
                this.XuDropDownListNemericTextBoxType.Items.Add(ddItem3);
                break;
        }
    }

    /// <summary>
    /// Also hides the heading panel and the Add, Save and Delete buttons; callers re-show only what
    /// they need.
    /// </summary>
    private void HideAllPanels()
    {
        UxPanelHeading.Visible = false;
        UxPanelSubHeading.Visible = false;
        UxPanelHtmlEditor.Visible = false;
        UxPanelTextBox.Visible = false;
        UxPanelMultiLine.Visible = false;
        UxPanelCheckBox.Visible = false;
        UxPanelDropDown.Visible = false;
        UxPanelCheckBoxList.Visible = false;
        UxPanelOptionList.Visible = false;
        UxPanelFormattedTextBox.Visible = false;
        UxPanelUpload.Visible = false;
        UxPanelDatePicker.Visible = false;
        UxPanelSearcBox.Visible = false;
        UxPanelNumericTextBox.Visible = false;
        UxPanelFieldHeading.Visible = false;
        UxButtonAddFieldToForm.Visible = false;
        UxButtonSave.Visible = false;
        UxButtonDeleteFromForm.Visible = false;
    }
    #endregion AddNewFieldControl
    #region UserFormsForm
    /// <summary>
    /// A missing selection, an empty value or a value that isn't a Guid all return with no change
    /// to the page.
    /// </summary>
    protected void UxButtonLoad_Click(object sender, EventArgs e)
    {
        DropDownListItem selectedItem = UxDropdownUserForms.SelectedItem;
        if (selectedItem == null)
        {
            return;
        }
        string value = selectedItem.Value;
        if (string.IsNullOrEmpty(value))
        {
            return;
        }
        Guid userFormGuid = Guid.Empty;
        if (Guid.TryParse(value, out userFormGuid))
        {
            // Guid.Empty clears only the name and description; the other boxes and hidFormId keep
            // their previous values.
            if (userFormGuid == Guid.Empty)
            {
                this.UxTextboxFormName.Text = string.Empty;
                this.UxTextboxFormDescription.Text = string.Empty;
                return;
            }
            using (var db = new SkylineEntities()) 
            {
                UserForm userForm = db.UserForms.Where(uf => uf.FormId == userFormGuid).FirstOrDefault();
                // The text boxes keep the previous form's values; only the delete, export and
                // saved-message controls are hidden.
                if (userForm == null)
                {
                    this.UxButtonDeleteForm.Visible = false;
                    this.UxButtonExportForm.Visible = false;
                    this.UxLabelSavedOk.Visible = false;
                    return;
                }
                this.UxTextboxFormName.Text = userForm.FormName;
                this.UxTextboxFormDescription.Text = userForm.FormDescription;
                this.UxTextBoxSubmitButton.Text = userForm.SubmitButtonText;
                this.UxTextBoxConfirmationMessage.Text = userForm.ConfirmationMessage;
                this.hidFormId.Value = userFormGuid.ToString();
                this.UxButtonDeleteForm.Visible = true;
                this.UxButtonExportForm.Visible = true;
                this.UxLabelSavedOk.Visible = false;
                this.UxTextBoxEmail.Text = userForm.EmailAddress;
                SetProtectedFields((bool)(userForm.Protected ?? false));
                // The label shows CreatedDate, falling back to the current time when it is null,
                // formatted as the current culture's long date.
                DateTime date = (DateTime)(userForm.CreatedDate ?? DateTime.Now);
                this.UxLabelLastSavedDate.Text = date.ToLongDateString();
            }
            // This runs after the context is disposed. PopulateFormFields opens its own context,
            // reads the same row again and reapplies the text boxes and protection state, then
            // fills the field list.
            this.UxTabStripFields.SelectedIndex = -1;
            this.ClearAllFields();
            this.HideAllPanels();
            this.PopulateFormFields(userFormGuid);
        }
    }

    protected void UxButtonAllocate_Click(object sender, EventArgs e)
    {
        // The single-argument Redirect ends the current response, so no code after it runs.
        Response.Redirect("~/Admin/AssignUserForms.aspx");
    }
    #endregion UserFormsForm
}
