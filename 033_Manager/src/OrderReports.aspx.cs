/*
 * Builds an ad-hoc order report page from a tree of checkbox nodes whose values are SQL column
 * expressions, a date range, and named field lists that ConfigHelper saves per portal. When the
 * grid is rebound, GetDataTable turns the checked values into one SELECT over orders, details, job
 * tickets, users and printed tracking for the selected portal and range, and can append a combined
 * additional-fields column. UxOrdersGrid_NeedDataSource then renames the raw result columns to
 * display headers through GetColumnName, and UxOrdersGrid_ItemDataBound finds cells by those
 * headers to rewrite approver ids, printed-side codes and scaling values. Export writes the grid
 * to CSV with a chosen delimiter and a file name built from date and portal tokens. The six custom
 * document option titles live in static fields filled by GetCustomOptionsNames and read by both
 * the tree labels and the column renaming, so that method must run before either.
 */
#region

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using App_Code;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Report.DataLayer;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Manager;
using Telerik.Web.UI;
using EntityState = System.Data.Entity.EntityState;
using Reports = Zalrivex.Skyline.Translations.Reports;

#endregion

public partial class Manager_Reports_OrderReports : ManagerBasePage
{
    #region Load Variables

    /// <summary>
    /// Static, so there is one value per application domain rather than one per request. The
    /// initialiser gives midnight of the day the type is first used, and
    /// ReportPeriodDropDown_SelectedIndexChanged overwrites it through an out argument.
    /// </summary>
    private static DateTime FromDate = DateTime.Today;
    /// <summary>
    /// Tomorrow's midnight minus one second, which is 23:59:59 on the same day as FromDate's
    /// initial value.
    /// </summary>
    private static DateTime ToDate = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
    /// <summary>
    /// Display titles for the six custom document options. GetCustomOptionsNames sets them, and
    /// PopulateCustomDocumentOptions and GetColumnName read them, so the tree labels and the grid
    /// headers show the same text.
    /// </summary>
    private static string customDocumentOption1Name;
    private static string customDocumentOption2Name;
    private static string customDocumentOption3Name;
    private static string customDocumentOption4Name;
    private static string customDocumentOption5Name;
    private static string customDocumentOption6Name;

    #endregion

    /// <summary>
    /// Adds one "Additional Field Values" child under the node tagged NodeName=AdditionalFields.
    /// Its value contains "AdditionalFieldValue", so GetSelectedFields never copies it into the SQL
    /// select list.
    /// </summary>
    private void PopulateAdditionalFields()
    {
        var additionalFields = UxTreeView.FindNodeByAttribute("NodeName", "AdditionalFields");
        if (additionalFields == null) return;
        additionalFields.Nodes.Add(new RadTreeNode("Additional Field Values",
            "AdditionalFieldValues"));
    }

    /// <summary>
    /// Looks up a title for each of the six options in ProductElementTitles by element type and
    /// portal, taking the first match or a fixed "Custom Document Option N" fallback. The portal
    /// filter is null when the formscreator.usedefault setting reads "true" in any letter case, and
    /// the page's PortalId otherwise. All six titles pass through CheckForDuplicateNames with one
    /// shared list, so each of them ends up distinct.
    /// </summary>
    private void GetCustomOptionsNames()
    {
        SkylineEntities entities = GetEfContext();
        var useDefault = ConfigHelper.GetConfigString("formscreator.usedefault", null, entities);
        var portalId = useDefault.ToLower() == "true" ? (Guid?) null : PortalId;
        // Holds the titles already handed out during this call. Options are resolved in order 1 to
        // 6, so a later option is the one that gets dots when it repeats an earlier title.
        var productElementTitles = new List<string>();
        customDocumentOption1Name =
            entities.ProductElementTitles.Where(
                        pet => pet.PortalId == portalId && pet.ElementType == "CustomDocumentOptions1")
                    .Select(pet => pet.Title)
                    .FirstOrDefault() ?? "Custom Document Option 1";
        customDocumentOption1Name = CheckForDuplicateNames(productElementTitles, customDocumentOption1Name);
        customDocumentOption2Name =
            entities.ProductElementTitles.Where(
                        pet => pet.PortalId == portalId && pet.ElementType == "CustomDocumentOptions2")
                    .Select(pet => pet.Title)
                    .FirstOrDefault() ?? "Custom Document Option 2";
        customDocumentOption2Name = CheckForDuplicateNames(productElementTitles, customDocumentOption2Name);
        customDocumentOption3Name =
            entities.ProductElementTitles.Where(
                        pet => pet.PortalId == portalId && pet.ElementType == "CustomDocumentOptions3")
                    .Select(pet => pet.Title)
                    .FirstOrDefault() ?? "Custom Document Option 3";
        customDocumentOption3Name = CheckForDuplicateNames(productElementTitles, customDocumentOption3Name);
        customDocumentOption4Name =
            entities.ProductElementTitles.Where(
                        pet => pet.PortalId == portalId && pet.ElementType == "CustomDocumentOptions4")
                    .Select(pet => pet.Title)
                    .FirstOrDefault() ?? "Custom Document Option 4";
        customDocumentOption4Name = CheckForDuplicateNames(productElementTitles, customDocumentOption4Name);
        customDocumentOption5Name =
            entities.ProductElementTitles.Where(
                        pet => pet.PortalId == portalId && pet.ElementType == "CustomDocumentOptions5")
                    .Select(pet => pet.Title)
                    .FirstOrDefault() ?? "Custom Document Option 5";
        customDocumentOption5Name = CheckForDuplicateNames(productElementTitles, customDocumentOption5Name);
        customDocumentOption6Name =
            entities.ProductElementTitles.Where(
                        pet => pet.PortalId == portalId && pet.ElementType == "CustomDocumentOptions6")
                    .Select(pet => pet.Title)
                    .FirstOrDefault() ?? "Custom Document Option 6";
        customDocumentOption6Name = CheckForDuplicateNames(productElementTitles, customDocumentOption6Name);
    }

    /// <summary>
    /// Appends dots until the name is not in the list, then records it so later calls see it. For
    /// example, if the list holds "Size" and "Size.", another "Size" becomes "Size..". Distinct
    /// titles matter because GetColumnName returns them as DataTable column names, and a repeated
    /// column name throws during renaming.
    /// </summary>
    private string CheckForDuplicateNames(List<string> productElementTitles, string customDocumentOptionName)
    {
        while (productElementTitles.Contains(customDocumentOptionName))
        {
            customDocumentOptionName += ".";
        }
        productElementTitles.Add(customDocumentOptionName);
        return customDocumentOptionName;
    }

