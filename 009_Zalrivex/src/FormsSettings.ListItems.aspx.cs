/*
 * Admin page code-behind that edits a form's list items, deletes a whole form and exports a form
 * as a zipped XML file. Each list box (dropdown options, options list, checkbox list) has a text
 * box in its footer that the add, delete and save handlers share: add appends the trimmed text,
 * delete removes the item whose text matches it, and save renames the selected item to it.
 * Selecting an item copies its text into that footer box, so the usual sequence is select, edit,
 * then save. Deleting removes a form with its fields and their options in one database save, then
 * reloads the page. Exporting reads the form, its fields and their options into an XDocument,
 * writes it under a per-portal folder in ~/Forms, zips it and redirects the browser to the zip.
 */
using System.IO;
using System;
using System.Web;
using Telerik.Web.UI;
using System.Collections.Generic;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.EntityFramework;
using System.Data.Entity;
using System.Linq;
using System.Xml.Linq;


public partial class Admin_FormsSettings: Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, System.Web.SessionState.IRequiresSessionState
{
    #region "Methods"

    /// <summary>
    /// Returns false and alerts when a mandatory box is empty (showing the box's own EmptyMessage)
    /// or when non-empty text is longer than length; the focus goes back to the failing box. For
    /// example, with length 50, a 51-character entry fails and a 50-character entry passes.
    /// </summary>
    private bool CheckField(RadTextBox textBox, bool mandatory, int length)
    {
        if (mandatory)
        {
            if (String.IsNullOrEmpty(textBox.Text))
            {
                // The box's EmptyMessage doubles as the validation text, so it should be phrased
                // as an instruction.
                RadAjaxPanel.Alert(textBox.EmptyMessage);
                textBox.Focus();
                return false;
            }
        }
        if (!string.IsNullOrEmpty(textBox.Text))
        {
            if (textBox.Text.Length > Convert.ToInt32(length))
            {
                RadAjaxPanel.Alert("This field exceeds " + length + " characters");
                textBox.Focus();
                return false;
            }
        }
        return true;
    }

    #endregion

    #region "Events"

    /// <summary>
    /// With no selected form the handler only resets the delete button's caption; an unparsable
    /// value skips the database work but still hides the button and reloads the page.
    /// </summary>
    protected void UxButtonConfirmDeleteForm_Click(object sender, EventArgs e)
    {
        DropDownListItem selectedItem = UxDropdownUserForms.SelectedItem;
        if (selectedItem == null)
        {
            UxButtonDeleteForm.Text = "Delete";
            return;
        }
        var formIdString = selectedItem.Value;
        Guid userFormGuid = Guid.Empty;

        if (Guid.TryParse(formIdString, out userFormGuid))
        {
            // An empty Guid returns before the redirect, so the page stays as it is.
            if (userFormGuid == Guid.Empty)
            {
                return;
            }
            // Every option of each field, then each field, then the form itself are marked for
            // removal, and one SaveChanges writes them together; fields and options are removed
            // even when no form row matches the id.
            using (var db = new SkylineEntities())
            {
                UserForm userform = db.UserForms.Where(uf => uf.FormId == userFormGuid).FirstOrDefault();
                List<UserFormsField> listUserFormField = (from uff in db.UserFormsFields where uff.FormId == userFormGuid select uff).ToList();
                foreach (UserFormsField userFormField in listUserFormField)
                {
                    var optionsList = (from ufo in db.UserFormsOptions where ufo.FieldId == userFormField.FieldId select ufo).ToList();
                    foreach (UserFormsOption userFormOption in optionsList)
                        db.UserFormsOptions.Remove(userFormOption);

                    db.UserFormsFields.Remove(userFormField);
                }
                if (userform != null)
                {
                    db.UserForms.Remove(userform);
                }
                db.SaveChanges();
            }
        }
        // Redirecting to the raw URL reloads this page, so the dropdown of forms is rebuilt
        // without the deleted form.
        UxButtonDeleteForm.Visible = false;
        // Redirect
        Response.Redirect(Request.RawUrl);
    }

