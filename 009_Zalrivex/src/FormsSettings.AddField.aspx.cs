/*
 * Validates and saves one field of a user-defined form after making sure the form record exists,
 * then resets the field editor. The form id is kept in the hidden field hidFormId, so repeated
 * clicks add fields to the same form; the first click creates that id, and the first click that
 * passes the name and description checks inserts the UserForm row. The value of the selected tab
 * on UxTabStripFields picks one case per click. Each case opens its own SkylineEntities context,
 * finds or creates a UserFormsField row, writes any UserFormsOption rows, and saves once. Each
 * newly inserted field is also appended to UxListBoxFormFields, with the field id as the item
 * value.
 */
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages.Admin;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;
using Telerik.Windows.Zip;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using System.Web;
using Page = System.Web.UI.Page;
using UserForm = Zalrivex.Skyline.EntityFramework.UserForm;

public partial class Admin_FormsSettings : AdminBasePage
{

    /// <summary>
    /// Each validation failure shows an alert through RadAjaxPanel and returns straight away, so
    /// the user's input stays on screen to be corrected. The clearing and panel-hiding steps at the
    /// end run only when a case finishes, or when the tab value matches no case.
    /// </summary>
    protected void UxButtonAddFieldToForm_Click(object sender, EventArgs e)
    {
        Guid formId = Guid.Empty;
        // An empty hidden field means no form has been started on this page yet. A new id is
        // generated and written back, so the next click reuses it. The id is written before the
        // name and description are checked, so even a click that fails validation fixes the id the
        // form will get.
        if (string.IsNullOrEmpty(hidFormId.Value))
        {
            formId = Guid.NewGuid();
            hidFormId.Value = formId.ToString();
        }
        else
        {
            // Guid.Parse throws FormatException if the hidden field holds text that is not a Guid;
            // nothing here catches it.
            formId = Guid.Parse(hidFormId.Value);
        }

        // Check we have a form
        var portalId = PortalId;
        // The portal id, name and description are used only when the form row is first inserted.
        // On later clicks, changes to the name or description boxes are checked for emptiness but
        // are not written by this handler.
        var formName = UxTextboxFormName.Text;
        var formDescription = UxTextboxFormDescription.Text;

        // Both texts are required on every click, including clicks that only add a field to an
        // existing form.
        if (string.IsNullOrEmpty(formName))
        {
            RadAjaxPanel.Alert("Form Name Required");
            return;
        }

        if (string.IsNullOrEmpty(formDescription))
        {
            RadAjaxPanel.Alert("Form Description Required");
            return;
        }

        // Now insert the form if it does not exist
        using (var db = new SkylineEntities())
        {
            // The form is looked up and saved in its own context, and SaveChanges commits it
            // before any field case runs. The contexts opened by the cases below therefore find
            // the form row already in the database.
            var form = db.UserForms.Where(uf => uf.FormId == formId).FirstOrDefault();

            if (form == null)
            {
                form = new UserForm();
                form.FormId = formId;
                form.PortalId = portalId;
                form.FormName = UxTextboxFormName.Text;
                form.FormDescription = UxTextboxFormDescription.Text;
                // CreatedDate takes the server's local time from DateTime.Now.
                form.CreatedDate = DateTime.Now;

                // Save
                db.UserForms.Add(form);
                db.SaveChanges();

                // The forms drop-down is reloaded only after an insert, with the new id passed in;
                // clicks on an existing form leave it as it is.
                LoadFormsDropDown(formId);
            }
        }

        // Get the selected field type
        var activeTab = UxTabStripFields.SelectedTab.Value;
        // currentFieldId starts as a fresh Guid, but each case replaces it with the id of the row
        // it found or created before using it. A tab value that matches no case below saves
        // nothing and falls through to the reset at the end.
        Guid currentFieldId = Guid.NewGuid();

        UserFormsField formField = null;
        // These locals are shared by all the cases. Only one case runs per click, so
        // defaultOptionId is still Guid.Empty when the OptionList case reads it, even though that
        // case does not reset it the way DropDownList does.
        Guid defaultOptionId = Guid.Empty;
        bool doInsert = false;
        string mandatoryMessage = null;
        switch (activeTab)
        {
            // A heading is stored as a field of type Heading with the fixed name Heading. Its
            // visible text lives in a single UserFormsOption row, not on the field itself.
            case "Heading":
                if (string.IsNullOrEmpty(uxTextBoxHeading.Text))
                {
                    RadAjaxPanel.Alert("Enter Heading text");
                    return;
                }
                // The limit counts characters of the raw text: 250 passes and 251 is rejected.
                if (uxTextBoxHeading.Text.Length > 250)
                {
                    RadAjaxPanel.Alert("Heading text exceeds 250 characters");
                    return;
                }

                // The one-heading rule is judged from the on-page list box, not from the database.
                // Any item whose text is exactly Heading blocks the add and clears the heading
                // input. This includes the item this case adds further down and any other field
                // whose list text is Heading.
                var existHeading = UxListBoxFormFields.Items;
                if (existHeading.Count > 0)
                {
                    foreach (RadListBoxItem item in existHeading)
                    {
                        if (item.Text == "Heading")
                        {
                            RadAjaxPanel.Alert("Only one Heading per form");
                            uxTextBoxHeading.Text = string.Empty;
                            return;
                        }
                    }
                }

                using (var db = new SkylineEntities())
                {
                    // Check field does not exist
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "Heading").FirstOrDefault();
                    // If the database already holds a Heading field for this form but the list box
                    // does not show it, that row is reused. In that case no new field and no new
                    // display order are created.
                    if (formField == null)
                    {
                        formField = new UserFormsField();
                        currentFieldId = Guid.NewGuid();
                        formField.FieldId = currentFieldId;
                        formField.FormId = formId;
                        formField.FieldType = "Heading";
                        formField.FieldName = "Heading";
                        // GetNextIndex receives the open context and is called only for new
                        // fields, so a reused field keeps its place in the form.
                        formField.DisplayOrder = GetNextIndex(formId, db);
                        db.UserFormsFields.Add(formField);
                    }

                    // Now get the option
                    currentFieldId = formField.FieldId;

                    doInsert = false;
                    // Options are matched by FieldId alone, so the first option of a reused
                    // heading is updated in place. A new field row has only been Added to the
                    // context and not saved, so this query finds nothing for it and a new option
                    // is created with the same field id.
                    var option = db.UserFormsOptions.Where(ufo => ufo.FieldId == currentFieldId).FirstOrDefault();
                    if (option == null)
                    {
                        doInsert = true;
                        option = new UserFormsOption();
                        option.OptionId = Guid.NewGuid();
                        option.FieldId = currentFieldId;
                    }

                    // The text is assigned on both paths, so re-adding an existing heading with an
                    // existing option just overwrites its text.
                    option.OptionText = uxTextBoxHeading.Text;

                    // The list item is added only together with a new option. For a brand-new
                    // heading this always happens; a reused heading that already had an option
                    // changes its text without a second list entry.
                    if (doInsert)
                    {
                        db.UserFormsOptions.Add(option);

                        // Add to the fields list
                        var field1 = new RadListBoxItem();
                        field1.Text = "Heading";
                        field1.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field1);
                    }

                    // Save
                    db.SaveChanges();
                }
                break;