    /// <summary>
    /// Adds two nodes per option: the option name column from OrderDetail and its value column from
    /// PrintedTracking. The node texts "Title" and "Title Value" match what GetColumnName returns
    /// for those columns. This relies on GetCustomOptionsNames having filled the static titles
    /// first.
    /// </summary>
    private void PopulateCustomDocumentOptions()
    {
        var co = UxTreeView.FindNodeByAttribute("NodeName", "CustomDocumentOptions");
        if (co == null) return;
        co.Nodes.Add(new RadTreeNode(customDocumentOption1Name, "OrderDetail.CustomDocumentOption1Name"));
        co.Nodes.Add(new RadTreeNode(customDocumentOption1Name + " Value",
            "PrintedTracking.CustomDocumentOption1"));
        co.Nodes.Add(new RadTreeNode(customDocumentOption2Name, "OrderDetail.CustomDocumentOption2Name"));
        co.Nodes.Add(new RadTreeNode(customDocumentOption2Name + " Value",
            "PrintedTracking.CustomDocumentOption2"));
        co.Nodes.Add(new RadTreeNode(customDocumentOption3Name, "OrderDetail.CustomDocumentOption3Name"));
        co.Nodes.Add(new RadTreeNode(customDocumentOption3Name + " Value",
            "PrintedTracking.CustomDocumentOption3"));
        co.Nodes.Add(new RadTreeNode(customDocumentOption4Name, "OrderDetail.CustomDocumentOption4Name"));
        co.Nodes.Add(new RadTreeNode(customDocumentOption4Name + " Value",
            "PrintedTracking.CustomDocumentOption4"));
        co.Nodes.Add(new RadTreeNode(customDocumentOption5Name, "OrderDetail.CustomDocumentOption5Name"));
        co.Nodes.Add(new RadTreeNode(customDocumentOption5Name + " Value",
            "PrintedTracking.CustomDocumentOption5"));
        co.Nodes.Add(new RadTreeNode(customDocumentOption6Name, "OrderDetail.CustomDocumentOption6Name"));
        co.Nodes.Add(new RadTreeNode(customDocumentOption6Name + " Value",
            "PrintedTracking.CustomDocumentOption6"));
    }