    /// <summary>
    /// The default is held as the option's text in UxTextBoxDefaultDropDownOption, not as an item
    /// index or id, so renaming that option later leaves the stored default unchanged.
    /// </summary>
    protected void UxButtonSetDefaultDropdown_Click(object sender, EventArgs e)
    {
        if (UxListDropDown.Items == null)
        {
            RadAjaxPanel.Alert("No DropDown options");
            return;
        }
        if (UxListDropDown.Items.Count == 0)
        {
            RadAjaxPanel.Alert("No DropDown option to set as Default");
            return;
        }
        if (UxListDropDown.SelectedItem == null)
        {
            RadAjaxPanel.Alert("Please select an option to set as Default");
            return;
        }
        string optionValue = UxListDropDown.SelectedItem.Text;
        if (!string.IsNullOrEmpty(optionValue))
        {
            UxTextBoxDefaultDropDownOption.Text = optionValue;
        }
    }

    /// <summary>
    /// Setting the text to null clears the chosen default option.
    /// </summary>
    protected void UxButtonClearDefaultDropdown_Click(object sender, EventArgs e)
    {
        UxTextBoxDefaultDropDownOption.Text = null;
    }

    /// <summary>
    /// Appends the footer text as a new dropdown option after trimming, a 50-character limit and a
    /// duplicate check by item text.
    /// </summary>
    protected void UxButtonAddDropDownItem_Click(object sender, EventArgs e)
    {
        RadTextBox textBox = UxListDropDown.Footer.FindControl("UxDropDownListOption") as RadTextBox;
        if (textBox == null)
        {
            return;
        }
        if (String.IsNullOrEmpty(textBox.Text))
        {
            return;
        }
        string new_item_text = textBox.Text.Trim();
        // The limit is applied after trimming, so surrounding spaces do not count; "  Red  " is
        // stored as "Red".
        if (new_item_text.Length > 50)
        {
            RadAjaxPanel.Alert("Dropdown fields are limited to 50 characters");
            return;
        }
        RadListBoxItem new_item = UxListDropDown.FindItemByText(new_item_text);
        if (new_item != null)
        {
            RadAjaxPanel.Alert("This option has already been added");
            return;
        }
        new_item = new RadListBoxItem();
        new_item.Text = new_item_text;
        UxListDropDown.Items.Add(new_item);
        textBox.Text = String.Empty;
    }

    /// <summary>
    /// Removes the item whose text matches the trimmed footer text, whether or not it is selected,
    /// and always clears the footer box once a non-empty value was given.
    /// </summary>
    protected void UxButtonDeleteDropDownItem_Click(object sender, EventArgs e)
    {
        RadTextBox textBox = UxListDropDown.Footer.FindControl("UxDropDownListOption") as RadTextBox;

        if (textBox == null)
        {
            return;
        }
        string itemText = textBox.Text.Trim();
        if (String.IsNullOrEmpty(itemText))
        {
            return;
        }
        RadListBoxItem item = UxListDropDown.FindItemByText(itemText);
        if (item != null)
        {
            UxListDropDown.Items.Remove(item);
        }
        textBox.Text = string.Empty;
    }

    /// <summary>
    /// Renames the selected item to the footer text. Because the duplicate check runs first, saving
    /// the selected item with its text unchanged shows the "already been added" alert, and with no
    /// selection nothing changes.
    /// </summary>
    protected void UxButtonSaveDropDownItem_Click(object sender, EventArgs e)
    {
        RadTextBox textBox = UxListDropDown.Footer.FindControl("UxDropDownListOption") as RadTextBox;
        if (textBox == null)
        {
            return;
        }
        if (String.IsNullOrEmpty(textBox.Text))
        {
            return;
        }
        string itemText = textBox.Text.Trim();
        if (itemText.Length > 50)
        {
            RadAjaxPanel.Alert("Dropdown fields are limited to 50 characters");
            return;
        }
        RadListBoxItem new_item = UxListDropDown.FindItemByText(itemText);
        if (new_item != null)
        {
            RadAjaxPanel.Alert("This option has already been added");
            return;
        }
        new_item = UxListDropDown.SelectedItem;
        if (new_item == null)
        {
            return;
        }
        new_item.Text = itemText;
    }

