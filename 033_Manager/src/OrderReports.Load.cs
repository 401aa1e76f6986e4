using System;

/// <summary>
/// The loading of the order report builder: on the first request the
/// field tree (its sections filled from the field lists), the CSV separators and the saved field
/// sets of the selected portal.
/// </summary>
public partial class Manager_Reports_OrderReports
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (IsPostBack)
            return;
        Translate();
        // the sections of the field tree, which the Populate methods find by their NodeName
        foreach (string[] section in new[] {
            new[] { "Orders", "Orders" }, new[] { "JobTicket", "Job Ticket" }, new[] { "Printing", "Printing" },
            new[] { "Document", "Document" }, new[] { "FrontCover", "Front Cover" }, new[] { "BackCover", "Back Cover" },
            new[] { "Finishing", "Finishing" }, new[] { "CustomDocumentOptions", "Custom Document Options" },
            new[] { "UserDetails", "User Details" }, new[] { "Approval", "Approval" }, new[] { "Notes", "Notes" },
            new[] { "AdditionalFields", "Additional Fields" } })
        {
            var node = new Telerik.Web.UI.RadTreeNode(section[1]);
            node.Attributes["NodeName"] = section[0];
            UxTreeView.Nodes.Add(node);
        }
        GetCustomOptionsNames();
        PopulateOrderFields();
        PopulateJobTicketDetailFields();
        PopulatePrinting();
        PopulateBody();
        PopulateFront();
        PopulateBack();
        PopulateFinishing();
        PopulateCustomDocumentOptions();
        PopulateUser();
        PopulateApproval();
        PopulateNotes();
        PopulateAdditionalFields();
        PopulateSeparator();
        Zalrivex.Skyline.Report.DataLayer.Reports.BindDatePeriodsToDropDown(ReportPeriodDropDown);
        PopulateReports();
        // the grid stays empty until Load asks for the orders (as after a change of portal)
        UxOrdersGrid.DataSource = new string[] { };
        UxOrdersGrid.DataBind();
    }
}
