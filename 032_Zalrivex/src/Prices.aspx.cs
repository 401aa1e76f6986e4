/*
 * Shows an admin grid of pricing media rows for one portal and one printer type, and tracks which
 * rows are checked. The grid gets its data through RadGrid1_OnNeedDataSource, which calls
 * BindGrid. Changing the portal selector or the price-list dropdown calls Rebind, so the grid asks
 * for data again with the new filters. The two checkbox handlers keep row checkboxes, row
 * selection and the header checkbox in step.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Controls;
using Telerik.Web.UI;

public partial class Admin_Prices : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
{
    /// <summary>
    /// Flat row shape for the grid: the pricing fields from a PricingMedias row plus Name from the
    /// joined ProductControlItems row.
    /// </summary>
    public class PricingMediaDto
    {
        public Guid PricingMediaId { get; set; }
        public Guid ControlItemId { get; set; }
        public Guid? PortalId { get; set; }
        public int QtyFrom { get; set; }
        public int QtyTo { get; set; }
        public decimal ColourSingleSided { get; set; }
        public decimal ColourDoubleSided { get; set; }
        public decimal MonoSingleSided { get; set; }
        public decimal MonoDoubleSided { get; set; }
        public decimal MediaCost { get; set; }
        public decimal LaminatingCost { get; set; }
        public int PrinterType { get; set; }
        public string Name { get; set; }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        // Lets hosts and portal admins open this page.
        AllowHosts = true;
        AllowPortalAdmins = true;
    }

    private void PopulateDropdownPriceLists()
    {
        DropDownListItem di = new DropDownListItem();
        di.Value = "1";
        di.Text = "Digital Printing";
        UxDropdownPrices.Items.Add(di);

        DropDownListItem di1 = new DropDownListItem();
        di1.Value = "2";
        di1.Text = "Offset Printing";
        UxDropdownPrices.Items.Add(di1);

        DropDownListItem di2 = new DropDownListItem();
        di2.Value = "3";
        di2.Text = "Wide Format Printing";
        UxDropdownPrices.Items.Add(di2);

        UxDropdownPrices.Items[0].Selected = true;
    }

    private List<PricingMediaDto> BindGrid()
    {
        // The selector's value is converted through its string form, so it must format as a Guid
        // or the constructor throws FormatException.
        Guid? portalId = new Guid(PortalSelector1.Selected.ToString());

        var reqOption = UxDropdownPrices.SelectedValue;

        // An empty selection keeps type 1, but a non-numeric value makes TryParse overwrite it
        // with 0, so "abc" filters on PrinterType 0.
        var printerType = 1;
        if (!string.IsNullOrEmpty(reqOption))
        {
            int.TryParse(reqOption, out printerType);
        }
        
        using (var context = new SkylineEntities())
        {
            // This is an inner join, so pricing rows with no matching control item in the same
            // portal are dropped. Only one printer type passes the filter, so rows end up sorted
            // by item name and then by starting quantity.
            var results = (from pm in context.PricingMedias
                           join pci in context.ProductControlItems
                             on pm.ControlItemId equals pci.ControlItemId
                           where pm.PortalId == portalId
                                 && pci.PortalId == portalId
                                 && pm.PrinterType == printerType
                           orderby pm.PrinterType, pci.Name, pm.QtyFrom
                           select new PricingMediaDto
                           {
                               PricingMediaId = pm.PricingMediaId,
                               ControlItemId = pm.ControlItemId,
                               PortalId = pm.PortalId,
                               QtyFrom = pm.QtyFrom,
                               QtyTo = pm.QtyTo,
                               ColourSingleSided = pm.ColourSingleSided,
                               ColourDoubleSided = pm.ColourDoubleSided,
                               MonoSingleSided = pm.MonoSingleSided,
                               MonoDoubleSided = pm.MonoDoubleSided,
                               MediaCost = pm.MediaCost,
                               LaminatingCost = pm.LaminatingCost,
                               PrinterType = pm.PrinterType,
                               Name = pci.Name
                           }).ToList();

            // ToList has already run the query, so the grid gets in-memory objects that stay
            // usable after the context is disposed.
            return results;
        }
    }

    /// <summary>
    /// The grid raises this whenever it needs data, including after Rebind, so the portal and
    /// printer type are read fresh each time.
    /// </summary>
    protected void RadGrid1_OnNeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
       
        RadGrid1.DataSource = BindGrid();
    }

    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        RadGrid1.Rebind();
    }

    /// <summary>
    /// Copies the row checkbox state onto its grid row's selection. It then ticks the header
    /// checkbox only if every row's CheckBox1 is checked, and the loop stops at the first unchecked
    /// one.
    /// </summary>
    protected void ToggleRowSelection(object sender, EventArgs e)
    {
        ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
        bool checkHeader = true;

        foreach (GridDataItem dataItem in RadGrid1.MasterTableView.Items)
        {
            if (!(dataItem.FindControl("CheckBox1") as CheckBox).Checked)
            {
                checkHeader = false;
                break;
            }
        }
        // Expects the grid to have a header item that contains a headerChkbox control.
        GridHeaderItem headerItem = RadGrid1.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
        (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;

        // Shows the selection count as a word: 0 gives None, 1 gives One, and 2 or more gives
        // Many.
        if (RadGrid1.SelectedItems.Count == 0)
        {
            UxTextBoxColourSS.Text = "None";
        }
        if (RadGrid1.SelectedItems.Count == 1)
        {
            UxTextBoxColourSS.Text = "One";
        }
        if (RadGrid1.SelectedItems.Count > 1)
        {
            UxTextBoxColourSS.Text = "Many";
        }
    }
    /// <summary>
    /// Applies the header checkbox state to every row's checkbox and selection. Unlike
    /// ToggleRowSelection, it leaves UxTextBoxColourSS unchanged.
    /// </summary>
    protected void ToggleSelectedState(object sender, EventArgs e)
    {
        CheckBox headerCheckBox = (sender as CheckBox);
        foreach (GridDataItem dataItem in RadGrid1.MasterTableView.Items)
        {
            (dataItem.FindControl("CheckBox1") as CheckBox).Checked = headerCheckBox.Checked;
            dataItem.Selected = headerCheckBox.Checked;
        }
    }

    /// <summary>
    /// Rebind makes the grid fetch again with the newly chosen printer type.
    /// </summary>
    protected void UxDropdownPrices_SelectedIndexChanged(object sender, DropDownListEventArgs e)
    {
        RadGrid1.Rebind();
    }
}