            // This follows the Heading pattern with a 2000-character limit. The stored FieldType
            // is SubHeading, but the FieldName and the list text are Sub Heading with a space, and
            // the duplicate check below matches the spaced text.
            case "SubHeading":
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

                var existSubHeading = UxListBoxFormFields.Items;
                if (existSubHeading.Count > 0)
                {
                    foreach (RadListBoxItem item in existSubHeading)
                    {
                        if (item.Text == "Sub Heading")
                        {
                            RadAjaxPanel.Alert("Only one Sub Heading per form");
                            uxTextBoxSubHeadingText.Text = string.Empty;
                            return;
                        }
                    }
                }

                using (var db = new SkylineEntities())
                {
                    // Check field does not exist
                    doInsert = false;

                    // The match uses form and type only, with no name, so at most one SubHeading
                    // row per form is reused. Its name is fixed when the row is created.
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "SubHeading").FirstOrDefault();
                    if (formField == null)
                    {
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "SubHeading";
                        formField.FieldName = "Sub Heading";
                        formField.DisplayOrder = GetNextIndex(formId, db);
                        db.UserFormsFields.Add(formField);
                    }

                    // Now get the option
                    currentFieldId = formField.FieldId;

                    // As for the heading, the option is the first row with this field id. It is
                    // created only when none exists, and its text is replaced on every save.
                    var option = db.UserFormsOptions.Where(ufo => ufo.FieldId == currentFieldId).FirstOrDefault();
                    if (option == null)
                    {
                        doInsert = true;
                        option = new UserFormsOption();
                        option.FieldId = currentFieldId;
                        option.OptionId = Guid.NewGuid();
                    }
                    option.OptionText = uxTextBoxSubHeadingText.Text;

