/*
 * Admin page for managing a portal's product categories and assigning products to them, using two
 * transfer list boxes: products in the selected category and products not in it.
 * LoadProductCategories rebuilds everything for the portal chosen in PortalSelector1. It binds the
 * categories to a list and a tab strip, then fills both product lists for the first category.
 * Selecting a category, adding, renaming, deleting or switching portal re-runs part or all of that
 * load. Each transfer between the product lists re-saves the membership of every listed product.
 * Every helper call gets its context from GetEfContext, and the portal id is parsed from the
 * selector each time.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library.Helpers.ConversionHelpers;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Objects;
using Zalrivex.Skyline.Web.Pages.Admin;
using static Zalrivex.Skyline.Web.Pages.Global;
using Zalrivex.Syline.Translations;
using Telerik.Web.UI;
using Zalrivex.Skyline.Library.Constants;
using Zalrivex.Skyline.Web.Pages;

public partial class Admin_ProductCategories : AdminBasePage
{
    protected override void OnInit(EventArgs e)
    {
        // The base initialization runs before the AllowHosts and AllowPortalAdmins flags are
        // turned on.
        base.OnInit(e);
        AllowHosts = true;
        AllowPortalAdmins = true;
    }

    private void Translate()
    {
    }

    /// <summary>
    /// Works in two modes. With at least one category, it binds categories, shows Edit/Delete,
    /// selects the first item and fills both product lists for it. With none, it lists products
    /// from ResetAvailableProducts as unallocated, hides the edit buttons, and empties and disables
    /// the allocated list. It then returns before any code that reads SelectedItem.
    /// </summary>
    private void LoadProductCategories()
    {
        Guid portalId = GetPortalId();
        SkylineEntities context = GetEfContext();

        // The config lookup is keyed by the inherited PortalId, while the product queries below
        // use the selector's portalId.
        var useDefault = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));

        // Clearing first keeps earlier items from staying in the list when the new data is bound.
        UxListCategories.Items.Clear();
        var categories = ProductHelper.GetProductCategories(portalId, context);

        if (categories.Any())
        {
            UxListCategories.DataSource = categories;
            UxListCategories.DataTextField = "CategoryName";
            UxListCategories.DataValueField = "ProductCategoryId";
            UxListCategories.DataBind();

            UxTabStrip.DataSource = categories;
            UxTabStrip.DataTextField = "CategoryName";
            UxTabStrip.DataValueField = "ProductCategoryId";
            UxTabStrip.DataBind();

            var button = UxListCategories.Footer.FindControl("UxButtonDelete") as RadButton;
            if (button != null)
                button.Visible = true;

            button = UxListCategories.Footer.FindControl("UxButtonEdit") as RadButton;
            if (button != null)
                button.Visible = true;
        }
        else
        {
            // Setup an edit of the product categories
            UxListUnallocated.DataSource = ProductHelper.ResetAvailableProducts(portalId, useDefault, context);
            UxListUnallocated.DataTextField = "Name";
            UxListUnallocated.DataValueField = "ProductId";
            UxListUnallocated.DataBind();

            // Hide the edit menu
            var button = UxListCategories.Footer.FindControl("UxButtonDelete") as RadButton;
            if (button != null)
                button.Visible = false;

            button = UxListCategories.Footer.FindControl("UxButtonEdit") as RadButton;
            if (button != null)
                button.Visible = false;

            UxListAllocated.Items.Clear();
            var label = UxListAllocated.Header.FindControl("UxLabelAllocated") as RadLabel;
            if (label != null)
            {
                label.Text = "Please create a Product Category";
            }

            var text = UxListCategories.Footer.FindControl("UxTextBoxCategory") as RadTextBox;
            if (text != null)
            {
                text.Text = string.Empty;
            }
            UxListAllocated.Enabled = false;

            return;
        }

        // Selecting index 0 makes SelectedItem non-null for the reads that follow; the list has at
        // least one item at this point.
        UxListCategories.Items[0].Selected = true;

        Guid id;
        var text1 = UxListCategories.SelectedItem.Value;

        if (!Guid.TryParse(text1, out id))
        {
            return;
        }

        UxListAllocated.Enabled = true;
        var listText = UxListCategories.Footer.FindControl("UxTextBoxCategory") as RadTextBox;
        // The category name goes into the footer text box so that Edit can rename it.
        listText.Text = UxListCategories.SelectedItem.Text;

        var listLabel = UxListAllocated.Header.FindControl("UxLabelAllocated") as RadLabel;
        listLabel.Text = UxListCategories.SelectedItem.Text;

        if (!categories.Any()) return;

        UxListUnallocated.DataSource = ProductHelper.GetProductsNotInCategory(id, portalId, useDefault, GetEfContext());
        UxListUnallocated.DataTextField = "Name";
        UxListUnallocated.DataValueField = "ProductId";
        UxListUnallocated.DataBind();

        UxListAllocated.DataSource = ProductHelper.GetProductsInCategory(id, portalId, useDefault, GetEfContext());
        UxListAllocated.DataTextField = "Name";
        UxListAllocated.DataValueField = "ProductId";
        UxListAllocated.DataBind();

    }

    /// <summary>
    /// Parses the selector's current value with the Guid constructor, which throws FormatException
    /// if the text is not a Guid.
    /// </summary>
    private Guid GetPortalId()
    {
        Guid potalId = new Guid(PortalSelector1.Selected.ToString());
        return potalId;
    }

    /// <summary>
    /// Adds a category named by the trimmed footer text. An empty or missing text box does nothing.
    /// The helper's result decides the outcome: -1 shows a failure alert, 0 reports a duplicate
    /// name, and any other value (for example 1) reloads the whole page state.
    /// </summary>
    protected void UxButtonAdd_Click(object sender, EventArgs e)
    {
        var text = UxListCategories.Footer.FindControl("UxTextBoxCategory") as RadTextBox;
        if (text == null || string.IsNullOrEmpty(text.Text))
        {
            return;
        }

        Guid portalId = GetPortalId();

        var newCategory = text.Text.Trim();
        var newID = Guid.NewGuid();

        var result = ProductHelper.AddProductCategory(newCategory, portalId, newID, GetEfContext());
        if (result == -1)
        {
            RadAjaxManager1.Alert("There was a problem addting the category " + newCategory);
            return;
        }
        else if (result == 0)
        {
            RadAjaxManager1.Alert("A category with this name already exists: " + newCategory);
            return;
        }
        
        LoadProductCategories();
    }

    /// <summary>
    /// Copies the selected category's name into the footer text box and the allocated-list header,
    /// then rebinds only the two product lists. The category list and tab strip are not reloaded.
    /// </summary>
    protected void UxListCategories_SelectedIndexChanged(object sender, EventArgs e)
    {
        Guid id;
        var text = UxListCategories.SelectedItem.Value;

        if (!Guid.TryParse(text, out id))
        {
            return;
        }

        var listText = UxListCategories.Footer.FindControl("UxTextBoxCategory") as RadTextBox;
        // If either control is missing, the handler stops before loading products, so the product
        // lists keep the previous category's items.
        if (listText == null) return;

        var listLabel = UxListAllocated.Header.FindControl("UxLabelAllocated") as RadLabel;
        if (listLabel == null) return;

        listText.Text = UxListCategories.SelectedItem.Text;
        listLabel.Text = UxListCategories.SelectedItem.Text;

        Guid portalId = GetPortalId();
        LoadProducts(id, portalId);

    }

    /// <summary>
    /// Requires a selected item with a Guid value; either failure shows an alert instead of calling
    /// the helper. After a successful delete, a full reload selects the first remaining category,
    /// or switches to the empty mode.
    /// </summary>
    protected void UxButtonDelete_Click(object sender, EventArgs e)
    {
        if (UxListCategories.SelectedItems.Count == 0)
        {
            RadAjaxManager1.Alert("Please select a category to delete");
            return;
        }

        var catogoryName = UxListCategories.SelectedItem.Text;
        Guid id;
        if (!Guid.TryParse(UxListCategories.SelectedItem.Value, out id))
        {
            RadAjaxManager1.Alert("There was a problem deleting the category " + catogoryName);
            return;
        }
       
        Guid walletId = new Guid(PortalSelector1.Selected.ToString());
        var useDefault = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));

        var result = ProductHelper.DeleteProductCategory(id, useDefault, walletId, GetEfContext());
        if (!result)
        {
            RadAjaxManager1.Alert("There was a problem deleting the category " + catogoryName);
            return;
        }
       
        LoadProductCategories();
    }

    /// <summary>
    /// Writes the current contents of both lists, not just the moved items. Example: allocated A, B
    /// and unallocated C gives SetProductCategory for A and B, then RemoveProductCategory for C,
    /// all for the selected category. Items whose value is not a Guid are skipped.
    /// </summary>
    private void SaveProductCategories()
    {
        if (UxListCategories.Items.Count == 0) return;

        // The helpers take the portal as a nullable Guid, so the parsed id is wrapped.
        var  portalId = new Guid?(GetPortalId());
        var useDefault = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));

        Guid catgoryId;
        if (!Guid.TryParse(UxListCategories.SelectedItem.Value, out catgoryId))
        {
            return;
        }

        Guid productId;
        foreach (var item in UxListAllocated.Items)
        {
            if (Guid.TryParse(item.Value, out productId))
            {
                ProductHelper.SetProductCategory(productId, catgoryId, portalId, useDefault, GetEfContext());
            }
        }


        foreach (var item in UxListUnallocated.Items)
        {
            if (Guid.TryParse(item.Value, out productId))
            {
                ProductHelper.RemoveProductCategory(productId, catgoryId, portalId, useDefault, GetEfContext());
            }
        }

    }

    protected void UxButtonSelectProducts_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Admin/PortalProducts.aspx");
    }

    /// <summary>
    /// First saves each category's position, paired with its text, for every item in the list. This
    /// runs before any early return, so the order is stored even when no rename happens. It then
    /// renames the selected category to the trimmed footer text. The text box is cleared and the
    /// page reloaded only if the helper reports success.
    /// </summary>
    protected void UxButtonEdit_Click(object sender, EventArgs e)
    {
        var portalId = new Guid(PortalSelector1.Selected.ToString());
        int index;
        string text;
        foreach (var categoryItem in UxListCategories.Items)
        {
            index = categoryItem.Index;
            text = categoryItem.Text;

            ProductHelper.SaveProductCategoryOrder(index, text, portalId, GetEfContext());
        }

        if (UxListCategories.SelectedItems.Count == 0) return;

        Guid id;
        if (!Guid.TryParse(UxListCategories.SelectedItem.Value, out id)) { return; }

        var listText = UxListCategories.Footer.FindControl("UxTextBoxCategory") as RadTextBox;
        if (listText == null || string.IsNullOrEmpty(listText.Text)) return;

        var updated = listText.Text.Trim();
        if (!ProductHelper.EditProductCategory(updated, id, portalId, GetEfContext()))
        {
            return;
        }

        listText.Text = string.Empty;

        LoadProductCategories();
    }

    /// <summary>
    /// The radio value must match a TabStripAlign member name; Enum.Parse throws ArgumentException
    /// otherwise. The value is also kept in the TabStyle field and saved as the portal's
    /// "ProductGrouping.TabAlign" config.
    /// </summary>
    protected void ChangeAlignment(object sender, EventArgs e)
    {
        var align = ((RadioButtonList) sender).SelectedValue;
        UxTabStrip.Align = (TabStripAlign) Enum.Parse(typeof (TabStripAlign), align);
        TabStyle.Value = align;

        var portalId = new Guid(PortalSelector1.Selected.ToString());
        ConfigHelper.SaveConfigString("ProductGrouping.TabAlign", TabStyle.Value, portalId, GetEfContext());

    }

    protected void UxButtonBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Admin/Default.aspx");
    }

    /// <summary>
    /// After the full reload, the product lists are bound again for whichever category is selected.
    /// When the portal has no categories, SelectedItem is null and the empty-mode lists from the
    /// reload stay as they are.
    /// </summary>
    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        LoadProductCategories();

        var portalId = GetPortalId();

        if (UxListCategories.SelectedItem == null)
        {
            return;
        }

        Guid catId;
        var catText = UxListCategories.SelectedItem.Value;

        if (!Guid.TryParse(catText, out catId))
        {
            return;
        }

        LoadProducts(catId, portalId);
    }

    /// <summary>
    /// Binds the in-category products to the allocated list and the rest to the unallocated list,
    /// each from a separate GetEfContext call.
    /// </summary>
    private void LoadProducts(Guid categoryId,Guid portalId)
    {

        var useDefault = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));

        UxListAllocated.DataSource = ProductHelper.GetProductsInCategory(categoryId, portalId, useDefault, GetEfContext());
        UxListAllocated.DataTextField = "Name";
        UxListAllocated.DataValueField = "ProductId";
        UxListAllocated.DataBind();

        UxListUnallocated.DataSource = ProductHelper.GetProductsNotInCategory(categoryId, portalId, useDefault, GetEfContext());
        UxListUnallocated.DataTextField = "Name";
        UxListUnallocated.DataValueField = "ProductId";
        UxListUnallocated.DataBind();
    }

    /// <summary>
    /// Both transfer handlers persist the whole state of both lists once the transfer has taken
    /// place.
    /// </summary>
    protected void UxListAllocated_Transferred(object sender, RadListBoxTransferredEventArgs e)
    {
        SaveProductCategories();
    }

    protected void UxListUnallocated_Transferred(object sender, RadListBoxTransferredEventArgs e)
    {
       SaveProductCategories();
    }
}
