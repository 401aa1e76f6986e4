/*
 * Runs an admin page that creates, edits, previews and deletes per-portal additional fields of
 * type textbox, multiline, numeric, checkbox, dropdown and date. Each field is stored as an
 * AdditionalField row keyed by PortalId and ControlId. Dropdown options are stored as
 * AdditionalDropdown rows, and product links as AdditionalFieldAssignment rows. Picking a field in
 * the list loads it through GetAdditionalFieldSettings and SetAdditionalField, while clicking a
 * type tab prepares a blank form for a new field. Add and Save validate the form, write it through
 * SaveAdditionalField, then reload the stored row so the panels show what was persisted. Most
 * helpers open their own SkylineEntities context, and dropDownItems carries the current field's
 * options to the pricing grid within one request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer.Cache;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Admin;
using Telerik.Web.UI;
using Zalrivex.Skyline.BusinessLayer;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI.GridExcelBuilder;
using System.Drawing;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.SqlServerDataLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer.Argument;

using Zalrivex.Skyline.Web.Controls;

public partial class Admin_AdditionalFields : AdminBasePage
{
    /// <summary>
    /// Options of the dropdown field being shown, in ItemOrder, with their prices. It is a plain
    /// page field, so every request starts with null. SetAdditionalField, the Save handler and the
    /// Add handler fill it before calling UxGridPricing.Rebind, which lets
    /// UxGridPricing_OnNeedDataSource reuse it instead of querying again.
    /// </summary>
    private List<AdditionalDropdownItem> dropDownItems;

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        AllowHosts = true;
        AllowPortalAdmins = true;
    }

    #region Load

    /// <summary>
    /// Rebuilds the product filter dropdown for the selected portal. The first entry, valued
    /// Guid.Empty, shows every field. After it come only the portal's products that have at least
    /// one field assignment, sorted by name, with the assignment count in brackets.
    /// </summary>
    private void LoadProductFilterList()
    {
        Guid selectedPortalId = GetPortalId();
        Guid? _PortalId = selectedPortalId;

        // When the portal uses the default forms setup, products are global rows with a null
        // PortalId. Portal membership is still checked through PortalProducts for the selected portal.
        if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", this.PortalId)))
            _PortalId = null; //We are dealing with the global settings..

        using (SkylineEntities ctx = new SkylineEntities())
        {
            // Deferred query of the selected portal's product ids. Contains(p.ProductId) below
            // folds it into the product query as a subquery.
            var prodIds = ctx.PortalProducts.Where(pp => pp.PortalId == selectedPortalId).Select(pp => pp.ProductId);
            // The portal filter uses _PortalId, which may be null in the default setup, while
            // portal membership always uses selectedPortalId through prodIds.
            IOrderedQueryable<Product> query = ctx.Products.Where(p => p.PortalId == _PortalId && p.Deleted == false && prodIds.Contains(p.ProductId)).OrderBy(p => p.Name);

            var products = query.Select(p => new { p.Name, p.ProductId }).ToList();

            UxDropDownProductFilter.Items.Clear();

            // Guid.Empty marks this entry as "no product filter"; UxDropDownProductFilter_Changed
            // checks for it and lists every field.
            DropDownListItem item = new DropDownListItem();
            item.Text = "All Additional Fields";
            item.Value = Guid.Empty.ToString();
            UxDropDownProductFilter.Items.Add(item);

            foreach (var product in products)
            {
                item = new DropDownListItem();
                item.Text = product.Name;
                item.Value = product.ProductId.ToString();
                // Runs one count query per product, each on its own context. A product with 3
                // assignments shows as "Name (3)", and a product with 0 is left out of the filter.
                var itemCount = this.ItemSelectedFields(item.Value);
                if (itemCount > 0)
                {
                    item.Text = item.Text + " (" + itemCount + ")";
                    UxDropDownProductFilter.Items.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// Counts the field assignments for one product in the selected portal. itemValue must be a valid
    /// Guid string, or Guid.Parse throws.
    /// </summary>
    private int ItemSelectedFields(string itemValue)
    {
        // The value comes from a ProductId formatted by Guid.ToString, so it parses back to the
        // same Guid.
        Guid productId = Guid.Parse(itemValue);
        Guid portalId = GetPortalId();
        using (SkylineEntities ctx = new SkylineEntities())
        {
            var query = ctx.AdditionalFieldAssignments.Where(afa => afa.PortalId == portalId && afa.ProductId == productId);
            // Loads the ids and counts them in memory. Every assignment row is counted, so
            // repeated rows for the same field count more than once.
            var controlIds = query.Select(afa => afa.AdditionalFieldId).ToList();

            int count = controlIds.Count;
            return count;
        }
    }

    /// <summary>
    /// Refills the field list with every field of the selected portal, ordered by label, and sets
    /// the header to the total count. Each item's value is the field's ControlId as text, which the
    /// selection, save and delete handlers parse back. controlId picks the item to select. Callers
    /// pass -1 for none, since GetNewControlId issues ids starting at 1.
    /// </summary>
    private void LoadAddtionalFields(int controlId)
    {
        // Same portal choice as GetPortalId: hosts use the portal selector's selected value as a
        // Guid, everyone else uses the page's PortalId.
        Guid _PortalId = Global.IsHost() ? new Guid(PortalSelector1.Selected.ToString()) : PortalId;

        using (SkylineEntities ctx = new SkylineEntities())
        {
            UxListBoxAdditionalFields.Items.Clear();

            IOrderedQueryable<AdditionalField> query = ctx.AdditionalFields.Where(af => af.PortalId == _PortalId).OrderBy(af => af.Label);

            foreach (var field in query)
            {
                RadListBoxItem item = new RadListBoxItem();
                item.Text = field.Label;
                item.Value = field.ControlId.ToString();

                UxListBoxAdditionalFields.Items.Add(item);
            }

            // Selecting by value keeps the just-saved or just-added field highlighted after the
            // list is rebuilt. No match leaves nothing selected.
            RadListBoxItem selectedItem = UxListBoxAdditionalFields.FindItemByValue(controlId.ToString());

            if (selectedItem != null)
                selectedItem.Selected = true;

            // The count is every field in the portal, because the list was rebuilt without the
            // product filter.
            int count = UxListBoxAdditionalFields.Items.Count;
            UxLabelAdminHeader.Text = "Additional Fields (" + count + ")";
        }
    }

    /// <summary>
    /// Labels every tab whose value is set with the stored label of the field with that ControlId.
    /// When no label is stored, it falls back to "Additional Field N" with a separate CSS class.
    /// Tabs with an empty value end with empty text.
    /// </summary>
    private void SetTabLabels()
    {
        Guid _PortalId = Global.IsHost() ? new Guid(PortalSelector1.Selected.ToString()) : PortalId;

        RadTabCollection tabs = this.RadTabStrip1.Tabs;

        foreach (RadTab tab in tabs)
        {
            tab.Text = string.Empty;

            string tabValue = tab.Value;

            if (!string.IsNullOrEmpty(tabValue))
            {
                // int.Parse throws FormatException when a tab value is not an integer.
                int controlId = int.Parse(tabValue);

                // Opens a separate context and runs one query for each tab that has a value.
                using (SkylineEntities ctx = new SkylineEntities())
                {
                    var query = ctx.AdditionalFields.Where(af => af.PortalId == _PortalId && af.ControlId == controlId).Select(af => af.Label);

                    var label = query.FirstOrDefault();

                    if (string.IsNullOrEmpty(label))
                    {
                        tab.Text = "Additional Field " + controlId.ToString();
                        tab.CssClass = "additional-field-tab-default";
                    }
                    else
                    {
                        tab.Text = label;
                        tab.CssClass = "additional-field-tab";
                    }
                }
            }
        }
    }
    #endregion

    void Translate()
    {
    }

    #region button click - Save
    /// <summary>
    /// Saves changes to the field selected in the list. The previews are refreshed from the form
    /// before validation, so they update even when the save is refused. After saving, the stored
    /// row is read back to redraw the form and the list.
    /// </summary>
    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        UxLabelSavedOk.Visible = false;
        UxLabelAsterix.Visible = false;
        UxLabelValidator.Visible = false;

        UxTextBoxPreview.Text = UxTextBoxDefaultText.Text;
        UxTextBoxMultilinePreview.Text = UxTextBoxDefaultText.Text;

        // With no empty text given, the single-line preview gets no placeholder, while the
        // multiline preview gets a generic one.
        if (string.IsNullOrEmpty(UxTextBoxEmptyText.Text))
        {
            UxTextBoxPreview.EmptyMessage = string.Empty;
            UxTextBoxMultilinePreview.EmptyMessage = "Text if field is empty";
        }
        else
        {
            UxTextBoxPreview.EmptyMessage = UxTextBoxEmptyText.Text;
            UxTextBoxMultilinePreview.EmptyMessage = UxTextBoxEmptyText.Text;
        }

        UxCheckBoxPreview.Checked = UxCheckBox.Checked;

        if (ValidationErrors())
            return;

        // Text that does not parse as a double is treated as no bound, the same as an empty box.
        double? minValue = null;
        if (!string.IsNullOrEmpty(UxNumericTextBoxMinValue.Text))
        {
            double min;
            if (Double.TryParse(UxNumericTextBoxMinValue.Text, out min))
                minValue = min;
        }

        double? maxValue = null;
        if (!string.IsNullOrEmpty(UxNumericTextBoxMaxValue.Text))
        {
            double max;
            if (Double.TryParse(UxNumericTextBoxMaxValue.Text, out max))
                maxValue = max;
        }

        // Both bounds are compared only when both are present. For example, min 10 and max 5 shows
        // the error and stops, while min 5 with no max passes. Convert.ToDecimal throws
        // OverflowException for doubles beyond decimal's range.
        if (minValue.HasValue && maxValue.HasValue)
        {
            Decimal min = Convert.ToDecimal(minValue);
            Decimal max = Convert.ToDecimal(maxValue);

            if (min > max)
            {
                UxLabelError.Text = "The Minimum Value cannpt be greater than the Maximum Value";
                UxLabelError.Visible = true;
                return;
            }

        }

        // The preview's limits follow the numeric boxes' own Value, separately from the parsed
        // text above.
        if (UxNumericTextBoxMinValue.Value != null)
            this.UxNumericTextBoxPreview.MinValue = UxNumericTextBoxMinValue.Value ?? 0.0;

        if (UxNumericTextBoxMaxValue.Value != null)
            this.UxNumericTextBoxPreview.MaxValue = UxNumericTextBoxMaxValue.Value ?? 0.0;

        RadListBoxItem selectedItem = UxListBoxAdditionalFields.SelectedItem;

        if (selectedItem == null)
            return;

        string controlValue = selectedItem.Value;
        // The type comes from the stored row of the selected field, not from the selected tab, so
        // an existing field keeps its saved type.
        string controlType = GetFieldType(UxListBoxAdditionalFields.SelectedItem);

        if (controlType == "date")
        {
            // For date fields the minimum slot stores the lead time instead of a numeric bound,
            // and SetAdditionalField reads it back into UxNumericLeadTime. maxValue is still
            // whatever the numeric box held.
            minValue = UxNumericLeadTime.Value;
            if (minValue != null && UxCheckBoxPastDates.Checked)
            {
                UxLabelError.Text = "You cannot set a Minimum Lead Time when Dates in the Past are allowed";
                UxLabelError.Visible = true;
                return;
            }
        }

        int controlId = 0;

        // List values are ControlIds written by LoadAddtionalFields or the product filter, so a
        // value that does not parse just ends the handler without a message.
        if (!int.TryParse(controlValue, out controlId))
        {
            return;
        }

        Guid portalId = GetPortalId();

        if (!string.IsNullOrEmpty(UxTextBoxFieldName.Text))
        {
            this.UxLabelPreview.Text = this.UxTextBoxFieldName.Text;
        }

        SaveAdditionalField(controlType, controlId, minValue, maxValue, portalId);

        // Reloads the options just written, so the preview and the pricing grid show the stored
        // order and prices instead of the posted form.
        if (controlType == "dropdown")
        {
            this.dropDownItems = GetDropdownItems(controlId, portalId);
            LoadPreviewDropdown(this.dropDownItems);
            UxGridPricing.Rebind();
        }

        UxButtonTest.Visible = uxCheckBoxRequired.Checked;

        // Reading the row back and passing it to SetAdditionalField redraws every panel from what
        // was persisted. LoadAddtionalFields then rebuilds the list so a renamed label shows and
        // the field stays selected.
        AdditionalField additionalField = GetAdditionalFieldSettings(controlId, portalId);
        SetAdditionalField(additionalField, controlId);

        LoadAddtionalFields(controlId);

        UxLabelSavedOk.Visible = true;
        // Registers the client call HideLabel() under the key "myalert" to run when the page
        // loads.
        ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "myalert", "HideLabel()", true);

    }
    #endregion
    #region save
    /// <summary>
    /// Inserts or updates the field for portalId and controlId from the form controls, then
    /// replaces that control's dropdown options. Every setting is copied whatever the type, and
    /// only the checkbox cost columns depend on controlType. The field is saved before the options
    /// are touched, so a failure while writing options leaves the field's own changes in place.
    /// </summary>
    private void SaveAdditionalField(string controlType, int controlId, double? minValue, double? maxValue, Guid portalId)
    {
        using (SkylineEntities ctx = new SkylineEntities())
        {
            bool addNew = false;

            var query = ctx.AdditionalFields.Where(af => af.PortalId == portalId && af.ControlId == controlId);
            AdditionalField additionalField = query.FirstOrDefault();

            // A missing row for this portal and ControlId means a new field. Its AdditionalFieldId
            // is generated here and the row is added just before the first SaveChanges.
            if (additionalField == null)
            {
                additionalField = new AdditionalField();
                additionalField.AdditionalFieldId = Guid.NewGuid();
                addNew = true;
            }

            additionalField.ControlId = controlId;
            additionalField.ControlType = controlType;
            additionalField.Label = UxTextBoxFieldName.Text;
            additionalField.DefaultText = UxTextBoxDefaultText.Text;
            additionalField.EmptyMessage = UxTextBoxEmptyText.Text;
            additionalField.Required = uxCheckBoxRequired.Checked;
            additionalField.ErrorMessage = this.UxTextBoxErrorMessage.Text;
            additionalField.MinValue = minValue;
            additionalField.MaxValue = maxValue;
            additionalField.Checked = UxCheckBox.Checked;
            additionalField.PortalId = portalId;
            additionalField.StartWithBlankEntry = this.UxCheckBoxStartBlank.Checked;
            additionalField.DefaultOption = this.UxTextBoxDefaultOption.Text;
            additionalField.AllowDatesInThePast = this.UxCheckBoxPastDates.Checked;
            additionalField.AllowWeekends = this.UxCheckBoxAllowWeekends.Checked;
            if (controlType == "checkbox")
            {
                double? costPerPage = null;
                if (!string.IsNullOrEmpty(this.uxTextBoxPricePerPage.Text))
                    costPerPage = Convert.ToDouble(this.uxTextBoxPricePerPage.Text);

                double? costPerDocument = null;
                if (!string.IsNullOrEmpty(this.uxTextBoxPricePerDocument.Text))
                    costPerDocument = Convert.ToDouble(this.uxTextBoxPricePerDocument.Text);

                double? costPerOrder = null;
                if (!string.IsNullOrEmpty(this.uxTextBoxPricePerOrder.Text))
                    costPerOrder = Convert.ToDouble(this.uxTextBoxPricePerOrder.Text);

                additionalField.CheckBoxCostPerPage = costPerPage;
                additionalField.CheckBoxCostPerDocument = costPerDocument;
                additionalField.CheckBoxCostPerOrder = costPerOrder;

                Guid additionalFieldId = additionalField.AdditionalFieldId;

                // Copies the new label onto the existing assignments of this field, which happens
                // only for checkbox fields. A new field has no assignments yet, so nothing
                // matches.
                var afaQuery = ctx.AdditionalFieldAssignments.Where(afa => afa.AdditionalFieldId == additionalFieldId);
                foreach (var afa in afaQuery)
                {
                    afa.Label = additionalField.Label;
                }
            }
            else
            {
                // Any type other than checkbox has its checkbox prices cleared.
                additionalField.CheckBoxCostPerPage = null;
                additionalField.CheckBoxCostPerDocument = null;
                additionalField.CheckBoxCostPerOrder = null;
            }


            // Prices typed into the pricing grid, keyed by option text. They are matched to
            // options by name further down.
            List<AdditionalCosts> costs = new List<AdditionalCosts>();

            if (controlType == "dropdown")
            {
                foreach (GridDataItem item in this.UxGridPricing.MasterTableView.Items)
                {
                    // The option text comes from the grid's "Option" column, which
                    // UxGridPricing_OnNeedDataSource filled from the stored options.
                    string itemText = item["Option"].Text;
                    string uxTextBoxCostPerPage = string.Empty;
                    string uxTextBoxCostPerDocument = string.Empty;
                    string uxTextBoxCostPerOrder = string.Empty;

                    double? costPerPage = null;
                    double? costPerDocument = null;
                    double? costPerOrder = null;

                    RadNumericTextBox textBox = item.FindControl("UxTextBoxCostPerPage") as RadNumericTextBox;
                    if (textBox != null)
                    {
                        uxTextBoxCostPerPage = textBox.Text;

                        if (!string.IsNullOrEmpty(uxTextBoxCostPerPage))
                        {
                            costPerPage = Convert.ToDouble(uxTextBoxCostPerPage);
                        }
                    }

                    textBox = item.FindControl("UxTextBoxCostPerDocument") as RadNumericTextBox;
                    if (textBox != null)
                    {
                        uxTextBoxCostPerDocument = textBox.Text;

                        if (!string.IsNullOrEmpty(uxTextBoxCostPerDocument))
                        {
                            costPerDocument = Convert.ToDouble(uxTextBoxCostPerDocument);
                        }
                    }

                    textBox = item.FindControl("UxTextBoxCostPerOrder") as RadNumericTextBox;
                    if (textBox != null)
                    {
                        uxTextBoxCostPerOrder = textBox.Text;

                        if (!string.IsNullOrEmpty(uxTextBoxCostPerOrder))
                        {
                            costPerOrder = Convert.ToDouble(uxTextBoxCostPerOrder);
                        }
                    }

                    AdditionalCosts costItem = new AdditionalCosts();
                    costItem.DropdownName = itemText;
                    costItem.CostPerPage = costPerPage;
                    costItem.CostPerDocument = costPerDocument;
                    costItem.CostPerOrder = costPerOrder;

                    costs.Add(costItem);

                }
            }

            if (addNew)
                ctx.AdditionalFields.Add(additionalField);

            ctx.SaveChanges();

            #region Update Dropdown
            // Every stored option of this control is deleted and committed before the list is
            // written again. That way options removed from UxListDropDown disappear and the
            // remaining ones are renumbered.
            var query2 = ctx.AdditionalDropdowns.Where(ad => ad.PortalId == portalId && ad.ControlId == controlId);
            ctx.AdditionalDropdowns.RemoveRange(query2);

            ctx.SaveChanges();

            foreach (RadListBoxItem item in UxListDropDown.Items)
            {
                // The list index becomes ItemOrder, the order GetDropdownItems sorts by. For
                // example, options A, B, C are stored as 0, 1, 2.
                int itemOrder = item.Index;

                // The options were just deleted and committed, so this lookup normally finds
                // nothing and a new row is created.
                AdditionalDropdown additionalDropdown = ctx.AdditionalDropdowns.Where(ad => ad.PortalId == portalId && ad.ControlId == controlId && ad.ItemOrder == itemOrder).FirstOrDefault();

                if (additionalDropdown == null)
                {
                    additionalDropdown = new AdditionalDropdown();
                    additionalDropdown.AdditionalDropdownId = Guid.NewGuid();
                    addNew = true;
                }

                string dropdownName = item.Text;

                additionalDropdown.PortalId = portalId;
                additionalDropdown.ControlId = controlId;
                additionalDropdown.Item = dropdownName;
                additionalDropdown.ItemOrder = itemOrder;

                // Prices are matched by option text. A renamed option therefore finds no grid row
                // and is written without prices, which is what UxButtonSaveItem_Click warns about.
                AdditionalCosts itemPrice = costs.Where(cost => cost.DropdownName == dropdownName).FirstOrDefault();

                if (itemPrice != null)
                {
                    additionalDropdown.CostPerDocument = itemPrice.CostPerDocument;
                    additionalDropdown.CostPerPage = itemPrice.CostPerPage;
                    additionalDropdown.CostPerOrder = itemPrice.CostPerOrder;
                }

                if (addNew)
                    ctx.AdditionalDropdowns.Add(additionalDropdown);

                ctx.SaveChanges();

                // Reset so the next option is added only if its own lookup finds nothing.
                addNew = false;
            }
            #endregion
        }
    }
    #endregion

    /// <summary>
    /// Returns true, and shows the message for the first failing rule, when the form may not be
    /// saved. The field name must be 1 to 50 characters, and the default text, empty text and
    /// mandatory message may hold at most 50. A mandatory message is refused unless Required is
    /// ticked.
    /// </summary>
    private bool ValidationErrors()
    {
        if (string.IsNullOrEmpty(UxTextBoxFieldName.Text))
        {
            UxLabelError.Text = "Field Name Required";
            UxLabelError.Visible = true;
            return true;
        }

        // Clears any earlier message once the name is present, so an error left from a previous
        // postback does not remain on a valid form.
        UxLabelError.Text = string.Empty;
        UxLabelError.Visible = false;

        if (UxTextBoxFieldName.Text.Length > 50)
        {
            UxLabelError.Text = "Field Name is limited to 50 characters";
            UxLabelError.Visible = true;
            return true;
        }

        if (UxTextBoxDefaultText.Text.Length > 50)
        {
            UxLabelError.Text = "Default Text is limited to 50 characters";
            UxLabelError.Visible = true;
            return true;
        }

        if (UxTextBoxEmptyText.Text.Length > 50)
        {
            UxLabelError.Text = "Empty Text is limited to 50 characters";
            UxLabelError.Visible = true;
            return true;
        }

        if (UxTextBoxErrorMessage.Text.Length > 50)
        {
            UxLabelError.Text = "Mandatory message is limited to 50 characters";
            UxLabelError.Visible = true;
            return true;
        }

        if (!string.IsNullOrEmpty(UxTextBoxErrorMessage.Text) && !uxCheckBoxRequired.Checked)
        {
            UxLabelError.Text = "Make this field mandatory to enable the Mandatory Message";
            UxLabelError.Visible = true;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns one more than the highest ControlId used in the portal, or 1 when the portal has no
    /// fields. For example, existing ids 1, 2 and 5 give 6, so a gap left by a delete is not
    /// reused.
    /// </summary>
    private int GetNewControlId(Guid _PortalId)
    {
        int newControlId = 0;
        IQueryable<int> query;

        using (SkylineEntities ctx = new SkylineEntities())
        {
            query = ctx.AdditionalFields.Where(af => af.PortalId == _PortalId).Select(af => af.ControlId);

            if (query.Any())
                newControlId = query.Max();
        }

        return newControlId + 1;
    }

    /// <summary>
    /// Fills the custom mask and validation pattern for the chosen mask type, matched on the item's
    /// text. "none" and "custom" clear both boxes, and any other text leaves them unchanged.
    /// </summary>
    protected void uxDropDownMaskType_ItemSelected(object sender, DropDownListEventArgs e)
    {
        if (this.uxDropDownMaskType.SelectedItem != null)
        {
            string selected = this.uxDropDownMaskType.SelectedItem.Text;

            switch (selected)
            {
                case "none":
                    this.uxTextBoxCustomMask.Text = string.Empty;
                    this.uxTextBoxMaskedValidation.Text = string.Empty;
                    break;
                case "email":
                    this.uxTextBoxCustomMask.Text = string.Empty;
                    this.uxTextBoxMaskedValidation.Text = @"^[\w\.\-]+@[a-zA-Z0-9\-]+(\.[a-zA-Z0-9\-]{1,})*(\.[a-zA-Z]{2,3}){1,2}$"; break;
                case "phone":
                    this.uxTextBoxCustomMask.Text = "(#####)-### ###";
                    // The pattern matches the mask's layout: five digits in parentheses, a hyphen,
                    // three digits, a space and three digits.
                    this.uxTextBoxMaskedValidation.Text = @"\(\d{5}\)-\d{3} \d{3}";
                    break;
                case "custom":
                    this.uxTextBoxCustomMask.Text = string.Empty;
                    this.uxTextBoxMaskedValidation.Text = string.Empty;
                    break;
            }
        }
    }

    /// <summary>
    /// Copies the chosen option into the footer text box so the edit and delete buttons act on it.
    /// Earlier messages are hidden first.
    /// </summary>
    protected void UxListDropDown_SelectedIndexChanged(object sender, EventArgs e)
    {
        UxLabelError.Visible = false;
        UxLabelSavedOk.Visible = false;

        RadTextBox uxTextBoxOption = UxListDropDown.Footer.FindControl("UxTextBoxOption") as RadTextBox;

        if (uxTextBoxOption == null)
            return;

        uxTextBoxOption.Text = UxListDropDown.SelectedItem.Text;
    }

    /// <summary>
    /// Adds the footer text, trimmed, as a new option at the end of the list. Nothing is stored
    /// until Save or Add writes the list through SaveAdditionalField.
    /// </summary>
    protected void UxButtonAddItem_Click(object sender, EventArgs e)
    {
        RadTextBox uxTextBoxOption = UxListDropDown.Footer.FindControl("UxTextBoxOption") as RadTextBox;

        if (uxTextBoxOption == null || string.IsNullOrEmpty(uxTextBoxOption.Text))
            return;

        // The 50-character limit is checked after trimming, so surrounding spaces do not count.
        string dropDownItem = uxTextBoxOption.Text.Trim();

        if (dropDownItem.Length > 50)
        {
            UxLabelError.Text = "Dropdown fields are limited to 50 characters";
            UxLabelError.Visible = true;
            return;
        }

        // An option whose text matches an existing item is refused, so option texts stay distinct.
        // SaveAdditionalField depends on this when matching prices by name.
        var query = UxListDropDown.FindItemByText(dropDownItem);

        if (query != null)
        {
            UxLabelError.Text = @"This option has already been added";
            UxLabelError.Visible = true;
            return;
        }

        UxLabelError.Visible = false;

        RadListBoxItem item = new RadListBoxItem();
        item.Text = dropDownItem;

        UxListDropDown.Items.Add(item); 

        uxTextBoxOption.Text = string.Empty;
    }

    /// <summary>
    /// Removes the option whose text matches the trimmed footer text, then clears the box. No match
    /// just clears the box.
    /// </summary>
    protected void UxButtonDeleteItem_Click(object sender, EventArgs e)
    {
        RadTextBox uxTextBoxOption = UxListDropDown.Footer.FindControl("UxTextBoxOption") as RadTextBox;

        if (uxTextBoxOption == null)
            return;

        string dropDownItem = uxTextBoxOption.Text.Trim();

        if (string.IsNullOrEmpty(dropDownItem))
            return;

        var query = UxListDropDown.FindItemByText(dropDownItem);

        if (query != null)
        {
            UxListDropDown.Items.Remove(query);
        }

        uxTextBoxOption.Text = string.Empty;
    }

    /// <summary>
    /// Renames the selected option to the footer text. This uses the same length and duplicate
    /// checks as adding, so typing the option's current text is refused as a duplicate.
    /// </summary>
    protected void UxButtonSaveItem_Click(object sender, EventArgs e)
    {
        RadTextBox uxTextBoxOption = UxListDropDown.Footer.FindControl("UxTextBoxOption") as RadTextBox;

        if (uxTextBoxOption == null || string.IsNullOrEmpty(uxTextBoxOption.Text))
            return;

        string dropDownItem = uxTextBoxOption.Text.Trim();

        if (dropDownItem.Length > 50)
        {
            UxLabelError.Text = "Dropdown fields are limited to 50 characters";
            UxLabelError.Visible = true;
            return;
        }

        UxLabelError.Visible = false;

        var query = UxListDropDown.FindItemByText(dropDownItem);

        if (query != null)
        {
            UxLabelError.Text = @"This option has already been added";
            UxLabelError.Visible = true;
            return;
        }

        var selectedItem = UxListDropDown.SelectedItem;

        if (selectedItem == null)
            return;

        selectedItem.Text = dropDownItem;

        bool pricingActive = false;

        // Pricing counts as on only when the portal setting "AdditionalFields.Pricing" equals
        // "true" in any letter case.
        string savedPricing = ConfigHelper.GetConfigString("AdditionalFields.Pricing", this.PortalId, this.GetEfContext());
        if (!string.IsNullOrEmpty(savedPricing) && (savedPricing.ToLower() == "true"))
            pricingActive = true;

        if (pricingActive)
        {
            // Prices are attached to options by their text when saving, so a renamed option loses
            // its entered price.
            UxLabelError.Text = "The dropdown prices will need to be re-entered after you click on the Save button";
            UxLabelError.Visible = true;
        }

        uxTextBoxOption.Text = string.Empty;
    }

    /// <summary>
    /// Changing the type clears the unsaved option list and shows the panels for the stored type of
    /// the selected field. Nothing happens if no stored field matches the selected field's value.
    /// </summary>
    protected void uxDropDownFieldType_SelectedIndexChanged(object sender, DropDownListEventArgs e)
    {

        // Starts from the blank state and drops the unsaved option list before showing the panels
        // for the stored type.
        this.HidePanelsAndPreviews();

        if (UxListDropDown.Items.Any()) //Clear out the values..
            UxListDropDown.Items.Clear();

        RadTextBox uxTextBoxOption = UxListDropDown.Footer.FindControl("UxTextBoxOption") as RadTextBox;
        if (uxTextBoxOption != null)
            uxTextBoxOption.Text = string.Empty;

        // For hosts this reads PortalSelector1.PortalId, while GetFieldType below uses
        // GetPortalId, which reads PortalSelector1.Selected.
        Guid _PortalId = Global.IsHost() ? PortalSelector1.PortalId : PortalId;

        string tabValue = UxListBoxAdditionalFields.SelectedItem != null ? UxListBoxAdditionalFields.SelectedItem.Value : string.Empty;

        int controlId;
        // A field value that does not parse leaves controlId at 0.
        int.TryParse(tabValue, out controlId);

        AdditionalField additionalField = GetAdditionalFieldSettings(controlId, _PortalId);

        if (additionalField == null)
        {
            return;
        }

        // There is no "date" case below, so a stored date field ends with the blank state set
        // above.
        string fieldType = GetFieldType(UxListBoxAdditionalFields.SelectedItem);

        if (!string.IsNullOrEmpty(fieldType))
        {
            UxLabelPreview.Text = UxLabelFieldName.Text;
            UxTextBoxFieldName.EmptyMessage = UxLabelFieldName.Text;
            switch (fieldType)
            {
                case "textbox":
                    this.UxTextBoxPreview.Visible = true;
                    this.PanelDefaultText.Visible = true;
                    this.PanelMandatory.Visible = true;
                    break;
                case "multiline":
                    this.UxTextBoxMultilinePreview.Visible = true;
                    this.PanelDefaultText.Visible = true;
                    this.PanelMandatory.Visible = true;
                    break;
                case "numeric":
                    this.UxNumericTextBoxPreview.Visible = true;
                    this.PanelNumeric.Visible = true;
                    this.PanelMandatory.Visible = true;
                    break;
                case "checkbox":
                    this.UxCheckBoxPreview.Visible = true;
                    this.PanelCheckbox.Visible = true;
                    this.PanelMandatory.Visible = true;
                    break;
                case "dropdown":
                    this.UxDropDownPreview.Visible = true;
                    this.PanelDropDown.Visible = true;
                    this.PanelMandatory.Visible = true;
                    break;

            }

        }

    }
    #region Hide
    /// <summary>
    /// Resets the editor to its blank state. All previews and option panels are hidden, preview and
    /// validator texts are cleared, the assigned-products list is emptied, and the Add, Save and
    /// Delete buttons are hidden. Each caller then shows only what its case needs. UxButtonTest is
    /// left as it was.
    /// </summary>
    private void HidePanelsAndPreviews()
    {
        this.UxTextBoxPreview.Visible = false;
        this.UxTextBoxMultilinePreview.Visible = false;
        this.UxNumericTextBoxPreview.Visible = false;
        this.UxCheckBoxPreview.Visible = false;
        this.UxDropDownPreview.Visible = false;

        this.UxLabelError.Visible = false;
        this.UxLabelPreview.Text = string.Empty;
        this.UxLabelValidator.Text = string.Empty;

        this.PanelDefaultText.Visible = false;
        this.PanelDecimal.Visible = false;
        this.PanelMandatory.Visible = false;
        this.PanelMasked.Visible = false;
        this.PanelDropDown.Visible = false;
        this.PanelNumeric.Visible = false;
        this.PanelCheckbox.Visible = false;
        this.PanelCalendar.Visible = false;
        this.PanelPreview.Visible = false;
        this.UxPanelCheckBoxPricing.Visible = false;
        this.UxPanelDropdowmPricing.Visible = false;
        this.UxPanelAssigned.Visible = false;
        this.UxPanelFieldName.Visible = false;
        this.UxListBoxProducts.Items.Clear();
        this.UxButtonAddField.Visible = false;
        this.UxButtonSave.Visible = false;
        this.UxButtonDeleteField.Visible = false;
    }
    #endregion
    #region RadTab change
    /// <summary>
    /// Each tab's value names a field type. Clicking one prepares an empty form for a new field of
    /// that type and shows only the Add button. "NotUsed" instead deselects the tab and clears the
    /// editor.
    /// </summary>
    protected void RadTabStrip1_TabClick(object sender, RadTabStripEventArgs e)
    {
        UxListBoxProducts.Items.Clear();
        RadTab selectedTab = e.Tab;
        string fieldType = selectedTab.Value;

        if (fieldType == "NotUsed")
        {
            this.RadTabStrip1.SelectedIndex = -1;
            this.HidePanelsAndPreviews();
            this.UxLabelSavedOk.Visible = false;
            this.UxLabelError.Visible = false;
            this.UxLabelAsterix.Visible = false;
            this.UxLabelValidator.Visible = false;
            // Removes the success icon that UxButtonTest_OnClick may have set.
            this.UxButtonTest.Icon.SecondaryIconCssClass = "";
            return;
        }

        UxLabelSavedOk.Visible = false;
        // The tab text also serves as the default preview label and placeholder for the new field.
        UxLabelFieldName.Text = "New " + selectedTab.Text;

        Guid _PortalId = Global.IsHost() ? this.PortalSelector1.PortalId : this.PortalId;

        this.HidePanelsAndPreviews();

        this.UxPanelFieldName.Visible = true;

        // Deselecting the list makes clear that Add will create a new field and not change the one
        // that was shown.
        UxListBoxAdditionalFields.SelectedIndex = -1;
        UxTextBoxFieldName.Text = null;
        UxTextBoxFieldName.EmptyMessage = "Field Name Required";

        UxButtonSave.Visible = false;
        this.UxButtonDeleteField.Visible = false;

        // Same case-insensitive "true" check of "AdditionalFields.Pricing" as the other handlers.
        // It only decides whether the pricing panels appear.
        bool pricingActive = false;

        string savedPricing = ConfigHelper.GetConfigString("AdditionalFields.Pricing", this.PortalId, this.GetEfContext());
        if (!string.IsNullOrEmpty(savedPricing) && (savedPricing.ToLower() == "true"))
            pricingActive = true;

        switch (fieldType)
        {
            case "textbox":
                this.PanelDefaultText.Visible = true;
                this.PanelMandatory.Visible = true;
                this.UxTextBoxDefaultText.Text = null;
                this.uxCheckBoxRequired.Checked = false;
                this.UxTextBoxErrorMessage.Text = null;
                this.UxTextBoxErrorMessage.EmptyMessage = "Mandatory message to users";
                this.UxTextBoxEmptyText.EmptyMessage = "Text if the field is empty";
                this.UxTextBoxEmptyText.Text = null;
                this.UxTextBoxPreview.Visible = true;
                UxLabelPreview.Text = UxLabelFieldName.Text;
                UxTextBoxPreview.Text = null;
                UxTextBoxPreview.EmptyMessage = "Text if field is empty";
                // Required was cleared just above in each branch, so the Test button ends hidden
                // for a new field of any listed type.
                this.UxButtonTest.Visible = false;
                break;
            case "multiline":
                this.PanelDefaultText.Visible = true;
                this.PanelMandatory.Visible = true;
                this.UxTextBoxDefaultText.Text = null;
                this.uxCheckBoxRequired.Checked = false;
                this.UxTextBoxErrorMessage.Text = null;
                this.UxTextBoxErrorMessage.EmptyMessage = "Mandatory message to users";
                this.UxTextBoxEmptyText.EmptyMessage = "Text if the field is empty";
                this.UxTextBoxEmptyText.Text = null;
                this.UxTextBoxMultilinePreview.Visible = true;
                UxLabelPreview.Text = UxLabelFieldName.Text;
                UxTextBoxMultilinePreview.Text = null;
                UxTextBoxMultilinePreview.EmptyMessage = "Text if field is empty";
                this.UxButtonTest.Visible = this.uxCheckBoxRequired.Checked;
                break;
            case "numeric":
                this.PanelNumeric.Visible = true;
                this.PanelMandatory.Visible = true;
                this.UxNumericTextBoxMinValue.Text = null;
                this.UxNumericTextBoxMaxValue.Text = null;
                this.uxCheckBoxRequired.Checked = false;
                this.UxTextBoxErrorMessage.Text = null;
                this.UxTextBoxErrorMessage.EmptyMessage = "Mandatory message to users";
                UxLabelPreview.Text = UxLabelFieldName.Text;
                this.UxButtonTest.Visible = this.uxCheckBoxRequired.Checked;
                break;
            case "checkbox":
                this.PanelCheckbox.Visible = true;
                this.UxCheckBox.Checked = false;
                this.PanelMandatory.Visible = true;
                this.uxCheckBoxRequired.Checked = false;
                this.UxTextBoxErrorMessage.Text = null;
                this.UxTextBoxErrorMessage.EmptyMessage = "Mandatory message to users";
                UxCheckBoxPreview.Visible = true;
                UxLabelPreview.Text = UxLabelFieldName.Text;
                this.UxButtonTest.Visible = this.uxCheckBoxRequired.Checked;

                if (pricingActive)
                {
                    UxPanelCheckBoxPricing.Visible = true;
                    UxLabelPricing.Text = "Pricing can be added to an order when the CheckBox is ticked";
                    this.uxTextBoxPricePerPage.Text = null;
                    this.uxTextBoxPricePerDocument.Text = null;
                    this.uxTextBoxPricePerOrder.Text = null;
                }
                break;
            case "dropdown":
                this.PanelDropDown.Visible = true;
                // A new dropdown starts with no options and an empty preview. Options added now
                // are written when Add is clicked.
                UxListDropDown.Items.Clear();

                RadTextBox uxTextBoxOption = UxListDropDown.Footer.FindControl("UxTextBoxOption") as RadTextBox;
                if (uxTextBoxOption != null)
                    uxTextBoxOption.Text = null;

                UxDropDownPreview.Items.Clear();

                this.PanelMandatory.Visible = true;
                this.uxCheckBoxRequired.Checked = false;
                this.UxTextBoxErrorMessage.Text = null;
                this.UxTextBoxErrorMessage.EmptyMessage = "Mandatory message to users";
                UxDropDownPreview.Visible = true;
                UxLabelPreview.Text = UxLabelFieldName.Text;
                this.UxCheckBoxStartBlank.Checked = false;
                this.UxTextBoxDefaultOption.Text = null;
                this.UxButtonTest.Visible = this.uxCheckBoxRequired.Checked;

                if (pricingActive)
                {
                    this.UxPanelDropdowmPricing.Visible = true;
                    UxLabelDropdownPricing.Text = "Pricing can be added to each DropDown item";
                }

                // dropDownItems is null here and nothing is selected in the list, so
                // UxGridPricing_OnNeedDataSource returns without a data source.
                this.UxGridPricing.Rebind();

                break;
            case "date":
                this.PanelCalendar.Visible = true;
                this.PanelMandatory.Visible = true;
                this.uxCheckBoxRequired.Checked = false;
                this.UxTextBoxErrorMessage.Text = null;
                this.UxTextBoxErrorMessage.EmptyMessage = "Mandatory message to users";
                this.UxNumericLeadTime.Value = null;
                this.UxCheckBoxPastDates.Checked = false;
                this.UxCheckBoxAllowWeekends.Checked = false;
                this.UxButtonTest.Visible = this.uxCheckBoxRequired.Checked;
                break;
        }

        // Shown even for a tab value not matched above, in which case no type panel is visible.
        this.UxButtonAddField.Visible = true;

    }
    #endregion
    #region load
    /// <summary>
    /// Rebuilds the preview dropdown from the given options. An empty first entry is added when
    /// "start blank" is ticked, and the default option is then selected by its text. A default that
    /// matches no option leaves the selection unchanged.
    /// </summary>
    private void LoadPreviewDropdown(List<AdditionalDropdownItem> dropDownItems)
    {
        UxDropDownPreview.Items.Clear();

        if (UxCheckBoxStartBlank.Checked)
        {
            var emptyItem = new DropDownListItem();
            UxDropDownPreview.Items.Add(emptyItem);
        }

        foreach (var dropDownItem in dropDownItems)
        {
            string text = dropDownItem.DropDownItem;
            DropDownListItem item = new DropDownListItem();
            item.Text = text;

            UxDropDownPreview.Items.Add(item);
        }

        var defaultOption = this.UxTextBoxDefaultOption.Text;

        if (!string.IsNullOrEmpty(defaultOption))
        {
            var defItem = UxDropDownPreview.FindItemByText(defaultOption);
            if (defItem != null)
            {
                int index = defItem.Index;
                UxDropDownPreview.Items[index].Selected = true;
            }
        }
    }

    /// <summary>
    /// Returns the stored field for the portal and ControlId, or null when there is none.
    /// </summary>
    private AdditionalField GetAdditionalFieldSettings(int controlId, Guid portalId)
    {
        using (SkylineEntities ctx = new SkylineEntities())
        {
            AdditionalField settings = ctx.AdditionalFields.Where(af => af.PortalId == portalId && af.ControlId == controlId).FirstOrDefault();

            return settings;
        }
    }

    /// <summary>
    /// Fills every control from a stored field. It resets the editor, lists the products the field
    /// is assigned to, selects the tab whose value equals the stored ControlType, and shows the
    /// panels and preview for that type. additionalField must not be null; its Label is read
    /// straight away.
    /// </summary>
    private void SetAdditionalField(AdditionalField additionalField, int controlId)
    {
        HidePanelsAndPreviews();

        this.UxPanelFieldName.Visible = true;
        ShowAssignedProducts(controlId);

        UxTextBoxFieldName.Text = additionalField.Label;
        // A field with no label falls back to the tab text for the placeholder and the preview
        // label.
        UxTextBoxFieldName.EmptyMessage = string.IsNullOrEmpty(additionalField.Label) ? UxLabelFieldName.Text : additionalField.Label;

        bool pricingActive = false;
        string savedPricing = ConfigHelper.GetConfigString("AdditionalFields.Pricing", this.PortalId, this.GetEfContext());
        if (!string.IsNullOrEmpty(savedPricing) && (savedPricing.ToLower() == "true"))
            pricingActive = true;

        string controlType = additionalField.ControlType;

        RadTab additionalFieldTab = this.RadTabStrip1.FindTabByValue(controlType);

        if (additionalFieldTab != null)
        {
            additionalFieldTab.Selected = true;
            // The tab text becomes the fallback label used by every case below. With no matching
            // tab it keeps its earlier text.
            UxLabelFieldName.Text = additionalFieldTab.Text;
        }

        this.UxButtonSave.Visible = true;
        UxButtonDeleteField.Visible = true;

        switch (controlType)
        {
            case "textbox":
                this.PanelDefaultText.Visible = true;
                this.PanelMandatory.Visible = true;

                this.UxTextBoxDefaultText.Text = !string.IsNullOrEmpty(additionalField.DefaultText) ? additionalField.DefaultText : string.Empty;
                this.uxCheckBoxRequired.Checked = additionalField.Required ?? false;
                this.UxTextBoxErrorMessage.Text = additionalField.ErrorMessage;
                this.UxTextBoxErrorMessage.EmptyMessage = "Message to users if field is empty";
                this.UxTextBoxEmptyText.EmptyMessage = "Text if the field is empty";
                this.UxTextBoxEmptyText.Text = additionalField.EmptyMessage;
                this.UxTextBoxPreview.Visible = true;
                UxLabelPreview.Text = string.IsNullOrEmpty(additionalField.Label) ? UxLabelFieldName.Text : additionalField.Label;
                UxTextBoxPreview.Text = additionalField.DefaultText;
                UxTextBoxPreview.EmptyMessage = additionalField.EmptyMessage;
                this.UxButtonTest.Visible = this.uxCheckBoxRequired.Checked;
                break;
            case "multiline":
                this.PanelDefaultText.Visible = true;
                this.PanelMandatory.Visible = true;

                this.UxTextBoxDefaultText.Text = !string.IsNullOrEmpty(additionalField.DefaultText) ? additionalField.DefaultText : string.Empty;
                this.uxCheckBoxRequired.Checked = additionalField.Required ?? false;
                this.UxTextBoxErrorMessage.Text = additionalField.ErrorMessage;
                this.UxTextBoxErrorMessage.EmptyMessage = "Message to users if field is empty";
                this.UxTextBoxEmptyText.EmptyMessage = "Text if the field is empty";
                this.UxTextBoxEmptyText.Text = additionalField.EmptyMessage;
                this.UxTextBoxMultilinePreview.Visible = true;
                UxLabelPreview.Text = string.IsNullOrEmpty(additionalField.Label) ? UxLabelFieldName.Text : additionalField.Label;
                UxTextBoxMultilinePreview.Text = additionalField.DefaultText;
                UxTextBoxMultilinePreview.EmptyMessage = string.IsNullOrEmpty(additionalField.EmptyMessage) ? "Text if field is empty" : additionalField.EmptyMessage;
                this.UxButtonTest.Visible = this.uxCheckBoxRequired.Checked;
                break;
            case "numeric":
                this.PanelNumeric.Visible = true;
                // Nullable double ToString gives an empty string when no bound is stored, leaving
                // the box blank.
                this.UxNumericTextBoxMinValue.Text = additionalField.MinValue.ToString();
                this.UxNumericTextBoxMaxValue.Text = additionalField.MaxValue.ToString();
                this.PanelMandatory.Visible = true;
                this.uxCheckBoxRequired.Checked = additionalField.Required ?? false;
                this.UxTextBoxErrorMessage.Text = additionalField.ErrorMessage;
                this.UxTextBoxErrorMessage.EmptyMessage = "Message to users if field is empty";
                //Preview
                this.UxNumericTextBoxPreview.Visible = true;

                // Preview limits are set only for stored bounds. Otherwise they keep their current
                // values.
                if (additionalField.MinValue != null)
                    this.UxNumericTextBoxPreview.MinValue = additionalField.MinValue ?? double.MinValue;

                if (additionalField.MaxValue != null)
                    this.UxNumericTextBoxPreview.MaxValue = additionalField.MaxValue ?? double.MaxValue;

                UxLabelPreview.Text = string.IsNullOrEmpty(additionalField.Label) ? UxLabelFieldName.Text : additionalField.Label;
                this.UxButtonTest.Visible = this.uxCheckBoxRequired.Checked;
                break;
            case "checkbox":
                this.PanelCheckbox.Visible = true;
                this.UxCheckBox.Checked = additionalField.Checked ?? false;
                this.PanelMandatory.Visible = true;
                this.uxCheckBoxRequired.Checked = additionalField.Required ?? false;
                this.UxTextBoxErrorMessage.Text = additionalField.ErrorMessage;
                this.UxTextBoxErrorMessage.EmptyMessage = "Message to users if field is empty";
                //Preview
                UxCheckBoxPreview.Visible = true;
                UxLabelPreview.Text = string.IsNullOrEmpty(additionalField.Label) ? UxLabelFieldName.Text : additionalField.Label;
                this.UxButtonTest.Visible = this.uxCheckBoxRequired.Checked;

                if (pricingActive)
                {
                    UxPanelCheckBoxPricing.Visible = true;
                    UxLabelPricing.Text = "Pricing can be added to an order when the CheckBox is ticked";
                    // Prices with no stored value show as empty boxes, because nullable ToString
                    // returns an empty string.
                    this.uxTextBoxPricePerPage.Text = additionalField.CheckBoxCostPerPage.ToString();
                    this.uxTextBoxPricePerDocument.Text = additionalField.CheckBoxCostPerDocument.ToString();
                    this.uxTextBoxPricePerOrder.Text = additionalField.CheckBoxCostPerOrder.ToString();
                }

                break;
            case "dropdown":
                this.PanelDropDown.Visible = true;

                Guid _PortalId = Global.IsHost() ? PortalSelector1.PortalId : PortalId;

                // Fills the shared dropDownItems field so that the Rebind at the end of this case
                // feeds the pricing grid without another query.
                this.dropDownItems = GetDropdownItems(controlId, _PortalId);

                // The preview reads UxCheckBoxStartBlank and UxTextBoxDefaultOption as they stand
                // at this point, before the lines further down load them from the stored field.
                this.LoadPreviewDropdown(dropDownItems);

                // The editable option list is rebuilt in stored order, so it matches the ItemOrder
                // values that SaveAdditionalField will write next time.
                this.UxListDropDown.Items.Clear();

                foreach (AdditionalDropdownItem dropDownItem in dropDownItems)
                {
                    string text = dropDownItem.DropDownItem;
                    RadListBoxItem item = new RadListBoxItem();
                    item.Text = text;

                    UxListDropDown.Items.Add(item);
                }

                #region default text

                this.PanelMandatory.Visible = true;
                this.uxCheckBoxRequired.Checked = additionalField.Required ?? false;
                this.UxTextBoxErrorMessage.Text = additionalField.ErrorMessage;
                this.UxTextBoxErrorMessage.EmptyMessage = "Message to users if field is empty";
                UxDropDownPreview.Visible = true;
                UxLabelPreview.Text = string.IsNullOrEmpty(additionalField.Label) ? UxLabelFieldName.Text : additionalField.Label;
                this.UxCheckBoxStartBlank.Checked = additionalField.StartWithBlankEntry ?? false;
                this.UxTextBoxDefaultOption.Text = additionalField.DefaultOption;
                this.UxButtonTest.Visible = this.uxCheckBoxRequired.Checked;

                if (pricingActive)
                {
                    this.UxPanelDropdowmPricing.Visible = true;
                    UxLabelDropdownPricing.Text = "Pricing can be added to each DropDown item";
                }

                this.UxGridPricing.Rebind();

                break;

            #endregion
            case "date":
                this.PanelCalendar.Visible = true;
                this.UxCheckBoxPastDates.Checked = additionalField.AllowDatesInThePast ?? false;
                this.UxCheckBoxAllowWeekends.Checked = additionalField.AllowWeekends ?? false;
                // Date fields keep their lead time in MinValue, the same slot that the Save and
                // Add handlers write it to.
                this.UxNumericLeadTime.Value = additionalField.MinValue;
                this.PanelMandatory.Visible = true;
                this.uxCheckBoxRequired.Checked = additionalField.Required ?? false;
                this.UxTextBoxErrorMessage.Text = additionalField.ErrorMessage;
                this.UxTextBoxErrorMessage.EmptyMessage = "Message to users if date is not selected";
                break;

        }

    }

    /// <summary>
    /// Fills the assigned-products list with the names of the products the field with this
    /// ControlId is linked to in the selected portal, sorted by name. The label says "product" for
    /// one product and "products" for more. When there are no assignments the panel is shown with
    /// an empty list and the label is not changed.
    /// </summary>
    private void ShowAssignedProducts(int controlId)
    {
        this.UxPanelAssigned.Visible = true;

        Guid? _PortalId = this.GetPortalId();

        bool useDefault = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", this.PortalId));

        List<Guid?> productIds = null;

        using (SkylineEntities ctx = new SkylineEntities())
        {
            // Selecting the id as Guid? makes FirstOrDefault return null, not an empty Guid, when
            // no field matches.
            Guid? additionalFieldId = ctx.AdditionalFields.Where(af => af.ControlId == controlId && af.PortalId == _PortalId).Select(af => af.AdditionalFieldId).FirstOrDefault();

            var query = ctx.AdditionalFieldAssignments.Where(afa => afa.AdditionalFieldId == additionalFieldId && afa.PortalId == _PortalId);
            productIds = query.Select(afa => afa.ProductId).ToList();
        }

        if (productIds.Any())
        {
            // Product names are read through the page's shared context from GetEfContext, not
            // through the context above.
            var db = this.GetEfContext();

            // In the default forms setup products are global rows with a null PortalId, matching
            // what LoadProductFilterList queries.
            if (useDefault) //We do not have a PortalId
                _PortalId = null;

            var prodQuery = db.Products.Where(p => productIds.Contains(p.ProductId) && p.PortalId == _PortalId).OrderBy(p => p.Name);

            List<string> products = prodQuery.Select(p => p.Name).ToList();
            foreach (var product in products)
            {
                RadListBoxItem item = new RadListBoxItem();
                item.Text = product;
                this.UxListBoxProducts.Items.Add(item);
            }

            this.UxLabelProducts.Text = products.Count > 1 ? "Assigned to products:" : "Assigned to product:";
        }
    }

    /// <summary>
    /// Hosts edit the portal chosen in PortalSelector1, whose selected value is parsed as a Guid
    /// and throws FormatException if it is not one. Other users always edit their own PortalId.
    /// </summary>
    private Guid GetPortalId()
    {
        Guid portalId = Global.IsHost() ? new Guid(this.PortalSelector1.Selected.ToString()) : PortalId;
        return portalId;
    }

    /// <summary>
    /// Returns the control's options in ItemOrder with their per-page, per-document and per-order
    /// prices. The list is empty when none are stored.
    /// </summary>
    private List<AdditionalDropdownItem> GetDropdownItems(int controlId, Guid portalId)
    {
        using (SkylineEntities ctx = new SkylineEntities())
        {
            IOrderedQueryable<AdditionalDropdown> query = ctx.AdditionalDropdowns.Where(ad => ad.PortalId == portalId && ad.ControlId == controlId).OrderBy(ad => ad.ItemOrder);

            var dropDownItems = query.Select(ad => new AdditionalDropdownItem
            {
                DropDownItem = ad.Item,
                CostPerPage = ad.CostPerPage,
                CostPerDocument = ad.CostPerDocument,
                CostPerOrder = ad.CostPerOrder
            }).ToList();

            return dropDownItems;
        }
    }


    #endregion

    #region button
    /// <summary>
    /// Copies the selected option's text into the default option box. It reports no options, an
    /// empty list or no selection, in that order, and nothing is stored until Save.
    /// </summary>
    protected void UxButtonSetDefault_Click(object sender, EventArgs e)
    {
        this.UxLabelError.Visible = false;

        if (UxListDropDown.Items == null)
        {
            this.UxLabelError.Text = "No dropdown options";
            this.UxLabelError.Visible = true;
            return;
        }

        if (UxListDropDown.Items.Count == 0)
        {
            this.UxLabelError.Text = "No dropdown option to set as Default";
            this.UxLabelError.Visible = true;
            return;
        }

        if (UxListDropDown.SelectedItem == null)
        {
            this.UxLabelError.Text = "Please select an option to set as Default";
            this.UxLabelError.Visible = true;
            return;
        }
        string selectedDefault = UxListDropDown.SelectedItem.Text;

        if (!string.IsNullOrEmpty(selectedDefault))
        {
            this.UxTextBoxDefaultOption.Text = selectedDefault;
        }
    }

    /// <summary>
    /// An empty default means no option is preselected when LoadPreviewDropdown next runs.
    /// </summary>
    protected void UxButtonClearDefault_Click(object sender, EventArgs e)
    {
        this.UxTextBoxDefaultOption.Text = string.Empty;
    }
    #endregion

    #region button
    /// <summary>
    /// Tries the mandatory rule against the preview controls. When Required is ticked, an empty or
    /// unticked preview shows the mandatory message or an asterisk, and a filled one puts the
    /// success icon on the button. Nothing happens when Required is not ticked or the stored type
    /// is not listed.
    /// </summary>
    protected void UxButtonTest_OnClick(object sender, EventArgs e)
    {
        this.UxLabelValidator.Visible = false;
        this.UxLabelAsterix.Visible = false;

        if (this.uxCheckBoxRequired.Checked)
        {
            // The message comes from the form as currently typed, so it can be tried before
            // saving.
            var errorMessage = this.UxTextBoxErrorMessage.Text;
            var selectedItem = this.UxListBoxAdditionalFields.SelectedItem;
            string fieldType = GetFieldType(UxListBoxAdditionalFields.SelectedItem);

            if (!string.IsNullOrEmpty(fieldType))
            {
                switch (fieldType)
                {
                    case "textbox":
                        if (string.IsNullOrEmpty(this.UxTextBoxPreview.Text))
                        {
                            this.SetValidatorMessage(errorMessage);
                        }
                        else
                        {
                            this.UxButtonTest.Icon.SecondaryIconCssClass = "rbOk";//Hooray! No issues..
                        }
                        break;
                    case "multiline":
                        if (string.IsNullOrEmpty(this.UxTextBoxMultilinePreview.Text))
                        {
                            this.SetValidatorMessage(errorMessage);
                        }
                        else
                        {
                            this.UxButtonTest.Icon.SecondaryIconCssClass = "rbOk";
                        }
                        break;
                    case "numeric":
                        if (string.IsNullOrEmpty(this.UxNumericTextBoxPreview.Text))
                        {
                            this.SetValidatorMessage(errorMessage);
                        }
                        else
                        {
                            this.UxButtonTest.Icon.SecondaryIconCssClass = "rbOk";
                        }
                        break;
                    case "checkbox":
                        if (!this.UxCheckBoxPreview.Checked)
                        {
                            this.SetValidatorMessage(errorMessage);
                        }
                        else
                        {
                            this.UxButtonTest.Icon.SecondaryIconCssClass = "rbOk";
                        }
                        break;
                    case "dropdown":
                        // An empty selected text also covers the blank first entry added when
                        // "start blank" is ticked.
                        if (string.IsNullOrEmpty(this.UxDropDownPreview.SelectedText))
                        {
                            this.SetValidatorMessage(errorMessage);
                        }
                        else
                        {
                            this.UxButtonTest.Icon.SecondaryIconCssClass = "rbOk";
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Looks up the stored ControlType for the selected item's ControlId in the selected
    /// portal. Returns an empty string when nothing is selected, and null when no field matches.
    /// </summary>
    private string GetFieldType(RadListBoxItem selectedItem)
    {
        if (selectedItem == null)
            return string.Empty;

        string controlValue = selectedItem.Value;
        int controlId = 0;
        // Text that does not parse leaves controlId at 0, which is then looked up like any other
        // id.
        int.TryParse(controlValue, out controlId);

        Guid portalId = GetPortalId();
        string fieldType = string.Empty;
        using (SkylineEntities ctx = new SkylineEntities())
        {
            fieldType = ctx.AdditionalFields.Where(af => af.PortalId == portalId && af.ControlId == controlId).Select(af => af.ControlType).FirstOrDefault();
        }

        return fieldType;
    }

    /// <summary>
    /// Shows the failed check. The success icon is removed, and the given message is shown when
    /// there is one, otherwise just the asterisk.
    /// </summary>
    private void SetValidatorMessage(string errorMessage)
    {
        this.UxButtonTest.Icon.SecondaryIconCssClass = "";

        if (string.IsNullOrEmpty(errorMessage))
        {
            this.UxLabelValidator.Visible = false;
            this.UxLabelAsterix.Visible = true;
        }
        else
        {
            this.UxLabelValidator.Text = errorMessage;
            this.UxLabelValidator.Visible = true;
            this.UxLabelAsterix.Visible = false;
        }
    }
    #endregion

    protected void UxButtonAssign_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Admin/AssignAddtionalFields.aspx");
    }

    /// <summary>
    /// Feeds the pricing grid one row per option, with columns Option, CostPerPage, CostPerDocument
    /// and CostPerOrder, which SaveAdditionalField reads back by the same names. It reuses
    /// dropDownItems when this request already loaded it. Otherwise it loads the selected field's
    /// options, or leaves the grid without data when nothing is selected.
    /// </summary>
    protected void UxGridPricing_OnNeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        if (this.dropDownItems == null)
        {
            Guid _PortalId = Global.IsHost() ? this.PortalSelector1.PortalId : PortalId;

            RadListBoxItem selectedItem = UxListBoxAdditionalFields.SelectedItem;
            if (selectedItem == null)
                return;

            string controlValue = selectedItem.Value;
            // int.Parse throws FormatException when the selected value is not an integer.
            int controlId = int.Parse(controlValue);

            this.dropDownItems = GetDropdownItems(controlId, _PortalId);
        }

        // Columns are added without a type, so DataTable stores each value as a string.
        DataTable data = new DataTable();
        data.Clear();
        data.Columns.Add("Option");
        data.Columns.Add("CostPerPage");
        data.Columns.Add("CostPerDocument");
        data.Columns.Add("CostPerOrder");

        foreach (var item in this.dropDownItems)
        {
            var row = data.NewRow();
            row["Option"] = item.DropDownItem;
            row["CostPerPage"] = item.CostPerPage;
            row["CostPerDocument"] = item.CostPerDocument;
            row["CostPerOrder"] = item.CostPerOrder;
            data.Rows.Add(row);
        }

        this.UxGridPricing.DataSource = data;
    }

    #region tab click

    /// <summary>
    /// Lists only the fields assigned to the chosen product in the selected portal, ordered by
    /// label. The Guid.Empty entry lists every field through LoadAddtionalFields and returns before
    /// the editor is reset. A value that is not a Guid leaves the list empty.
    /// </summary>
    protected void UxDropDownProductFilter_Changed(object sender, DropDownListEventArgs e)
    {

        UxListBoxAdditionalFields.Items.Clear();
        DropDownListItem selectedItem = this.UxDropDownProductFilter.SelectedItem;

        if (selectedItem != null)
        {
            string filterValue = this.UxDropDownProductFilter.SelectedItem.Value;
            Guid productId = Guid.Empty;
            if (Guid.TryParse(filterValue, out productId))
            {
                if (productId == Guid.Empty)
                {
                    LoadAddtionalFields(-1);
                    return;
                }

                Guid? _PortalId = GetPortalId();

                using (SkylineEntities ctx = new SkylineEntities())
                {
                    var assignments = ctx.AdditionalFieldAssignments.Where(afa => afa.ProductId == productId && afa.PortalId == _PortalId);


                    // The cast to Guid? makes the field key the same type as the assignment's
                    // AdditionalFieldId, which Join needs. Each matching assignment yields one
                    // row.
                    var query = assignments.Join(ctx.AdditionalFields, afa => afa.AdditionalFieldId, af => (Guid?)af.AdditionalFieldId, (afa, af) => new { afa, af }).OrderBy(h => h.af.Label).Select(h => h.af);

                    foreach (var field in query)
                    {
                        RadListBoxItem item = new RadListBoxItem();
                        item.Text = field.Label;
                        item.Value = field.ControlId.ToString();

                        UxListBoxAdditionalFields.Items.Add(item);
                    }
                }
            }
        }

        // A filter change hides the editor and deselects the type tab, because the previously
        // shown field may no longer be listed.
        HidePanelsAndPreviews();
        this.RadTabStrip1.SelectedIndex = -1;
    }

    /// <summary>
    /// Shows the chosen field. The editor is reset, the stored row is loaded into the form, and the
    /// Add button is shown next to Save and Delete. A value that does not parse leaves the editor
    /// blank.
    /// </summary>
    protected void UxListBoxAdditionalFields_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        HidePanelsAndPreviews();
        this.RadTabStrip1.SelectedIndex = -1;

        RadListBoxItem selectedItem = UxListBoxAdditionalFields.SelectedItem;

        if (selectedItem == null)
            return;

        string value = selectedItem.Value;
        int controlId = 0;
        Guid _PortalId = Global.IsHost() ? new Guid(PortalSelector1.Selected.ToString()) : PortalId;


        if (int.TryParse(value, out controlId))
        {
            AdditionalField additionalField = GetAdditionalFieldSettings(controlId, _PortalId);

            SetAdditionalField(additionalField, controlId);

            this.UxButtonAddField.Visible = true;
        }

        UxLabelSavedOk.Visible = false;
    }
    #endregion
    #region others buttons
    /// <summary>
    /// Creates a new field of the selected tab's type. It runs the same checks as Save, plus a
    /// check against names already listed. It takes the next ControlId, writes the field and its
    /// options, then reloads the stored row into the form and the list.
    /// </summary>
    protected void UxButtonAddField_OnClick(object sender, EventArgs e)
    {
        if (ValidationErrors())
            return;

        string label = this.UxTextBoxFieldName.Text;

        //Let's check there is not another field with this name..
        foreach (RadListBoxItem fieldItem in this.UxListBoxAdditionalFields.Items)
        {
            // The comparison ignores letter case and covers only the names now in the list, which
            // is the filtered subset when a product filter is active.
            if (fieldItem.Text.ToLower() == label.ToLower())
            {
                UxLabelError.Text = "A field with this name has already been added";
                UxLabelError.Visible = true; ;
                return;
            }
        }

        UxLabelError.Text = string.Empty;
        UxLabelError.Visible = false;

        double? minValue = null;
        if (!string.IsNullOrEmpty(UxNumericTextBoxMinValue.Text))
        {
            double min;
            if (Double.TryParse(UxNumericTextBoxMinValue.Text, out min))
                minValue = min;
        }

        double? maxValue = null;
        if (!string.IsNullOrEmpty(UxNumericTextBoxMaxValue.Text))
        {
            double max;
            if (Double.TryParse(UxNumericTextBoxMaxValue.Text, out max))
                maxValue = max;
        }

        if (minValue.HasValue && maxValue.HasValue)
        {
            Decimal min = Convert.ToDecimal(minValue);
            Decimal max = Convert.ToDecimal(maxValue);

            if (min > max)
            {
                UxLabelError.Text = "The Minimum Value cannpt be greater than the Maximum Value";
                UxLabelError.Visible = true;
                return;
            }

        }

        Guid portalId = GetPortalId();

        // The id is taken before the tab check below, so it is computed even when that check
        // fails.
        int controlId = GetNewControlId(portalId);

        RadTab tab = this.RadTabStrip1.SelectedTab;
        if (tab == null)
        {
            UxLabelError.Text = "There was an error getting the field type";
            UxLabelError.Visible = true;
            return;
        }

        // A new field's type comes from the selected tab, unlike Save, which reads the stored
        // type.
        string controlType = tab.Value;

        if (controlType == "date")
        {
            minValue = UxNumericLeadTime.Value;
            if (UxNumericLeadTime.Value != null && UxCheckBoxPastDates.Checked)
            {
                UxLabelError.Text = "You cannot set a Minimum Lead Time when Dates in the Past are allowed";
                UxLabelError.Visible = true;
                return;
            }
        }

        this.SaveAdditionalField(controlType, controlId, minValue, maxValue, portalId);

        if (controlType == "dropdown")
        {
            // The options written from UxListDropDown are read back for the preview and the
            // pricing grid.
            this.dropDownItems = GetDropdownItems(controlId, portalId);
            LoadPreviewDropdown(this.dropDownItems);
            UxGridPricing.Rebind();
        }

        UxButtonTest.Visible = uxCheckBoxRequired.Checked;

        AdditionalField additionalField = GetAdditionalFieldSettings(controlId, portalId);

        SetAdditionalField(additionalField, controlId);

        this.LoadAddtionalFields(controlId);

        UxLabelSavedOk.Visible = true;
        ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "myalert", "HideLabel()", true);
    }

    /// <summary>
    /// Deletes the selected field for the selected portal together with its product assignments and
    /// dropdown options. All removals are committed by one SaveChanges. A missing selection, an
    /// unparseable value or no stored row returns without a message.
    /// </summary>
    protected void UxButtonDeleteField_OnClick(object sender, EventArgs e)
    {
        Guid portalId = GetPortalId();

        RadListBoxItem selectedItem = UxListBoxAdditionalFields.SelectedItem;

        if (selectedItem == null)
            return;

        string controlValue = selectedItem.Value;

        int controlId = 0;

        if (!int.TryParse(controlValue, out controlId))
            return;

        using (SkylineEntities ctx = new SkylineEntities())
        {
            var field = ctx.AdditionalFields.Where(af => af.ControlId == controlId && af.PortalId == portalId).FirstOrDefault();

            if (field == null)
                return;

            Guid additionalFieldId = field.AdditionalFieldId;

            // Both queries run before SaveChanges, so the removed rows are all gathered while the
            // field still exists.
            var query1 = ctx.AdditionalFieldAssignments.Where(afa => afa.AdditionalFieldId == additionalFieldId && afa.PortalId == portalId);

            foreach (AdditionalFieldAssignment fieldAssignment in query1)
            {
                ctx.AdditionalFieldAssignments.Remove(fieldAssignment);
            }

            var query2 = ctx.AdditionalDropdowns.Where(ad => ad.ControlId == controlId && ad.PortalId == portalId);

            foreach (AdditionalDropdown additionalDropdown in query2)
            {
                ctx.AdditionalDropdowns.Remove(additionalDropdown);
            }

            ctx.AdditionalFields.Remove(field);

            ctx.SaveChanges();

            // After the delete the editor is cleared, the list is reloaded with nothing selected
            // and the tab strip is deselected.
            this.HidePanelsAndPreviews();

            this.LoadAddtionalFields(-1);
            this.RadTabStrip1.SelectedIndex = -1;
        }
    }
    #endregion

    /// <summary>
    /// When a host switches portals, both the product filter and the field list are rebuilt for the
    /// new portal, with nothing selected.
    /// </summary>
    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        LoadProductFilterList();
        LoadAddtionalFields(-1);
    }
}