    /// <summary>
    /// Same flow as the dropdown add, but for the options list with a 2000-character limit.
    /// </summary>
    protected void UxButtonAddOptionsListItem_Click(object sender, EventArgs e)
    {
        RadTextBox textBox = UxListBoxOptionsList.Footer.FindControl("UxOptionListOption") as RadTextBox;
        if (textBox == null)
        {
            return;
        }
        if (String.IsNullOrEmpty(textBox.Text))
        {
            return;
        }
        string new_item_text = textBox.Text.Trim();
        if (new_item_text.Length > 2000)
        {
            RadAjaxPanel.Alert("Dropdown fields are limited to 2000 characters");
            return;
        }
        RadListBoxItem new_item = UxListBoxOptionsList.FindItemByText(new_item_text);
        if (new_item != null)
        {
            RadAjaxPanel.Alert("This option has already been added");
            return;
        }
        new_item = new RadListBoxItem();
        new_item.Text = new_item_text;
        UxListBoxOptionsList.Items.Add(new_item);
        textBox.Text = String.Empty;
    }

    /// <summary>
    /// Removes the options list item matching the trimmed footer text, then clears the footer box.
    /// </summary>
    protected void UxButtonDeleteOptionsItem_Click(object sender, EventArgs e)
    {
        RadTextBox textBox = UxListBoxOptionsList.Footer.FindControl("UxOptionListOption") as RadTextBox;

        if (textBox == null)
        {
            return;
        }
        string itemText = textBox.Text.Trim();
        if (String.IsNullOrEmpty(itemText))
        {
            return;
        }
        RadListBoxItem item = UxListBoxOptionsList.FindItemByText(itemText);
        if (item != null)
        {
            UxListBoxOptionsList.Items.Remove(item);
        }
        textBox.Text = string.Empty;
    }

    /// <summary>
    /// Renames the selected options list item, using the same checks and order as the dropdown
    /// save.
    /// </summary>
    protected void UxButtonSaveOptionsItem_Click(object sender, EventArgs e)
    {
        RadTextBox textBox = UxListBoxOptionsList.Footer.FindControl("UxOptionListOption") as RadTextBox;
        if (textBox == null)
        {
            return;
        }
        if (String.IsNullOrEmpty(textBox.Text))
        {
            return;
        }
        string itemText = textBox.Text.Trim();
        if (itemText.Length > 2000)
        {
            RadAjaxPanel.Alert("Options fields are limited to 2000 characters");
            return;
        }
        RadListBoxItem new_item = UxListBoxOptionsList.FindItemByText(itemText);
        if (new_item != null)
        {
            RadAjaxPanel.Alert("This option has already been added");
            return;
        }
        new_item = UxListBoxOptionsList.SelectedItem;
        if (new_item == null)
        {
            return;
        }
        new_item.Text = itemText;
    }

    protected void UxListBoxCheckBoxList_SelectedIndexChanged(object sender, EventArgs e)
    {
        UxLabelSavedOk.Visible = false;
        RadTextBox textBox = UxListBoxCheckBoxList.Footer.FindControl("UxCheckBoxListOption") as RadTextBox;
        if (textBox == null)
        {
            return;
        }

        // Copies the selected item's text into the footer box so it can be edited and then saved.
        // With no selection the box is left as it is.
        if (UxListBoxCheckBoxList.SelectedItem == null)
        {
            return;
        }
        textBox.Text = UxListBoxCheckBoxList.SelectedItem.Text;
    }

    /// <summary>
    /// Fills the options list footer box with the selected item's text so the save and delete
    /// handlers can act on it.
    /// </summary>
    protected void UxListBoxOptionsList_SelectedIndexChanged(object sender, EventArgs e)
    {
        RadTextBox textBox = UxListBoxOptionsList.Footer.FindControl("UxOptionListOption") as RadTextBox;
        if (textBox == null)
        {
            return;
        }

        if (UxListBoxOptionsList.SelectedItem == null)
        {
            return;
        }
        textBox.Text = UxListBoxOptionsList.SelectedItem.Text;
    }

