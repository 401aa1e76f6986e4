/*
 * Approval dashboard code-behind. CreateUi fills the summary labels with approval, declined and
 * order counts from StatusHelper for the current PortalId. Three Telerik grids load their rows
 * through NeedDataSource handlers. The two approver grids compute each row's whole days waiting,
 * sort by approver, and colour the DaysWaiting cell in ItemDataBound against thresholds read from
 * the SLA2 and SLA3 hidden fields.
 */
using System;
using System.Linq;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Web.Pages.Manager;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityLayer;
using System.Drawing;
public partial class Manager_Approval : ManagerBasePage
{
    /// <summary>
    /// These three members use new to hide the base members and return the same context objects
    /// cast to the page's concrete types.
    /// </summary>
    new protected ProfileCommon Profile
    {
        get { return (ProfileCommon)Context.Profile; }
    }

    new protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    new public MasterPage Master
    {
        get { return (MasterPage)base.Master; }
    }

    private void CreateUi()
    {
        // One context instance serves all five count queries below.
        var ctx = GetEfContext();
        var approvalTotal = StatusHelper.GetApprovalTotal(PortalId, ctx);
        var totalLevel1 = StatusHelper.GetTotalApprovalLevel1(PortalId, ctx);
        var totalLevel2 = StatusHelper.GetTotalApprovalLevel2(PortalId, ctx);
        var totaldeclined = StatusHelper.GetTotalApprovalDeclined(PortalId, ctx);
        var totaljobs = StatusHelper.GetTotalOrders(PortalId, ctx);

        UxLabelTotalApprovalCount.Text = approvalTotal.ToString();
        UxTotalApprovalLevel1Count.Text = totalLevel1.ToString();
        UxTotalApprovalLevel2Count.Text = totalLevel2.ToString();
        // The count's font shrinks as the number gets longer, so 12345 gets 12, 1500 gets 14 and
        // 999 gets 18; exactly 9999 falls into the 14 branch.
        if (totaldeclined > 9999)
            UxLabelTotalDeclinedCount.Font.Size = 12;
        else if (totaldeclined > 999)
            UxLabelTotalDeclinedCount.Font.Size = 14;
        else
            UxLabelTotalDeclinedCount.Font.Size = 18;

        // This shows declined over total orders, for example "Total documents declined: 5/120".
        UxLabelTotalDeclinedTitle.Text = "Total documents declined: " + totaldeclined + "/" + totaljobs;
        UxLabelTotalDeclinedCount.Text = totaldeclined.ToString();

    }

    private void Translate()
    {

    }

    protected void UxGridApprovers_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        var approvers = StatusHelper.GetLevel1ApproverJobs(PortalId, GetEfContext());
        foreach(var ap in approvers) 
        {
            // The cast truncates fractional days, so a document submitted 2.9 days ago shows 2;
            // this uses local server time.
            ap.DaysWaiting = (int)DateTime.Now.Subtract(ap.DateSubmitted).TotalDays;
        }

        // Rows are grouped by approver, and within each approver the longest-waiting document
        // comes first.
        UxGridApprovers.DataSource = approvers.OrderBy(a => a.Approver).ThenByDescending(a => a.DaysWaiting);
    }

    protected void UxGridApprovers_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            var strSla2 = SLA2.Value;
            int sla2 = 0;
            // If the hidden field is empty or not a number, the value stays 0 and the sla2 > 0
            // check below turns that threshold off.
            int.TryParse(strSla2, out sla2);
            var strSla3 = SLA3.Value;
            int sla3 = 0;
            int.TryParse(strSla3, out sla3);
            int waitingtime = 0;

            GridDataItem item = e.Item as GridDataItem;
            // This parses the cell's rendered text, so a non-integer value leaves the cell
            // unstyled.
            if (int.TryParse(item["DaysWaiting"].Text, out waitingtime))
            {
                if (sla2 > 0 && waitingtime > sla2)
                {
                    item["DaysWaiting"].BackColor = ColorTranslator.FromHtml("#FBC56E");
                    item["DaysWaiting"].Font.Bold = true;
                }
                // The second check runs after the first and overrides the background. With sla2 =
                // 5 and sla3 = 10, a wait of 7 days turns amber, and a wait of 12 turns red with
                // white text.
                if (sla3 > 0 && waitingtime > sla3)
                {
                    item["DaysWaiting"].ForeColor = Color.White;
                    item["DaysWaiting"].BackColor = ColorTranslator.FromHtml("#FF5043");
                    item["DaysWaiting"].Font.Bold = true;
                }
            }
        }

        if (e.Item is GridGroupHeaderItem)
        {
            GridGroupHeaderItem groupHeader = (GridGroupHeaderItem)e.Item;
            // This matches the header text before semicolons are replaced on the next line.
            if (groupHeader.DataCell.Text.Contains(" No Approver"))
            {
                groupHeader.DataCell.Font.Bold = true;
            }
            // The group header's semicolons are shown as " -" separators.
            groupHeader.DataCell.Text = groupHeader.DataCell.Text.Replace(";", " -");
        }

    }

    protected void UxGridLevel2Approvers_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        var approvers = StatusHelper.GetLevel2ApproverJobs(PortalId, GetEfContext());
        foreach (var ap in approvers)
        {
            ap.DaysWaiting = (int)DateTime.Now.Subtract(ap.DateSubmitted).TotalDays;
        }

        // This uses the same ordering as the level 1 grid.
        UxGridLevel2Approvers.DataSource = approvers.OrderBy(a => a.Approver).ThenByDescending(a => a.DaysWaiting);
    }

    protected void UxGridLevel2Approvers_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // This is the same SLA colouring as the level 1 grid.
        if (e.Item is GridDataItem)
        {
            var strSla2 = SLA2.Value;
            int sla2 = 0;
            int.TryParse(strSla2, out sla2);
            var strSla3 = SLA3.Value;
            int sla3 = 0;
            int.TryParse(strSla3, out sla3);
            int waitingtime = 0;

            GridDataItem item = e.Item as GridDataItem;
            if (int.TryParse(item["DaysWaiting"].Text, out waitingtime))
            {
                if (sla2 > 0 && waitingtime > sla2)
                {
                    item["DaysWaiting"].BackColor = ColorTranslator.FromHtml("#FBC56E");
                    item["DaysWaiting"].Font.Bold = true;
                }
                if (sla3 > 0 && waitingtime > sla3)
                {
                    item["DaysWaiting"].ForeColor = Color.White;
                    item["DaysWaiting"].BackColor = ColorTranslator.FromHtml("#FF5043");
                    item["DaysWaiting"].Font.Bold = true;
                }
            }
        }

        if (e.Item is GridGroupHeaderItem)
        {
            GridGroupHeaderItem groupHeader = (GridGroupHeaderItem)e.Item;
            // Unlike the level 1 grid, "No Approver" headers are not bolded here.
            groupHeader.DataCell.Text = groupHeader.DataCell.Text.Replace(";", " -");
        }
    }

    protected void UxGridDeclined_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        var declinedList = StatusHelper.GetDeclinedJobs(PortalId, GetEfContext());
        // Declined rows are bound as returned, with no DaysWaiting calculation or sorting.
        UxGridDeclined.DataSource = declinedList;
    }
}
