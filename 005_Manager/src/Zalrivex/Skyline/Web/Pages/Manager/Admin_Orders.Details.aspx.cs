/*
 * Code-behind for an order-management page that shows a grid of order details and a details panel
 * for one selected row. Lookups go through the shared `context` entity set, scoped to the current
 * `PortalId` where relevant. The Set* methods switch panel controls between editable and read-only
 * from permission flags, and the `isPdfFile`/`isZipFile` state adjusts some of them. The dropdown
 * helpers refill Telerik lists and preselect a stored value. Grid commands either open the panel
 * for a row, storing its id in a hidden field before loading it, or move the row to a deleted
 * status and rebind.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Telerik.Web.UI;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.BusinessLayer;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public partial class Admin_Orders : ManagerBasePage
    {
        // Helper method to get custom option label
        private string GetCustomOptionLabel(string elementType, Guid orderDetailId)
        {
            // The label starts empty, so an element type not listed below goes straight on to the
            // portal title lookup.
            string label = string.Empty;
            
            // Each listed type reads its own per-detail custom option name column; FirstOrDefault
            // yields null when no detail has this id, which also triggers the fallbacks.
            switch (elementType)
            {
                case "CustomDocumentOptions1":
                    label = context.OrderDetails
                        .Where(od => od.OrderDetailId == orderDetailId)
                        .Select(od => od.CustomDocumentOption1Name)
                        .FirstOrDefault();
                    break;
                case "CustomDocumentOptions2":
                    label = context.OrderDetails
                        .Where(od => od.OrderDetailId == orderDetailId)
                        .Select(od => od.CustomDocumentOption2Name)
                        .FirstOrDefault();
                    break;
                case "CustomDocumentOptions3":
                    label = context.OrderDetails
                        .Where(od => od.OrderDetailId == orderDetailId)
                        .Select(od => od.CustomDocumentOption3Name)
                        .FirstOrDefault();
                    break;
                case "CustomDocumentOptions4":
                    label = context.OrderDetails
                        .Where(od => od.OrderDetailId == orderDetailId)
                        .Select(od => od.CustomDocumentOption4Name)
                        .FirstOrDefault();
                    break;
                case "CustomDocumentOptions5":
                    label = context.OrderDetails
                        .Where(od => od.OrderDetailId == orderDetailId)
                        .Select(od => od.CustomDocumentOption5Name)
                        .FirstOrDefault();
                    break;
                case "CustomDocumentOptions6":
                    label = context.OrderDetails
                        .Where(od => od.OrderDetailId == orderDetailId)
                        .Select(od => od.CustomDocumentOption6Name)
                        .FirstOrDefault();
                    break;
            }
            
            // Second source is the portal-wide title for this element type, filtered by the
            // current PortalId.
            if (string.IsNullOrEmpty(label))
            {
                label = context.ProductElementTitles
                    .Where(pet => pet.PortalId == this.PortalId && pet.ElementType == elementType)
                    .Select(pet => pet.Title)
                    .FirstOrDefault();
            }

            // Last resort, so the method never returns an empty label: "CustomDocumentOptions3"
            // becomes "Custom Document Options3".
            if (string.IsNullOrEmpty(label))
            {
                label = AddSpaces(elementType);
            }

            return label;
        }
        
        private string AddSpaces(string elementType)
        {
            // A space goes only where a lowercase letter is followed by an uppercase one, so
            // digits stay attached and runs of capitals are not split: "PDFFile" is returned
            // unchanged.
            string title = Regex.Replace(elementType, "(?<=[a-z])(?=[A-Z])", " ");
            return title;
        }
               
        private void SetEditCustomerInformation(bool editPermissions)
        {          
            // The flag is inverted because ReadOnly is true when editing is not allowed; the same
            // pattern applies to every customer field below.
            UxNamePrefix.ReadOnly = !editPermissions;
            UxFirstName.ReadOnly = !editPermissions;
            UxFamilyName.ReadOnly = !editPermissions;
            UxEmailAddress.ReadOnly = !editPermissions;
            UxPhoneNumber.ReadOnly = !editPermissions;
            UxOrganisationName.ReadOnly = !editPermissions;
            UxStreet.ReadOnly = !editPermissions;
            UxCity.ReadOnly = !editPermissions;
            UxRegion.ReadOnly = !editPermissions;
            UxPostCode.ReadOnly = !editPermissions;
        }
        
        private void SetSaveDetails(bool permissions)
        {
            // Without permission the Save button is hidden outright rather than disabled.
            UxButtonSave.Visible = permissions;
        }
      
        private void SetEditPrintingDetails(bool permissions, bool zipFile)
        {
            UxDropDownBodyPaper.Enabled = permissions;
            UxDropDownFrontPaper.Enabled = permissions;
            UxDropDownBackPaper.Enabled = permissions;
            UxDropDownListBinding.Enabled = permissions;
            UxDropDownBodyPrintedSides.Enabled = permissions;
            UxDropDownBodyColour.Enabled = permissions;
            UxDocumentLaminated.Enabled = permissions;
            UxDropDownFrontPrintedSides.Enabled = permissions;
            UxDropDownFrontColour.Enabled = permissions;
            UxFrontLaminated.Enabled = permissions;
            UxDropDownBackPrintedSides.Enabled = permissions;
            UxDropDownBackColour.Enabled = permissions;
            UxBackLamiated.Enabled = permissions;
            UxDropDownPriority.Enabled = permissions;
            UxDropDownDelivery.Enabled = permissions;
            UxDropDownScaling.Enabled = permissions;
            UxDropDownFolding.Enabled = permissions;
            UxDropDownHolePunching.Enabled = permissions;
            UxDropDownStapling.Enabled = permissions;
            UxTextBoxPages.ReadOnly = !permissions;
            UxTextBoxCopies.ReadOnly = !permissions;

            // For PDF documents the page count stays read-only even with permission; this must
            // come after the permission assignment above or it would be overwritten.
            if (isPdfFile == true)
            {
                UxTextBoxPages.ReadOnly = true;
            }
        }
        private void SetEditAccountInformation(bool permissions)
        {
            UxTextBoxAccountCode.ReadOnly = !permissions;
            UxTextBoxAccountName.ReadOnly = !permissions;
            UxTextBoxAccountDesc.ReadOnly = !permissions;
        }
        
        private void SetRecalculatePrice(bool permissions)
        {
            // The two date controls swap visibility: with permission the editable RequiredDate
            // shows, without it RequiredDateInput shows, so only one is ever visible.
            UxTextBoxPrice.ReadOnly = !permissions;
            UxButtonCalcultePrice.Visible = permissions;
            RequiredDate.Visible = permissions;
            RequiredDateInput.Visible = !permissions;
        }
        
        private void SetViewDocument(bool permissions)
        {
            // Visibility is only touched for PDF or zip documents; otherwise DownloadPDF keeps
            // whatever visibility it already had.
            if (isPdfFile == true || isZipFile== true)
            {
                DownloadPDF.Visible = permissions;
            }

            int subscriptionExpiryDays = ApplicationManager.GetDaysToSubscriptionExpiry();

            // Enabling ignores permissions and depends only on subscription time; zero or negative
            // days left disables the download.
            if (subscriptionExpiryDays > 0)
            {
                DownloadPDF.Enabled = true;
            }
            else
            {
                DownloadPDF.Enabled = false;
            }
        }

        private RadDropDownList PopulateDownList(RadDropDownList dropdown, string selectedValue, List<ProductElement> productElements)
        {
            DropDownListItem item = new DropDownListItem();
            DropDownListItem selectedItem = new DropDownListItem();

            // The blank item is added before the null check, so the list always has an empty first
            // entry even when productElements is null.
            dropdown.Items.Clear();
            item.Value = string.Empty;
            item.Text = string.Empty;
            dropdown.Items.Add(item);

            if (productElements == null)
                return dropdown;

            foreach (ProductElement productElement in productElements)
            { 
                item = new DropDownListItem();
                item.Text = productElement.Name;
                item.Value = productElement.Value;
                dropdown.Items.Add(item);
            }

            // Selection tries the value first and then the display text, so a stored string
            // matching either a ProductElement Value or its Name gets selected; null or empty
            // selectedValue selects nothing explicitly.
            bool findByValue = false;
            if (!string.IsNullOrEmpty(selectedValue))
            {
                selectedItem = dropdown.FindItemByValue(selectedValue);
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                    findByValue = true;
                }
            }

            if ((!findByValue) && (!string.IsNullOrEmpty(selectedValue)))
            {
                selectedItem = dropdown.FindItemByText(selectedValue);
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                }
            }

            return dropdown;
        }
        
        /// <summary>
        /// Populate the paper lists.
        /// </summary>
        private RadDropDownList PopulatePaperList(RadDropDownList dropdown, string selectedName, List<ProductControlItem> paperList)
        {
             // Paper items use ControlItemId as the value and are matched to selectedName by name
             // rather than by id.
             DropDownListItem item = new DropDownListItem();
            DropDownListItem selectedItem = new DropDownListItem();
            string stringID = string.Empty;

            dropdown.Items.Clear();
            item.Value = string.Empty;
            item.Text = string.Empty;
            dropdown.Items.Add(item);

            if (paperList == null)
                return dropdown;

            // Build the list
            foreach (ProductControlItem productControlItem in paperList)
            {
                item = new DropDownListItem();
                item.Text = productControlItem.Name;
                item.Value = productControlItem.ControlItemId.ToString();
                // This is a case-insensitive match that remembers the id of the last item whose
                // name equals selectedName; a null selectedName skips it.
                if (selectedName != null && productControlItem.Name.ToLower() == selectedName.ToLower())
                {
                    stringID = productControlItem.ControlItemId.ToString();
                }
                dropdown.Items.Add(item);
            }
            
            // Select the appropriate paper.
            if (!string.IsNullOrEmpty(selectedName))
            {
                // An exact-text match is tried first; if the case differs, the id captured in the
                // loop is used instead, so "a4 gloss" still selects an item named "A4 Gloss".
                selectedItem = dropdown.FindItemByText(selectedName);
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                }
                else
                {
                    selectedItem = dropdown.FindItemByValue(stringID);
                }
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                }

            }
                        
            return dropdown;
        }
        
        private string GetGridValue(GridDataItem item, string name)
        {
            try
            {
                // The cell text goes through ReplaceHtmlCode; any exception from the column lookup
                // or the conversion yields an empty string instead.
                string s = ReplaceHtmlCode(item[name].Text);
                return s;

            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        
        private DateTime GetGridDate(GridDataItem item, string name)
        {
            try
            {
                // A missing or unparseable cell returns the fixed fallback date below instead of
                // throwing.
                DateTime dateTime = Convert.ToDateTime(item[name].Text);
                return dateTime;
            }
            catch (Exception)
            {
                return Convert.ToDateTime("01/01/1753 00:00:00");
            }
        }

        private Guid GetProductId(Guid orderDetailId, SkylineEntities context)
        {
            Guid id;

            // ProductID is nullable, so both a null column and a missing row end up as Guid.Empty.
            Guid? dbId = (from od in context.OrderDetails
                          where od.OrderDetailId == orderDetailId
                          select od.ProductID).FirstOrDefault();
            id = (dbId.HasValue) ? dbId.GetValueOrDefault() : Guid.Empty;

            return id;
        }
        
        private Guid GetTrackingId(Guid orderDetailId, SkylineEntities context)
        {

            // Tracking rows are matched by comparing OrderDetailStatusId with the given order
            // detail id; with no match, FirstOrDefault on a Guid gives Guid.Empty.
            Guid id = (from jtt in context.JobTicketTrackings
                       where jtt.OrderDetailStatusId == orderDetailId
                       select jtt.TrackingId).FirstOrDefault();
           
            return id;
        }

       
        #region Show Control methods

        protected void ShowPreview(object sender, System.Web.UI.ImageClickEventArgs e)
        {

        }
        #endregion

        private Guid GetDocumentId(Guid OrderDetailId, SkylineEntities context)
        {

            Guid id;

            // This uses the same lookup as GetProductId, but for DocumentId; null or a missing row
            // gives Guid.Empty.
            Guid? dbId =
                (from od in context.OrderDetails
                 where od.OrderDetailId == OrderDetailId
                 select od.DocumentId).FirstOrDefault();

            id = (dbId.HasValue) ? dbId.GetValueOrDefault() : Guid.Empty;

            return id;
        }


        protected void RadGrid1_Init(object sender, EventArgs e)
        {
        }
        
        protected string TranslateMenuItem(string title)
        {
            // Known filter menu keys map to translated strings; any other title passes through
            // unchanged.
            switch (title)
            {
                case "NoFilter":
                    return Zalrivex.Skyline.Translations.Website.NoFilter;
                case "StartsWith":
                    return Zalrivex.Skyline.Translations.Website.StartsWith;
                case "EndsWith":
                    return Zalrivex.Skyline.Translations.Website.EndsWith;
                case "Contains":
                    return Zalrivex.Skyline.Translations.Website.Contains;
                default:
                    return title;
            }
        }
        
        protected void RadGrid1_ItemCommand(object sender, GridCommandEventArgs e)
        {
            // EditRecord opens the details panel for the clicked row; rows that are not data items
            // are ignored.
            if (e.CommandName == "EditRecord")
            {
                GridDataItem item = e.Item as GridDataItem;
                if (item == null)
                    return;

                // Clearing the previous selection keeps only the clicked row's data on screen.
                foreach (GridDataItem selectedItem in RadGrid1.SelectedItems)
                {
                    selectedItem.Selected = false;
                }

              
                PanelDetails.Visible = true;
                // The hidden field keeps the id across postbacks; a malformed cell value makes the
                // Guid constructor below throw, and that exception is not caught here.
                HddenFieldOrderDetailId.Value = item["OrderDetailId"].Text;

                Guid orderDetailId = new Guid(HddenFieldOrderDetailId.Value);
                // The printed date is shown first, then the rest of the panel is filled from the
                // database id and the grid row.
                ShowDatePrinted(orderDetailId);
                PopulateOrderDetailsPanel(orderDetailId, item);

                string status = GetGridValue(item, "Status");
                try
                {
                    // A status may appear in the combo with a " *" suffix, so the plain text is
                    // tried and then the suffixed text; any error is swallowed and leaves the
                    // combo's current selection.
                    RadComboBoxItem menuItem = (RadComboBoxItem)(UxComboBoxChangeStatus.FindItemByText(status) ?? (UxComboBoxChangeStatus.FindItemByText(status + " *")));
                    if (menuItem != null)
                        menuItem.Selected = true;
                }
                catch (Exception)
                {
                }

                // Each open resets the panel to its first tab and page.
                UxTabStripDetails.Tabs[0].Selected = true;
                UxMultiPage1.SelectedIndex = 0;
            }
            else if (e.CommandName == "DeleteRecord")
            {
                GridDataItem item = e.Item as GridDataItem;
                if (item == null)
                    return;

               
                try
                {
                    // This is a soft delete: the detail's status is set to the id held in
                    // HiddenFieldDeleteId and the row stays in the table. A bad Guid or a failed
                    // save returns before the grid rebinds.
                    Guid DeletedId = new Guid(HiddenFieldDeleteId.Value);
                    string orderDetailsId = item["OrderDetailId"].Text;
                    Guid fOrderDetailsId = new Guid(orderDetailsId);

                    OrderDetail dbRecord = context.OrderDetails.Where(od => od.OrderDetailId == fOrderDetailsId).FirstOrDefault();
                    // When no row has this id nothing is saved, but the grid is still rebound.
                    if (dbRecord != null)
                    {
                        dbRecord.OrderDetailStatusId = DeletedId;

                        context.SaveChanges();
                    }
                }
                catch (Exception)
                {
                    return;
                }

                // Rebinding reloads the grid so the changed status shows.
                RadGrid1.Rebind();
            }
        }

        protected void UxButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel only hides the panel; the stored order detail id stays in the hidden field.
            this.PanelDetails.Visible = false;
        }

    }

}
