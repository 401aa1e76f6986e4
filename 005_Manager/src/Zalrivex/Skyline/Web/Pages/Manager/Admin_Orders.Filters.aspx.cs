/*
 * Fills and filters the orders grid of a manager page. PopulateStatuses builds the status filter
 * list and the change-status list for a portal, and the date events keep the date pickers and the
 * period dropdown in step. RadGrid1_NeedDataSource picks one PrintStationProxyHelper query from
 * the mode stored in HiddenFieldGridDataSouce and, in "Selected" mode, from the value of the
 * chosen status. Hidden fields carry the mode, a status-changed flag, the last bound status value
 * and the selected detail id across postbacks. The FromDate and ToDate members are written by
 * several handlers and read back by the "Selected" query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlTypes;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.Web.Classes;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.Report.DataLayer;
using Telerik.Web.UI;
using Website = Zalrivex.Skyline.Translations.Website;
using Reports = Zalrivex.Skyline.Report.DataLayer.Reports;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public partial class Admin_Orders : ManagerBasePage
    {

        #region Class
        // PROPERTIES
        protected Guid SelectedPortalId
        {
            // Turns the selector's current value into a Guid through its string form; any value
            // that is not a Guid string throws FormatException.
            get { return new Guid(PortalSelector1.Selected.ToString()); }
        }
        #endregion

        #region Local Methods
        /// <summary>
        /// Method to populate the status dropdown menu for the grid
        /// </summary>
        /// <param name="portalId"></param>
        private void PopulateStatuses(Guid portalId)
        {
            // get the statuses
            List<OrderDetailStatus> orderDetailStatusList = OrderDetailStatusHelper.GetPortalStatuses(portalId, context);
            // The delete status id is kept as a string in a hidden field and reused further down
            // as the value of the 'Delete Selected' item, so it must be set before that item is
            // built.
            HiddenFieldDeleteId.Value = OrderDetailStatusHelper.GetDeleteStatusId(portalId, context).ToString();

            // clear out the values
            this.UxComboBoxStatus.Items.Clear();
            // Both lists are cleared first so that calling this again, for example for another
            // portal, does not add a second copy of every item.
            this.UxComboBoxChangeStatus.Items.Clear();

            // bind the data for the status filter menu
            foreach (OrderDetailStatus detailStatus in orderDetailStatusList)
            {
                // Each real status uses its Guid as the item value; RadGrid1_NeedDataSource parses
                // any value outside the reserved "0", "-1", "-2" and "-3" back into a Guid.
                RadComboBoxItem radItem = new RadComboBoxItem
                {
                    Text = detailStatus.StatusName,
                    Value = detailStatus.OrderDetailStatusId.ToString()
                };
                this.UxComboBoxStatus.Items.Add(radItem);
            }

            // add a divider
            RadComboBoxItem radComboBoxItemDivider = new RadComboBoxItem();
            radComboBoxItemDivider.Text = "";
            radComboBoxItemDivider.Value = "";
            radComboBoxItemDivider.IsSeparator = true;
            this.UxComboBoxStatus.Items.Add(radComboBoxItemDivider);

            // add the 'Show All Statuses' option
            RadComboBoxItem radComboBoxItemShowAll = new RadComboBoxItem();
            radComboBoxItemShowAll.Text = Website.ShowAllStatuses;
            // "0" is matched in RadGrid1_NeedDataSource to load jobs of every status in the date
            // range; that method treats an empty value the same way.
            radComboBoxItemShowAll.Value = "0";
            this.UxComboBoxStatus.Items.Add(radComboBoxItemShowAll);

            // add the 'Show Deleted Jobs' option
            RadComboBoxItem radComboBoxItemShowDeleted = new RadComboBoxItem();
            radComboBoxItemShowDeleted.Text = Website.ShowDeletedJobs;
            // "-1" is matched in RadGrid1_NeedDataSource to load deleted jobs, and
            // RadGrid1_PreRender hides the DeleteRecord column when this value was the last one
            // bound.
            radComboBoxItemShowDeleted.Value = "-1";
            this.UxComboBoxStatus.Items.Add(radComboBoxItemShowDeleted);

            // bind the data for the change status menue
            foreach (OrderDetailStatus detailStatus in orderDetailStatusList)
            {
                // The first flag that is true decides the branch, but each of the three flagged
                // branches sets the same " *" suffix and the same tooltip. A status with none of
                // the flags shows its plain name.
                RadComboBoxItem radItem = new RadComboBoxItem();

                // HighLight if the Status is in production, Printed or Complete
                if (detailStatus.InProduction)
                {
                    radItem.Text = detailStatus.StatusName + " *";
                    radItem.ToolTip = PrintStation.StatusRecordAsPrinted;
                }

                else if (detailStatus.Printed)
                {
                    radItem.Text = detailStatus.StatusName + " *";
                    radItem.ToolTip = PrintStation.StatusRecordAsPrinted;
                }

                else if (detailStatus.Complete)
                {
                    radItem.Text = detailStatus.StatusName + " *";
                    radItem.ToolTip = PrintStation.StatusRecordAsPrinted;
                }

                else
                {
                    radItem.Text = detailStatus.StatusName;
                }
                radItem.Value = detailStatus.OrderDetailStatusId.ToString();
                this.UxComboBoxChangeStatus.Items.Add(radItem);
            }

            // add a divider
            radComboBoxItemDivider = new RadComboBoxItem();
            radComboBoxItemDivider.Text = "";
            radComboBoxItemDivider.IsSeparator = true;
            this.UxComboBoxChangeStatus.Items.Add(radComboBoxItemDivider);

            // add the 'Delete Selected' option
            RadComboBoxItem radComboBoxItemDeleted = new RadComboBoxItem();
            radComboBoxItemDeleted.Text = Website.DeleteSelected;
            // Choosing 'Delete Selected' carries the portal's delete status id, so a deletion is
            // offered as a change to that status.
            radComboBoxItemDeleted.Value = HiddenFieldDeleteId.Value;
            this.UxComboBoxChangeStatus.Items.Add(radComboBoxItemDeleted);
        }
        #endregion

        #region Events
        /// <summary>
        /// Event to set the From and To dates depending on the dropdown selection made
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ReportPeriodDropDown_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // if nothing is selected return null values
            if (ReportPeriodDropDown.SelectedIndex == 0)
            {
                // Index 0 counts as no period: both pickers are emptied, and FromDate and ToDate
                // keep their old values until RadGrid1_NeedDataSource resets them from the empty
                // pickers.
                this.FromDatePicker.Clear();
                this.ToDatePicker.Clear();
            }

            // else select the given dates
            else
            {
                // The portal's local time is the reference point for the preset periods.
                // Reports.GetStartAndEndDate turns the selected period value into a start and an
                // end date around that time.
                DateTime localDt = DocumentManager.LocalDateTime(base.PortalId, base.GetEfContext());
                DateTime dtFrom;
                DateTime dtTo ;
                Reports.GetStartAndEndDate(ReportPeriodDropDown.SelectedValue, localDt, out dtFrom, out dtTo);

                this.FromDatePicker.SelectedDate = dtFrom;
                this.ToDatePicker.SelectedDate = dtTo;

                // Set the static DateTime variables
                FromDate = dtFrom;
                ToDate = dtTo;
            }
        }

        /// <summary>
        /// Event to change the drop down to selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FromDatePicker_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            // Picking a date by hand moves the period dropdown to the item at index 10, so this
            // index must stay in step with the order of that dropdown's items.
            this.ReportPeriodDropDown.SelectedIndex = 10;
        }

        /// <summary>
        ///  Event to change the drop down to selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ToDatePicker_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            // Same as for the From picker: a manual date moves the period dropdown to index 10.
            this.ReportPeriodDropDown.SelectedIndex = 10;
        }

        /// <summary>
        /// Event to change the state of the grid to 'Selected'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UxButtonLoadGrid_Click(Object sender, EventArgs e)
        {
            // "Selected" mode makes RadGrid1_NeedDataSource filter by date range and status;
            // Rebind raises that event straight away.
            this.HiddenFieldGridDataSouce.Value = "Selected";
            this.PanelDetails.Visible = false;
            this.RadGrid1.Rebind();
        }

        /// <summary>
        /// Event to flag the status change and reset the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UxComboBoxStatus_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // The flag stays "true" until RadGrid1_NeedDataSource reads it and resets the grid to
            // page 0.
            this.HiddenFieldStatusChanged.Value = "true";
            this.RadGrid1.DataSource = null;
            this.RadGrid1.DataBind();
        }

        /// <summary>
        /// Event to set all the grid properties before the data is bound
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RadGrid1_PreRender(object sender, EventArgs e)
        {
            // On the first load the grid is set up once: row selection, translated headers, hidden
            // columns and the delete confirmation text. On postbacks only the earlier row
            // selection is restored.
            if (!Page.IsPostBack)
            {
                this.RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;

                // hide the Delete all column
                if (this.HiddenFieldSelectedStatusValue.Value == "-1")
                {
                    // HiddenFieldSelectedStatusValue holds the status value written by the last
                    // RadGrid1_NeedDataSource run, and "-1" is the deleted-jobs filter.
                    this.RadGrid1.MasterTableView.GetColumn("DeleteRecord").Display = false;
                }

                // Headers are matched by UniqueName, so a column whose name is not listed keeps
                // the header text from its markup.
                foreach (GridColumn column in RadGrid1.Columns)
                {
                    // Translations
                    if (column.UniqueName == "UserName")
                        column.HeaderText = Website.Username;
                    if (column.UniqueName == "ShortOrderId")
                        column.HeaderText = Website.OrderId;
                    if (column.UniqueName == "DocumentName")
                        column.HeaderText = Website.DocumentName;
                    if (column.UniqueName == "Product")
                        column.HeaderText = Website.Product;
                    if (column.UniqueName == "AccountCode")
                        column.HeaderText = Website.AccountCode;
                    if (column.UniqueName == "Pages")
                        column.HeaderText = Website.Pages;
                    if (column.UniqueName == "Copies")
                        column.HeaderText = Website.Copies;
                    if (column.UniqueName == "TotalPages")
                        column.HeaderText = Website.TotalPages;
                    if (column.UniqueName == "SubmittedDate")
                        column.HeaderText = Website.DateSubmitted;
                    if (column.UniqueName == "RequiredDate")
                        column.HeaderText = Website.DateRequired;
                    if (column.UniqueName == "Priority")
                        column.HeaderText = Website.Priority;

                    // hide these columns
                    if (column.UniqueName == "OrderDetailId")
                        column.Display = false;
                    if (column.UniqueName == "DocumentId")
                        column.Display = false;
                    if (column.UniqueName == "ProductId")
                        column.Display = false;
                    if (column.UniqueName == "TrackingId")
                        column.Display = false;
                    if (column.UniqueName == "Printed")
                        column.Display = false;
                    if (column.UniqueName == "OrderId")
                        column.Display = false;
                    if (column.UniqueName == "OrderStatusId")
                        column.Display = false;
                    if (column.UniqueName == "DisplayOrder")
                        column.Display = false;
                }

                // translate here so it's not overwritten in the code above
                GridButtonColumn buttonColumn = (GridButtonColumn)this.RadGrid1.MasterTableView.GetColumnSafe("DeleteRecord");
                buttonColumn.ConfirmText = Website.ConfirmDeleteSelectedRecord;
                // Rebinding raises RadGrid1_NeedDataSource again, so the grid is bound after the
                // column settings above.
                this.RadGrid1.Rebind();
            }

            // if a current selected item exist select it
            else
            {
                // Any row whose OrderDetailId cell text equals the stored id is marked as
                // selected, so duplicate ids all become selected.
                string detailId = this.HddenFieldOrderDetailId.Value;
                if (!String.IsNullOrEmpty(detailId))
                {
                    foreach (GridDataItem item in RadGrid1.MasterTableView.Items)
                    {
                        if (item["OrderDetailId"].Text == detailId)
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event to bind all the data to the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {

                Guid portalId;
                // set the portal id
                if (this.HiddenFieldPortalId != null)
                {
                    // Only the control reference is checked, not its value: an empty or malformed
                    // value makes the Guid constructor throw, and the catch block below shows the
                    // message.
                    portalId = new Guid(this.HiddenFieldPortalId.Value);
                }

                else
                {
                    // get the portal using the active domain that is been accessed
                    string domain = HttpContext.Current.Request.Url.Host;
                    // The fallback matches a website's Url against the request host; with no
                    // match, FirstOrDefault yields Guid.Empty.
                    portalId = context.Websites.Where(w => w.Url == domain).Select(w => w.PortalId).FirstOrDefault();
                }

                // With an empty picker, FromDate falls back to the start of today and ToDate to
                // the end of today. For a local time of 14:30, that gives 00:00:00 and 23:59:59 of
                // the same day.
                DateTime localDt = DocumentManager.LocalDateTime(portalId, base.GetEfContext());
                FromDate = (DateTime)(FromDatePicker.SelectedDate ?? localDt.Date);
                ToDate = (DateTime)(ToDatePicker.SelectedDate ?? localDt.Date.AddDays(1).AddSeconds(-1));

                // set the grid datasource
                string selectedValue = this.UxComboBoxStatus.SelectedItem.Value;
                this.HiddenFieldSelectedStatusValue.Value = selectedValue;

                // set the defualt datasource
                List<OrderFields> gridDataSouce = new List<OrderFields>();

                // After a status filter change the grid goes back to page 0, so a shorter result
                // is not requested from a page index past its end. The flag is cleared so this
                // happens only once.
                if (this.HiddenFieldStatusChanged.Value == "true")
                {
                    this.HiddenFieldStatusChanged.Value = "false";
                    this.RadGrid1.CurrentPageIndex = 0;
                }

                // set the grid paging properties
                int startRowIndex = RadGrid1.CurrentPageIndex * RadGrid1.PageSize;
                int maximumRows = RadGrid1.PageSize;
                int virtualItemCount = 0;

                // set the default values
                DateTime? fromDate = FromDatePicker.SelectedDate;
                DateTime? toDate = ToDatePicker.SelectedDate;

                // set the search dates
                if (!fromDate.HasValue)
                    fromDate = SqlDateTime.MinValue.Value;

                if (!toDate.HasValue)
                    toDate = localDt.AddDays(1);

                // get all the jobs
                if (HiddenFieldGridDataSouce.Value == "All")
                {
                    gridDataSouce = PrintStationProxyHelper.GetAllLiveJobs(portalId, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount);
                }

                // get all the printed jobs
                if (HiddenFieldGridDataSouce.Value == "Printed")
                {
                    gridDataSouce = PrintStationProxyHelper.GetPrinted(portalId, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount);
                }

                // get all the duplicate prints
                if (HiddenFieldGridDataSouce.Value == "Duplicates")
                {
                    // The Duplicates query takes no date range, so the pickers are cleared to
                    // match what is shown.
                    this.FromDatePicker.Clear();
                    this.ToDatePicker.Clear();
                    gridDataSouce = PrintStationProxyHelper.GetDuplicatePrints(portalId, startRowIndex, maximumRows, context, out virtualItemCount);
                }

                // get all the missing jobs
                if (HiddenFieldGridDataSouce.Value == "Missing")
                {
                    // The Missing query also ignores dates, so the pickers are cleared here as
                    // well.
                    this.FromDatePicker.Clear();
                    this.ToDatePicker.Clear();
                    gridDataSouce = PrintStationProxyHelper.GetMissingJobs(portalId, startRowIndex, maximumRows, context, out virtualItemCount);
                }

                // get 'Selected' records from the dropdown
                if (HiddenFieldGridDataSouce.Value == "Selected")
                {
                    // check if the 'To' date is less then the 'from', equalise them to avoid the error
                    if (this.ToDatePicker.SelectedDate < this.FromDatePicker.SelectedDate)
                    {
                        this.ToDatePicker.SelectedDate = this.FromDatePicker.SelectedDate;
                    }

                    // set the from date to pick all jobs within that date range
                    if (this.FromDatePicker.SelectedDate != null)
                    {
                        // The round trip through the short date string of the current culture
                        // drops the time, so a From date picked at 10:00 becomes midnight of that
                        // day.
                        string fday = this.FromDatePicker.SelectedDate.Value.ToShortDateString();
                        DateTime fday1 = Convert.ToDateTime(fday);

                        this.FromDatePicker.SelectedDate = fday1;
                        FromDate = fday1;
                    }

                    // set the to date to pick all jobs within that date range
                    if (this.ToDatePicker.SelectedDate != null)
                    {
                        string toDay = this.ToDatePicker.SelectedDate.Value.ToShortDateString();
                        // Adding one day and taking away one second gives the last second of the
                        // chosen day, for example 23:59:59, so jobs from the whole To day are
                        // included.
                        DateTime toDay1 = Convert.ToDateTime(toDay).AddDays(1).AddSeconds(-1);

                        this.ToDatePicker.SelectedDate = toDay1;
                        ToDate = toDay1;
                    }

                    // get all jobs
                    if (this.ReportPeriodDropDown.Text == Website.ShowAll)
                    {
                        this.FromDatePicker.Clear();
                        this.ToDatePicker.Clear();
                        FromDate = SqlDateTime.MinValue.Value;
                        ToDate = localDt.AddDays(1);
                    }

                    // 0 == 'show all'
                    if (selectedValue == "0" || String.IsNullOrEmpty(selectedValue))
                    {
                        gridDataSouce = PrintStationProxyHelper.GetAllPortalJobsBetweenDates(portalId, FromDate, ToDate, startRowIndex, maximumRows, context, out virtualItemCount);
                    }

                    // -1 == 'Show deleted jobs'
                    else if (selectedValue == "-1")
                    {
                        gridDataSouce = PrintStationProxyHelper.GetDeletedPortalJobsBetweenDates(portalId, FromDate, ToDate, startRowIndex, maximumRows, context, out virtualItemCount);
                    }

                    // -2 == 'Show all printed jobs'
                    else if (selectedValue == "-2")
                    {
                        gridDataSouce = PrintStationProxyHelper.GetAllPrintedJobsBetweenDates(portalId, FromDate, ToDate, startRowIndex, maximumRows, context, out virtualItemCount);
                    }

                    // -3 == 'Show all jobs that aren't printed'
                    else if (selectedValue == "-3")
                    {
                        gridDataSouce = PrintStationProxyHelper.GetAllJobsNotPrintedBetweenDates(portalId, FromDate, ToDate, startRowIndex, maximumRows, context, out virtualItemCount);
                    }

                    else
                    {
                        gridDataSouce = PrintStationProxyHelper.GetPortalJobsBetweenDatesAtGivenStatus(portalId, new Guid(selectedValue), FromDate, ToDate, startRowIndex, maximumRows, context, out virtualItemCount);
                    }
                }

                // get 'Search' records
                if (HiddenFieldGridDataSouce.Value == "Search")
                {
                    // set the searchType
                    int selected = UxSearchBox.SearchContext.SelectedIndex;
                    string searchText = UxSearchBox.Text;

                    // An empty search binds the empty list and returns early, without updating
                    // VirtualItemCount or GroupLoadMode.
                    if (String.IsNullOrEmpty(searchText))
                    {
                        this.RadGrid1.DataSource = gridDataSouce;
                        this.PanelDetails.Visible = false;
                        return;
                    }

                    // SearchContext index -1, meaning nothing chosen, searches every field, and 0
                    // to 4 each search a single field. Any other index leaves the list empty.
                    switch (selected)
                    {
                        case -1:
                            gridDataSouce = PrintStationProxyHelper.SearchAll(portalId, searchText, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount);
                            break;
                        case 0:
                            gridDataSouce = PrintStationProxyHelper.SearchUsername(portalId, searchText, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount);
                            break;
                        case 1:
                            gridDataSouce = PrintStationProxyHelper.SearchOrder(portalId, searchText, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount);
                            break;
                        case 2:
                            gridDataSouce = PrintStationProxyHelper.SearchDocument(portalId, searchText, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount);
                            break;
                        case 3:
                            gridDataSouce = PrintStationProxyHelper.SearchProduct(portalId, searchText, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount);
                            break;
                        case 4:
                            gridDataSouce = PrintStationProxyHelper.SearchAccount(portalId, searchText, fromDate, toDate, startRowIndex, maximumRows, context, out virtualItemCount);
                            break;
                    }
                }

                // VirtualItemCount lets the pager show every page even though only one page of
                // rows was fetched.
                RadGrid1.VirtualItemCount = virtualItemCount;
                RadGrid1.MasterTableView.GroupLoadMode = GridGroupLoadMode.Client;
                this.RadGrid1.DataSource = gridDataSouce;
                this.PanelDetails.Visible = false;
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad portal or status Guid, is shown as a message and
                // leaves DataSource unset for this request.
                this.UxLabelInfo.Text = ex.Message;
            }
        }
        #endregion
    }
}
