/*
 * Shows the logged errors for the portal picked in the selector, filtered by a date range, in a
 * Telerik RadGrid, and fills the detail text boxes for a selected row. The grid gets its rows
 * through NeedDataSource, which calls LoadErrors. The show button and portal changes call Rebind,
 * so the query runs again with the current filters. Changing the start date raises the end
 * picker's minimum, and changing the grid page clears the detail boxes.
 */
using System;
using Telerik.Web.UI;
using Zalrivex.Skyline.EntityFramework;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Pages.Global;
using Zalrivex.Skyline.Web.Security;
using Zalrivex.Skyline.BusinessLayer;
using System.Data;
using Zalrivex.Skyline.Jdf.Helpers;

public partial class Admin_ErrorDetails : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
{
    #region Setup
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        this.AllowHosts = true;
        this.AllowPortalAdmins = true;
    }
    private void Translate()
    {
    }
    protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
    {
        UxGridErrors.Rebind();
    }

    protected Guid SelectedPortalId
    {
        get
        {
            return new Guid(this.PortalSelector1.Selected.ToString());
        }
    }
    /// <summary>
    /// Reads both date pickers and falls back to the full DateTime range for any picker left empty.
    /// It then returns the selected portal's errors inside that range, newest first.
    /// </summary>
    private List<ErrorDetails> LoadErrors()
    {
        DateTime startDate = DateTime.MinValue;
        if (UxStartDate.SelectedDate != null)
        {
            if (UxStartDate.SelectedDate is DateTime)
            {
                startDate = UxStartDate.SelectedDate.Value;
            }
        }
        DateTime endDate = DateTime.MaxValue;
        if (UxEndDate.SelectedDate != null)
        {
            if (UxEndDate.SelectedDate is DateTime)
            {
                endDate = UxEndDate.SelectedDate.Value;
                // The end date is moved to the last second of the chosen day, so errors logged
                // during that day are included. For example, an end date of 3 March becomes 3
                // March 23:59:59.
                endDate = endDate.AddHours(23);
                endDate = endDate.AddMinutes(59);
                endDate = endDate.AddSeconds(59);
            }
        }


        using (var context = new SkylineEntities())
        {
            var query = from ed in context.ErrorDetails
                        where
                        ed.PortalId == SelectedPortalId
                         && ed.DateTime >= startDate
                         && ed.DateTime <= endDate
                        orderby ed.DateTime descending
                        select ed;

            // ToList runs the query before the using block disposes the context, so the caller
            // gets a finished list rather than a deferred query.
            var errors = query.ToList();

            return errors;
        }


    }
    #endregion

    #region Normal Events
    protected void UxGridErrors_OnNeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        (sender as RadGrid).DataSource = LoadErrors();
    }
    protected void UxGridErrors_SelectedIndexChanged(object sender, EventArgs e)
    {
        var userName = "";
        // Each selected row is looked up by the Guid in its ErrorId cell. When several rows are
        // selected, the boxes end up showing the last match. An ErrorId that is not a Guid, or
        // that has no matching record, leaves the boxes unchanged.
        foreach (GridDataItem item in UxGridErrors.SelectedItems)
        {
            userName = item["Username"].Text;
            var errorId = item["ErrorId"].Text;
            var id = System.Guid.Empty;
            if (Guid.TryParse(errorId, out id))
            {
                using (var context = new SkylineEntities())
                {
                    var ed = context.ErrorDetails.Where(d => d.ErrorId == id).FirstOrDefault();
                    if (ed != null)
                    {
                        UxTextBoxStackTrace.Text = ed.StackTrace;
                        UxTextBoxErrorMessage.Text = ed.ErrorMessage;
                        UxTextBoxErrorPage.Text = ed.ErrorPath;
                        // A null or empty inner message is shown as fixed placeholder text instead
                        // of a blank box.
                        if(!string.IsNullOrEmpty(ed.InnerMessage))
                            UxTextBoxInnerError.Text = ed.InnerMessage;
                        else
                            UxTextBoxInnerError.Text = "No inner error";

                    }
                }
            }
        }
    }
    #endregion

    protected void UxStartDate_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
    {
        if (UxStartDate.SelectedDate != null)
        {
            if (UxStartDate.SelectedDate is DateTime)
            {
                // Stops the end picker from offering a date earlier than the chosen start.
                UxEndDate.MinDate = UxStartDate.SelectedDate.Value;
            }
        }
    }
    protected void UxButtonShowErrors_Click(object sender, EventArgs e)
    {
        UxGridErrors.Rebind();
    }
    protected void UxGridErrors_PageIndexChanged(object sender, GridPageChangedEventArgs e)
    {
        UxTextBoxStackTrace.Text = string.Empty;
        UxTextBoxErrorMessage.Text = string.Empty;
        UxTextBoxErrorPage.Text = string.Empty;
        UxTextBoxInnerError.Text = string.Empty;
    }
}