    /// <summary>
    /// The form id comes from the hidFormId hidden field; a missing or unparsable value, an unknown
    /// form, a form without a portal, a form with no fields or a portal with no name all end the
    /// handler without writing any file.
    /// </summary>
    protected void UxButtonExportForm_Click(object sender, EventArgs e)
    {
        string formIdString = hidFormId.Value;
        if (string.IsNullOrEmpty(formIdString))
        {
            return;
        }
        Guid formId = Guid.Empty;
        if (!Guid.TryParse(formIdString, out formId))
        {
            return;
        }

        var baseDir = string.Empty;
        var portalName = string.Empty;
        var formName = string.Empty;

        // create xml file
        XDocument xmlDoc = new XDocument(
            new XDeclaration("1.0", "utf-8", "yes"),
            new XComment("Skyline Form Export" )
            );

        using (var db = new SkylineEntities())
        {
            UserForm userForm = db.UserForms.Where(uf=>uf.FormId == formId).FirstOrDefault();
            if (userForm == null)
            {
                return;
            }
            Guid? portalId0 = userForm.PortalId;
            if (!portalId0.HasValue)
            {
                return;
            }
            Guid portalId = portalId0.Value;
            formName = userForm.FormName;
            var description = userForm.FormDescription;
            var submitButtonText = userForm.SubmitButtonText;
            var confirmationMessage = userForm.ConfirmationMessage;

            // Null strings become empty strings because an XAttribute cannot be created with a
            // null value.
            XElement uuxSkylineForm = new XElement("SkylineForm");
            XAttribute uxaFormId = new XAttribute("FormId", formId);
            XAttribute uxaFormName = new XAttribute("FormName", formName ?? string.Empty);
            XAttribute uxaFormDescription = new XAttribute("FormDescription", description ?? string.Empty);
            XAttribute uxaSubmitButtonText = new XAttribute("SubmitButtonText", submitButtonText ?? string.Empty);
            XAttribute uxConfirmationMessage = new XAttribute("ConfirmationMessage", confirmationMessage ?? string.Empty);
            uuxSkylineForm.Add(uxaFormId);
            uuxSkylineForm.Add(uxaFormName);
            uuxSkylineForm.Add(uxaFormDescription);
            uuxSkylineForm.Add(uxaSubmitButtonText);
            uuxSkylineForm.Add(uxConfirmationMessage);

            // Fields are written in DisplayOrder, so the export keeps the order they have on the
            // form.
            var userFormFields = (from uff in db.UserFormsFields where uff.FormId == formId orderby uff.DisplayOrder select uff).ToList();
            if ( userFormFields.Any() == false)
            {
                return;
            }

            foreach (UserFormsField userFormField in userFormFields)
            {
                // Each field becomes a UserFormField element whose attributes copy its columns as
                // strings; booleans and numbers go through ToString.
                XElement uuxSkylineformField = new XElement("UserFormField",
                    new XAttribute("FieldId", userFormField.FieldId),
                    new XAttribute("FieldName", userFormField.FieldName ?? string.Empty),
                    new XAttribute("FieldType", userFormField.FieldType ?? string.Empty),
                    new XAttribute("EmptyText", userFormField.EmptyText ?? string.Empty),
                    new XAttribute("DefaultText", userFormField.DefaultText ?? string.Empty),
                    new XAttribute("Mandatory", userFormField.Mandatory.ToString()),
                    new XAttribute("MandatoryMessage", userFormField.MandatoryMessage ?? string.Empty),
                    new XAttribute("Width", userFormField.Width.ToString()),
                    new XAttribute("Height", userFormField.Height.ToString()),
                    new XAttribute("Hidden", userFormField.Hidden.ToString()),
                    new XAttribute("Mask", userFormField.Mask ?? string.Empty),
                    new XAttribute("DefaultOptionId", userFormField.DefaultOptionId.ToString()),
                    new XAttribute("StartWithBlank", userFormField.StartWithBlank.ToString()),
                    new XAttribute("DisplayOrder", userFormField.DisplayOrder.ToString()),
                    new XAttribute("HelpMessage", userFormField.HelpMessage ?? string.Empty),
                    new XAttribute("ValidationExpression", userFormField.ValidationExpression ?? string.Empty),
                    new XAttribute("FieldCaption", userFormField.FieldCaption ?? string.Empty),
                    new XAttribute("DataFieldType", userFormField.DataFieldType ?? string.Empty),
                    new XAttribute("DataSource", userFormField.DataSource ?? string.Empty),
                    new XAttribute("WorksheatNumber", userFormField.WorksheatNumber.ToString() ?? string.Empty),
                    new XAttribute("WorkseatRowHearer", userFormField.WorkseatRowHearer.ToString() ?? string.Empty),
                    new XAttribute("WorksheatColumnNumber", userFormField.WorksheatColumnNumber.ToString() ?? string.Empty)
                    );
                uuxSkylineForm.Add(uuxSkylineformField);

                // options
                var userFormOptions = (from ufo in db.UserFormsOptions where ufo.FieldId == userFormField.FieldId select ufo).ToList();
                if (userFormOptions.Any() == true)
                {
                    foreach (UserFormsOption userFormOption in userFormOptions)
                    {
                        XElement uxxUserFormOption = new XElement("UserFormOptions",
                            new XAttribute("OptionId", userFormOption.OptionId),
                            new XAttribute("FieldId", userFormOption.FieldId.ToString()),
                            new XAttribute("OptionText", userFormOption.OptionText ?? string.Empty),
                            new XAttribute("DisplayOrder", userFormOption.DisplayOrder.ToString())
                            );
                        uuxSkylineformField.Add(uxxUserFormOption);
                    }
                }
            }

            xmlDoc.Add(uuxSkylineForm);

            // The portal name is looked up inside the same context because it decides the export
            // folder once the context is disposed.
            portalName = (from p in db.Portals where p.PortalId == portalId select p.PortalName).FirstOrDefault();
        }
        // setup file path
        if (!string.IsNullOrEmpty(portalName))
        {
            // Create portal folder
            string validFolder = App_Code.FileHelper.GetValidFolderName(portalName);
            validFolder = App_Code.FileHelper.RemoveSpaces(validFolder);
            baseDir = Path.Combine(Server.MapPath("~/Forms"), validFolder);
            if (!Directory.Exists(baseDir))
                Directory.CreateDirectory(baseDir);

            // setup file name and delete it if it already exists.
            var validFileName = App_Code.FileHelper.GetValidFolderName(formName);
            validFileName = App_Code.FileHelper.RemoveSpaces(validFileName);
            var xmlFile = Path.Combine(baseDir, validFileName + ".xml");
            var zipFile = Path.Combine(baseDir, validFileName + ".zip");
            // Old exports with the same name are deleted first so the new XML and zip replace
            // them.
            if (File.Exists(xmlFile))
                File.Delete(xmlFile);
            if (File.Exists(zipFile))
                File.Delete(zipFile);

            // Save file
            xmlDoc.Save(xmlFile);

            // The existence check guards the zip step against a save that produced no file.
            if (File.Exists(xmlFile))
            {
                // Zip file
                var responseMessage = App_Code.FileHelper.CreateZipFile(xmlFile, zipFile);
                if (string.IsNullOrEmpty(responseMessage))
                {
                    string absUri = HttpContext.Current.Request.Url.AbsoluteUri;
                    // The redirect uses an app-relative path built from the same folder and file
                    // names, so the browser fetches the zip just written.
                    string absFile = "~/Forms/" + validFolder + "/" + validFileName + ".zip";

                    Response.Redirect(absFile);
                }
                else
                {
                    Logging.ErrorLog("FormSettings.aspx.cs", "UxButtonExportForm_Click", responseMessage);
                }
            }
            else
            {
                Response.Write("The XML file is not available.");
            }
        }
    }
    #endregion

}
