/*
 * Code-behind handlers for an admin page that edits a user-defined form and its fields. Option and
 * mask handlers change only the Telerik list boxes and text boxes, so those edits stay in the page
 * controls until the form is saved. The save handler validates the form settings and creates or
 * updates the UserForm row for the current portal, keyed by the id held in hidFormId. It then
 * renumbers each field's DisplayOrder from its list position and rebuilds the page state.
 * Selecting a field reads it back by form and field id and switches the editor to that field
 * type's panel and tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Zalrivex.Skyline.EntityFramework;
using System.Web.Services;
using System.Net.Mail;
using Zalrivex.Skyline.Web.Pages.HTML;
using Telerik.Web.UI;

public partial class Admin_FormsSettings : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
{
	/// <summary>
	/// DisplayOrder is nullable, so Max yields null when the form has no fields and the result is
	/// then 1; orders 1, 2 and 5 give 6.
	/// </summary>
	private int GetNextIndex(Guid formId, SkylineEntities context)
	{
		var maxIndex = context.UserFormsFields.Where(uff => uff.FormId == formId).Select(uff => uff.DisplayOrder).Max();
		int nextIndex = (maxIndex ?? 0) + 1;
		return nextIndex;
	}

	/// <summary>
	/// Compares case-insensitively against every item in the form-fields list. On a match it shows
	/// the alert itself, so callers only test the result; an empty list returns true.
	/// </summary>
	private bool CheckFieldNameIsUnique(string fieldName)
	{
		RadListBoxItemCollection items = UxListBoxFormFields.Items;
		if (items.Count > 0)
		{
			foreach (RadListBoxItem item in items)
			{
				if (item.Text.ToLower() == fieldName.ToLower())
				{
					RadAjaxPanel.Alert("The field name '" + fieldName + "' has already been added to this form");
					return false;
				}
			}
		}
		return true;
	}

	protected void UxListDropDown_SelectedIndexChanged(object sender, EventArgs e)
	{
		UxLabelSavedOk.Visible = false;
		// The option text box sits in the list's footer template, so it is found by id. The
		// selected text is copied into it for editing.
		var footerTextBox = UxListDropDown.Footer.FindControl("UxDropDownListOption") as RadTextBox;
		if (footerTextBox == null)
		{
			return;
		}
		footerTextBox.Text = UxListDropDown.SelectedItem.Text;
	}

	protected void UxButtonAddCheckBoxListItem_Click(object sender, EventArgs e)
	{
		var footerTextBox = UxListBoxCheckBoxList.Footer.FindControl("UxCheckBoxListOption") as RadTextBox;
		if (footerTextBox == null || string.IsNullOrEmpty(footerTextBox.Text))
		{
			return;
		}

		// The length limit applies after trimming, so "  abc  " counts as 3 characters. The footer
		// box is cleared only when the option is actually added.
		string valueToAdd = footerTextBox.Text.Trim();
		if (valueToAdd.Length > 100)
		{
			RadAjaxPanel.Alert("CheckBox options fields are limited to 100 characters");
			return;
		}

		RadListBoxItem existingItem = UxListBoxCheckBoxList.FindItemByText(valueToAdd);
		if (existingItem != null)
		{
			RadAjaxPanel.Alert("This option has already been added");
			return;
		}

		var itemToAdd = new RadListBoxItem {Text = valueToAdd};
		UxListBoxCheckBoxList.Items.Add(itemToAdd);
		footerTextBox.Text = string.Empty;
	}

	protected void UxButtonDeleteCheckBoxItem_Click(object sender, EventArgs e)
	{
		var footerTextBox = UxListBoxCheckBoxList.Footer.FindControl("UxCheckBoxListOption") as RadTextBox;
		if (footerTextBox == null)
		{
			return;
		}
		// Deletion matches the typed footer text, not the list selection. Text with no matching
		// option is ignored, but the box is still cleared.
		string valueToDelete = footerTextBox.Text.Trim();
		if (string.IsNullOrEmpty(valueToDelete))
		{
			return;
		}
		RadListBoxItem existingItem = UxListBoxCheckBoxList.FindItemByText(valueToDelete);
		if (existingItem != null)
		{
			UxListBoxCheckBoxList.Items.Remove(existingItem);
		}
		footerTextBox.Text = string.Empty;
	}

	protected void UxButtonSaveCheckBoxItem_Click(object sender, EventArgs e)
	{
		var footerTextBox = UxListBoxCheckBoxList.Footer.FindControl("UxCheckBoxListOption") as RadTextBox;
		if (footerTextBox == null || string.IsNullOrEmpty(footerTextBox.Text))
		{
			return;
		}

		string valueToEdit = footerTextBox.Text.Trim();
		if (valueToEdit.Length > 100)
		{
			RadAjaxPanel.Alert("Dropdown fields are limited to 100 characters");
			return;
		}

		// The duplicate check includes the selected item, so saving it with unchanged text raises
		// the alert instead of renaming.
		RadListBoxItem existingNewItem = UxListBoxCheckBoxList.FindItemByText(valueToEdit);
		if (existingNewItem != null)
		{
			RadAjaxPanel.Alert("This option has already been added");
			return;
		}

		// With no selected option, the validated text is discarded without any message.
		var selectedItem = UxListBoxCheckBoxList.SelectedItem;
		if (selectedItem == null)
		{
			return;
		}
		selectedItem.Text = valueToEdit;
	}

	protected void UxButtonSetDefaultOptionList_Click(object sender, EventArgs e)
	{
		// The three guards give separate alerts for no item collection, an empty list and no
		// selection. A selected item with empty text leaves the default unchanged.
		if (UxListBoxOptionsList.Items == null)
		{
			RadAjaxPanel.Alert("No Options created");
			return;
		}
		if (UxListBoxOptionsList.Items.Count == 0)
		{
			RadAjaxPanel.Alert("No Option selected to set as Default");
			return;
		}
		if (UxListBoxOptionsList.SelectedItem == null)
		{
			RadAjaxPanel.Alert("Please select an Option to set as Default");
			return;
		}

		string textValue = UxListBoxOptionsList.SelectedItem.Text;
		if (!string.IsNullOrEmpty(textValue))
		{
			UxTextBoxOptionListDefault.Text = textValue;
		}
	}

	protected void UxButtonClearDefaultOptionList_Click(object sender, EventArgs e)
	{
		UxTextBoxOptionListDefault.Text = null;
	}

	protected void UxDropDownMaskExamples_SelectedIndexChanged(object sender, Telerik.Web.UI.DropDownListEventArgs e)
	{
		var selectedItem = UxDropdownMaskExamples.SelectedItem;
		if (selectedItem == null)
		{
			return;
		}
		string value = selectedItem.Value;
		string text = selectedItem.Text;

		// The mask goes to both the preview box and the editable mask box, so
		// UxButtonTestMask_Click can reapply it after the user edits it.
		UxMaskedTextBoxExample.Mask = value;
		UxTextBoxMask.Text = value;
	}

	protected void UxButtonTestMask_Click(object sender, EventArgs e)
	{
		string mask = UxTextBoxMask.Text;
		UxMaskedTextBoxExample.Mask = mask;
	}

	protected void UxButtonSaveForm_Click(object sender, EventArgs e)
	{
		// Checks run in a fixed order: name required, then the length limits, then description
		// required, then email. The first failure alerts, focuses its box and stops the save.
		if (string.IsNullOrEmpty(UxTextboxFormName.Text))
		{
			RadAjaxPanel.Alert("Form Name Required");
			UxTextboxFormName.Focus();
			return;
		}
		if (UxTextboxFormName.Text.Length > 50)
		{
			RadAjaxPanel.Alert("Form Name is limited to 50 characters");
			UxTextboxFormName.Focus();
			return;
		}
		if (UxTextboxFormDescription.Text.Length > 4000)
		{
			RadAjaxPanel.Alert("Form Description is limited to 4000 characters");
			UxTextboxFormDescription.Focus();
			return;
		}
		if (UxTextBoxSubmitButton.Text.Length > 50)
		{
			RadAjaxPanel.Alert("Submit Button Text is limited to 50 characters");
			UxTextBoxSubmitButton.Focus();
			return;
		}
		if (UxTextBoxConfirmationMessage.Text.Length > 200)
		{
			RadAjaxPanel.Alert("Conformation Message is limited to 200 characters");
			UxTextBoxConfirmationMessage.Focus();
			return;
		}
		if (string.IsNullOrEmpty(UxTextboxFormDescription.Text))
		{
			RadAjaxPanel.Alert("Form Description Required");
			UxTextboxFormDescription.Focus();
			return;
		}
		string email = UxTextBoxEmail.Text;
		if (!string.IsNullOrEmpty(email) && !IsValidEmail(email))
		{
			RadAjaxPanel.Alert("Invalid email address");
			UxTextBoxEmail.Focus();
			return;
		}
		// A blank submit text or confirmation message is replaced by that box's EmptyMessage, so
		// the shown placeholder is what gets saved.
		if (string.IsNullOrEmpty(UxTextBoxSubmitButton.Text))
		{
			UxTextBoxSubmitButton.Text = UxTextBoxSubmitButton.EmptyMessage;
		}
		if (string.IsNullOrEmpty(UxTextBoxConfirmationMessage.Text))
		{
			UxTextBoxConfirmationMessage.Text = UxTextBoxConfirmationMessage.EmptyMessage;
		}
		int fieldsCount = UxListBoxFormFields.Items.Count;
		if (fieldsCount == 0)
		{
			RadAjaxPanel.Alert("No fields have been added to the form");
			return;
		}

		// A new form gets a fresh id, which is written back to hidFormId so later saves on this
		// page update the same row. Guid.Parse throws if the hidden value is malformed.
		Guid formId = Guid.Empty;
		if (string.IsNullOrEmpty(hidFormId.Value))
		{
			formId = Guid.NewGuid();
			hidFormId.Value = formId.ToString();
		}
		else
		{
			formId = Guid.Parse(hidFormId.Value);
		}
		if (formId == Guid.Empty)
		{
			formId = Guid.NewGuid();
		}
		Guid portalId = PortalId;
		using (var context = new SkylineEntities())
		{
			bool saveNewForm = false;
			// The lookup matches portal as well as id. If no row matches both, a new UserForm is
			// built with this id and inserted.
			var formToSave = context.UserForms.Where(uf => uf.PortalId == portalId && uf.FormId == formId).FirstOrDefault();
			if (formToSave == null)
			{
				saveNewForm = true;
				formToSave = new UserForm();
				formToSave.FormId = formId;
			}
			// A null Checked state counts as unprotected. Protection is applied to the page before
			// the row is filled and also disables field reordering after the save.
			bool protect = UxCheckboxProtect.Checked ?? false;
			SetProtectedFields(protect);
			formToSave.FormName = UxTextboxFormName.Text;
			formToSave.PortalId = portalId;
			formToSave.FormDescription = UxTextboxFormDescription.Text;
			formToSave.SubmitButtonText = UxTextBoxSubmitButton.Text;
			formToSave.ConfirmationMessage = UxTextBoxConfirmationMessage.Text;
			formToSave.Protected = protect;
			formToSave.EmailAddress = UxTextBoxEmail.Text;
			// CreatedDate is overwritten on every save, updates included.
			formToSave.CreatedDate = DateTime.Now;
			if (saveNewForm)
			{
				context.UserForms.Add(formToSave);
			}

			// Each item's value is a field id, and DisplayOrder becomes its 1-based list position,
			// so the third item gets 3. Items whose value is not a Guid, or that have no row, are
			// skipped. Any field with an empty caption takes its name as the caption.
			foreach (RadListBoxItem item in UxListBoxFormFields.Items)
			{
				string id = item.Value;
				Guid fieldId = Guid.Empty;
				if (Guid.TryParse(id, out fieldId))
				{
					UserFormsField fieldToUpdate = context.UserFormsFields.Where(uff => uff.FieldId == fieldId).FirstOrDefault();
					if (fieldToUpdate != null)
					{
						fieldToUpdate.DisplayOrder = (item.Index)+1;
						string caption = fieldToUpdate.FieldCaption;
						if (string.IsNullOrEmpty(caption))
						{
							fieldToUpdate.FieldCaption = fieldToUpdate.FieldName;
						}
					}
				}
			}
			// One SaveChanges commits the form and all field orders together. The page is then
			// rebuilt around formId, and the HideLabel startup script is registered after the
			// saved label is shown.
			context.SaveChanges();
			LoadFormsDropDown(formId);
			HideAllPanels();
			PopulateFormFields(formId);
			UxLabelSavedOk.Visible = true;
			System.Web.UI.ScriptManager.RegisterStartupScript(Page, this.Page.GetType(), "myalert", "HideLabel()", true);
			UxButtonDeleteForm.Visible = true;
			UxListBoxFormFields.Enabled = !protect;
		}
	}

	private bool IsValidEmail(string emailAddress)
	{
		try
		{
			// MailAddress throws on a malformed address, and any exception maps to false.
			MailAddress m = new MailAddress(emailAddress);
			return true;
		}
		catch (Exception ex)
		{
			return false;
		}
	}

	protected void UxListBoxFormFields_SelectedIndexChanged(object sender, EventArgs e)
	{
		string formFieldName = UxListBoxFormFields.SelectedItem.Text;
		string fieldIdString = UxListBoxFormFields.SelectedItem.Value;
		Guid fieldId = Guid.Empty;
		Guid formId = Guid.Empty;
		// The database is queried only when the item value parses as a field id and hidFormId
		// holds a parsable, non-empty form id. Otherwise only the heading and saved label below
		// are updated.
		if (Guid.TryParse(fieldIdString, out fieldId) && !string.IsNullOrEmpty(hidFormId.Value))
		{
			Guid.TryParse(hidFormId.Value, out formId);
			if (formId == Guid.Empty)
			{
				return;
			}
			using (var context = new SkylineEntities())
			{
				// The field must belong to the current form as well as match the id.
				UserFormsField field = context.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldId == fieldId).FirstOrDefault();
				if (field != null)
				{
					string fieldType = field.FieldType;
					DisplaySelectedPanel(fieldType, formFieldName);
					LoadFieldValues(fieldId);
					UxButtonDeleteFromForm.Visible = true;
					UxButtonSave.Visible = true;
					UxButtonAddFieldToForm.Visible = false;
					// The tab whose value equals FieldType is selected. hidFieldId keeps the field
					// id for the later save or delete handlers.
					RadTab tab = UxTabStripFields.Tabs.FindTabByValue(fieldType);
					if (tab != null)
					{
						tab.Selected = true;
					}
					hidFieldId.Value = fieldId.ToString();
				}
			}
		}
		UxLabelSavedOk.Visible = false;
		UxLabelFieldHeading.Text = formFieldName;
	}
}