    /// <summary>
    /// The item values Comma, Semicolon, Tab, Colon, NewLine and VerticalBar are the strings that
    /// UxButtonExport_Click switches on. Only the displayed text is translated, and Comma is
    /// preselected.
    /// </summary>
    private void PopulateSeparator()
    {
        this.UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Reports.Comma, "Comma"));
        this.UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Reports.Semicolon, "Semicolon"));
        this.UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Reports.Tab, "Tab"));
        this.UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Reports.Colon, "Colon"));
        this.UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Reports.NewLine, "NewLine"));
        this.UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Reports.VerticalBar, "VerticalBar"));
        UxRadComboBoxSeparator.SelectedValue = "Comma";
    }

    /// <summary>
    /// Rebuilds the dropdown from the reports saved for SelectedPortalId and also clears the name
    /// box.
    /// </summary>
    private void PopulateReports()
    {
        // Clear Drop Down List
        UxDropdownReports.Items.Clear();

        // Clear Text Box
        UxTextboxReportName.Text = string.Empty;

        // Load Reports from Configuration
        var reports = ConfigHelper.LoadReports(SelectedPortalId,GetEfContext());

        // When nothing is saved the method returns here, and UxButtonLoad.Enabled keeps whatever
        // value it had before.
        if (!reports.Any()) return;

        // Add the reports to the drop down list
        foreach (var report in reports)
        {
            // Only QueryName is added, as item text. UxButtonLoad_Click uses the selected text as
            // the key to fetch the description and the field list.
            UxDropdownReports.Items.Add(report.QueryName);
        }
        UxButtonLoad.Enabled = true;
    }

    private void PopulateOrderFields()
    {
        // Node values are copied verbatim into the SELECT list by GetSelectedFields. Their table
        // prefixes must therefore match the tables joined in GetDataTable. Order is bracketed
        // because ORDER is a reserved SQL word.
        var order = UxTreeView.FindNodeByAttribute("NodeName", "Orders");
        if (order == null) return;
        order.Nodes.Add(new RadTreeNode("Order Number", "[Order].ShortOrderId"));
        order.Nodes.Add(new RadTreeNode("Date Submitted", "[Order].OrderDate"));
        order.Nodes.Add(new RadTreeNode("Date Completed", "[Order].CompletedDate"));
        order.Nodes.Add(new RadTreeNode("Order Price", "[Order].Price"));
        order.Nodes.Add(new RadTreeNode("Delivery Cost", "[Order].DeliveryPrice"));
        order.Nodes.Add(new RadTreeNode("Priority Cost", "[Order].PriorityPrice"));
        // This label reads the PayPalTxnID column, and GetColumnName maps that column name back to
        // the same "Additional Cost" header.
        order.Nodes.Add(new RadTreeNode("Additional Cost", "[Order].PayPalTxnID"));
        UxTreeView.Nodes.Add(order);
    }

    private void PopulateJobTicketDetailFields()
    {
        var jobTicket = UxTreeView.FindNodeByAttribute("NodeName", "JobTicket");
        if (jobTicket == null) return;
        jobTicket.Nodes.Add(new RadTreeNode("Document Name", "JobTicketTracking.DocumentName"));
        jobTicket.Nodes.Add(new RadTreeNode("Product Name", "JobTicketTracking.DescriptiveName"));
        jobTicket.Nodes.Add(new RadTreeNode("Document Number", "OrderDetail.ShortOrderDetailId"));
        jobTicket.Nodes.Add(new RadTreeNode("Paper Original", "OrderDetail.PaperCopies"));
        jobTicket.Nodes.Add(new RadTreeNode("Document Pages", "JobTicketTracking.NumberOfPages"));
        jobTicket.Nodes.Add(new RadTreeNode("Requested Copies", "JobTicketTracking.DocumentQuantity"));
        jobTicket.Nodes.Add(new RadTreeNode("Date Required", "JobTicketTracking.DateRequired"));
        // JobTicketTracking.Price would otherwise come back as a second "Price" column beside
        // [Order].Price. The alias gives it a distinct name, which GetColumnName turns into
        // "Document Price".
        jobTicket.Nodes.Add(new RadTreeNode("Document Price", "JobTicketTracking.Price as DocumentPrice"));
        jobTicket.Nodes.Add(new RadTreeNode("Original Price", "JobTicketTracking.OriginalPrice as OriginalPrice"));
        jobTicket.Nodes.Add(new RadTreeNode("Billing Code", "JobTicketTracking.BillingCode"));
        jobTicket.Nodes.Add(new RadTreeNode("Billing Code Name", "JobTicketTracking.BillingCodeName"));
        jobTicket.Nodes.Add(new RadTreeNode("Billing Code Description", "JobTicketTracking.BillingCodeDescription"));
        jobTicket.Nodes.Add(new RadTreeNode("Priority Level", "JobTicketTracking.ServiceLevel"));
        jobTicket.Nodes.Add(new RadTreeNode("Delivery Method", "JobTicketTracking.DeliveryMethod"));
        UxTreeView.Nodes.Add(jobTicket);
    }

    private void PopulatePrinting()
    {
        var printing = UxTreeView.FindNodeByAttribute("NodeName", "Printing");
        if (printing == null) return;
        printing.Nodes.Add(new RadTreeNode("Billing Code Used", "PrintedTracking.AccountCode"));
        printing.Nodes.Add(new RadTreeNode("Billing Name Used", "PrintedTracking.AccountCodeName"));
        printing.Nodes.Add(new RadTreeNode("Billing Desciption Used", "PrintedTracking.AccountCodeDescription"));
        printing.Nodes.Add(new RadTreeNode("Date Printed", "PrintedTracking.DatePrinted"));
        printing.Nodes.Add(new RadTreeNode("Printer Name", "PrintedTracking.PrinterName"));
        printing.Nodes.Add(new RadTreeNode("Printer Type", "PrintedTracking.PrinterType"));
        printing.Nodes.Add(new RadTreeNode("Printed Pages", "PrintedTracking.TotalPages"));
        printing.Nodes.Add(new RadTreeNode("Printed Copies", "PrintedTracking.PrintedCopies"));
        printing.Nodes.Add(new RadTreeNode("Total Printed Pages", "PrintedTracking.PrintedPages"));
        // Aliased for the same reason as DocumentPrice, so that the printed price does not arrive
        // as another "Price" column.
        printing.Nodes.Add(new RadTreeNode("Printed Price", "PrintedTracking.Price as PrintedPrice"));
        UxTreeView.Nodes.Add(printing);
    }

    private void PopulateBack()
    {
        // Fills the back cover node and then nests it under Printing. If no Printing node exists,
        // the children are still added but the node is not attached. PopulateFront and
        // PopulateBody follow the same pattern.
        var bC = UxTreeView.FindNodeByAttribute("NodeName", "BackCover");
        if (bC == null) return;
        bC.Nodes.Add(new RadTreeNode("Back Cover Paper Name", "PrintedTracking.BackCoverPaperName"));
        bC.Nodes.Add(new RadTreeNode("Back Cover Printed Sides", "PrintedTracking.BackCoverPrintedSides"));
        bC.Nodes.Add(new RadTreeNode("Back Cover Sheets Used", "PrintedTracking.BackCoverSheets"));
        bC.Nodes.Add(new RadTreeNode("Back Cover Printer Type", "PrintedTracking.BackCoverPrinterType"));

        var printing = UxTreeView.FindNodeByAttribute("NodeName", "Printing");
        if (printing == null) return;
        printing.Nodes.Add(bC);
    }

    private void PopulateFront()
    {
        var fc = UxTreeView.FindNodeByAttribute("NodeName", "FrontCover");
        if (fc == null) return;
        fc.Nodes.Add(new RadTreeNode("Front Cover Paper Name", "PrintedTracking.FrontCoverPaperName"));
        fc.Nodes.Add(new RadTreeNode("Front Cover Printed Sides", "PrintedTracking.FrontCoverPrintedSides"));
        fc.Nodes.Add(new RadTreeNode("Front Cover Sheets Used", "PrintedTracking.FrontCoverSheets"));
        fc.Nodes.Add(new RadTreeNode("Front Cover Printer Type", "PrintedTracking.FrontCoverPrinterType"));

        var printing = UxTreeView.FindNodeByAttribute("NodeName", "Printing");
        if (printing == null) return;
        printing.Nodes.Add(fc);
    }

    private void PopulateBody()
    {
        var body = UxTreeView.FindNodeByAttribute("NodeName", "Document");
        if (body == null) return;
        body.Nodes.Add(new RadTreeNode("Document Paper Name", "PrintedTracking.BodyPaperName"));
        body.Nodes.Add(new RadTreeNode("Document Printed Sides", "PrintedTracking.BodyPrintedSides"));
        body.Nodes.Add(new RadTreeNode("Document Sheets Used", "PrintedTracking.BodySheets"));

        var printing = UxTreeView.FindNodeByAttribute("NodeName", "Printing");
        if (printing == null) return;
        printing.Nodes.Add(body);
    }

    private void PopulateFinishing()
    {
        var finishing = UxTreeView.FindNodeByAttribute("NodeName", "Finishing");
        if (finishing == null) return;
        // Scaling is the only finishing field read from JobTicketTracking; the others come from
        // PrintedTracking. ItemDataBound later replaces the scaling value with a product element
        // name.
        finishing.Nodes.Add(new RadTreeNode("Scaling", "JobTicketTracking.Scaling"));
        finishing.Nodes.Add(new RadTreeNode("Binding", "PrintedTracking.Binding"));
        finishing.Nodes.Add(new RadTreeNode("Folding", "PrintedTracking.Folding"));
        finishing.Nodes.Add(new RadTreeNode("Hole Punching", "PrintedTracking.HolePunchin"));
        finishing.Nodes.Add(new RadTreeNode("Stapling", "PrintedTracking.Stapling"));
        UxTreeView.Nodes.Add(finishing);
    }

    private void PopulateUser()
    {
        var user = UxTreeView.FindNodeByAttribute("NodeName", "UserDetails");
        if (user == null) return;
        // The user name comes from [User], which GetDataTable joins on JobTicketTracking.UserId.
        // The remaining user fields are read from the job ticket row itself.
        user.Nodes.Add(new RadTreeNode("Username", "[User].UserName"));
        user.Nodes.Add(new RadTreeNode("Name Prefix", "JobTicketTracking.CustomerPrefix"));
        user.Nodes.Add(new RadTreeNode("First Name", "JobTicketTracking.CustomerFirstName"));
        user.Nodes.Add(new RadTreeNode("Family Name", "JobTicketTracking.CustomerFamilyName"));
        user.Nodes.Add(new RadTreeNode("Phone Number", "JobTicketTracking.CustomerPhone"));
        user.Nodes.Add(new RadTreeNode("Email Address", "JobTicketTracking.CustomerEmail"));
        user.Nodes.Add(new RadTreeNode("Company Name", "JobTicketTracking.CustomerCompanyName"));
        user.Nodes.Add(new RadTreeNode("Street", "JobTicketTracking.Street"));
        user.Nodes.Add(new RadTreeNode("City", "JobTicketTracking.City"));
        user.Nodes.Add(new RadTreeNode("Region", "JobTicketTracking.Region"));
        user.Nodes.Add(new RadTreeNode("Post Code", "JobTicketTracking.PostCode"));
        UxTreeView.Nodes.Add(user);
    }

    private void PopulateApproval()
    {
        var approval = UxTreeView.FindNodeByAttribute("NodeName", "Approval");
        if (approval == null) return;
        // The approver columns return user ids. UxOrdersGrid_ItemDataBound converts them to user
        // names by looking up the cells headed "Level 1 Approver" and "Level 2 Approver".
        approval.Nodes.Add(new RadTreeNode("Level 1 Approver", "OrderDetail.Approver1"));
        approval.Nodes.Add(new RadTreeNode("Level 1 Approved Date", "OrderDetail.ApprovalDateTime1"));
        approval.Nodes.Add(new RadTreeNode("Level 2 Approver", "OrderDetail.Approver2"));
        approval.Nodes.Add(new RadTreeNode("Level 2 Approved Date", "OrderDetail.ApprovalDateTime2"));
        approval.Nodes.Add(new RadTreeNode("Payment Status", "[Order].PaymentStatus"));
        UxTreeView.Nodes.Add(approval);
    }

    private void PopulateNotes()
    {
        var notes = UxTreeView.FindNodeByAttribute("NodeName", "Notes");
        if (notes == null) return;
        notes.Nodes.Add(new RadTreeNode("Address Notes", "OrderDetail.AddressNotes"));
        notes.Nodes.Add(new RadTreeNode("Delivery Notes", "OrderDetail.DeliveryNotes"));
        notes.Nodes.Add(new RadTreeNode("User Notes", "JobTicketTracking.DocumentUserNotes"));
        notes.Nodes.Add(new RadTreeNode("Change Notes", "JobTicketTracking.ChangeNotes"));
        UxTreeView.Nodes.Add(notes);
    }

    private void Translate()
    {
        helplink.Text = Reports.ReportsHelp;
    }

    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Resets the page for the newly chosen portal. It unchecks every field, empties the report
        // list, and clears the grid by binding an empty array. PopulateReports then clears the
        // name box and reloads the reports saved for the new portal.
        var checkedNodes = UxTreeView.CheckedNodes;
        foreach (RadTreeNode node in checkedNodes)
        {
            node.Checked = false;
        }

        //Clear Drop Down List
        UxDropdownReports.Items.Clear();
        UxOrdersGrid.DataSource = new string[] {};
        UxOrdersGrid.DataBind();
        UxTextboxReportDescription.Text = String.Empty;
        PopulateReports();
    }

    protected Guid SelectedPortalId
    {
        // Parses the selector's selected value as a Guid, and new Guid throws FormatException when
        // the text is not in GUID form. Saving, loading and deleting reports, and the @PortalId
        // SQL parameter, all use this value rather than base PortalId.
        get { return new Guid(PortalSelector1.Selected.ToString()); }
    }

    protected void UxButtonLoadGrid_Click(object sender, EventArgs e)
    {
        // Both checks must pass before the grid is rebound. Rebind makes the grid raise
        // NeedDataSource, which runs GetDataTable.
        if (!NodesChecked(UxTreeView))
        {
            this.MessagePanel.Alert("Please select one or more fields for the report");
            return;
        }
        // Both pickers must hold a date, because GetDataTable formats them into the lower and
        // upper time bounds.
        if (FromDatePicker.SelectedDate == null || !ToDatePicker.SelectedDate.HasValue)
        {
            this.MessagePanel.Alert("Please dates for the report");
            return;
        }
        this.UxOrdersGrid.Rebind();
    }

    private bool NodesChecked(RadTreeView treeview)
    {
        return treeview.CheckedNodes.Any();
    }

    /// <summary>
    /// Get all of the checked nodes in the tree view
    /// </summary>
    /// <param name="treeView"></param>
    /// <returns></returns>
    private List<string> GetCheckedOrdersList(RadTreeView treeView)
    {
        // Checked nodes with empty values are included here. UxButtonSave_Click filters them out
        // before saving.
        IList<RadTreeNode> result = treeView.CheckedNodes;
        return result.Select(item => item.Value).ToList();
    }

    /// <summary>
    /// Gets the fields selected as a comma delimited string
    /// </summary>
    /// <param name="treeView"></param>
    /// <returns></returns>
    private string GetSelectedFields(RadTreeView treeView)
    {
        IList<RadTreeNode> result = treeView.CheckedNodes;
        // The select list always starts with OrderDetail.OrderDetailId, so it is never empty.
        // Every row therefore carries the id that GetDataTable uses to fetch additional fields and
        // that UxOrdersGrid_ColumnCreated hides.
        var fields = new StringBuilder();

        fields.Append("OrderDetail.OrderDetailId,");

        foreach (RadTreeNode item in result)
        {
            // A value is skipped when it is empty, when it belongs to the additional-field node,
            // or when it fails IsColumnExpression. For example, checking "[Order].ShortOrderId"
            // and "JobTicketTracking.Price as DocumentPrice" gives
            // "OrderDetail.OrderDetailId,[Order].ShortOrderId,JobTicketTracking.Price as
            // DocumentPrice".
            if (!string.IsNullOrEmpty(item.Value) && !item.Value.Contains("AdditionalFieldValue") &&
                IsColumnExpression(item.Value))
            {
                fields.Append(item.Value + ",");
            }
        }
        // Removes the trailing comma that the loop leaves after the last field. ItemDataBound also
        // runs substring tests on this string.
        return fields.ToString().TrimEnd(',');
    }

    /// <summary>
    /// Checks that a field value is a column reference of the form [Table].Column with an optional alias
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static bool IsColumnExpression(string value)
    {
        // Accepts one identifier, plain word characters or bracketed, then an optional dot and a
        // second identifier, then an optional "as" alias, ignoring letter case.
        // "[Order].PaymentStatus" and "JobTicketTracking.Price as DocumentPrice" match. "a.b.c"
        // and values containing commas, parentheses or quotes do not, so only such simple column
        // references are concatenated into the SELECT.
        return Regex.IsMatch(value,
            @"^(\[\w+\]|\w+)(\.(\[\w+\]|\w+))?(\s+as\s+(\[\w+\]|\w+))?$",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    }

    /// <summary>
    /// Specifies the report time period. This uses pre-set report time periods.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ReportPeriodDropDown_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        // The first entry clears both pickers, leaving the range for the user to pick by hand.
        if (this.ReportPeriodDropDown.SelectedIndex == 0)
        {
            this.FromDatePicker.Clear();
            this.ToDatePicker.Clear();
            return;
        }

        // Preset periods are computed relative to the local time of base.PortalId.
        var localPortalDate = DocumentManager.LocalDateTime(base.PortalId, this.GetEfContext());
        // GetStartAndEndDate writes into the static FromDate and ToDate fields, which are then
        // copied into the pickers.
        Zalrivex.Skyline.Report.DataLayer.Reports.GetStartAndEndDate(ReportPeriodDropDown.SelectedValue, localPortalDate, out FromDate, out ToDate);

        this.FromDatePicker.SelectedDate = FromDate;
        this.ToDatePicker.SelectedDate = ToDate;
    }


    /// <summary>
    /// Saves the selected fields as a named report
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        // Only an exactly empty name or description is rejected. Text made only of whitespace
        // passes both checks.
        if (UxTextboxReportName.Text == string.Empty)
        {
            this.MessagePanel.Alert("Please enter a name for the report");
            return;
        }
        if (UxTextboxReportDescription.Text == string.Empty)
        {
            this.MessagePanel.Alert("Please enter a description of the report");
            return;
        }

        // Check report name is acceptable
        try
        {
            // The FileInfo is built only as a name check and is then discarded. Any exception from
            // the constructor, such as one for invalid path characters, turns into an alert.
            var fileInfo = new FileInfo(UxTextboxReportName.Text);
        }
        catch (Exception)
        {
            this.MessagePanel.Alert("The report name contains invalid characters");
            return;
        }

        var checkedArray = GetCheckedOrdersList(UxTreeView);
        if (!checkedArray.Any())
        {
            this.MessagePanel.Alert("Please select one or more fields for the report");
            return;
        }


        // Stores the checked values joined by '|', skipping empty ones, for example
        // "[Order].ShortOrderId|OrderDetail.PaperCopies". UxButtonLoad_Click splits on the same
        // character to restore the checks.
        var sb = new StringBuilder();

        foreach (var item in checkedArray)
        {
            if (!string.IsNullOrEmpty(item))
            {
                sb.Append(item + "|");
            }
        }

        var result = sb.ToString().TrimEnd('|');
        // Saves under the typed name for SelectedPortalId. PopulateReports then refreshes the
        // dropdown, which also clears the name box.
        ConfigHelper.SaveReport(UxTextboxReportName.Text, UxTextboxReportDescription.Text, result,this.SelectedPortalId, this.GetEfContext());
        PopulateReports();
    }

    protected void UxButtonLoad_Click(object sender, EventArgs e)
    {
        // Loads the saved report named by the dropdown text. The name goes into the text box so
        // that later Save, Delete and Export calls use it.
        var query = GetEfContext();

        // Get the name of the report
        string report = UxDropdownReports.SelectedText;
        UxTextboxReportName.Text = report;
        UxTextboxReportDescription.Text = ConfigHelper.GetReportDesc(this.SelectedPortalId,report, query);

        // Get the Report's query
        string reportQuery = ConfigHelper.GetReportQuery(report, SelectedPortalId, query);
        // An empty stored query returns after the name and description are filled, and the current
        // checks are left as they were.
        if (string.IsNullOrEmpty(reportQuery)) return;

        // Uncheck any checked fields
        var checkedNodes = UxTreeView.CheckedNodes;
        // Existing checks are cleared first, so only the saved set ends up checked.
        foreach (RadTreeNode node in checkedNodes)
        {
            node.Checked = false;
        }

        // Split the query and check all of the fields we have found
        var fields = reportQuery.Split('|');
        foreach (string i in fields)
        {
            if (string.IsNullOrEmpty(i)) continue;
            // Matching is by exact node value. Saved values that no longer exist in the tree are
            // skipped without any message.
            var node = UxTreeView.FindNodeByValue(i);
            if (node == null) continue;
            node.Checked = true;
        }
    }


    protected void UxOrdersGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // Renames each raw column to its display header. The counter i follows the position of the
        // current column so that the next column can be read by index.
        var dt = GetDataTable();
        var i = 0;

        foreach (DataColumn dc in dt.Columns)
        {
            var colName = GetColumnName(dc.ColumnName);
            var nextColName = String.Empty;
            try
            {
                // The next column still has its raw name, because the foreach renames columns in
                // order. For the last column the indexer throws, the exception is caught, and
                // nextColName stays empty.
                nextColName = dt.Columns[i + 1].ColumnName;
            }
            catch (Exception)
            {
            }


            // If the new header equals the still-raw name of the following column, renaming would
            // clash with it, so " Name" is appended. For example, if a custom option title equals
            // the raw name of the column after it, the header becomes "Title Name".
            if (colName == nextColName)
            {
                colName = colName + " Name";
            }

            try
            {
                // DataColumn rejects a name already used by another column in the table by
                // throwing DuplicateNameException.
                dc.ColumnName = colName;
                i += 1;
            }
            catch (DuplicateNameException ex)
            {
                var tempColName = colName;
                Logging.ErrorLog("Manager_Reports_OrderReports", "UxOrdersGrid_NeedDataSource",
                    "Duplicate Column name: " + tempColName);
                // Makes the name unique by adding the column's zero-based position. For example, a
                // clashing "Order Number" at position 4 becomes "Order Number (Custom 4)".
                dc.ColumnName = tempColName + " (Custom " + i + ")";
                i += 1;
            }
            catch (Exception ez)
            {
                Logging.ErrorLog("Manager_Reports_OrderReports", "UxOrdersGrid_NeedDataSource",
                    "Unexpected Error: " + ez.Message);
                // Any other failure leaves the raw name in place. i is still advanced so that
                // later next-column reads stay aligned.
                i += 1;
            }
        }
        // Only the DataSource is assigned here, because the grid binds itself after handling
        // NeedDataSource.
        UxOrdersGrid.DataSource = dt;
    }

    private string GetColumnName(string colName)
    {
        // Maps raw result column names, meaning the part after the dot or the alias, to the
        // headers used in the tree. Unknown names are returned unchanged. These headers must stay
        // in step with the names ItemDataBound indexes cells by, such as "Level 1 Approver".
        switch (colName)
        {
            case "ShortOrderId":
                return "Order Number";
            case "OrderDate":
                return "Date Submitted";
            case "CompletedDate":
                return "Date Completed";
            case "DeliveryPrice":
                return "Delivery Cost";
            case "PriorityPrice":
                return "Priority Cost";
            case "PayPalTxnID":
                return "Additional Cost";
            case "Price":
                return "Order Price";
            case "DocumentName":
                return "Document Name";
            case "DescriptiveName":
                return "Product Name";
            case "ShortOrderDetailId":
                return "Document Number";
            case "PaperCopies":
                return "Paper Original";
            case "NumberOfPages":
                return "Document Pages";
            case "DocumentQuantity":
                return "Requested Copies";
            case "DateRequired":
                return "Date Required";
            case "DocumentPrice":
                return "Document Price";
            case "OriginalPrice":
                return "Original Price";
            case "BillingCode":
                return "Billing Code";
            case "BillingCodeName":
                return "Billing Code Name";
            case "BillingCodeDescription":
                return "Billing Code Description";
            case "ServiceLevel":
                return "Priority Level";
            case "DeliveryMethod":
                return "Delivery Method";
            case "AccountCode":
                return "Billing Code Used";
            case "AccountCodeName":
                return "Billing Name Used";
            case "AccountCodeDescription":
                return "Billing Description Used";
            case "DatePrinted":
                return "Date Printed";
            case "PrinterName":
                return "Printer Name";
            case "PrinterType":
                return "Printer Type";
            case "PrintedPages":
                return "Total Printed Pages";
            case "PrintedCopies":
                return "Printed Copies";
            case "TotalPages":
                return "Printed Pages";
            case "PrintedPrice":
                return "Printed Price";
            case "BackCoverPaperName":
                return "Back Cover Paper Name";
            case "BackCoverPrintedSides":
                return "Back Cover Printed Sides";
            case "BackCoverPaperColour":
                return "Back Cover Paper Colour";
            case "BackCoverPaperWeight":
                return "Back Cover Paper Weight";
            case "BackCoverSheets":
                return "Back Cover Sheets Used";
            case "FrontCoverPaperName":
                return "Front Cover Paper Name";
            case "FrontCoverPrintedSides":
                return "Front Cover Printed Sides";
            case "FrontCoverPaperColour":
                return "Front Cover Paper Colour";
            case "FrontCoverPaperWeight":
                return "Front Cover Paper Weight";
            case "FrontCoverSheets":
                return "Front Cover Sheets Used";
            case "BodyPaperName":
                return "Document Paper Name";
            case "BodyPrintedSides":
                return "Document Printed Sides";
            case "BodyPaperColour":
                return "Document Paper Colour";
            case "BodyPaperWeight":
                return "Document Paper Weight";
            case "BodySheets":
                return "Document Sheets Used";
            case "UserName":
                return "Username";
            case "CustomerPrefix":
                return "Name Prefix";
            case "CustomerFirstName":
                return "First Name";
            case "CustomerFamilyName":
                return "Family Name";
            case "CustomerPhone":
                return "Phone Number";
            case "CustomerEmail":
                return "Email Address";
            case "CustomerCompanyName":
                return "Company Name";
            case "Street":
                return "Street";
            case "City":
                return "City";
            case "Region":
                return "Region";
            case "PostCode":
                return "Post Code";
            case "ApprovalRequired":
                return "Approval Required";
            case "ApprovedDate":
                return "Approved Date";
            case "AwaitingQuote":
                return "AwaitingQuote";
            case "AwaitingPayment":
                return "Payment Awaiting";
            case "PaymentReceived":
                return "Payment Received";
            case "PaymentStatus":
                return "Payment Status";
            case "PayPalTxnID2":
                return "Payment Transaction";
            case "PharosReferID":
                return "JalviTor Reference";
            case "AddressNotes":
                return "Address Notes";
            case "DeliveryNotes":
                return "Delivery Notes";
            case "DocumentUserNotes":
                return "User Notes";
            case "ChangeNotes":
                return "Change Notes";

            // Custom option columns take the static titles resolved by GetCustomOptionsNames. The
            // value columns add " Value", matching the node text set in
            // PopulateCustomDocumentOptions.
            case "CustomDocumentOption1Name":
                return customDocumentOption1Name;
            case "CustomDocumentOption1":
                return customDocumentOption1Name + " Value";
            case "CustomDocumentOption2Name":
                return customDocumentOption2Name;
            case "CustomDocumentOption2":
                return customDocumentOption2Name + " Value";
            case "CustomDocumentOption3Name":
                return customDocumentOption3Name;
            case "CustomDocumentOption3":
                return customDocumentOption3Name + " Value";
            case "CustomDocumentOption4Name":
                return customDocumentOption4Name;
            case "CustomDocumentOption4":
                return customDocumentOption4Name + " Value";
            case "CustomDocumentOption5Name":
                return customDocumentOption5Name;
            case "CustomDocumentOption5":
                return customDocumentOption5Name + " Value";
            case "CustomDocumentOption6Name":
                return customDocumentOption6Name;
            case "CustomDocumentOption6":
                return customDocumentOption6Name + " Value";

            case "HolePunchin":
                return "Hole Punching";
            case "Binding":
                return "Binding";
            case "FrontCoverPrinterType":
                return "Front Cover Printer Type";
            case "BackCoverPrinterType":
                return "Back Cover Printer Type";
            case "Approver1":
                return "Level 1 Approver";
            case "Approver2":
                return "Level 2 Approver";
            case "ApprovalDateTime1":
                return "Level 1 Approval Timestamp";
            case "ApprovalDateTime2":
                return "Level 2 Approval Timestamp";

            default:
                return colName;
        }
    }

    /// <summary>
    /// This creates a data table of orders
    /// </summary>
    /// <returns></returns>
    private DataTable GetDataTable()
    {
        // Fixes the time of day on the picked dates, so a picked day D gives the bounds "D
        // 00:00:00" and "D 23:59:59". The whole of the end day is therefore included in the range.
        var fromDateLogic = String.Format("{0:yyyy-MM-dd 00:00:00}", FromDatePicker.SelectedDate);
        var toDateLogic = String.Format("{0:yyyy-MM-dd 23:59:59}", ToDatePicker.SelectedDate);

        var fields = GetSelectedFields(UxTreeView);

        if (string.IsNullOrEmpty(fields)) return null;

        // Only the field list is concatenated into the SQL; the portal and both dates go in as
        // parameters. Rows need a matching detail, job ticket and user, and deleted or
        // pending-confirmation orders are excluded. Because the date filter is on
        // PrintedTracking.DatePrinted, a detail with no PrintedTracking row has a null date and
        // fails the filter, despite the left join.
        var strSQL = "SELECT " +
                     fields +
                     " FROM [Order] inner join OrderDetail on [Order].OrderId=OrderDetail.OrderId " +
                     "inner join JobTicketTracking on OrderDetail.OrderDetailId=JobTicketTracking.OrderDetailId " +
                     "inner join [User] on JobTicketTracking.UserId=[User].UserId " +
                     "left join PrintedTracking on OrderDetail.OrderDetailId = PrintedTracking.OrderDetailId " +
                     "where [Order].Deleted=0 and [Order].PendingConfirmation=0 and [Order].PortalId=@PortalId " +
                     "and PrintedTracking.DatePrinted >=@FromDate and PrintedTracking.DatePrinted <=@ToDate";

        // Reads the "Skyline" connection string directly and fills the table through ADO.NET, not
        // through the Entity Framework context.
        var cnSkyline = System.Configuration.ConfigurationManager.ConnectionStrings["Skyline"].ConnectionString;
        var conn = new SqlConnection(cnSkyline);
        var da = new SqlDataAdapter();
        da.SelectCommand = new SqlCommand(strSQL, conn);
        da.SelectCommand.Parameters.AddWithValue("@PortalId", this.SelectedPortalId);
        da.SelectCommand.Parameters.AddWithValue("@FromDate", fromDateLogic);
        da.SelectCommand.Parameters.AddWithValue("@ToDate", toDateLogic);
        var dt = new DataTable();
        // The connection is opened before the try, and the finally closes it even when Fill
        // throws. That exception still propagates out of the method.
        conn.Open();
        try
        {
            da.Fill(dt);
        }
        finally
        {
            conn.Close();
        }

        var hasAdditional = false;

        IList<RadTreeNode> result = UxTreeView.CheckedNodes;

        // The extra column is added for a checked node whose Text, not its value, is "Additional
        // Fields". Such a node never reaches the SQL, because its column is filled here, after the
        // query.
        foreach (var item in result)
        {
            if (item.Text == "Additional Fields")
            {
                dt.Columns.Add("Additional Fields", typeof(string));
                hasAdditional = true;
            }
        }

        foreach (DataRow row in dt.Rows)
        {
            // Any exception while handling a row, such as an unparsable id or a database error,
            // leaves that row's additional cell unset and moves on to the next row.
            try
            {
                // Find the additional fields
                string od = row["OrderDetailId"].ToString();
                // OrderDetailId is present because GetSelectedFields always puts it first in the
                // select list.
                var orderDetailId = Guid.Parse(od);
                // A new SkylineEntities context is created and disposed for every row, even when
                // hasAdditional is false.
                using (var entities = new SkylineEntities())
                {
                    if (hasAdditional)
                    {
                        var result2 = from afo in entities.AdditionalFieldsOrders
                                      where afo.OrderDetailId == orderDetailId
                                      select new { afo.AdditionalFieldName, afo.AdditionalFieldValue };

                        // Sorting by field name keeps the order of pairs stable within each cell.
                        result2 = result2.OrderBy(afo => afo.AdditionalFieldName);
                        var list = result2.Select(afo => new
                        {
                            AdditionalFieldName = afo.AdditionalFieldName ?? " ",
                            AdditionalFieldValue = afo.AdditionalFieldValue ?? " ",
                        }).ToList();

                        var additionalFields = string.Empty;
                        var addValue = string.Empty;
                        foreach (var af in list)
                        {
                            addValue = " ";
                            if (!string.IsNullOrEmpty(af.AdditionalFieldValue))
                            {
                                addValue = af.AdditionalFieldValue;
                            }

                            // Builds "name¦value" pairs separated by '|'. Null names and values
                            // were already mapped to a single space. For example, A=x and B=null
                            // give "A¦x|B¦ |", which the trim below turns into "A¦x|B¦ ".
                            additionalFields = additionalFields + af.AdditionalFieldName + "¦" + addValue + "|";
                        }
                        additionalFields = additionalFields.TrimEnd('|');
                        row["Additional Fields"] = additionalFields;
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        return dt;
    }

    protected void UxOrdersGrid_ColumnCreated(object sender, GridColumnCreatedEventArgs e)
    {
        // Hides the OrderDetailId column, which GetSelectedFields always adds and GetColumnName
        // leaves unchanged. Every other column stays visible.
        var gridColumn = e.Column;
        var field = gridColumn.UniqueName;
        switch (field)
        {
            case "OrderDetailId":
                gridColumn.Visible = false;
                break;
            default:
                break;
        }
    }

    protected void UxOrdersGrid_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // Rewrites cells of data rows only. The exact type test excludes subclasses of
        // GridDataItem. Cells are indexed by column unique name, which is the renamed header, and
        // each rewrite has its own try, so a failure leaves that cell's text unchanged.
        var editedItem = e.Item as GridEditableItem;
        if (e.Item.GetType() == typeof(GridDataItem) && e.Item is GridDataItem)
        {
            var dataItem = e.Item as GridDataItem;
            // The field list is rebuilt for every row. Contains is a plain substring test on that
            // SELECT list.
            var selectedFields = GetSelectedFields(UxTreeView);

            // Convert the User Ids in to their respective user names.
            if (selectedFields.Contains("OrderDetail.Approver1"))
            {
                try
                {
                    Guid userId;
                    // The cell holds the approver's user id as text. Text that is not a Guid is
                    // left as it is, and an id with no matching user gives null text.
                    String id = editedItem["Level 1 Approver"].Text;
                    var entities3 = GetEfContext();
                    if (Guid.TryParse(id, out userId))
                    {
                        String name = (from u in entities3.Users
                                       where u.UserId == userId
                                       select u.UserName).FirstOrDefault();
                        editedItem["Level 1 Approver"].Text = name;
                    }
                }
                catch (Exception)
                {
                }
            }
            if (selectedFields.Contains("OrderDetail.Approver2"))
            {
                try
                {
                    Guid userId;
                    String name;
                    String id = editedItem["Level 2 Approver"].Text;
                    var entities3 = GetEfContext();
                    if (Guid.TryParse(id, out userId))
                    {
                        name = (from u in entities3.Users
                                where u.UserId == userId
                                select u.UserName).FirstOrDefault();
                        editedItem["Level 2 Approver"].Text = name;
                    }
                }
                catch (Exception)
                {
                }
            }

            /// Format the outputs
            if (selectedFields.Contains("PrintedTracking.BodyPrintedSides"))
            {
                try
                {
                    // Maps the stored side codes to readable text, so OneSided becomes "One
                    // sided", TwoSidedHeadToHead "Two sided", and TwoSidedHeadToToe "Two sided -
                    // Head To Toe". No replacement matches a later test, so at most one applies,
                    // and other values are left unchanged.
                    System.Web.UI.WebControls.TableCell value = editedItem["BodyPrintedSides"];
                    // Check for One Sided
                    if (value.Text == "OneSided")
                        value.Text = "One sided";

                    // Check for Two Side Head To Head
                    if (value.Text == "TwoSidedHeadToHead")
                        value.Text = "Two sided";

                    // Check for Two Side Head To Toe
                    if (value.Text == "TwoSidedHeadToToe")
                        value.Text = "Two sided - Head To Toe";
                }
                catch (Exception)
                {
                }
            }
            if (selectedFields.Contains("PrintedTracking.FrontCoverPrintedSides"))
            {
                try
                {
                    // Applies the same three side-code mappings to the front cover cell.
                    System.Web.UI.WebControls.TableCell value = editedItem["FrontCoverPrintedSides"];
                    // Check for One Sided
                    if (value.Text == "OneSided")
                        value.Text = "One sided";

                    // Check for Two Side Head To Head
                    if (value.Text == "TwoSidedHeadToHead")
                        value.Text = "Two sided";

                    // Check for Two Side Head To Toe
                    if (value.Text == "TwoSidedHeadToToe")
                        value.Text = "Two sided - Head To Toe";
                }
                catch (Exception)
                {
                }
            }
            if (selectedFields.Contains("PrintedTracking.BackCoverPrintedSides"))
            {
                try
                {
                    // Applies the same three side-code mappings to the back cover cell.
                    System.Web.UI.WebControls.TableCell value = editedItem["BackCoverPrintedSides"];
                    // Check for One Sided
                    if (value.Text == "OneSided")
                        value.Text = "One sided";

                    // Check for Two Side Head To Head
                    if (value.Text == "TwoSidedHeadToHead")
                        value.Text = "Two sided";

                    // Check for Two Side Head To Toe
                    if (value.Text == "TwoSidedHeadToToe")
                        value.Text = "Two sided - Head To Toe";
                }
                catch (Exception)
                {
                }
            }

            if (selectedFields.Contains("JobTicketTracking.Scaling"))
            {
                try
                {
                    var cell = editedItem["Scaling"];
                    var value = cell.Text;
                    // "&nbsp;" is what the grid renders for an empty cell, so empty cells skip the
                    // lookup.
                    if (value != "&nbsp;")
                    {
                        // Replaces the stored scaling value with the name of the Scaling product
                        // element that has that value for base PortalId. When nothing matches, the
                        // cell text becomes null.
                        var entities4 = GetEfContext();
                        var name = (from pe in entities4.ProductElements
                                    where pe.Type == "Scaling" && pe.Value == value && pe.PortalId == PortalId
                                    select pe.Name).FirstOrDefault();
                        cell.Text = name;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }

    protected void UxButtonExport_Click(object sender, EventArgs e)
    {
        // Make sure we have at least our report name to save our extracts under
        var fileName = UxTextboxReportName.Text != string.Empty ? UxTextboxReportName.Text : "Report";

        // Check for custom report naming options

        var fileNameMod = ReplaceFieldNames(fileName);

        // NewLine is the delimiter when the selected value matches none of the cases below.
        var separator = GridCsvDelimiter.NewLine;
        var sepString = this.UxRadComboBoxSeparator.SelectedValue;
        switch (sepString)
        {
            case "Comma":
                separator = GridCsvDelimiter.Comma;
                break;
            case "Semicolon":
                separator = GridCsvDelimiter.Semicolon;
                break;
            case "Tab":
                separator = GridCsvDelimiter.Tab;
                break;
            case "Colon":
                separator = GridCsvDelimiter.Colon;
                break;
            case "NewLine":
                separator = GridCsvDelimiter.NewLine;
                break;
            case "VerticalBar":
                separator = GridCsvDelimiter.VerticalBar;
                break;
            default:
                break;
        }

        UxOrdersGrid.ExportSettings.FileName = fileNameMod;
        UxOrdersGrid.ExportSettings.OpenInNewWindow = true;
        UxOrdersGrid.ExportSettings.Csv.ColumnDelimiter = separator;
        // When the checkbox is ticked, every exported value is enclosed in quotes.
        UxOrdersGrid.ExportSettings.Csv.EncloseDataWithQuotes = UxCheckBoxQuotes.Checked;
        // Exports the master table view using the file name and CSV settings set just above.
        UxOrdersGrid.MasterTableView.ExportToCSV();
    }

    private string ReplaceFieldNames(string reportName)
    {
        // Replaces bracketed tokens with parts of the current time and with the portal name.
        // string.Replace compares ordinally and with case, so [MM] gives the month and [mm] the
        // minutes. For example, "[PortalName]_[yyyy][MM][dd]" gives the portal name, an
        // underscore, then a four-digit year, two-digit month and two-digit day. Tokens not listed
        // stay as literal text.
        var dt = DateTime.Now;
        var year = string.Format("{0:yyyy}", dt);
        var shortYear = string.Format("{0:yy}", dt);
        // Month and day names are formatted with the current thread culture, while [DateStamp]
        // uses the user's language setting instead.
        var longmonth = string.Format("{0:MMMM}", dt);
        var shortmonth = string.Format("{0:MMM}", dt);
        var monthint = string.Format("{0:MM}", dt);
        var longday = string.Format("{0:dddd}", dt);
        var shortday = string.Format("{0:ddd}", dt);
        var dayint = string.Format("{0:dd}", dt);
        var hours24 = string.Format("{0:HH}", dt);
        var hours12 = string.Format("{0:hh}", dt);
        var minutes = string.Format("{0:mm}", dt);
        var seconds = string.Format("{0:ss}", dt);
        var AMPM = string.Format("{0:tt}", dt);

        // The time stamp always uses the fixed pattern HH:mm:ss, whatever the culture.
        var timestamp = DateTime.Now.ToString("HH:mm:ss");

        var culture = PreferenceHelper.GetUserLanguage();

        // The CultureInfo constructor throws CultureNotFoundException when the stored language
        // name is not a known culture.
        var dateTimeFormat = new System.Globalization.CultureInfo(culture).DateTimeFormat;
        // "d" is the culture's short date pattern, so the order of day, month and year follows the
        // user's language.
        var datestamp = DateTime.Now.ToString("d", dateTimeFormat);

        // The portal name comes from base.PortalId, the page's own portal, rather than from
        // SelectedPortalId.
        var portal = PortalManager.GetPortal(base.PortalId);

        var productionName = portal.PortalName;

        var name = reportName
            .Replace("[PortalName]", productionName)
            .Replace("[yyyy]", year)
            .Replace("[yy]", shortYear)
            .Replace("[MMMM]", longmonth)
            .Replace("[MMM]", shortmonth)
            .Replace("[MM]", monthint)
            .Replace("[dddd]", longday)
            .Replace("[ddd]", shortday)
            .Replace("[dd]", dayint)
            .Replace("[HH]", hours24)
            .Replace("[hh]", hours12)
            .Replace("[tt]", AMPM)
            .Replace("[mm]", minutes)
            .Replace("[ss]", seconds)
            .Replace("[DateStamp]", datestamp)
            .Replace("[TimeStamp]", timestamp);
        return name;
    }

    protected void UxOrdersGrid_SortCommand(object sender, GridSortCommandEventArgs e)
    {
    }

    protected void UxButtonRDelete_Click(object sender, EventArgs e)
    {
        // Deletes the report named in the text box, not the one selected in the dropdown, and does
        // nothing when the box is empty.
        if (String.IsNullOrEmpty(UxTextboxReportName.Text))
        {
            return;
        }
        // After deleting the report for SelectedPortalId, clears the checks and both text boxes,
        // then reloads the list of saved reports.
        ConfigHelper.DeleteReport(UxTextboxReportName.Text, this.SelectedPortalId, GetEfContext());
        // Uncheck any checked fields
        var checkedNodes = UxTreeView.CheckedNodes;
        foreach (RadTreeNode node in checkedNodes)
        {
            node.Checked = false;
        }
        UxTextboxReportName.Text = String.Empty;
        UxTextboxReportDescription.Text = String.Empty;
        PopulateReports();
    }
}
