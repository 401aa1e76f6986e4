/*
 * Lets a host or portal admin choose which of a portal's additional fields apply to each product,
 * in what order and under what label. LoadProducts fills the product list, marking products that
 * already have assignments, then LoadAddtionalFields splits the portal's fields into an available
 * list and a selected list for the chosen product. A label is edited through a textbox in the
 * selected list's footer, which the handlers clear, fill or disable as the selection changes.
 * Saving deletes every assignment of the product and re-adds one row per selected item, then
 * reloads the lists. Each method opens its own SkylineEntities context, so between postbacks only
 * the list controls hold state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Admin;

using Telerik.Web.UI;

public partial class Admin_AssignAddtionalFields : AdminBasePage
{
    #region Fields

    /// <summary>
    /// Casts the request's profile to ProfileCommon; an explicit cast like this throws
    /// InvalidCastException if the context holds another profile type.
    /// </summary>
    protected ProfileCommon Profile
    {
        get
        {
            return ((ProfileCommon)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get
        {
            return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
        }
    }

    /// <summary>
    /// The WebControls_AdminHeader AdminHeader control.
    /// </summary>
    protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;

    /// <summary>
    /// The WebControls_PortalSelector PortalSelector1 control.
    /// </summary>
    protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;

    /// <summary>
    /// The RadAjaxLoadingPanel RadAjaxLoadingPanel1 control.
    /// </summary>
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;

    /// <summary>
    /// The Label UxLabelProducts control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label UxLabelProducts;

    /// <summary>
    /// The Label UxLabelAssingAdditionalFieldsHeader control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label UxLabelAssingAdditionalFieldsHeader;

    /// <summary>
    /// The RadButton UxButtonDefine control.
    /// </summary>
    protected global::Telerik.Web.UI.RadButton UxButtonDefine;

    /// <summary>
    /// The RadListBox UxListBoxProducts control.
    /// </summary>
    protected global::Telerik.Web.UI.RadListBox UxListBoxProducts;

    /// <summary>
    /// The RadListBox UxListBoxSelected control.
    /// </summary>
    protected global::Telerik.Web.UI.RadListBox UxListBoxSelected;

    /// <summary>
    /// The RadListBox UxListBoxAvailable control.
    /// </summary>
    protected global::Telerik.Web.UI.RadListBox UxListBoxAvailable;

    /// <summary>
    /// The RadLabel UxLabelAddtionalFieldsHeading control.
    /// </summary>
    protected global::Telerik.Web.UI.RadLabel UxLabelAddtionalFieldsHeading;

    /// <summary>
    /// The RadTextBox UxTextBoxAddtionalFieldsHeading control.
    /// </summary>
    protected global::Telerik.Web.UI.RadTextBox UxTextBoxAddtionalFieldsHeading;

    /// <summary>
    /// The RadButton UxButtonSave control.
    /// </summary>
    protected global::Telerik.Web.UI.RadButton UxButtonSave;

    /// <summary>
    /// The RadLabel UxLabelError control.
    /// </summary>
    protected global::Telerik.Web.UI.RadLabel UxLabelError;

    #endregion Fields

    #region Methods

    /// <summary>
    /// Raises the <see cref="E:Init" /> event.
    /// </summary>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected override void OnInit(EventArgs e)
    {
        // The base initialisation runs first, and both access flags are then set to true.
        base.OnInit(e);
        this.AllowHosts = true;
        this.AllowPortalAdmins = true;
    }

    /// <summary>
    /// selectedProductIndex is a position in the freshly rebuilt product list and must be below its
    /// count, or the selection step throws. The portal always comes from PortalSelector1 here,
    /// whatever the user's role.
    /// </summary>
    private void LoadProducts(int selectedProductIndex)
    {
        // The config value for the current portal picks the heading text; a null value converts to
        // false and so gives the portal-products heading.
        var portalProductCalculateAmounTPaid = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", base.PortalId));

        this.UxLabelProducts.Text = portalProductCalculateAmounTPaid ? Zalrivex.Skyline.Translations.Website.GlobalProducts : Zalrivex.Skyline.Translations.Website.PortalProducts;

        // The selector's value must be a GUID string, or the Guid constructor throws
        // FormatException.
        var selectedPortalId = new Guid(this.PortalSelector1.Selected.ToString());

        using (var context = new SkylineEntities())
        {
            var assignedPortalProducts = ProductManager.GetAssignedPortalProducts(selectedPortalId, context);

            this.UxListBoxProducts.Items.Clear();
            foreach (var portalProduct in assignedPortalProducts)
            {
                var item = new RadListBoxItem
                               {
                                   Text = portalProduct.Name,
                                   Value = portalProduct.ProductId.ToString()
                               };
                this.UxListBoxProducts.Items.Add(item);
                // One count query per product, each in its own context. A product with 3
                // assignments shows as "Name (3)" in bold; one with none keeps its plain name.
                var selectedFields = this.ItemSelectedFields(item.Value, selectedPortalId);
                if (selectedFields > 0)
                {
                    item.Font.Bold = true;
                    item.Text = $"{item.Text} ({selectedFields})";
                }
            }
        }

        // An empty list skips selection, and LoadAddtionalFields then finds no selected value and
        // leaves both field lists empty.
        if (this.UxListBoxProducts.Items.Count > 0)
        {
            this.UxListBoxProducts.Items[selectedProductIndex].Selected = true;
        }

        // Runs after the selection is set because LoadAddtionalFields reads the product list's
        // SelectedValue.
        this.LoadAddtionalFields();
        this.UxButtonSave.Enabled = true;
        this.ClearFooterTextBox();
        this.UxLabelError.Visible = false;
    }

    /// <summary>
    /// Counts assignment rows for one product and portal. itemValue must parse as a GUID, or
    /// Guid.Parse throws; the count is of rows, so a field assigned twice counts twice.
    /// </summary>
    private int ItemSelectedFields(string itemValue, Guid? portalId)
    {
        var productId = Guid.Parse(itemValue);

        using (var context = new SkylineEntities())
        {
            var additionalFieldIds = context.AdditionalFieldAssignments.Where(afa => afa.PortalId == portalId
                                                                                 && afa.ProductId == productId)
                                                                       .Select(afa => afa.AdditionalFieldId)
                                                                       .ToList();
            return additionalFieldIds.Count;
        }
    }

    private void Translate()
    {
        // Sets the header label to fixed English text.
        this.UxLabelAssingAdditionalFieldsHeader.Text = "Assign Additional Fields";
    }

    /// <summary>
    /// Reloads only the two field lists for the newly chosen product; the product names and their
    /// counts stay as they were.
    /// </summary>
    protected void UxListBoxProducts_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        this.LoadAddtionalFields();
        this.UxButtonSave.Enabled = true;
        this.ClearFooterTextBox();
        this.UxLabelError.Visible = false;
    }

    private void ClearFooterTextBox()
    {
        // If the footer holds no RadTextBox with that ID, nothing is cleared.
        if (!(this.UxListBoxSelected.Footer.FindControl("UxTextBoxOption") is RadTextBox footerTextBox))
        {
            return;
        }
        footerTextBox.Text = string.Empty;
    }

    private void LoadAddtionalFields()
    {
        // Hosts work on the portal chosen in the selector; other admins on their own portal.
        var portalId = Global.IsHost() ? new Guid(this.PortalSelector1.Selected.ToString()) : base.PortalId;

        // Both lists are emptied before the product check, so no selected product leaves them
        // empty rather than stale.
        this.UxListBoxAvailable.Items.Clear();
        this.UxListBoxSelected.Items.Clear();

        var selectedProductId = this.UxListBoxProducts.SelectedValue;
        if (string.IsNullOrEmpty(selectedProductId))
        {
            return;
        }
        var productId = new Guid(selectedProductId);

        using (var context = new SkylineEntities())
        {
            var additionalFieldIds = context.AdditionalFieldAssignments.Where(afa => afa.PortalId == portalId && afa.ProductId == productId)
                                                                       .Select(afa => afa.AdditionalFieldId)
                                                                       .ToList();

            // Available fields are the portal's fields not yet assigned to this product, sorted by
            // label. For example, with fields A, B and C and only B assigned, the list shows A and
            // C.
            var additionalFields = context.AdditionalFields.Where(af => af.PortalId == portalId && !additionalFieldIds.Contains(af.AdditionalFieldId)).OrderBy(af => af.Label).Select(af => new { af.Label, af.AdditionalFieldId }).ToList();
            foreach (var additionalField in additionalFields)
            {
                var item = new RadListBoxItem
                               {
                                   Text = additionalField.Label,
                                   Value = additionalField.AdditionalFieldId.ToString()
                               };
                this.UxListBoxAvailable.Items.Add(item);
            }

            // Selected items show the label stored on the assignment, which can differ from the
            // field's own label, in DisplayOrder, which the save writes as each item's list
            // position.
            var selectedAdditionalFields = context.AdditionalFieldAssignments.Where(afa => afa.PortalId == portalId
                                                                                                                        && afa.ProductId == productId)
                .OrderBy(afa => afa.DisplayOrder)
                .Select(afa => new { afa.Label, afa.AdditionalFieldId })
                .ToList();
            foreach (var additionalField in selectedAdditionalFields)
            {
                var item = new RadListBoxItem
                               {
                                   Text = additionalField.Label,
                                   Value = additionalField.AdditionalFieldId.ToString()
                               };
                this.UxListBoxSelected.Items.Add(item);
            }
        }
    }

    /// <summary>
    /// Steps run in this order: check label length, apply the footer text, check the field count,
    /// save the heading, then replace the product's assignments. Only a failure in the first two
    /// checks stops the save before anything is written.
    /// </summary>
    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        this.UxLabelError.Visible = false;
        var footerTextBox = this.UxListBoxSelected.Footer.FindControl("UxTextBoxOption") as RadTextBox;
        if (footerTextBox.Text.Length > 50)
        {
            this.UxLabelError.Text = "Field Label is limited to 50 characters";
            this.UxLabelError.Visible = true;
            return;
        }
        var optionValue = footerTextBox.Text;
        // An empty footer box, or no selected item, leaves every label as it is.
        if (!string.IsNullOrEmpty(optionValue) && this.UxListBoxSelected.SelectedItem != null)
        {
            this.UxListBoxSelected.SelectedItem.Text = optionValue;
        }

        var numOfFields = this.UxListBoxSelected.Items.Count;
        // Twenty selected fields are accepted; twenty-one stop the save before the heading or any
        // assignment is written.
        if (numOfFields > 20)
        {
            this.UxLabelError.Text = "You can only assign up to 20 Addtionial Fields to a Product";
            this.UxLabelError.Visible = true;
            return;
        }
        var selectedProductIndex = 0;
        // Remembers the product's position so the reload below can select the same product again.
        if (this.UxListBoxProducts.SelectedItem != null)
        {
            selectedProductIndex = this.UxListBoxProducts.SelectedItem.Index;
        }

        var portalId = Global.IsHost() ? new Guid(this.PortalSelector1.Selected.ToString()) : base.PortalId;
        // The heading is saved before the product check, so it is stored even when no product is
        // selected.
        ConfigHelper.SaveConfigString("AddtionalFieldsHeading", this.UxTextBoxAddtionalFieldsHeading.Text, portalId, base.GetEfContext());

        var selectedProductId = this.UxListBoxProducts.SelectedValue;
        if (string.IsNullOrEmpty(selectedProductId))
        {
            return;
        }
        var productId = new Guid(selectedProductId);
        // The deletion commits in its own context before the loop below, so the loop starts from a
        // product with no assignments.
        this.DeleteAssignedAddtionalFields(portalId, productId);

        var isNewRecord = false;
        var saveFailed = false;
        using (var context = new SkylineEntities())
        {
            foreach (RadListBoxItem item in this.UxListBoxSelected.Items)
            {
                var label = item.Text;
                var additionalFieldId = item.Value;
                // An empty or non-GUID item value leaves Guid.Empty, and that item is skipped
                // without an error.
                var itemAdditionalFieldId = Guid.Empty;
                if (!string.IsNullOrEmpty(additionalFieldId))
                {
                    Guid.TryParse(additionalFieldId, out itemAdditionalFieldId);
                }
                // Reset for each item so one new row does not mark the next item as new.
                isNewRecord = false;

                if (itemAdditionalFieldId != Guid.Empty)
                {
                    // If the same field is listed twice, the second pass finds the row saved by
                    // the first and overwrites its label and order.
                    var additionalFieldAssignment = context.AdditionalFieldAssignments.FirstOrDefault(afa => afa.PortalId == portalId
                                                              && afa.ProductId == productId
                                                                                              && afa.AdditionalFieldId
                                                                                              == itemAdditionalFieldId);
                    if (additionalFieldAssignment is null)
                    {
                        additionalFieldAssignment = new AdditionalFieldAssignment { AssignmentID = Guid.NewGuid() };
                        isNewRecord = true;
                    }

                    additionalFieldAssignment.AdditionalFieldId = itemAdditionalFieldId;
                    additionalFieldAssignment.Label = label;
                    additionalFieldAssignment.ProductId = productId;
                    additionalFieldAssignment.PortalId = portalId;
                    // Zero-based list position, so the third selected item gets DisplayOrder 2 and
                    // the reload keeps this order.
                    additionalFieldAssignment.DisplayOrder = item.Index;
                    if (isNewRecord)
                    {
                        context.AdditionalFieldAssignments.Add(additionalFieldAssignment);
                    }
                    // Each field is saved on its own, and a failure is logged and skipped. One bad
                    // row does not stop the others, but the product can end up with fewer
                    // assignments than were listed, and an error is then shown on the page.
                    try
                    {
                        context.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        Logging.ErrorLog("AssignAdditionalFields", "UxButtonSave", ex.Message);
                        saveFailed = true;
                    }
                }
            }
        }

        // LoadProducts hides the error label, so the failure message is set only after the reload.
        this.LoadProducts(selectedProductIndex);
        if (saveFailed)
        {
            this.UxLabelError.Text = "One or more Additional Fields could not be saved";
            this.UxLabelError.Visible = true;
        }
    }

    /// <summary>
    /// Removes every assignment of one product in one portal and commits them in a single
    /// SaveChanges; with none found nothing is saved.
    /// </summary>
    private void DeleteAssignedAddtionalFields(Guid portalId, Guid productId)
    {
        using (var context = new SkylineEntities())
        {
            var additionalFieldAssignments = context.AdditionalFieldAssignments.Where(afa => afa.PortalId == portalId
                                                      && afa.ProductId == productId);
            // Any() and the loop below each run the query, and removal happens only when at least
            // one row exists.
            if (additionalFieldAssignments.Any())
            {
                foreach (var additionalFieldAssignment in additionalFieldAssignments)
                {
                    context.AdditionalFieldAssignments.Remove(additionalFieldAssignment);
                }
                context.SaveChanges();
            }
        }
    }

    /// <summary>
    /// Renames the selected item in the list only; nothing reaches the database until Save is
    /// clicked. An empty box sets the label to an empty string.
    /// </summary>
    protected void UxButtonSaveItem_Click(object sender, EventArgs e)
    {
        this.UxLabelError.Visible = false;
        if (!(this.UxListBoxSelected.Footer.FindControl("UxTextBoxOption") is RadTextBox footerTextBox))
        {
            return;
        }
        var selectedItem = this.UxListBoxSelected.SelectedItem;
        // With no item selected the box is just cleared.
        if (selectedItem is null)
        {
            footerTextBox.Text = string.Empty;
            return;
        }

        if (footerTextBox.Text.Length > 50)
        {
            this.UxLabelError.Text = "Field Label is limited to 50 characters";
            this.UxLabelError.Visible = true;
            return;
        }
        var optionValue = footerTextBox.Text;
        this.UxListBoxSelected.SelectedItem.Text = optionValue;
    }

    /// <summary>
    /// Fills the footer box from the newly selected item. SelectedValue must be a GUID string, or
    /// Guid.Parse throws.
    /// </summary>
    protected void UxListBoxSelected_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.UxLabelError.Visible = false;
        if (!(this.UxListBoxSelected.Footer.FindControl("UxTextBoxOption") is RadTextBox footerTextBox))
        {
            return;
        }
        var additionalFieldId = this.UxListBoxSelected.SelectedValue;
        var addtionalFieldId = Guid.Parse(additionalFieldId);

        var controlType = string.Empty;

        using (var context = new SkylineEntities())
        {
            // A field id not found in the portal's fields gives a null control type, which falls
            // to the editable branch below.
            controlType = context.AdditionalFields.Where(af => af.AdditionalFieldId == addtionalFieldId).Select(af => af.ControlType).FirstOrDefault();
        }

        // Only the "dropdown" and "checkbox" control types lock the box; any other type, null
        // included, makes the label editable and pre-filled with the current text.
        var isChoiceList = controlType == "dropdown" || controlType == "checkbox";
        if (isChoiceList)
        {
            footerTextBox.Text = string.Empty;
            footerTextBox.Enabled = false;
        }
        else
        {
            footerTextBox.Text = this.UxListBoxSelected.SelectedItem.Text;
            footerTextBox.Enabled = true;
        }
    }

    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // A new portal always starts on its first product, since the old index may not exist in
        // the new list.
        this.LoadProducts(0);
    }

    protected void UxListBoxAvailable_OnTransferred(object sender, RadListBoxTransferredEventArgs e)
    {
        // Moving items between lists changes the selection, so the footer text is dropped to keep
        // it from being applied to another item.
        this.ClearFooterTextBox();
    }

    protected void UxButtonDefine_Click(object sender, EventArgs e)
    {
        // Response.Redirect with one argument ends the current response, so no code after it runs.
        Response.Redirect("~/Admin/AdditionalFields.aspx");
    }

    #endregion Methods
}
