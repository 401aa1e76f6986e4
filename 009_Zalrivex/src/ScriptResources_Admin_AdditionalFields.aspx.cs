using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;


/// <summary>
/// Admin Page for setting up Additional Fields that can be added to Forms
/// </summary>
public partial class Admin_AdditionalFields : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, System.Web.SessionState.IRequiresSessionState
{
    List<AdditionalDropdownItem> dropDownItems;

    protected RadScriptBlock RadCodeBlock1;
    protected Button HiddenButtonUniqueID;
    protected Panel DummyPanel;
    protected WebControls_AdminHeader adminheader;
    protected WebControls_PortalSelector PortalSelector1;
    protected Label UxLabelGlobalProtalProducts;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadAjaxManager RadAjaxManager1;
    protected Label UxLabelAdminHeader;
    protected RadButton UxButtonAssign;
    protected RadDropDownList UxDropDownProductFilter;
    protected RadLabel UxLabelAdditionalFieldsDesc;
    protected RadListBox UxListBoxAdditionalFields;
    protected RadTabStrip RadTabStrip1;
    protected RadLabel UxLabelFieldName;
    protected RadLabel uxLabelFieldLabel;
    protected RadTextBox UxTextBoxFieldName;
    protected Panel UxPanelFieldName;
    protected RadLabel UxLabelNMinValue;
    protected RadNumericTextBox UxNumericTextBoxMinValue;
    protected RadLabel UxLabelMaxValue;
    protected RadNumericTextBox UxNumericTextBoxMaxValue;
    protected Panel PanelNumeric;
    protected RadLabel UxLabelEmptyText;
    protected RadTextBox UxTextBoxEmptyText;
    protected RadLabel UxLabelDefaultText;
    protected RadTextBox UxTextBoxDefaultText;
    protected Panel PanelDefaultText;
    protected RadLabel uxLabelMin;
    protected RadNumericTextBox uxNumbericTextBoxMin;
    protected RadLabel UxLabelMax;
    protected RadNumericTextBox uxNumbericTextBoxMax;
    protected RadLabel uxLabelDecimal;
    protected RadNumericTextBox uxNumbericTextBoxDecimal;
    protected Panel PanelDecimal;
    protected CheckBox UxCheckBoxPastDates;
    protected CheckBox UxCheckBoxAllowWeekends;
    protected RadLabel UxLabelLeadTime;
    protected RadNumericTextBox UxNumericLeadTime;
    protected Panel PanelCalendar;
    protected CheckBox UxCheckBox;
    protected Panel PanelCheckbox;
    protected CheckBox uxCheckBoxRequired;
    protected RadLabel uxLabelErrorMessage;
    protected RadTextBox UxTextBoxErrorMessage;
    protected Panel PanelMandatory;
    protected RadLabel uxLabelMaskedTextBoxType;
    protected RadDropDownList uxDropDownMaskType;
    protected RadTextBox uxTextBoxCustomMask;
    protected RadLabel RadLabel6;
    protected RadTextBox uxTextBoxMaskedValidation;
    protected Panel PanelMasked;
    protected RadLabel uxLabelDropDown;
    protected RadListBox UxListDropDown;
    protected CheckBox UxCheckBoxStartBlank;
    protected RadLabel UxLabelDropDownDefault;
    protected RadTextBox UxTextBoxDefaultOption;
    protected RadButton UxButtonSetDefault;
    protected RadButton UxButtonClearDefault;
    protected Panel PanelDropDown;
    protected RadLabel UxLabelError;
    protected RadButton UxButtonAddField;
    protected RadButton UxButtonSave;
    protected RadButton UxButtonDeleteField;
    protected Label UxLabelSavedOk;
    protected RadLabel UxLabelPreview;
    protected RadTextBox UxTextBoxPreview;
    protected RadTextBox UxTextBoxMultilinePreview;
    protected RadNumericTextBox UxNumericTextBoxPreview;
    protected CheckBox UxCheckBoxPreview;
    protected RadDropDownList UxDropDownPreview;
    protected Label UxLabelAsterix;
    protected RadButton UxButtonTest;
    protected Label UxLabelValidator;
    protected Panel PanelPreview;
    protected Label UxLabelPricing;
    protected Label UxLabelPricePerPage;
    protected Label UxLabelPricePerDocument;
    protected Label UxLabelPricePerOrder;
    protected RadNumericTextBox uxTextBoxPricePerPage;
    protected RadNumericTextBox uxTextBoxPricePerDocument;
    protected RadNumericTextBox uxTextBoxPricePerOrder;
    protected Panel UxPanelCheckBoxPricing;
    protected Label UxLabelDropdownPricing;
    protected RadGrid UxGridPricing;
    protected Panel UxPanelDropdowmPricing;
    protected RadLabel UxLabelProducts;
    protected RadListBox UxListBoxProducts;
    protected Panel UxPanelAssigned;
    protected Label UxLabelHelpTitle;
    protected Label UxLabelHelp;
    protected HyperLink UxLinkManual;

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Both hosts and portal admins may open the page. Hosts choose the portal through the
        // selector.
        AllowHosts = true;
        AllowPortalAdmins = true;
    }

    /// <summary>
    /// Loads the Product Filter in products that are in the use in the Portals Pricing Table
    /// </summary>
    private void LoadProductFilterList()
    {
       
        Guid? portalId = GetPortalId();
        //If PricingGlobal is True and Portal is not master check for all products and not just used plans
      
        var isGlobal = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));
        if (isGlobal)
        {
            // When the shared forms setting is on, products are searched with a null PortalId.
            // This finds the shared product rows and not those owned by the portal. They are still
            // limited to products linked to the current portal in PortalProducts.
            portalId = null;
        }
        var entities = GetEfContext();

        //Get the Products for this portal
        var selectedPortalId = GetPortalId();
        var portalProducts = entities.PortalProducts.Where(pp => pp.PortalId == selectedPortalId).Select(pp => pp.ProductId);

        var products = (from p in entities.Products
                        where p.PortalId == portalId
                           && p.Deleted == false
                           && portalProducts.Contains(p.ProductId)
                        orderby p.Name
                        select new { p.Name, p.ProductId }).ToList();

        UxDropDownProductFilter.Items.Clear();
        // The "All" entry uses Guid.Empty as its value. The filter change handler reads that value
        // as "load every field".
        var productItemDefault = new DropDownListItem
        {
            Text = "All Additional Fields",
            Value = Guid.Empty.ToString()
        };

        UxDropDownProductFilter.Items.Add(productItemDefault);

        foreach (var product in products)
        {
            var item = new DropDownListItem { Text = product.Name, Value = product.ProductId.ToString() };
           
            //We need to count the Additional Fields already saved for this ProductId
            var itemCount = ItemSelectedFields(item.Value);
            // Products with no assigned fields are left out of the filter. A product with three
            // assignments shows as "Name (3)".
            if (itemCount > 0)
            {
                item.Text = item.Text + " ("+ itemCount +")";
                UxDropDownProductFilter.Items.Add(item);
            }
        }

    }

    /// <summary>
    /// Counts assignment rows for the given product in the selected portal. The value must be a
    /// Guid string, or Guid.Parse throws.
    /// </summary>
    private int ItemSelectedFields(string itemValue)
    {
        using (var entities = new SkylineEntities())
        {
            var productId = Guid.Parse(itemValue);
            var selectedPortalId = GetPortalId();
            var afaGroup1 = (from afa in entities.AdditionalFieldAssignments
                           where afa.PortalId== selectedPortalId && afa.ProductId == productId
                           select afa.AdditionalFieldId).ToList();
            return afaGroup1.Count;
        }
    }

    /// <summary>
    /// Loading the Additional Fields for this Portal
    /// </summary>
    /// <param name="controlId">Additional Fields ControlId</param>
    private void LoadAddtionalFields(int controlId)
    {
        // ControlIds start at 1, so a controlId of -1 reloads the list and leaves nothing
        // selected.
        var portalId = Global.IsHost() ? new Guid(PortalSelector1.Selected.ToString()) : PortalId;
        using (var entities = new SkylineEntities())
        {
            UxListBoxAdditionalFields.Items.Clear();
            var fields = (from af in entities.AdditionalFields where af.PortalId == portalId orderby af.Label select af);
            foreach (var field in fields)
            {
                var item = new RadListBoxItem { Text = field.Label, Value = field.ControlId.ToString() };
                UxListBoxAdditionalFields.Items.Add(item);
            }
        }

        var selectedField = UxListBoxAdditionalFields.FindItemByValue(controlId.ToString());
        if (selectedField != null)
        {
            selectedField.Selected = true;
        }

        // The header count is the number of items loaded for the portal, not any product filter.
        var totalfields = UxListBoxAdditionalFields.Items.Count;
        UxLabelAdminHeader.Text = "Additional Fields (" + totalfields + ")";
    }

    /// <summary>
    /// Sets the Field Names to the Tabs
    /// </summary>
    private void SetTabLabels()
    {
        var portalId = Global.IsHost() ? new Guid(PortalSelector1.Selected.ToString()) : PortalId;

        var tabcollection = RadTabStrip1.Tabs;
        // Tabs with no value are cleared and skipped. All other tab values must be integer
        // ControlIds, or int.Parse throws.
        foreach (RadTab tab in tabcollection)
        {
            tab.Text = string.Empty;
            var value = tab.Value;
            if (string.IsNullOrEmpty(value))
            {
                continue;
            }

            var controlId = int.Parse(value);

            using (var entities = new SkylineEntities())
            {
                //Get the Label saved for this Field (will return default if not)
                var label = (from af in entities.AdditionalFields
                    where af.PortalId == portalId && af.ControlId == controlId
                    select af.Label).FirstOrDefault();
                // A portal with no saved label for this ControlId gets a numbered default title,
                // for example "Additional Field 3", and the default style.
                if (string.IsNullOrEmpty(label))
                {
                    tab.Text = "Additional Field " + controlId;
                    tab.CssClass = "additional-field-tab-default";
                }
                else
                {
                    //Set the Label for the Tab
                    tab.Text = label;
                    tab.CssClass = "additional-field-tab";
                }

            }
        }
    }

    private void Translate()
    {

    }

    /// <summary>
    /// Saves the Field, it is called after we have checked fields are not empty, cannot bedlete already used etc
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        //Make sure the Labels have been Hidden
        UxLabelSavedOk.Visible = false;
        UxLabelAsterix.Visible = false;
        UxLabelValidator.Visible = false;

        //Fill Default message for Text and Number Types
        UxTextBoxPreview.Text = UxTextBoxDefaultText.Text;
        UxTextBoxMultilinePreview.Text = UxTextBoxDefaultText.Text;

        if (string.IsNullOrEmpty(UxTextBoxEmptyText.Text))
        {
            UxTextBoxPreview.EmptyMessage = string.Empty;
            // With no empty text entered, the single-line preview shows no hint. The multi-line
            // preview falls back to a fixed hint instead.
            UxTextBoxMultilinePreview.EmptyMessage = "Text if field is empty";
        }
        else
        {
            UxTextBoxPreview.EmptyMessage = UxTextBoxEmptyText.Text;
            UxTextBoxMultilinePreview.EmptyMessage = UxTextBoxEmptyText.Text;
        }

        UxCheckBoxPreview.Checked = UxCheckBox.Checked;

        // Validation stops the save with the first failing check. The error label is already
        // filled by ValidationErrors.
        if (ValidationErrors())
        {
            return;
        }


        double? minValue = null;
        double minDouble;
        // An empty box, or text that is not a number, leaves the limit null, which means no limit
        // on that side.
        if (!string.IsNullOrEmpty(UxNumericTextBoxMinValue.Text))
        {
            if (double.TryParse(UxNumericTextBoxMinValue.Text, out minDouble))
            {
                minValue = minDouble;
            }
        }

        double? maxValue = null;
        double maxDouble;
        if (!string.IsNullOrEmpty(UxNumericTextBoxMaxValue.Text))
        {
            if (double.TryParse(UxNumericTextBoxMaxValue.Text, out maxDouble))
            {
                maxValue = maxDouble;
            }
        }

        // The range is only checked when both ends are set, so a lone minimum or maximum is always
        // accepted. Equal values pass, for example 5 and 5.
        if (minValue.HasValue && maxValue.HasValue)
        {
            //MinValue cannot be larger than the MaxValue
            var minDecimal = Convert.ToDecimal(minValue);
            var maxDecimal = Convert.ToDecimal(maxValue);
            if (minDecimal > maxDecimal)
            {
                UxLabelError.Text = "The Minimum Value cannpt be greater than the Maximum Value";
                UxLabelError.Visible = true;
                return;
            }
        }


        // The preview box limits change only when a value was entered. Clearing a box leaves the
        // previous preview limit in place until the field is loaded again.
        if (UxNumericTextBoxMinValue.Value != null)
        {
            //Set the Miminum Value (this is used in the validatorType)
            UxNumericTextBoxPreview.MinValue = UxNumericTextBoxMinValue.Value ?? 0;
        }

        //Set the Maximum Value
        if (UxNumericTextBoxMaxValue.Value != null)
        {
            //Set the Maximum Value (this is used in the validatorType)
            UxNumericTextBoxPreview.MaxValue = UxNumericTextBoxMaxValue.Value ?? 0;
        }


        // Save works only on a field chosen from the list. A new field has to go through the add
        // button instead.
        var typeListItem = UxListBoxAdditionalFields.SelectedItem;
        if (typeListItem == null)
        {
            return;
        }

        var controlValue = typeListItem.Value;
        var controlType = GetFieldType(UxListBoxAdditionalFields.SelectedItem);

        // For dates the numeric minimum is replaced by the lead time, which is stored in MinValue.
        // The maximum from the numeric box is still passed on unchanged.
        if (controlType == "date")
        {
            //Date fields keep the Minimum Lead Time in the MinValue
            minValue = UxNumericLeadTime.Value;
            // A lead time and past dates together are rejected, since a lead time implies a date
            // after today.
            if (minValue.HasValue && UxCheckBoxPastDates.Checked)
            {
                UxLabelError.Text = "You cannot set a Minimum Lead Time when Dates in the Past are allowed";
                UxLabelError.Visible = true;
                return;
            }
        }

        int controlId;
        if (!int.TryParse(controlValue, out controlId))
        {
            return;
        }

        //Get the Current Portal
        var currentPortalId = GetPortalId();

        //Set the Preview to the correct Label
        if (!string.IsNullOrEmpty(UxTextBoxFieldName.Text))
        {
            UxLabelPreview.Text = UxTextBoxFieldName.Text;
        }

        //Save is the Save Button
        SaveAdditionalField(controlType, controlId, minValue, maxValue, currentPortalId);

        //DropDown is special we need to look at the dropdown items
        if (controlType == "dropdown")
        {
            // The dropdown items are read back after saving so the preview and price grid show the
            // stored order and prices. The field also caches them for the grid's data source
            // handler.
            dropDownItems = GetDropdownItems(controlId, currentPortalId);
            //Reload the DropDown with marked Defaults
            LoadPreviewDropdown(dropDownItems);
            //Rebind the Grid
            UxGridPricing.Rebind();
        }

        // The test button is offered only for mandatory fields, as it only checks that a required
        // value is present.
        UxButtonTest.Visible = uxCheckBoxRequired.Checked;

        var settings = GetAdditionalFieldSettings(controlId, currentPortalId);
        //And Get The Field we have just added and Set the Options
        SetAdditionalField(settings, controlId);

        //Reload the Field List
        LoadAddtionalFields(controlId);

        //Let the User know
        UxLabelSavedOk.Visible = true;

        //Show the Feedback for a few Seconds - Client Script
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "myalert", "HideLabel()", true);

    }


    /// <summary>
    /// Save Additonal Field settings
    /// </summary>
    /// <param name="controlType">The Control Type</param>
    /// <param name="controlId">The identifier for the Control</param>
    /// <param name="minValue">The min Value</param>
    /// <param name="maxValue">The max Value</param>
    /// <param name="portalId">The portal Id </param>
    private void SaveAdditionalField(string controlType, int controlId, double? minValue, double? maxValue, Guid portalId)
    {
        using (var entities = new SkylineEntities())
        {
            bool saveRecord = false;

            //This is called too often and we will get a duplicate key saving assignments    
            var additionalField = (from af in entities.AdditionalFields
                where af.PortalId == portalId
                   && af.ControlId == controlId
                select af).FirstOrDefault();

            if (additionalField == null)
            {
                additionalField = new AdditionalField();
                additionalField.AdditionalFieldId = Guid.NewGuid();
                saveRecord = true;
            }

            additionalField.ControlId = controlId;
            additionalField.ControlType = controlType;
            additionalField.Label = UxTextBoxFieldName.Text;
            additionalField.DefaultText = UxTextBoxDefaultText.Text;
            additionalField.EmptyMessage = UxTextBoxEmptyText.Text;
            additionalField.Required = uxCheckBoxRequired.Checked;
            additionalField.ErrorMessage = UxTextBoxErrorMessage.Text;
            additionalField.MinValue = minValue;
            additionalField.MaxValue = maxValue;
            additionalField.Checked = UxCheckBox.Checked;
            additionalField.PortalId = portalId;
            additionalField.StartWithBlankEntry = UxCheckBoxStartBlank.Checked;
            additionalField.DefaultOption = UxTextBoxDefaultOption.Text;
            additionalField.AllowDatesInThePast = UxCheckBoxPastDates.Checked;
            additionalField.AllowWeekends = UxCheckBoxAllowWeekends.Checked;
            

            //Checkbox Values
            if (controlType == "checkbox")
            {
                //CheckBox has a PriceList set the prices
                //Check if any Prices have been set
                double? pricePerPage = null;
                if (!string.IsNullOrEmpty(uxTextBoxPricePerPage.Text))
                {
                    pricePerPage = Convert.ToDouble(uxTextBoxPricePerPage.Text);
                }

                double? pricePerDocument = null;
                if (!string.IsNullOrEmpty(uxTextBoxPricePerDocument.Text))
                {
                    pricePerDocument = Convert.ToDouble(uxTextBoxPricePerDocument.Text);
                }

                double? pricePerOrder = null;
                if (!string.IsNullOrEmpty(uxTextBoxPricePerOrder.Text))
                {
                    pricePerOrder = Convert.ToDouble(uxTextBoxPricePerOrder.Text);
                }

                additionalField.CheckBoxCostPerPage = pricePerPage;
                additionalField.CheckBoxCostPerDocument = pricePerDocument;
                additionalField.CheckBoxCostPerOrder = pricePerOrder;

                //So we need to Update the Label as shown
                var additionalFieldId = additionalField.AdditionalFieldId;

                var afas = from afa in entities.AdditionalFieldAssignments
                    where afa.AdditionalFieldId == additionalFieldId
                    select afa;
                foreach (var afa in afas)
                {
                    // Assignments keep their own copy of the label, so for checkboxes the copy is
                    // brought into line with the new field name in the same SaveChanges.
                    afa.Label = additionalField.Label;
                }
            }
            else
            {
                // Only checkbox fields keep flat prices. Any other type has them cleared, so a
                // field that changes type does not carry old checkbox prices.
                additionalField.CheckBoxCostPerPage = null;
                additionalField.CheckBoxCostPerDocument = null;
                additionalField.CheckBoxCostPerOrder = null;
            }

            var dropdownCosts = new List<AdditionalCosts>();
            //DropDown has to have prices set for each option     
            if (controlType == "dropdown")
            {
                //Each Item will need teh Price set, do some checks
                foreach (GridDataItem item in UxGridPricing.MasterTableView.Items)
                {
                    var dropdownName = item["Option"].Text;

                    var pageText = string.Empty;
                    var documentText = string.Empty;
                    var orderText = string.Empty;
                    double? pageDouble = null;
                    double? documentDouble = null;
                    double? orderDouble = null;

                    var pagePriceBox = item.FindControl("UxTextBoxCostPerPage") as RadNumericTextBox;
                    if (pagePriceBox != null)
                    {
                        pageText = pagePriceBox.Text;
                        if (!string.IsNullOrEmpty(pageText))
                        {
                            pageDouble = Convert.ToDouble(pageText);
                        }
                    }

                    var documentPriceBox = item.FindControl("UxTextBoxCostPerDocument") as RadNumericTextBox;
                    if (documentPriceBox != null)
                    {
                        documentText = documentPriceBox.Text;
                        if (!string.IsNullOrEmpty(documentText))
                        {
                            documentDouble = Convert.ToDouble(documentText);
                        }
                    }

                    var orderPriceBox = item.FindControl("UxTextBoxCostPerOrder") as RadNumericTextBox;
                    if (orderPriceBox != null)
                    {
                        orderText = orderPriceBox.Text;
                        if (!string.IsNullOrEmpty(orderText))
                        {
                            orderDouble = Convert.ToDouble(orderText);
                        }
                    }

                    var dropdownCost = new AdditionalCosts();
                    dropdownCost.DropdownName = dropdownName;
                    dropdownCost.CostPerPage = pageDouble;
                    dropdownCost.CostPerDocument = documentDouble;
                    dropdownCost.CostPerOrder = orderDouble;

                    dropdownCosts.Add(dropdownCost);
                }
            }

            //We must add Additional Field first, otherwise we will get a constrain error when saving AdditionalDropDown
            if (saveRecord)
            {
                // The field row is added and saved before any dropdown option is touched, because
                // the option rows depend on it and saving them first would fail on the constraint.
                // An existing field is already tracked by the context, so only a new one needs
                // Add.
                entities.AdditionalFields.Add(additionalField);
            }
            entities.SaveChanges();

            //Now delete all the additional dropdowns
            var additionalDropdownOption = from ad in entities.AdditionalDropdowns
                where ad.PortalId == portalId
                      && ad.ControlId == controlId
                select ad;
            // Every stored option for this portal and control is removed first and then written
            // again from the list box. The list box order becomes the stored ItemOrder, so
            // reordering, renaming or removing an option in the page all end up in the database
            // after one save.
            entities.AdditionalDropdowns.RemoveRange(additionalDropdownOption);
            entities.SaveChanges();

            //Save all the Options for the Additional Dropdown
            foreach (RadListBoxItem item in UxListDropDown.Items)
            {
                var itemOrder = item.Index;
                var dropdownName = item.Text;

                // The lookup runs after the bulk delete, so it only finds a row when an earlier
                // pass of this loop already wrote the same ItemOrder. Item.Index is unique in the
                // list box, so each pass normally creates a new row.
                var additionalDropdown = (from ad in entities.AdditionalDropdowns
                    where ad.PortalId == portalId
                          && ad.ControlId == controlId
                          && ad.ItemOrder == itemOrder
                    select ad).FirstOrDefault();

                if (additionalDropdown == null)
                {
                    additionalDropdown = new AdditionalDropdown();
                    additionalDropdown.AdditionalDropdownId = Guid.NewGuid();
                    // saveRecord may still be true on the first pass when the field itself was
                    // new. It is reset after each option so that only rows created on that pass
                    // are added.
                    saveRecord = true;
                }

                additionalDropdown.PortalId = portalId;
                additionalDropdown.ControlId = controlId;
                additionalDropdown.Item = dropdownName;
                additionalDropdown.ItemOrder = itemOrder;

                //Update the Cost per Item
                var costs = dropdownCosts.Where(ac => ac.DropdownName == dropdownName).FirstOrDefault();
                if (costs != null)
                {
                    additionalDropdown.CostPerDocument = costs.CostPerDocument;
                    additionalDropdown.CostPerPage = costs.CostPerPage;
                    additionalDropdown.CostPerOrder = costs.CostPerOrder;
                }

                if (saveRecord)
                {
                    entities.AdditionalDropdowns.Add(additionalDropdown);
                }
                entities.SaveChanges();
                saveRecord = false;

            }

        }
    }

    /// <summary>
    /// Perform basic validation checks
    /// </summary>
    /// <returns>Return True if validation test returns errors</returns>
    private bool ValidationErrors()
    {
        // The checks run in order and the first failure decides the message. A label that passes
        // clears any earlier error.
        if (string.IsNullOrEmpty(UxTextBoxFieldName.Text))
        {
            UxLabelError.Text = "Field Name Required";
            UxLabelError.Visible = true;
            return true;
        }
        else
        {
            UxLabelError.Text = string.Empty;
            UxLabelError.Visible = false;
        }

        //Check for Field Name to long
        if (UxTextBoxFieldName.Text.Length > 50)
        {
            UxLabelError.Text = "Default Text is limited to 50 characters";
            UxLabelError.Visible = true;
            return true;
        }

        //Check for Default Text to long
        if (UxTextBoxDefaultText.Text.Length > 50)
        {
            UxLabelError.Text = "Default Text is limited to 50 characters";
            UxLabelError.Visible = true;
            return true;
        }
        //Check for Empty Text to long
        if (UxTextBoxEmptyText.Text.Length > 50)
        {
            UxLabelError.Text = "Empty Text is limited to 50 characters";
            UxLabelError.Visible = true;
            return true;
        }

        //Check for Error Message to long
        if (UxTextBoxErrorMessage.Text.Length > 50)
        {
            UxLabelError.Text = "Mandatory message is limited to 50 characters";
            UxLabelError.Visible = true;
            return true;
        }

        //If there is an error message then field must be MUST be mandatory
        if (!string.IsNullOrEmpty(UxTextBoxErrorMessage.Text) && !uxCheckBoxRequired.Checked)
        {
            UxLabelError.Text = "Make this field mandatory to enable the Mandatory Message";
            UxLabelError.Visible = true;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Get a New ControlIx for the Additional Field
    /// </summary>
    /// <param name="portalId">Portalid</param>
    /// <returns></returns>
    private int GetNewControlId(Guid portalId)
    {
        // Starting at 0 makes the first id 1 when the portal has no fields, because Max on an
        // empty set would throw.
        var controlId = 0;

        using (var entities = new SkylineEntities())
        {
            var query = (from af in entities.AdditionalFields where af.PortalId == portalId select af.ControlId);
            if (query.Any())
            {
                controlId = query.Max();
            }
        }

        return controlId + 1;

    }



    #region Masked Type Textbox events


    protected void uxDropDownMaskType_ItemSelected(object sender, DropDownListEventArgs e)
    {
        if (uxDropDownMaskType.SelectedItem == null)
        {
            return;
        }

        // The choice is made on the item text. Text outside the four cases leaves the mask and
        // validation boxes as they are.
        var maskType = uxDropDownMaskType.SelectedItem.Text;
        switch (maskType)
        {
            case "none":

                uxTextBoxCustomMask.Text = string.Empty;
                uxTextBoxMaskedValidation.Text = string.Empty;
                break;
            case "email":

                uxTextBoxCustomMask.Text = string.Empty;
                uxTextBoxMaskedValidation.Text = @"^[\w\.\-]+@[a-zA-Z0-9\-]+(\.[a-zA-Z0-9\-]{1,})*(\.[a-zA-Z]{2,3}){1,2}$";
                break;
            case "phone":

                // The mask and the validation pattern describe the same layout: five digits in
                // brackets, a dash, then groups of three and three digits.
                uxTextBoxCustomMask.Text = "(#####)-### ###";
                uxTextBoxMaskedValidation.Text = @"\(\d{5}\)-\d{3} \d{3}";
                break;
            case "custom":

                uxTextBoxCustomMask.Text = string.Empty;
                uxTextBoxMaskedValidation.Text = string.Empty;
                break;

        }

    }

    #endregion

    #region DropDown events


    /// <summary>
    /// Handles the SelectedIndexChanged event of the UxListDropDown control.
    /// NOTE: This means that the user has checked against an item already in the list.
    ///             Hence no longer add a new item that may be disallowed due to duplicate issues
    ///             Copy the existing name to the Text box
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void UxListDropDown_SelectedIndexChanged(object sender, EventArgs e)
    {
        UxLabelError.Visible = false;
        UxLabelSavedOk.Visible = false;
        var newOption = UxListDropDown.Footer.FindControl("UxTextBoxOption") as RadTextBox;
        if (newOption == null)
        {
            return;
        }
        // Copying the chosen option into the footer box is what lets the rename and delete buttons
        // act on it.
        newOption.Text = UxListDropDown.SelectedItem.Text;
    }

    /// <summary>
    /// Handles the Click event of the UxButtonAddItem control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void UxButtonAddItem_Click(object sender, EventArgs e)
    {
        var newOption = UxListDropDown.Footer.FindControl("UxTextBoxOption") as RadTextBox;
        if (newOption == null || string.IsNullOrEmpty(newOption.Text))
        {
            return;
        }

        //Make the text Readable by removing start and end spaces
        var value = newOption.Text.Trim();

        //Check for Dropdown to long
        if (value.Length > 50)
        {
            UxLabelError.Text = "Dropdown fields are limited to 50 characters";
            UxLabelError.Visible = true;
            return;
        }

        // The duplicate check uses the list box's text lookup, so the option text is what makes
        // each entry unique.
        var duplicate = UxListDropDown.FindItemByText(value);
        if (duplicate != null)
        {
            UxLabelError.Text = "This option has already been added";
            UxLabelError.Visible = true;
            return;
        }

        UxLabelError.Visible = false;
        var item = new RadListBoxItem();
        item.Text = value;
        UxListDropDown.Items.Add(item);
        //And clear the existing text
        newOption.Text = string.Empty;
    }

    /// <summary>
    /// Handles the Click event of the UxButtonDeleteItem control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void UxButtonDeleteItem_Click(object sender, EventArgs e)
    {
        var newOption = UxListDropDown.Footer.FindControl("UxTextBoxOption") as RadTextBox;
        if (newOption == null)
        {
            return;
        }

        var value = newOption.Text.Trim();

        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        // Deleting looks up the option by its text, not by the selection, and does nothing if no
        // option matches.
        var item = UxListDropDown.FindItemByText(value);
        if (item != null)
        {
            UxListDropDown.Items.Remove(item);
        }

        //And clear the existing text
        newOption.Text = string.Empty;
    }

    /// <summary>
    /// Handles the Click event of the UxButtonSaveItem control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void UxButtonSaveItem_Click(object sender, EventArgs e)
    {
        //Renames the DropDown Item
        var newOption = UxListDropDown.Footer.FindControl("UxTextBoxOption") as RadTextBox;
        if (newOption == null || string.IsNullOrEmpty(newOption.Text))
        {
            return;
        }

        //Make the text Readable by removing start and end spaces
        var value = newOption.Text.Trim();

        //Check for Dropdown to long
        if (value.Length > 50)
        {
            UxLabelError.Text = "Dropdown fields are limited to 50 characters";
            UxLabelError.Visible = true;
            return;
        }

        UxLabelError.Visible = false;

        // The new text is compared with every option, the selected one included. Renaming an
        // option to its own current text is therefore reported as already added.
        var duplicate = UxListDropDown.FindItemByText(value);
        if (duplicate != null)
        {
            UxLabelError.Text = "This option has already been added";
            UxLabelError.Visible = true;
            return;
        }

        //Find out which Item in the List has been Selected
        var item = UxListDropDown.SelectedItem;
        if (item == null)
        {
            return;
        }

        // Only the list box changes here. The stored options and their prices are rewritten on the
        // next save.
        item.Text = value;

        //We have the Option for the Pricing can be used or not per Portal
        var showPricing = false;
        var dropdownPricing = ConfigHelper.GetConfigString("AdditionalFields.Pricing", PortalId, GetEfContext());
        // Pricing is shown only when the portal setting is the text "true", in any letter case. A
        // missing or other value hides it.
        if (!string.IsNullOrEmpty(dropdownPricing) && dropdownPricing.ToLower() == "true")
        {
            showPricing = true;
        }

        if (showPricing)
        {
            //As the Price is saved against the text in the options we need recaulate teh price
            UxLabelError.Text = "The dropdown prices will need to be re-entered after you click on the Save button";
            UxLabelError.Visible = true;
        }

        //And clear the existing text
        newOption.Text = string.Empty;
    }


    /// <summary>
    /// Handles the SelectedIndexChanged event of the UxDropDownSelectFieldType control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DropDownListEventArgs"/> instance containing the event data.</param>
    protected void uxDropDownFieldType_SelectedIndexChanged(object sender, DropDownListEventArgs e)
    {
        HidePanelsAndPreviews();

        //Clear existing list
        if (UxListDropDown.Items.Any())
        {
            UxListDropDown.Items.Clear();
        }

        //Clear the Default 
        var newOption = UxListDropDown.Footer.FindControl("UxTextBoxOption") as RadTextBox;
        if (newOption != null)
        {
            newOption.Text = string.Empty;
        }

        // The selected field's value is parsed without checking. A value that is not a number
        // gives ControlId 0, and no field has that id, so the method returns early.
        var portalId = !Global.IsHost() ? PortalId : PortalSelector1.PortalId;
        var controlValue = UxListBoxAdditionalFields.SelectedItem != null ? UxListBoxAdditionalFields.SelectedItem.Value : string.Empty;
        int controlId;
        int.TryParse(controlValue, out controlId);

        var additionalField = GetAdditionalFieldSettings(controlId, portalId);
        if (additionalField == null)
        {
            return;
        }

        var typeListItem = UxListBoxAdditionalFields.SelectedItem;
        var controlType = GetFieldType(typeListItem);
        if (string.IsNullOrEmpty(controlType))
        {
            return;
        }

        // The type comes from the chosen list item, not from the dropdown that raised the event.
        // With no item chosen, nothing is shown.
        UxLabelPreview.Text = UxLabelFieldName.Text;
        UxTextBoxFieldName.EmptyMessage = UxLabelFieldName.Text;
        //We can get a massive late posting error if the event fires when we do not have anything - means tab is not selected
        switch (controlType)
        {
            case "textbox":
                UxTextBoxPreview.Visible = true;
                PanelDefaultText.Visible = true;
                PanelMandatory.Visible = true;
                break;
            case "multiline":
                UxTextBoxMultilinePreview.Visible = true;
                PanelDefaultText.Visible = true;
                PanelMandatory.Visible = true;
                break;
            case "numeric":
                UxNumericTextBoxPreview.Visible = true;
                PanelNumeric.Visible = true;
                PanelMandatory.Visible = true;
                break;
            case "checkbox":
                UxCheckBoxPreview.Visible = true;
                PanelCheckbox.Visible = true;
                PanelMandatory.Visible = true;
                break;
            case "dropdown":
                UxDropDownPreview.Visible = true;
                PanelDropDown.Visible = true;
                PanelMandatory.Visible = true;
                break;
        }
    }

    /// <summary>
    /// Resets every panel, preview and action button so each caller can turn on only what the
    /// current type needs. It also empties the assigned products list.
    /// </summary>
    private void HidePanelsAndPreviews()
    {
        //Hide all Previews
        UxTextBoxPreview.Visible = false;
        UxTextBoxMultilinePreview.Visible = false;
        UxNumericTextBoxPreview.Visible = false;
        UxCheckBoxPreview.Visible = false;
        UxDropDownPreview.Visible = false;
        UxLabelError.Visible = false;
        UxLabelPreview.Text = string.Empty;
        UxLabelValidator.Text = string.Empty;

        //Hide all panels
        PanelDefaultText.Visible = false;
        PanelDecimal.Visible = false;
        PanelMandatory.Visible = false;
        PanelMasked.Visible = false;
        PanelDropDown.Visible = false;
        PanelNumeric.Visible = false;
        PanelCheckbox.Visible = false;
        PanelCalendar.Visible = false;
        PanelPreview.Visible = false;
        //And Pricing panels
        UxPanelCheckBoxPricing.Visible = false;
        UxPanelDropdowmPricing.Visible = false;
        UxPanelAssigned.Visible = false;
        UxPanelFieldName.Visible = false;

        UxListBoxProducts.Items.Clear();

        //And the control buttons
        UxButtonAddField.Visible = false;
        UxButtonSave.Visible = false;
        UxButtonDeleteField.Visible = false;
    }


    /// <summary>
    /// Handles the TabClick event of the RadTabStrip1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RadTabStripEventArgs"/> instance containing the event data.</param>
    protected void RadTabStrip1_TabClick(object sender, RadTabStripEventArgs e)
    {
        //Clear any products
        UxListBoxProducts.Items.Clear();

        var tab = e.Tab;
        var tabValue = tab.Value;

        // The "NotUsed" tab shows no editor. It clears the selection and every message, then
        // returns before any add button appears.
        if (tabValue == "NotUsed")
        {
            //Replacement tab for new custom controls pending
            RadTabStrip1.SelectedIndex = -1;
            HidePanelsAndPreviews();
            UxLabelSavedOk.Visible = false;
            UxLabelError.Visible = false;
            UxLabelAsterix.Visible = false;
            UxLabelValidator.Visible = false;

            UxButtonTest.Icon.SecondaryIconCssClass = "";

            return;
        }
        UxLabelSavedOk.Visible = false;
        // The tab title gives both the default field name and the preview label for a new field.
        UxLabelFieldName.Text = "New " + tab.Text;

        HidePanelsAndPreviews();
        //Show the FieldName the user is trying to Add
        UxPanelFieldName.Visible = true;
        //Make sure nothing is selected
        UxListBoxAdditionalFields.SelectedIndex = -1;
        //Clear Generic Values
        UxTextBoxFieldName.Text = null;
        UxTextBoxFieldName.EmptyMessage = "Field Name Required";
        UxButtonSave.Visible = false;
        UxButtonDeleteField.Visible = false;

        //We have the Option for the Pricing can be used or not per Portal
        var showPricing = false;
        var dropdownPricing = ConfigHelper.GetConfigString("AdditionalFields.Pricing", PortalId, GetEfContext());
        if (!string.IsNullOrEmpty(dropdownPricing) && dropdownPricing.ToLower() == "true")
        {
            showPricing = true;
        }

        switch (tabValue)
        {

            case "textbox":
                PanelDefaultText.Visible = true;
                PanelMandatory.Visible = true;

                UxTextBoxDefaultText.Text = null;

                uxCheckBoxRequired.Checked = false;
                UxTextBoxErrorMessage.Text = null;
                UxTextBoxErrorMessage.EmptyMessage = "Mandatory message to users";

                UxTextBoxEmptyText.EmptyMessage = "Text if the field is empty";
                UxTextBoxEmptyText.Text = null;

                UxTextBoxPreview.Visible = true;
                UxLabelPreview.Text = UxLabelFieldName.Text;

                UxTextBoxPreview.Text = null;
                UxTextBoxPreview.EmptyMessage = "Text if field is empty";

                UxButtonTest.Visible = false;

                break;

            case "multiline":
                PanelDefaultText.Visible = true;
                PanelMandatory.Visible = true;

                UxTextBoxDefaultText.Text = null;

                uxCheckBoxRequired.Checked = false;
                UxTextBoxErrorMessage.Text = null;
                UxTextBoxErrorMessage.EmptyMessage = "Mandatory message to users";

                UxTextBoxEmptyText.EmptyMessage = "Text if the field is empty";
                UxTextBoxEmptyText.Text = null;

                UxTextBoxMultilinePreview.Visible = true;
                UxLabelPreview.Text = UxLabelFieldName.Text;


                UxTextBoxMultilinePreview.Text = null;
                UxTextBoxMultilinePreview.EmptyMessage = "Text if field is empty";

                UxButtonTest.Visible = uxCheckBoxRequired.Checked;

                break;
            case "numeric":
                PanelNumeric.Visible = true;
                PanelMandatory.Visible = true;

                UxNumericTextBoxMinValue.Text = null;
                UxNumericTextBoxMaxValue.Text = null;

                uxCheckBoxRequired.Checked = false;
                UxTextBoxErrorMessage.Text = null;
                UxTextBoxErrorMessage.EmptyMessage = "Mandatory message to users";

                UxLabelPreview.Text = UxLabelFieldName.Text;

                UxButtonTest.Visible = uxCheckBoxRequired.Checked;
                break;
            case "checkbox":
                PanelCheckbox.Visible = true;
                UxCheckBox.Checked = false;
                PanelMandatory.Visible = true;
                uxCheckBoxRequired.Checked = false;
                UxTextBoxErrorMessage.Text = null;
                UxTextBoxErrorMessage.EmptyMessage = "Mandatory message to users";

                UxCheckBoxPreview.Visible = true;
                UxLabelPreview.Text = UxLabelFieldName.Text;

                UxButtonTest.Visible = uxCheckBoxRequired.Checked;
                if (showPricing)
                {
                    UxPanelCheckBoxPricing.Visible = true;
                    UxLabelPricing.Text = "Pricing can be added to an order when the CheckBox is ticked";
                    uxTextBoxPricePerPage.Text = null;
                    uxTextBoxPricePerDocument.Text = null;
                    uxTextBoxPricePerOrder.Text = null;
                }
                break;
            case "dropdown":

                PanelDropDown.Visible = true;
                // The options and the preview start empty for a new dropdown, and the grid is
                // rebound so it shows no prices from an earlier field.
                UxListDropDown.Items.Clear();
                var newOption = UxListDropDown.Footer.FindControl("UxTextBoxOption") as RadTextBox;
                if (newOption != null)
                {
                    newOption.Text = null;
                }

                UxDropDownPreview.Items.Clear();
                PanelMandatory.Visible = true;

                uxCheckBoxRequired.Checked = false;

                UxTextBoxErrorMessage.Text = null;
                UxTextBoxErrorMessage.EmptyMessage = "Mandatory message to users";

                UxDropDownPreview.Visible = true;
                UxLabelPreview.Text = UxLabelFieldName.Text;

                UxCheckBoxStartBlank.Checked = false;
                UxTextBoxDefaultOption.Text = null;

                UxButtonTest.Visible = uxCheckBoxRequired.Checked;
                if (showPricing)
                {
                    UxPanelDropdowmPricing.Visible = true;
                    UxLabelDropdownPricing.Text = "Pricing can be added to each DropDown item";
                }
                UxGridPricing.Rebind();
                break;
            case "date":
                PanelCalendar.Visible = true;

                PanelMandatory.Visible = true;

                uxCheckBoxRequired.Checked = false;
                UxTextBoxErrorMessage.Text = null;
                UxTextBoxErrorMessage.EmptyMessage = "Mandatory message to users";

                UxNumericLeadTime.Value = null;
                UxCheckBoxPastDates.Checked = false;
                UxCheckBoxAllowWeekends.Checked = false;

                UxButtonTest.Visible = uxCheckBoxRequired.Checked;
                break;
        }

        //Right - now the Save Button can be displayed
        UxButtonAddField.Visible = true;
       
    }


    /// <summary>
    /// Sets the DropDown in th Preview
    /// </summary>
    /// <param name="dropDownItems">The DropDown Items list</param>
    private void LoadPreviewDropdown(List<AdditionalDropdownItem> dropDownItems)
    {
        UxDropDownPreview.Items.Clear();
        // The blank entry is added first, so the stored options move down one place in the
        // preview.
        if (UxCheckBoxStartBlank.Checked)
        {
            //Add a blank entry
            var blank = new DropDownListItem();
            UxDropDownPreview.Items.Add(blank);
        }

        foreach (var dropdowItem in dropDownItems)
        {
            var dropdownValue = dropdowItem.DropDownItem;
            //Add new item to Preview
            var item = new DropDownListItem();
            item.Text = dropdownValue;

            UxDropDownPreview.Items.Add(item);
        }

        //Check for Default
        var defaultValue = UxTextBoxDefaultOption.Text;
        // The default option is found by its text. A default naming an option that no longer
        // exists selects nothing and raises no error.
        if (!string.IsNullOrEmpty(defaultValue))
        {
            //Select existing item - quick look up
            var preSelect = UxDropDownPreview.FindItemByText(defaultValue);
            if (preSelect != null)
            {
                var index = preSelect.Index;
                UxDropDownPreview.Items[index].Selected = true;
            }
        }
    }

    /// <summary>
    /// Gets the Additional Fields settings from the database
    /// </summary>
    /// <param name="controlId">The additional field control id</param>
    /// <param name="portalId">The portal id</param>
    /// <returns>The Additional  Field settings</returns>
    private AdditionalField GetAdditionalFieldSettings(int controlId, Guid portalId)
    {
        // The entity is returned after the context is disposed, so only its loaded columns can be
        // read. It is null when the portal has no field with this ControlId.
        using (var entities = new SkylineEntities())
        {
            var additionalField = (from af in entities.AdditionalFields
                    where af.PortalId == portalId && af.ControlId == controlId
                    select af).FirstOrDefault();

            return additionalField;
        }
    }

    /// <summary>
    /// Set the Additional Field settings
    /// </summary>
    /// <param name="additionalField">The Additional Field from the db</param>
    /// <param name="controlId">The Control Id for the field</param>
    private void SetAdditionalField(AdditionalField additionalField, int controlId)
    {
        HidePanelsAndPreviews();
        UxPanelFieldName.Visible = true;
        

        //Load the Products this is used in
        ShowAssignedProducts(controlId);

        UxTextBoxFieldName.Text = additionalField.Label;
        UxTextBoxFieldName.EmptyMessage = string.IsNullOrEmpty(additionalField.Label)
            ? UxLabelFieldName.Text
            : additionalField.Label;

        //We have the Option for the Pricing can be used or not per Portal
        var showPricing = false;
        var dropdownPricing = ConfigHelper.GetConfigString("AdditionalFields.Pricing", PortalId, GetEfContext());
        if (!string.IsNullOrEmpty(dropdownPricing) && dropdownPricing.ToLower() == "true")
        {
            showPricing = true;
        }

        //Select the Correct Tab
        var controlType = additionalField.ControlType;
        // A stored type with no tab of that value leaves the tab title unchanged. The panels for
        // that type are still filled.
        var selectTab = RadTabStrip1.FindTabByValue(controlType);
        if (selectTab != null)
        {
            selectTab.Selected = true;
            UxLabelFieldName.Text = selectTab.Text;
        }

        //And toggle the buttons
        UxButtonSave.Visible = true;
        UxButtonDeleteField.Visible = true;

        switch (controlType)
        {
            case "textbox":
                PanelDefaultText.Visible = true;
                PanelMandatory.Visible = true;
                UxTextBoxDefaultText.Text = string.IsNullOrEmpty(additionalField.DefaultText)
                    ? string.Empty
                    : additionalField.DefaultText;
                uxCheckBoxRequired.Checked = additionalField.Required ?? false;
                UxTextBoxErrorMessage.Text = additionalField.ErrorMessage;
                UxTextBoxErrorMessage.EmptyMessage = "Message to users if field is empty";

                UxTextBoxEmptyText.EmptyMessage = "Text if the field is empty";
                UxTextBoxEmptyText.Text = additionalField.EmptyMessage;

                UxTextBoxPreview.Visible = true;
                UxLabelPreview.Text = string.IsNullOrEmpty(additionalField.Label)
                    ? UxLabelFieldName.Text
                    : additionalField.Label;
                UxTextBoxPreview.Text = additionalField.DefaultText;
                UxTextBoxPreview.EmptyMessage = additionalField.EmptyMessage;

                UxButtonTest.Visible = uxCheckBoxRequired.Checked;

                break;
            case "multiline":

                PanelDefaultText.Visible = true;
                PanelMandatory.Visible = true;
                UxTextBoxDefaultText.Text = string.IsNullOrEmpty(additionalField.DefaultText)
                    ? string.Empty
                    : additionalField.DefaultText;
                uxCheckBoxRequired.Checked = additionalField.Required ?? false;
                UxTextBoxErrorMessage.Text = additionalField.ErrorMessage;
                UxTextBoxErrorMessage.EmptyMessage = "Message to users if field is empty";

                UxTextBoxEmptyText.EmptyMessage = "Text if the field is empty";
                UxTextBoxEmptyText.Text = additionalField.EmptyMessage;

                UxTextBoxMultilinePreview.Visible = true;
                UxLabelPreview.Text = string.IsNullOrEmpty(additionalField.Label)
                    ? UxLabelFieldName.Text
                    : additionalField.Label;
                UxTextBoxMultilinePreview.Text = additionalField.DefaultText;
                UxTextBoxMultilinePreview.EmptyMessage = string.IsNullOrEmpty(additionalField.EmptyMessage)
                    ? "Text if field is empty"
                    : additionalField.EmptyMessage;

                UxButtonTest.Visible = uxCheckBoxRequired.Checked;
                break;
            case "numeric":

                PanelNumeric.Visible = true;

                // A null limit gives an empty box, because ToString on an empty nullable double
                // returns an empty string.
                UxNumericTextBoxMinValue.Text = additionalField.MinValue.ToString();
                UxNumericTextBoxMaxValue.Text = additionalField.MaxValue.ToString();

                PanelMandatory.Visible = true;

                uxCheckBoxRequired.Checked = additionalField.Required ?? false;

                UxTextBoxErrorMessage.Text = additionalField.ErrorMessage;
                UxTextBoxErrorMessage.EmptyMessage = "Message to users if field is empty";

                //Set the Preview numbers
                UxNumericTextBoxPreview.Visible = true;

                // The fallbacks after ?? are never reached, since each limit is checked first. A
                // null limit leaves the preview limit as it was.
                if (additionalField.MinValue != null)
                {
                    UxNumericTextBoxPreview.MinValue = additionalField.MinValue ?? double.MinValue;
                }

                if (additionalField.MaxValue != null)
                {
                    UxNumericTextBoxPreview.MaxValue = additionalField.MaxValue ?? double.MaxValue;
                }


                UxLabelPreview.Text = string.IsNullOrEmpty(additionalField.Label)
                    ? UxLabelFieldName.Text
                    : additionalField.Label;
                UxButtonTest.Visible = uxCheckBoxRequired.Checked;
                break;
            case "checkbox":

                PanelCheckbox.Visible = true;
                UxCheckBox.Checked = additionalField.Checked ?? false;

                PanelMandatory.Visible = true;
                uxCheckBoxRequired.Checked = additionalField.Required ?? false;

                UxTextBoxErrorMessage.Text = additionalField.ErrorMessage;
                UxTextBoxErrorMessage.EmptyMessage = "Message to users if field is empty";

                UxCheckBoxPreview.Visible = true;
                UxLabelPreview.Text = string.IsNullOrEmpty(additionalField.Label)
                    ? UxLabelFieldName.Text
                    : additionalField.Label;

                UxButtonTest.Visible = uxCheckBoxRequired.Checked;

                if (showPricing)
                {
                    UxPanelCheckBoxPricing.Visible = true;
                    UxLabelPricing.Text = "Pricing can be added to an order when the CheckBox is ticked";

                    // Prices are loaded only when pricing is on. When it is off, the boxes keep
                    // their earlier values, and the next save writes those values back.
                    uxTextBoxPricePerPage.Text = additionalField.CheckBoxCostPerPage.ToString();
                    uxTextBoxPricePerDocument.Text = additionalField.CheckBoxCostPerDocument.ToString();
                    uxTextBoxPricePerOrder.Text = additionalField.CheckBoxCostPerOrder.ToString();
                }
                break;
            case "dropdown":

                PanelDropDown.Visible = true;

                // The dropdown items read here are kept in the field so the pricing grid's rebind
                // in this request uses them and does not query again.
                var portalId = Global.IsHost() ? PortalSelector1.PortalId : PortalId;

                dropDownItems = GetDropdownItems(controlId, portalId);

                //Load Preview
                LoadPreviewDropdown(dropDownItems);

                //Load the Options into the Options listbox with the Values
                UxListDropDown.Items.Clear();

                foreach (var ddlItem in dropDownItems)
                {
                    var ddlValue = ddlItem.DropDownItem;
                    //Add new item to Options List
                    var item = new RadListBoxItem();
                    item.Text = ddlValue;
                    UxListDropDown.Items.Add(item);
                }

                PanelMandatory.Visible = true;
                uxCheckBoxRequired.Checked = additionalField.Required ?? false;

                UxTextBoxErrorMessage.Text = additionalField.ErrorMessage;
                UxTextBoxErrorMessage.EmptyMessage = "Message to users if field is empty";

                UxDropDownPreview.Visible = true;
                UxLabelPreview.Text = string.IsNullOrEmpty(additionalField.Label)
                    ? UxLabelFieldName.Text
                    : additionalField.Label;

                UxCheckBoxStartBlank.Checked = additionalField.StartWithBlankEntry ?? false;
                UxTextBoxDefaultOption.Text = additionalField.DefaultOption;

                UxButtonTest.Visible = uxCheckBoxRequired.Checked;

                //Pricing
                if (showPricing)
                {
                    UxPanelDropdowmPricing.Visible = true;
                    UxLabelDropdownPricing.Text = "Pricing can be added to each DropDown item";
                }

                UxGridPricing.Rebind();
                break;
            case "date":
                PanelCalendar.Visible = true;
                PanelMandatory.Visible = true;

                UxCheckBoxPastDates.Checked = additionalField.AllowDatesInThePast ?? false;
                UxCheckBoxAllowWeekends.Checked = additionalField.AllowWeekends ?? false;

                // Date fields store the lead time in MinValue, the same column that numeric fields
                // use for their minimum.
                UxNumericLeadTime.Value = additionalField.MinValue;

                uxCheckBoxRequired.Checked = additionalField.Required ?? false;

                UxTextBoxErrorMessage.Text = additionalField.ErrorMessage;
                UxTextBoxErrorMessage.EmptyMessage = "Message to users if date is not selected";

              

                break;
        }
    }



    /// <summary>
    /// Shows the Products that are using this AdditionalField
    /// </summary>
    /// <param name="controlId"></param>
    private void ShowAssignedProducts(int controlId)
    {
        UxPanelAssigned.Visible = true;

        Guid? portalId = GetPortalId();
        //If PricingGlobal is True and Portal is not master check for all products and not just used plans
        var isGlobal = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));

        // Assignments are read for the selected portal. When shared forms are on, product names
        // come from the shared products, so an assignment whose product is not found there lists
        // no name.
        List<Guid?> productIds = null;
        
        using (var entities = new SkylineEntities())
        {
           var additionalFieldId = (from af in entities.AdditionalFields
                       where af.ControlId == controlId && af.PortalId == portalId
                       select af.AdditionalFieldId).FirstOrDefault();

            productIds = (from afa in entities.AdditionalFieldAssignments
                           where afa.AdditionalFieldId == additionalFieldId && afa.PortalId == portalId
                           select afa.ProductId).ToList();
        }

        // With no assignments the list stays empty, and the products label keeps its current text.
        if (productIds.Any())
        {
            
            var entities = GetEfContext();
            if (isGlobal)
            {
                //Make sure we do not add the filter when getting Products assigned is a portal product
                portalId = null;
            }

            var productNames = (from p in entities.Products
                                where productIds.Contains(p.ProductId)
                                   && p.PortalId == portalId
                                orderby p.Name
                                select p.Name).ToList();

            foreach (var name in productNames)
            {
                var item = new RadListBoxItem();
                item.Text = name;

                UxListBoxProducts.Items.Add(item);
            }

            // The label is singular only when exactly one product name was found.
            UxLabelProducts.Text = (productNames.Count > 1)
                ? "Assigned to products:"
                : "Assigned to product:";
        }
    }

    /// <summary>
    /// Gets the PortalId for this settings
    /// </summary>
    /// <returns>The Guid for a Portal</returns>
    private Guid GetPortalId()
    {
        // Hosts work on the portal picked in the selector, and everyone else on their own portal.
        // The selected value must be a Guid string.
        var portalId = Global.IsHost() ? new Guid(PortalSelector1.Selected.ToString()) : PortalId;
        return portalId;
    }

    private List<AdditionalDropdownItem> GetDropdownItems(int controlId, Guid portalId)
    {
        using (var entities = new SkylineEntities())
        {
            // Options come back in ItemOrder, which is their list box order at the last save.
            var additionalDropdown = from ad in entities.AdditionalDropdowns
                where ad.PortalId == portalId
                      && ad.ControlId == controlId
                orderby ad.ItemOrder
                select new AdditionalDropdownItem
                {
                    DropDownItem = ad.Item,
                    CostPerPage = ad.CostPerPage,
                    CostPerDocument = ad.CostPerDocument,
                    CostPerOrder = ad.CostPerOrder
                };

            return additionalDropdown.ToList();
        }
    }





    #endregion

    #region Default DropDown events

    /// <summary>
    /// Handles the Click event of the UxButtonSetDefault control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void UxButtonSetDefault_Click(object sender, EventArgs e)
    {
        //You can only set the Default if available
        UxLabelError.Visible = false;
        // Setting a default needs at least one option and a selected one. Each missing condition
        // has its own message.
        if (UxListDropDown.Items == null)
        {
            //No Options to set as Default
            UxLabelError.Text = "No dropdown options";
            UxLabelError.Visible = true;
            return;
        }
        if (UxListDropDown.Items.Count == 0)
        {
            UxLabelError.Text = "No dropdown option to set as Default";
            UxLabelError.Visible = true;
            return;
        }

        if (UxListDropDown.SelectedItem == null)
        {
            UxLabelError.Text = "Please select an option to set as Default";
            UxLabelError.Visible = true;
            return;
        }

        //Can now set
        var value = UxListDropDown.SelectedItem.Text;
        if (!string.IsNullOrEmpty(value))
        {
            UxTextBoxDefaultOption.Text = value;
        }
    }

    /// <summary>
    /// Handles the Click event of the UxButtonClearDefault control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void UxButtonClearDefault_Click(object sender, EventArgs e)
    {
        UxTextBoxDefaultOption.Text = string.Empty;
    }

    #endregion

    #region Test Button events

    /// <summary>
    /// Handles the Click event of the UxButtonTest control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void UxButtonTest_OnClick(object sender, EventArgs e)
    {
        UxLabelValidator.Visible = false;
        UxLabelAsterix.Visible = false;

        // The test only runs for mandatory fields. A non-mandatory field leaves both result labels
        // hidden.
        if (uxCheckBoxRequired.Checked)
        {
            var errorMessage = UxTextBoxErrorMessage.Text;

            //For ok, test the presence of an item, if not null we can assume it is filled in
            var controlType = GetFieldType(UxListBoxAdditionalFields.SelectedItem);
            if (!string.IsNullOrEmpty(controlType))
            {
                switch (controlType)
                {
                    case "textbox":
                        if (string.IsNullOrEmpty(UxTextBoxPreview.Text))
                        {
                            SetValidatorMessage(errorMessage);

                            return;
                        }
                        else
                        {
                            UxButtonTest.Icon.SecondaryIconCssClass = "rbOk";
                        }
                        break;
                    case "multiline":
                        if (string.IsNullOrEmpty(UxTextBoxMultilinePreview.Text))
                        {
                            SetValidatorMessage(errorMessage);
                            return;
                        }
                        else
                        {
                            UxButtonTest.Icon.SecondaryIconCssClass = "rbOk";
                        }
                        break;
                    case "numeric":
                        if (string.IsNullOrEmpty(UxNumericTextBoxPreview.Text))
                        {
                            SetValidatorMessage(errorMessage);
                            return;
                        }
                        else
                        {
                            UxButtonTest.Icon.SecondaryIconCssClass = "rbOk";
                        }
                        break;
                    case "checkbox":
                        // A mandatory checkbox counts as filled only when it is ticked.
                        if (UxCheckBoxPreview.Checked == false)
                        {
                            SetValidatorMessage(errorMessage);
                            return;
                        }
                        else
                        {
                            UxButtonTest.Icon.SecondaryIconCssClass = "rbOk";
                        }
                        break;
                    case "dropdown":

                        // A dropdown counts as empty when the selected text is empty, and that
                        // includes the blank first entry.
                        if (string.IsNullOrEmpty(UxDropDownPreview.SelectedText))
                        {
                            SetValidatorMessage(errorMessage);
                            return;
                        }
                        else
                        {
                            UxButtonTest.Icon.SecondaryIconCssClass = "rbOk";
                        }

                        break;
                }
            }
        }
    }

    /// <summary>
    /// Gets the type of the field.
    /// </summary>
    /// <param name="selectedItem">The selected item.</param>
    /// <returns></returns>
    private string GetFieldType(RadListBoxItem selectedItem)
    {
        // No item gives an empty type, and callers stop on it.
        if (selectedItem == null)
        {
            return string.Empty;
        }

        var controlValue = selectedItem.Value;
        int controlId = 0;
        int.TryParse(controlValue, out controlId);
        var controlType = string.Empty;
        var portalId = GetPortalId();

        using (var entities = new SkylineEntities())
        {
            // The lookup matches on ControlId within the selected portal, so it returns the
            // type of that portal's field with this id.
            controlType = (from af in entities.AdditionalFields
                          where af.ControlId == controlId && af.PortalId == portalId
                          select af.ControlType).FirstOrDefault();
        }

        return controlType;
    }

    /// <summary>
    /// Sets the Validator Message for the Test button
    /// </summary>
    /// <param name="errorMessage"></param>
    private void SetValidatorMessage(string errorMessage)
    {
        UxButtonTest.Icon.SecondaryIconCssClass = "";

        // With no mandatory message, only the asterisk marks the field as missing. Otherwise the
        // message is shown instead of the asterisk.
        if (string.IsNullOrEmpty(errorMessage))
        {
            UxLabelValidator.Visible = false;
            UxLabelAsterix.Visible = true;
        }
        else
        {
            UxLabelValidator.Text = errorMessage;
            UxLabelValidator.Visible = true;
            UxLabelAsterix.Visible = false;
        }
    }
    #endregion

    protected void UxButtonAssign_Click(object sender, EventArgs e)
    {

        Response.Redirect("~/Admin/AssignAddtionalFields.aspx");
    }

    /// <summary>
    /// Loads DataTable with the DropDown Options and Prices to Grid
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
    protected void UxGridPricing_OnNeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        //In some cases the Grid was null - We can assume not yet loaded
        if (dropDownItems == null)
        {
            var portalId = (!Global.IsHost()) ? PortalId : PortalSelector1.PortalId;

            var item = UxListBoxAdditionalFields.SelectedItem;
            if (item == null)
            {
                return;
            }

            var controlValue = item.Value;
            // int.Parse throws if the list item value is not an integer. List values are always
            // written from ControlId.
            int controlId = int.Parse(controlValue);

            dropDownItems = GetDropdownItems(controlId, portalId);
        }


        var table = new DataTable();
        // The columns are added as strings. A null cost becomes DBNull, so its grid cell shows as
        // empty.
        table.Clear();
        table.Columns.Add("Option");
        table.Columns.Add("CostPerPage");
        table.Columns.Add("CostPerDocument");
        table.Columns.Add("CostPerOrder");

        foreach (var item in dropDownItems)
        {
            var row = table.NewRow();
            row["Option"] = item.DropDownItem;
            row["CostPerPage"] = item.CostPerPage;
            row["CostPerDocument"] = item.CostPerDocument;
            row["CostPerOrder"] = item.CostPerOrder;
            table.Rows.Add(row);
        }

        UxGridPricing.DataSource = table;
    }

    protected void UxDropDownProductFilter_Changed(object sender, Telerik.Web.UI.DropDownListEventArgs e)
    {
        UxListBoxAdditionalFields.Items.Clear();
        var selectedItem = UxDropDownProductFilter.SelectedItem;
        if (selectedItem != null)
        {
            var productIdValue = UxDropDownProductFilter.SelectedItem.Value;
            Guid productId = Guid.Empty;
            if (Guid.TryParse(productIdValue, out productId))
            {
                // Guid.Empty is the "All" entry and reloads every field. Any other Guid lists only
                // the fields assigned to that product in the current portal.
                if (productId == Guid.Empty)
                {
                    //Load all
                    LoadAddtionalFields(-1);
                }
                else
                {
                    //Add field for Product
                    Guid? portalId = GetPortalId();
                    using (var entities = new SkylineEntities())
                    {
                        var fields = (from afa in entities.AdditionalFieldAssignments
                                      join af in entities.AdditionalFields
                                      on afa.AdditionalFieldId equals  af.AdditionalFieldId
                                      where afa.ProductId == productId && afa.PortalId == portalId
                                      orderby af.Label
                                      select af);

                        foreach (var field in fields)
                        {
                            var item = new RadListBoxItem { Text = field.Label, Value = field.ControlId.ToString() };
                            UxListBoxAdditionalFields.Items.Add(item);
                        }
                    }
                }
            }
        }

        //Hide all the panels
        HidePanelsAndPreviews();
        //Clear the Tabs
        RadTabStrip1.SelectedIndex = -1;
    }

    /// <summary>
    /// Handles the OnSelectedIndexChanged event of the UxListBoxAdditionalFields control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void UxListBoxAdditionalFields_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        //Hide all the panels
        HidePanelsAndPreviews();
        //Clear the Tabs
        RadTabStrip1.SelectedIndex = -1;

        var selectedField = UxListBoxAdditionalFields.SelectedItem;
        if (selectedField == null)
        {
            return;
        }

        var controlId = selectedField.Value;
        int adnlControlId = 0;
        // A value that is not a number in the list leaves the editor hidden, but the saved message
        // is still cleared.
        var portalId = !Global.IsHost() ? PortalId : new Guid(PortalSelector1.Selected.ToString());
        if (int.TryParse(controlId, out adnlControlId))
        {
            var additionalField = GetAdditionalFieldSettings(adnlControlId, portalId);
            //And Get The Field we have just added and Set the Options
            SetAdditionalField(additionalField, adnlControlId);
            //Allow user to Modify the Field
            UxButtonAddField.Visible = true;
        }
        UxLabelSavedOk.Visible = false;

       
    }

    /// <summary>
    /// Handles the OnClick event of the UxButtonAddField control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void UxButtonAddField_OnClick(object sender, EventArgs e)
    {
        if (ValidationErrors())
        {
            return;
        }

        var fieldName = UxTextBoxFieldName.Text;

        //Check we have not already used the name
        foreach (RadListBoxItem item in UxListBoxAdditionalFields.Items)
        {
            // Names are compared without letter case against the fields in the list. When a
            // product filter is active, only the shown fields are checked.
            if (item.Text.ToLower() == fieldName.ToLower())
            {
                UxLabelError.Text = "A field with this name has already been added";
                UxLabelError.Visible = true;
                return;
            }
        }

        UxLabelError.Text = string.Empty;
        UxLabelError.Visible = false;

        double? minValue = null;
        double minDouble;
        if (!string.IsNullOrEmpty(UxNumericTextBoxMinValue.Text))
        {
            if (double.TryParse(UxNumericTextBoxMinValue.Text, out minDouble))
            {
                minValue = minDouble;
            }
        }

        double? maxValue = null;
        double maxDouble;
        if (!string.IsNullOrEmpty(UxNumericTextBoxMaxValue.Text))
        {
            if (double.TryParse(UxNumericTextBoxMaxValue.Text, out maxDouble))
            {
                maxValue = maxDouble;
            }
        }

        if (minValue.HasValue && maxValue.HasValue)
        {
            //MinValue cannot be larger than the MaxValue
            var minDecimal = Convert.ToDecimal(minValue);
            var maxDecimal = Convert.ToDecimal(maxValue);
            if (minDecimal > maxDecimal)
            {
                UxLabelError.Text = "The Minimum Value cannpt be greater than the Maximum Value";
                UxLabelError.Visible = true;
                return;
            }
        }

        //We need to get the new controlId
        var currentPortalId = GetPortalId();
        // New ids are the highest ControlId for the portal plus one, so the first field gets 1.
        // With ids 1, 2 and 5 the next is 6. A gap left by a deleted field is never filled, but
        // deleting the highest field lets its id be given out again.
        var controlId = GetNewControlId(currentPortalId);

        // The type of a new field comes from the selected tab. No tab selected means no type, and
        // nothing is saved.
        var tab = RadTabStrip1.SelectedTab;
        if (tab == null)
        {
            UxLabelError.Text = "There was an error getting the field type";
            UxLabelError.Visible = true;
            return;
        }

        // Date rules are checked after the new id is worked out but before anything is written. A
        // rejection leaves the database unchanged.
        var controlType = tab.Value;
        if (controlType == "date")
        {
            //Date fields keep the Minimum Lead Time in the MinValue
            minValue = UxNumericLeadTime.Value;
            if (minValue.HasValue && UxCheckBoxPastDates.Checked)
            {
                UxLabelError.Text = "You cannot set a Minimum Lead Time when Dates in the Past are allowed";
                UxLabelError.Visible = true;
                return;
            }
        }

        //Save is the Save Button
        SaveAdditionalField(controlType, controlId, minValue, maxValue, currentPortalId);

        //DropDown is special we need to look at the dropdown items
        if (controlType == "dropdown")
        {
            dropDownItems = GetDropdownItems(controlId, currentPortalId);
            //Reload the DropDown with marked Defaults
            LoadPreviewDropdown(dropDownItems);
            //Rebind the Grid
            UxGridPricing.Rebind();
        }

        UxButtonTest.Visible = uxCheckBoxRequired.Checked;

        //And Get The Field we have just added and Set the Options
        var settings = GetAdditionalFieldSettings(controlId, currentPortalId);
        SetAdditionalField(settings, controlId);

        //Reload the Field List
        LoadAddtionalFields(controlId);

        //Let the User know
        UxLabelSavedOk.Visible = true;

        //Show the Feedback for a few Seconds - Client Script
        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "myalert", "HideLabel()", true);
    }

    /// <summary>
    /// Handles the OnClick event of the UxButtonDeleteField control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void UxButtonDeleteField_OnClick(object sender, EventArgs e)
    {
        Guid? portalId = GetPortalId();

        var selectedField = UxListBoxAdditionalFields.SelectedItem;
        if (selectedField == null)
        {
            return;
        }

        var controlId = selectedField.Value;
        var controlIdInt = 0;
        if (!int.TryParse(controlId, out controlIdInt))
        {
            return;
        }

        using (var entities = new SkylineEntities())
        {
            var additionalField = (from af in entities.AdditionalFields
                where af.ControlId == controlIdInt
                      && af.PortalId == portalId
                select af).FirstOrDefault();

            if (additionalField == null)
            {
                return;   //This should never happen
            }

            //Delete Knock on Affects Assigned Fields
            var assignedFields = from afa in entities.AdditionalFieldAssignments
                where afa.AdditionalFieldId == additionalField.AdditionalFieldId
                       && afa.PortalId == portalId
                select afa;
            foreach (var assignedField in assignedFields)
            {
                entities.AdditionalFieldAssignments.Remove(assignedField);
            }

            //Delete DropDown Options
            var dropdownOptions = from ad in entities.AdditionalDropdowns
                where ad.ControlId == controlIdInt
                       && ad.PortalId == portalId
                select ad;
            foreach (var ddl in dropdownOptions)
            {
                entities.AdditionalDropdowns.Remove(ddl);
            }


            entities.AdditionalFields.Remove(additionalField);
            entities.SaveChanges();

            //Now Hide the Field and Tabs
            HidePanelsAndPreviews();

            //Remove field
            LoadAddtionalFields(-1);

            //Clear the Tabs
            RadTabStrip1.SelectedIndex = -1;
        }
    }

    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // When the portal changes, the product filter is rebuilt before the field list so both
        // show the new portal.
        LoadProductFilterList();
        LoadAddtionalFields(-1);  //Will show all
    }

    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return ((Zalrivex.Skyline.Web.Pages.MasterPage)base.Master); }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(Context.ApplicationInstance)); }
    }

    protected ProfileCommon Profile
    {
        get { return ((ProfileCommon)(Context.Profile)); }
    }
}