                    // A new list item appears only when a new option was created, which is always
                    // the case for a new sub-heading field.
                    if (doInsert)
                    {
                        db.UserFormsOptions.Add(option);

                        // Add to the fields list
                        var field1 = new RadListBoxItem();
                        field1.Text = "Sub Heading";
                        field1.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field1);
                    }

                    // Save
                    db.SaveChanges();
                }
                break;

            case "TextBox":
                // Each CheckField call validates one input control. The first false result ends
                // the handler before any database work, so controls after it are not checked on
                // that click.
                if (!CheckField(UxTextBoxName, true, 50)) return;
                if (!CheckField(UxTextBoxCaption, true, 50)) return;
                if (!CheckField(UxTextBoxHelpMessage, false, 200)) return;
                if (!CheckField(UxTextBoxEmptyText, false, 200)) return;
                if (!CheckField(UxTextBoxDefaultText, false, 200)) return;
                if (!CheckField(UxTextBoxMandatoryMessage, false, 200)) return;

                //Check that a) the field name is set, and b) it is unique within the form
                if (!CheckFieldNameIsUnique(UxTextBoxName.Text)) return;

                // This runs after the name checks, so a missing or duplicate name is reported
                // before the hidden-plus-mandatory conflict.
                if (UxCheckBoxTextBoxHide.Checked == true && UxCheckBoxTextBoxMandatory.Checked == true)
                {
                    RadAjaxPanel.Alert("A hidden field cannot be made mandatory");
                    return;
                }

                // An empty mandatory message falls back to a single asterisk: a blank box stores
                // "*", while a typed message is stored as typed. The fallback is stored even when
                // Mandatory is unchecked.
                mandatoryMessage = string.IsNullOrEmpty(UxTextBoxMandatoryMessage.Text) ? "*" : UxTextBoxMandatoryMessage.Text;

                using (var db = new SkylineEntities())
                {
                    // Check field does not exist
                    doInsert = false;
                    int idx = 0;

                    // The row is matched by form, type and the typed name. A match means the
                    // properties below overwrite that row and no list item is added. No match
                    // creates a row at the next display order, with doInsert set so it is Added
                    // later.
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "TextBox" && uff.FieldName == this.UxTextBoxName.Text).FirstOrDefault();
                    if (formField == null)
                    {
                        idx = GetNextIndex(formId, db);
                        doInsert = true;
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "TextBox";
                        formField.DisplayOrder = idx;
                    }
                    currentFieldId = formField.FieldId;
                    // FieldName is assigned on both paths, so a new row gets the typed name here
                    // rather than in the creation block above.
                    formField.FieldName = UxTextBoxName.Text;
                    formField.FieldCaption = UxTextBoxCaption.Text;
                    formField.HelpMessage = UxTextBoxHelpMessage.Text;
                    formField.EmptyText = UxTextBoxEmptyText.Text;
                    formField.DefaultText = UxTextBoxDefaultText.Text;
                    formField.Mandatory = UxCheckBoxTextBoxMandatory.Checked;
                    formField.MandatoryMessage = mandatoryMessage;
                    // Width comes from a two-choice list: the value "0" gives 400, and any other
                    // value gives 940.
                    formField.Width = (UxTextBoxWidth.SelectedItem.Value == "0") ? 400 : 940;
                    formField.Hidden = UxCheckBoxTextBoxHide.Checked;

                    // Add waits until every property is set. A reused row is already tracked by
                    // this context, so its changes are saved without calling Add.
                    if (doInsert)
                    {
                        db.UserFormsFields.Add(formField);

                        // Add to the fields list
                        var field1 = new RadListBoxItem();
                        field1.Text = UxTextBoxName.Text;
                        field1.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field1);
                    }

                    // One SaveChanges writes either the new row or the changes to the reused row.
                    db.SaveChanges();
                }
                break;

            // The same steps as TextBox, with the multi-line controls, FieldType MultiLine, and a
            // height choice as well as a width.
            case "MultiLine":
                if (!CheckField(UxTextBoxMultiLineName, true, 50)) return;
                if (!CheckField(UxTextBoxMultiLineCaption, true, 50)) return;
                if (!CheckField(UxMultilineTextBoxHelpMessage, false, 200)) return;
                if (!CheckField(UxTextBoxMultiLineEmptyText, false, 200)) return;
                if (!CheckField(UxTextBoxMultiLineDefaultText, false, 200)) return;
                if (!CheckField(UxTextBoxMultiLineMandatoryMessage, false, 200)) return;
                //Check that a) the field name is set, and b) it is unique within the form
                if (!CheckFieldNameIsUnique(UxTextBoxMultiLineName.Text)) return;

                // Hidden and mandatory are rejected together here too, after the length and name
                // checks.
                if (this.UxCheckBoxHideMultiline.Checked == true && UxCheckBoxMultiLineMandatory.Checked == true)
                {
                    RadAjaxPanel.Alert("A hidden field cannot be made mandatory");
                    return;
                }

                mandatoryMessage = string.IsNullOrEmpty(this.UxTextBoxMultiLineMandatoryMessage.Text) ? "*" : this.UxTextBoxMultiLineMandatoryMessage.Text;

                using (var db = new SkylineEntities())
                {
                    // Check field does not exist
                    doInsert = false;
                    int idx = 0;
                    // The match covers form, type MultiLine and the typed name, so a text box and
                    // a multi-line box never share a row even when their names are equal.
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "MultiLine" && uff.FieldName == this.UxTextBoxMultiLineName.Text).FirstOrDefault();
                    if (formField == null)
                    {
                        idx = GetNextIndex(formId, db);
                        doInsert = true;
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "MultiLine";
                        formField.DisplayOrder = idx;
                    }
                    currentFieldId = formField.FieldId;
                    formField.FieldName = this.UxTextBoxMultiLineName.Text;
                    formField.FieldCaption = UxTextBoxMultiLineCaption.Text;
                    formField.HelpMessage = UxMultilineTextBoxHelpMessage.Text;
                    formField.EmptyText = UxTextBoxMultiLineEmptyText.Text;
                    formField.DefaultText = UxTextBoxMultiLineDefaultText.Text;
                    formField.Mandatory = UxCheckBoxMultiLineMandatory.Checked;
                    formField.MandatoryMessage = mandatoryMessage;
                    formField.Width = (UxMultiLineWidth.SelectedItem.Value == "0") ? 400 : 940;
                    // Height uses the same two-choice rule as width: "0" gives 100, and anything
                    // else gives 200.
                    formField.Height = (UxMultiLineHeight.SelectedItem.Value == "0") ? 100 : 200;
                    formField.Hidden = UxCheckBoxHideMultiline.Checked;

                    if (doInsert)
                    {
                        db.UserFormsFields.Add(formField);

                        // Add to the fields list
                        var field1 = new RadListBoxItem();
                        field1.Text = UxTextBoxMultiLineName.Text;
                        field1.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field1);
                    }

                    db.SaveChanges();
                }
                break;

            // Unlike TextBox, this case writes no empty text, default text, width or hidden flag.
            // The hide checkbox is read only to reject a hidden mandatory field and is never
            // stored.
            case "CheckBox":
                if (!CheckField(UxTextBoxCheckBoxName, true, 50)) return;
                if (!CheckField(UxTextBoxCheckBoxCaption, true, 50)) return;
                if (!CheckField(UxTextBoxCheckBoxHelpMessage, false, 200)) return;
                if (!CheckField(UxTextBoxCheckBoxMandatoryMessage, false, 200)) return;

                //Check that a) the field name is set, and b) it is unique within the form
                if (!CheckFieldNameIsUnique(UxTextBoxCheckBoxName.Text)) return;

                if (UxCheckBoxMandatory.Checked == true && UxCheckBoxHideCheckBox.Checked == true)
                {
                    RadAjaxPanel.Alert("A hidden field cannot be made mandatory");
                    return;
                }

                mandatoryMessage = string.IsNullOrEmpty(UxTextBoxCheckBoxMandatoryMessage.Text) ? "*" : UxTextBoxCheckBoxMandatoryMessage.Text;

                using (var db = new SkylineEntities())
                {
                    // Check field does not exist
                    doInsert = false;
                    int idx = 0;
                    // The row is matched by form, type CheckBox and the typed name, as in the
                    // other named field types.
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "CheckBox" && uff.FieldName == this.UxTextBoxCheckBoxName.Text).FirstOrDefault();
                    if (formField == null)
                    {
                        idx = GetNextIndex(formId, db);
                        doInsert = true;
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "CheckBox";
                        formField.DisplayOrder = idx;
                    }
                    currentFieldId = formField.FieldId;
                    formField.FieldName = UxTextBoxCheckBoxName.Text;
                    formField.FieldCaption = UxTextBoxCheckBoxCaption.Text;
                    formField.HelpMessage = UxTextBoxCheckBoxHelpMessage.Text;
                    formField.Mandatory = UxCheckBoxMandatory.Checked;
                    formField.MandatoryMessage = mandatoryMessage;

                    if (doInsert)
                    {
                        db.UserFormsFields.Add(formField);

                        // Add to the fields list
                        var field1 = new RadListBoxItem();
                        field1.Text = UxTextBoxCheckBoxName.Text;
                        field1.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field1);
                    }

                    db.SaveChanges();
                }
                break;

            // A drop-down stores its choices as UserFormsOption rows built from the UxListDropDown
            // list box, and at least one item is required. Its default is recorded as the id of
            // one of those option rows.
            case "DropDownList":
                if (!CheckField(UxTextBoxDropDownName, true, 50)) return;
                if (!CheckField(UxTextBoxDropDownCaption, true, 50)) return;
                if (!CheckField(UxDropDownHelpMessage, false, 200)) return;
                if (!CheckField(UxTextBoxDropDownMandatoryMessage, false, 200)) return;

                //Check that a) the field name is set, and b) it is unique within the form
                if (!CheckFieldNameIsUnique(UxTextBoxDropDownName.Text)) return;

                if (this.UxListDropDown.Items.Count == 0)
                {
                    RadAjaxPanel.Alert("No DropDown List options");
                    return;
                }
                // defaultOptionId is reset before the options loop searches for the default text.
                defaultOptionId = Guid.Empty;
                mandatoryMessage = string.IsNullOrEmpty(UxTextBoxDropDownMandatoryMessage.Text) ? "*" : UxTextBoxDropDownMandatoryMessage.Text;

                using (var db = new SkylineEntities())
                {
                    doInsert = false;
                    int idx = 0;
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "DropDownList" && uff.FieldName == this.UxTextBoxDropDownName.Text).FirstOrDefault();
                    if (formField == null)
                    {
                        idx = GetNextIndex(formId, db);
                        doInsert = true;
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "DropDownList";
                        formField.DisplayOrder = idx;
                    }
                    currentFieldId = formField.FieldId;
                    formField.FieldName = UxTextBoxDropDownName.Text;
                    formField.FieldCaption = UxTextBoxDropDownCaption.Text;
                    formField.HelpMessage = UxDropDownHelpMessage.Text;
                    formField.Mandatory = UxCheckBoxDropdownMandatory.Checked;
                    formField.MandatoryMessage = mandatoryMessage;
                    // StartWithBlank comes from the start-blank checkbox and is stored on both the
                    // insert and the update paths.
                    formField.StartWithBlank = UxCheckBoxStartBlank.Checked;

                    if (doInsert)
                    {
                        db.UserFormsFields.Add(formField);

                        // Add to the fields list
                        var field = new RadListBoxItem();
                        field.Text = UxTextBoxDropDownName.Text;
                        field.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field);
                    }

                    // Now get the options, delete all and add
                    var existing = db.UserFormsOptions.Where(ufo => ufo.FieldId == currentFieldId).ToList();
                    // All option rows for this field are removed before the list box items are
                    // added again. For a reused field, the saved choices are therefore replaced as
                    // a whole and receive new option ids on each save. The removals and the new
                    // rows are committed together by the single SaveChanges below.
                    if (existing.Any())
                    {
                        foreach (var option in existing)
                        {
                            // Delete
                            db.UserFormsOptions.Remove(option);
                        }
                    }

                    // Now insert the new options
                    var options = UxListDropDown.Items;
                    foreach (RadListBoxItem item in options)
                    {
                        // DisplayOrder is the item's position in the list box, so the order on
                        // screen is the order saved. For items A, B and C, in that sequence, the
                        // orders are 0, 1 and 2.
                        var order = item.Index;
                        UserFormsOption option = new UserFormsOption();
                        option.OptionId = Guid.NewGuid();
                        option.FieldId = currentFieldId;
                        option.OptionText = item.Text;
                        option.DisplayOrder = order;

                        // Check for the default
                        if (item.Text == this.UxTextBoxDefaultDropDownOption.Text)
                        {
                            // The default is matched by exact text against the default box. If
                            // several items share that text, the last one in the list wins; if
                            // none matches, the id stays Guid.Empty.
                            defaultOptionId = option.OptionId;
                        }

                        db.UserFormsOptions.Add(option);
                    }

                    // Check in the default
                    if (defaultOptionId != Guid.Empty) formField.DefaultOptionId = defaultOptionId;

                    // When no item matched the default text, DefaultOptionId is left unchanged on
                    // the field row.
                    db.SaveChanges();

                    // Clear
                    this.UxListDropDown.Items.Clear();
                    // After a successful save, the drop-down editor's own controls are reset here,
                    // inside the using block, as well as by the general clearing after the switch.
                    this.UxTextBoxDropDownName.Text = null;
                    this.UxTextBoxDefaultDropDownOption.Text = null;
                    this.UxCheckBoxDropdownMandatory.Checked = false;
                    this.UxTextBoxDropDownMandatoryMessage.Text = null;
                    this.UxCheckBoxStartBlank.Checked = false;

                    // The box for entering new options sits in the list box footer, so it is found
                    // by its id. If the footer holds no RadTextBox with that id, it is left alone.
                    var footerBox = this.UxListDropDown.Footer.FindControl("UxDropDownListOption") as RadTextBox;
                    if (footerBox != null)
                    {
                        footerBox.Text = null;
                    }
                }
                break;

            // This uses the same replace-all option handling as DropDownList, but stores no
            // default option and no start-blank flag.
            case "CheckBoxList":
                if (!CheckField(TextBoxCheckBoxListName, true, 50)) return;
                if (!CheckField(UxTextBoxCheckBoxListCaption, true, 50)) return;
                if (!CheckField(UxCheckBoxListHelpMessage, false, 200)) return;
                if (!CheckField(UxTextBoxCheckBoxListMandatoryMessage, false, 200)) return;

                //Check that a) the field name is set, and b) it is unique within the form
                if (!CheckFieldNameIsUnique(TextBoxCheckBoxListName.Text)) return;

                // A checkbox list with no items is rejected before any database work.
                if (this.UxListBoxCheckBoxList.Items.Count == 0)
                {
                    RadAjaxPanel.Alert("No CheckBox List options");
                    return;
                }

                mandatoryMessage = string.IsNullOrEmpty(this.UxTextBoxCheckBoxListMandatoryMessage.Text) ? "*" : this.UxTextBoxCheckBoxListMandatoryMessage.Text;

                using (var db = new SkylineEntities())
                {
                    doInsert = false;
                    int idx = 0;
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "CheckBoxList" && uff.FieldName == this.TextBoxCheckBoxListName.Text).FirstOrDefault();
                    if (formField == null)
                    {
                        idx = GetNextIndex(formId, db);
                        doInsert = true;
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "CheckBoxList";
                        formField.DisplayOrder = idx;
                    }
                    currentFieldId = formField.FieldId;
                    formField.FieldName = TextBoxCheckBoxListName.Text;
                    formField.FieldCaption = UxTextBoxCheckBoxListCaption.Text;
                    formField.HelpMessage = UxCheckBoxListHelpMessage.Text;
                    formField.Mandatory = UxCheckBoxListMandatory.Checked;
                    formField.MandatoryMessage = mandatoryMessage;

                    if (doInsert)
                    {
                        db.UserFormsFields.Add(formField);

                        // Add to the fields list
                        var field = new RadListBoxItem();
                        field.Text = TextBoxCheckBoxListName.Text;
                        field.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field);
                    }

                    // Now get the boxList options, delete all and add
                    var existing = db.UserFormsOptions.Where(ufo => ufo.FieldId == currentFieldId).ToList();
                    if (existing.Any())
                    {
                        foreach (var option in existing)
                        {
                            // Delete
                            db.UserFormsOptions.Remove(option);
                        }
                    }

                    // Now insert the new options
                    var options = UxListBoxCheckBoxList.Items;
                    foreach (RadListBoxItem item in options)
                    {
                        // Options are ordered by their position in the list box, as for the
                        // drop-down: the first item gets 0.
                        var order = item.Index;
                        UserFormsOption option = new UserFormsOption();
                        option.OptionId = Guid.NewGuid();
                        option.FieldId = currentFieldId;
                        option.OptionText = item.Text;
                        option.DisplayOrder = order;
                        db.UserFormsOptions.Add(option);
                    }

                    db.SaveChanges();

                    // Clear
                    this.UxListBoxCheckBoxList.Items.Clear();
                    this.TextBoxCheckBoxListName.Text = null;
                    this.UxCheckBoxListMandatory.Checked = false;
                    // The checkbox-list editor controls are cleared only after a successful save;
                    // an early return keeps them filled in.
                    this.UxTextBoxCheckBoxListMandatoryMessage.Text = null;

                    var footerBox = this.UxListBoxCheckBoxList.Footer.FindControl("UxCheckBoxListOption") as RadTextBox;
                    if (footerBox != null)
                    {
                        footerBox.Text = null;
                    }
                }
                break;

            // This follows the DropDownList pattern, except the default comes from matching the
            // text in UxTextBoxOptionListDefault. defaultOptionId was not reset here, but it still
            // holds its initial Guid.Empty.
            case "OptionList":
                if (!CheckField(UxTextBoxOptionListName, true, 50)) return;
                if (!CheckField(UxTextBoxOptionListCaption, true, 50)) return;
                if (!CheckField(UxOptionsListHelpMessage, false, 200)) return;
                if (!CheckField(UxTextBoxOptionListMandatoryMessage, false, 200)) return;

                //Check that a) the field name is set, and b) it is unique within the form
                if (!CheckFieldNameIsUnique(UxTextBoxOptionListName.Text)) return;

                if (this.UxListBoxOptionsList.Items.Count == 0)
                {
                    RadAjaxPanel.Alert("No Option List options");
                    return;
                }

                mandatoryMessage = string.IsNullOrEmpty(UxTextBoxOptionListMandatoryMessage.Text) ? "*" : UxTextBoxOptionListMandatoryMessage.Text;

                using (var db = new SkylineEntities())
                {
                    doInsert = false;
                    int idx = 0;
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "OptionList" && uff.FieldName == this.UxTextBoxOptionListName.Text).FirstOrDefault();
                    if (formField == null)
                    {
                        idx = GetNextIndex(formId, db);
                        doInsert = true;
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "OptionList";
                        formField.DisplayOrder = idx;
                    }
                    currentFieldId = formField.FieldId;
                    formField.FieldName = UxTextBoxOptionListName.Text;
                    formField.FieldCaption = UxTextBoxOptionListCaption.Text;
                    formField.HelpMessage = UxOptionsListHelpMessage.Text;
                    formField.Mandatory = UxCheckBoxOptionsListMandatory.Checked;
                    formField.MandatoryMessage = mandatoryMessage;

                    if (doInsert)
                    {
                        db.UserFormsFields.Add(formField);

                        // Add to the fields list
                        var field = new RadListBoxItem();
                        field.Text = UxTextBoxOptionListName.Text;
                        field.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field);
                    }

                    // Now get the List options, delete all and add
                    var existing = db.UserFormsOptions.Where(ufo => ufo.FieldId == currentFieldId).ToList();
                    // Existing option rows are deleted and recreated from the list box, so their
                    // ids change on every save of this field.
                    if (existing.Any())
                    {
                        foreach (var option in existing)
                        {
                            // Delete
                            db.UserFormsOptions.Remove(option);
                        }
                    }

                    // Now insert the new options
                    var options = UxListBoxOptionsList.Items;
                    foreach (RadListBoxItem item in options)
                    {
                        var order = item.Index;
                        UserFormsOption option = new UserFormsOption();
                        option.OptionId = Guid.NewGuid();
                        option.FieldId = currentFieldId;
                        option.OptionText = item.Text;
                        option.DisplayOrder = order;

                        if (item.Text == this.UxTextBoxOptionListDefault.Text)
                        {
                            // As in the drop-down case, the last item whose text equals the
                            // default box wins.
                            defaultOptionId = option.OptionId;
                        }

                        db.UserFormsOptions.Add(option);
                    }

                    // Check if there's a default option
                    if (defaultOptionId != Guid.Empty) formField.DefaultOptionId = defaultOptionId;

                    db.SaveChanges();

                    // Clear
                    this.UxListBoxOptionsList.Items.Clear();
                    this.UxTextBoxOptionListName.Text = null;
                    this.UxCheckBoxListMandatory.Checked = false;
                    this.UxCheckBoxOptionsListMandatory.Checked = false;

                    // The footer entry box is looked up by its own id, UxOptionListOption, and is
                    // cleared only if it is found as a RadTextBox.
                    var footerBox = this.UxListBoxOptionsList.Footer.FindControl("UxOptionListOption") as RadTextBox;
                    if (footerBox != null)
                    {
                        footerBox.Text = null;
                    }
                }
                break;

            // A masked text box. The mask string is required and stored on the field, and the
            // width is fixed at 300.
            case "FormattedTextBox":
                if (!CheckField(UxMaskedTextBoxName, true, 50)) return;
                if (!CheckField(UxFormattedTextBoxCaption, true, 50)) return;
                if (!CheckField(UxFormattedTextBoxHelpMessage, false, 200)) return;
                if (!CheckField(UxMaskedTextBoxMandatoryMessage, false, 200)) return;

                //Check that a) the field name is set, and b) it is unique within the form
                if (!CheckFieldNameIsUnique(this.UxMaskedTextBoxName.Text)) return;

                if (this.UxCheckBoxHideMaskedHidden.Checked == true && UxCheckBoxMaskedMandatory.Checked == true)
                {
                    RadAjaxPanel.Alert("A hidden field cannot be made mandatory");
                    return;
                }

                mandatoryMessage = string.IsNullOrEmpty(this.UxMaskedTextBoxMandatoryMessage.Text) ? "*" : this.UxMaskedTextBoxMandatoryMessage.Text;
                // The mask is checked after the length, name and hidden-plus-mandatory checks, so
                // those errors are reported first.
                var mask = this.UxTextBoxMask.Text;

                if (string.IsNullOrEmpty(mask))
                {
                    RadAjaxPanel.Alert("Pease enter a value for the mask. See the Masked TextBox Examples dropdown");
                    return;
                }

                using (var db = new SkylineEntities())
                {
                    // Check field does not exist
                    doInsert = false;
                    int idx = 0;

                    // The row is matched by form, type FormattedTextBox and the typed name, like
                    // the other named types.
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "FormattedTextBox" && uff.FieldName == this.UxMaskedTextBoxName.Text).FirstOrDefault();
                    if (formField == null)
                    {
                        idx = GetNextIndex(formId, db);
                        doInsert = true;
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "FormattedTextBox";
                        formField.DisplayOrder = idx;
                    }
                    currentFieldId = formField.FieldId;
                    formField.FieldName = UxMaskedTextBoxName.Text;
                    formField.FieldCaption = UxFormattedTextBoxCaption.Text;
                    formField.HelpMessage = UxFormattedTextBoxHelpMessage.Text;
                    formField.Mandatory = UxCheckBoxMaskedMandatory.Checked;
                    // The partial-entry checkbox is stored in StartWithBlank, the same column the
                    // drop-down uses for its blank first entry.
                    formField.StartWithBlank = UxChechBoxPartialEntry.Checked;
                    formField.MandatoryMessage = mandatoryMessage;
                    formField.Hidden = UxCheckBoxHideMaskedHidden.Checked;
                    formField.Mask = mask;
                    // The width is set to 300 on every save, with no user choice.
                    formField.Width = 300;

                    if (doInsert)
                    {
                        db.UserFormsFields.Add(formField);

                        // Add to the fields list
                        var field1 = new RadListBoxItem();
                        field1.Text = UxMaskedTextBoxName.Text;
                        field1.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field1);
                    }

                    db.SaveChanges();
                }
                break;

            // An upload field keeps its settings in general-purpose columns: allowed file types in
            // Mask, the message to users in HelpMessage, and the button text in DefaultText. Its
            // name is always File Upload.
            case "Upload":

                // File upload message text
                var fileMessageText = UxTextBoxUploadMessage.Text;
                // The message and the button text are optional, but each may hold at most 200
                // characters.
                if (fileMessageText.Length > 200)
                {
                    RadAjaxPanel.Alert("The Message to users exceeds 200 characters");
                    return;
                }

                // Check the button text
                var uploadButtonText = UxTextBoxUploadButtonText.Text;
                if (uploadButtonText.Length > 200)
                {
                    RadAjaxPanel.Alert("Upload button text exceeds 200 characters");
                    return;
                }

                // Now get the file types
                var fileSelections = uxCheckBoxListFileTypes.SelectedItems;
                var fileType = string.Empty;
                // Each selected value is appended with a trailing comma. For values A and B this
                // builds "A,B,", which the TrimEnd below turns into "A,B". An empty string here
                // means nothing was selected.
                foreach (var item in fileSelections)
                {
                    var file = item.Value;
                    fileType += file + ",";
                }

                if (string.IsNullOrEmpty(fileType))
                {
                    RadAjaxPanel.Alert("Please select at least one File Type");
                    return;
                }

                fileType = fileType.TrimEnd(',');

                // The 200 limit applies to the joined string with its commas, so "A,B" counts as
                // 3.
                if (fileType.Length > 200)
                {
                    RadAjaxPanel.Alert("The Allowed File Types list exceeds 200 characters");
                    return;
                }

                using (var db = new SkylineEntities())
                {
                    // Check field does not exist
                    doInsert = false;

                    // Check for if a file upload already exists, one per form
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "Upload" && uff.FieldName == "File Upload").FirstOrDefault();
                    // Only one upload field per form is allowed. The lookup uses the fixed name
                    // File Upload, and finding a row aborts with an alert instead of updating it.
                    // Any path that reaches the lines below therefore has doInsert set to true.
                    if (formField == null)
                    {
                        int idx = GetNextIndex(formId, db);
                        doInsert = true;
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "Upload";
                        formField.DisplayOrder = idx;
                    }
                    else
                    {
                        RadAjaxPanel.Alert("Only one File Upload per form");
                        return;
                    }
                    currentFieldId = formField.FieldId;
                    formField.FieldName = "File Upload";
                    formField.Mask = fileType;
                    formField.HelpMessage = fileMessageText;
                    formField.DefaultText = uploadButtonText;

                    if (doInsert)
                    {
                        db.UserFormsFields.Add(formField);

                        // Add to the fields list
                        var field = new RadListBoxItem();
                        field.Text = "File Upload";
                        field.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field);
                    }

                    // Save
                    db.SaveChanges();
                }
                break;

            // HTML content is stored as a single option row on the field, in encoded form; the
            // field row itself holds only the name, type, order and width.
            case "HtmlEditor":
                var htmlString = UxHtmlEditor.Content;
                if (string.IsNullOrEmpty(htmlString))
                {
                    RadAjaxPanel.Alert("Please add some content to save");
                    return;
                }

                // The HTML is encoded before the length check, and the encoded form is what gets
                // stored. For example, "<b>" (3 characters) becomes "&lt;b&gt;" (9 characters), so
                // markup uses up the 2000 limit faster than the visible text does.
                var enc = HttpUtility.HtmlEncode(htmlString);
                if (enc.Length > 2000)
                {
                    RadAjaxPanel.Alert("The HTML code exceeds 2000 charcters. Please remove some content");
                    return;
                }

                // The field name is checked only after the content checks, so an empty or
                // oversized editor is reported before a missing name.
                if (!CheckField(UxTextBoxHTMLFieldName, true, 50)) return;

                if (!CheckFieldNameIsUnique(this.UxTextBoxHTMLFieldName.Text)) return;

                using (var db = new SkylineEntities())
                {
                    doInsert = false;
                    // The row is matched by form, type HtmlEditor and the typed name, so saving
                    // the same name again replaces the content of that field.
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "HtmlEditor" && uff.FieldName == this.UxTextBoxHTMLFieldName.Text).FirstOrDefault();
                    if (formField == null)
                    {
                        var idx = GetNextIndex(formId, db);
                        doInsert = true;
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "HtmlEditor";
                        formField.DisplayOrder = idx;
                        // Width is set only when the field is created, so re-saving an existing
                        // HTML field keeps its original width whatever the list now shows.
                        formField.Width = (UxHtmlEditorWidth.SelectedItem.Value == "0") ? 400 : 940;
                    }
                    currentFieldId = formField.FieldId;
                    formField.FieldName = UxTextBoxHTMLFieldName.Text;

                    if (doInsert)
                    {
                        db.UserFormsFields.Add(formField);

                        // Add to the fields list
                        var field1 = new RadListBoxItem();
                        field1.Text = UxTextBoxHTMLFieldName.Text;
                        field1.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field1);
                    }

                    // Now get the option
                    doInsert = false;
                    // There is one option per HTML field: the first option found for this field id
                    // is overwritten with the new encoded content, or a new one is created. The
                    // list box gets an entry only for a new field, not for its option.
                    var option = db.UserFormsOptions.Where(ufo => ufo.FieldId == currentFieldId).FirstOrDefault();
                    if (option == null)
                    {
                        doInsert = true;
                        option = new UserFormsOption();
                        option.OptionId = Guid.NewGuid();
                        option.FieldId = currentFieldId;
                    }

                    option.OptionText = enc;

                    if (doInsert)
                    {
                        db.UserFormsOptions.Add(option);
                    }

                    // Save
                    db.SaveChanges();
                }
                break;

            // Date pickers have no hidden flag, so there is no hidden-plus-mandatory check. Only
            // the name, caption, help text and mandatory settings are stored.
            case "DatePicker":
                if (!CheckField(UxTextBoxDatePickerName, true, 50)) return;
                if (!CheckField(UxTextBoxDatePickerCaption, true, 50)) return;
                if (!CheckField(UxTextBoxDatePickerHelpMessage, false, 200)) return;
                if (!CheckField(UxTextBoxDatePickerMandatoryMessage, false, 200)) return;

                //Check that a) the field name is set, and b) it is unique within the form
                if (!CheckFieldNameIsUnique(this.UxTextBoxDatePickerName.Text)) return;

                mandatoryMessage = string.IsNullOrEmpty(UxTextBoxDatePickerMandatoryMessage.Text) ? "*" : UxTextBoxDatePickerMandatoryMessage.Text;

                using (var db = new SkylineEntities())
                {
                    // Check field does not exist
                    doInsert = false;
                    int idx = 0;
                    // The row is matched by form, type DatePicker and the typed name; a match is
                    // updated in place with no new list entry.
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "DatePicker" && uff.FieldName == this.UxTextBoxDatePickerName.Text).FirstOrDefault();
                    if (formField == null)
                    {
                        idx = GetNextIndex(formId, db);
                        doInsert = true;
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "DatePicker";
                        formField.DisplayOrder = idx;
                    }
                    currentFieldId = formField.FieldId;
                    formField.FieldName = UxTextBoxDatePickerName.Text;
                    formField.FieldCaption = UxTextBoxDatePickerCaption.Text;
                    formField.HelpMessage = UxTextBoxDatePickerHelpMessage.Text;
                    formField.Mandatory = UxCheckBoxDatePickerMandatory.Checked;
                    formField.MandatoryMessage = mandatoryMessage;

                    if (doInsert)
                    {
                        db.UserFormsFields.Add(formField);

                        // Add to the fields list
                        var field1 = new RadListBoxItem();
                        field1.Text = UxTextBoxDatePickerName.Text;
                        field1.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field1);
                    }

                    db.SaveChanges();
                }
                break;

            // A search box draws its choices from one column of an Excel workbook. The field
            // stores where to read them (workbook name, sheet, column and header flag), not the
            // values themselves.
            case "SearchBox":
                if (!CheckField(UxTextBoxSearchBoxName, true, 50)) return;
                if (!CheckField(UxTextBoxSearchBoxCaption, true, 50)) return;
                if (!CheckField(UxTextBoxSearchBoxHelpMessage, false, 200)) return;
                if (!CheckField(UxTextBoxSearchBoxMandatoryMessage, false, 200)) return;

                // The checks run in this order: a workbook is listed, one is selected, its name
                // fits the length limit, the field name is unique, and a loaded preview holds
                // data. Each failure alerts and stops, and the first three also move focus to the
                // workbook list.
                if (!this.UxDropdownExcelList.Items.Any())
                {
                    RadAjaxPanel.Alert("No Excel Spreadsheet found");
                    this.UxDropdownExcelList.Focus();
                    return;
                }

                var spreadsheetName = this.UxDropdownExcelList.SelectedText;
                if (string.IsNullOrEmpty(spreadsheetName))
                {
                    RadAjaxPanel.Alert("Select a Spreadsheet");
                    this.UxDropdownExcelList.Focus();
                    return;
                }

                // The selected workbook name is stored in DataSource below, so its length is
                // limited to 200 here.
                if (!string.IsNullOrEmpty(spreadsheetName) && spreadsheetName.Length > 200)
                {
                    RadAjaxPanel.Alert("This field exceeds 200 characters");
                    this.UxDropdownExcelList.Focus();
                    return;
                }

                //Check that a) the field name is set, and b) it is unique within the form
                if (!CheckFieldNameIsUnique(this.UxTextBoxSearchBoxName.Text)) return;

                // Ensure a search term drop down has been loaded
                if (!this.UxDropdownSearch.Items.Any())
                {
                    RadAjaxPanel.Alert("Please load the Excel Spreadsheet and test the data source");
                    return;
                }

                // UxDropdownSearch must already hold the column loaded by the test step. The loop
                // stops at the first item with non-empty text, so a list is rejected only when
                // every item is empty.
                var noText = true;
                foreach (DropDownListItem item in this.UxDropdownSearch.Items)
                {
                    var text = item.Text;
                    if (!string.IsNullOrEmpty(text))
                    {
                        noText = false;
                        break;
                    }
                }

                if (noText)
                {
                    RadAjaxPanel.Alert("The selected Excel Spreadsheet Column does not contain any data");
                    return;
                }

                mandatoryMessage = string.IsNullOrEmpty(UxTextBoxSearchBoxMandatoryMessage.Text) ? "*" : UxTextBoxSearchBoxMandatoryMessage.Text;

                using (var db = new SkylineEntities())
                {
                    // Check field does not exist
                    doInsert = false;
                    int idx = 0;
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "SearchBox" && uff.FieldName == this.UxTextBoxSearchBoxName.Text).FirstOrDefault();
                    if (formField == null)
                    {
                        idx = GetNextIndex(formId, db);
                        doInsert = true;
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "SearchBox";
                        formField.DisplayOrder = idx;
                    }
                    currentFieldId = formField.FieldId;
                    formField.FieldName = UxTextBoxSearchBoxName.Text;
                    formField.FieldCaption = UxTextBoxSearchBoxCaption.Text;
                    formField.HelpMessage = UxTextBoxSearchBoxHelpMessage.Text;
                    formField.Mandatory = UxCheckBoxSearchBoxMandatory.Checked;
                    formField.MandatoryMessage = mandatoryMessage;
                    // DataFieldType is fixed to xlsx for this type; the numeric text box uses the
                    // same column for its number type.
                    formField.DataFieldType = "xlsx";
                    formField.DataSource = UxDropdownExcelList.SelectedText;
                    // Sheet and column numbers default to 1 when their boxes are empty.
                    // Convert.ToInt32 rounds a fractional value to the nearest integer, with
                    // halves going to the even number, so 2.5 becomes 2 and 3.5 becomes 4.
                    formField.WorksheatNumber = UxTextBoxSheetNumber.Value.HasValue ? Convert.ToInt32(UxTextBoxSheetNumber.Value) : 1;
                    formField.WorkseatRowHearer = UxCheckBoxFirstRowHeader.Checked;
                    formField.WorksheatColumnNumber = UxNumericTextBoxColumnNumber.Value.HasValue ? Convert.ToInt32(UxNumericTextBoxColumnNumber.Value) : 1;
                    // ContainsText is true only when the selected value is "1". Any other value,
                    // including an empty one when nothing is selected, gives false.
                    formField.ContainsText = (UxButtonListPattern.SelectedValue == "1") ? true : false;
                    // AllowCustomText comes straight from its checkbox and is stored on both the
                    // insert and the update paths.
                    formField.AllowCustomText = UxCheckBoxAllowCustomText.Checked;

                    if (doInsert)
                    {
                        db.UserFormsFields.Add(formField);

                        // Add to the fields list
                        var field1 = new RadListBoxItem();
                        field1.Text = UxTextBoxSearchBoxName.Text;
                        field1.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field1);
                    }

                    db.SaveChanges();
                }
                break;

            // A numeric field has no hidden flag, so the only checks are lengths and name
            // uniqueness.
            case "NumericTextBox":
                if (!CheckField(UxNumericTextBoxName, true, 50)) return;
                if (!CheckField(UxNumericTextBoxCaption, true, 50)) return;
                if (!CheckField(UxNumericTextBoxHelpMessage, false, 200)) return;
                if (!CheckField(UxNumbericTextBoxMandatoryMessage, false, 200)) return;

                //Check that a) the field name is set, and b) it is unique within the form
                if (!CheckFieldNameIsUnique(this.UxNumericTextBoxName.Text)) return;

                mandatoryMessage = string.IsNullOrEmpty(UxNumbericTextBoxMandatoryMessage.Text) ? "*" : UxNumbericTextBoxMandatoryMessage.Text;

                using (var db = new SkylineEntities())
                {
                    // Check field does not exist
                    doInsert = false;
                    int idx = 0;
                    formField = db.UserFormsFields.Where(uff => uff.FormId == formId && uff.FieldType == "NumericTextBox" && uff.FieldName == UxNumericTextBoxName.Text).FirstOrDefault();
                    if (formField == null)
                    {
                        idx = GetNextIndex(formId, db);
                        doInsert = true;
                        formField = new UserFormsField();
                        formField.FormId = formId;
                        formField.FieldId = Guid.NewGuid();
                        formField.FieldType = "NumericTextBox";
                        formField.DisplayOrder = idx;
                    }
                    currentFieldId = formField.FieldId;
                    formField.FieldName = this.UxNumericTextBoxName.Text;
                    formField.FieldCaption = this.UxNumericTextBoxCaption.Text;
                    formField.HelpMessage = this.UxNumericTextBoxHelpMessage.Text;
                    // Empty text and default text are set to null, so a reused row loses any
                    // values it held in those columns.
                    formField.EmptyText = null;
                    formField.DefaultText = null;
                    formField.Mandatory = this.UxNumbericTextBoxMandatoryCheckBox.Checked;
                    formField.MandatoryMessage = mandatoryMessage;
                    formField.ShowSpinButtons = this.UxNumbericTextBoxSpinButtonsCheckbox.Checked;
                    // DataFieldType takes the number type chosen in the type drop-down, a
                    // different use of the column the search box fills with xlsx.
                    formField.DataFieldType = this.XuDropDownListNemericTextBoxType.SelectedValue;
                    // Decimal digits default to 2 when the box is empty; a fractional entry is
                    // rounded as described for the sheet number.
                    formField.DecimalDigits = this.UxNumbericTextBoxDigits.Value.HasValue ? Convert.ToInt32(this.UxNumbericTextBoxDigits.Value) : 2;

                    if (doInsert)
                    {
                        db.UserFormsFields.Add(formField);

                        // Add to the fields list
                        var field = new RadListBoxItem();
                        field.Text = UxNumericTextBoxName.Text;
                        field.Value = currentFieldId.ToString();
                        UxListBoxFormFields.Items.Add(field);
                    }

                    // Save
                    db.SaveChanges();
                }

                // The reset after the switch clears the inputs, hides every panel and sets the tab
                // selection to -1 so no tab is selected. It runs only after a case finishes or
                // when no case matched, because every failure path has already returned.
                break;
        }

        // Clear 
        this.ClearAllFields();

        // Hide all fields
        this.HideAllPanels();

        // Clear field selection
        this.UxTabStripFields.SelectedIndex = -1;
    }
}
