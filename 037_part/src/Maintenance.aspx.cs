/*
 * Runs administrator cleanup tasks, one per button. It finds and deletes document folders on disk
 * that have no matching document row. It deletes documents picked in a grid and lists and removes
 * membership applications that no database-backed portal uses. It also points a file explorer at a
 * portal's image folders, saves two per-portal configuration flags, and scans many tables for rows
 * whose key column holds Guid.Empty. Handlers share state only through page controls, the session
 * entry "OrphanedDirs" (written by the Find handler, read by the Delete handler) and the static
 * AppName. Most tasks take two clicks: a find, list or check click fills a label, grid or list
 * box, and a later click acts on what was shown or selected.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Configuration;
using System.Data;
using System.IO;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Telerik.Web.UI;
using Telerik.Web.UI.Widgets;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Library.Debugging;

/// <summary>
/// Maintenance page for administrators.
/// </summary>
public partial class Admin_Maintenance : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
{

    /// <summary>
    /// Held per page instance and kept in the user's session, so a later Delete click acts on
    /// what that user's most recent Find produced.
    /// </summary>
    private List<string> OrphanedDirs = new List<string>();
    /// <summary>
    /// Static and shared across requests. Set whenever a portal is selected.
    /// </summary>
    private static string AppName = string.Empty;

    #region Properties

    /// <summary>
    /// Casts the current HttpContext profile to the generated profile type; if the configured
    /// profile is another class, the cast throws InvalidCastException.
    /// </summary>
    protected ProfileCommon Profile => (ProfileCommon)this.Context.Profile;

    /// <summary>
    /// Hides the base member so handlers get the application instance typed as the site's global
    /// class; a different type makes the cast throw.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)this.Context.ApplicationInstance;

    /// <summary>
    /// Hides the base Master with a typed cast; a master page of any other type makes this property
    /// throw InvalidCastException when read.
    /// </summary>
    public new Zalrivex.Skyline.Web.Pages.MasterPage Master => (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;

    #endregion
    #region Web Events
    /// <summary>
    /// Base initialisation runs first, then both access flags are set, so they are in place before
    /// any later page event reads them.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        this.AllowHosts = true;
        this.AllowPortalAdmins = true;
    }

    #endregion
    #region Private Members

    /// <summary>
    /// Sets the page title and the label next to the delete-selected button to fixed English text.
    /// </summary>
    private void Translate()
    {
        this.AdminTitle.Text = "Skyline Maintenance";
        UxLabelDeleteSelected.Text = "Delete selected documents";

    }
    #endregion

    
    /// <summary>
    /// Finds the orphaned docus.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void UxButtonFindOrphanedDocus_Click(object sender, EventArgs e)
    {
        // The same context locates the document folder and also answers the per-folder Documents
        // lookups below.
        var sLEntities = this.GetEfContext();

        // get a list of the dirs that don't have a corresponding doc in the docus tbale
        OrphanedDirs = new List<string>();
        // The session entry is replaced before any scanning. A Delete click after a Find whose
        // folder is missing or whose scan throws therefore never sees paths from an earlier Find.
        Session["OrphanedDirs"] = OrphanedDirs;
        // see if the dir exists
        var docuDir = DocumentHelper.GetDocumentFolder(sLEntities);
        // When no document folder comes back, the handler ends without touching the label or the
        // Delete button.
        if (docuDir != null)
        {
            try
            {
                // Only the immediate sub-folders of the document folder are examined; loose files
                // and deeper folders are not looked at.
                var docusInDir = Directory.GetDirectories(docuDir);
                foreach (var di in docusInDir)
                {
                    Guid docDirGuid;
                    var shortDocName= new DirectoryInfo(di).Name;
                    // Folders whose name does not parse as a GUID are skipped and never counted as
                    // orphaned, so a folder named "temp" is ignored while one named like a
                    // document id is looked up.
                    if (Guid.TryParse(shortDocName, out docDirGuid))
                    {
                        // One existence query per GUID-named folder; Any() asks the database
                        // whether a Documents row with that id exists, and a folder only counts as
                        // orphaned when none does.
                        var doc = sLEntities.Documents.Where(d => d.DocumentId == docDirGuid);
                        if (!doc.Any())
                        {
                            // this dir has a guid as the folder name but no document
                            OrphanedDirs.Add(di);
                        }
                    }
                }
                var count = OrphanedDirs.Count;
                // The Delete button is only ever made visible here; when nothing is found it keeps
                // whatever visibility it already had.
                if (count > 0)
                {
                    this.UxLabelOphanedDocsFound.Text = $"Found {count} orphaned documents";
                    UxButtonDelete.Visible = true;
                }
                else
                {
                    this.UxLabelOphanedDocsFound.Text = "No orphaned documents found";
                }
            }
            catch (Exception ex)
            {
                // An I/O or query exception ends the scan, and the label shows the exception
                // message instead of a count.
                this.UxLabelOphanedDocsFound.Text = ex.Message;
            }
        }

    }

    /// <summary>
    /// Handles the NeedDataSource event of the UxGrid1 control.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
    protected void UxGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // Sender is cast with as, and the grid is handed whatever GetDataTable returns. This runs
        // on each Rebind, including those from the list, delete-selected and portal-selection
        // handlers.
        RadGrid grid = sender as RadGrid;
        var dt = this.GetDataTable();
        grid.DataSource = dt;
    }

    protected void UxButtonDelete_Click(object sender, EventArgs e)
    {
        int errCount = 0;
        // Reads the list stored by the last Find. With no stored list the loop does nothing and
        // the success branch runs, reporting that all orphaned documents were deleted.
        OrphanedDirs = Session["OrphanedDirs"] as List<string> ?? new List<string>();
        string message = "Error deleting orphaned documents";
        foreach (var dir in OrphanedDirs)
        {
            try
            {
                // Recursive delete removes the folder together with all files and sub-folders
                // inside it.
                Directory.Delete(dir, true);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                errCount++;
                // Stops at the first folder that fails. Folders earlier in the list are already
                // gone; later ones are not attempted in this click.
                break;
            }
        }
 
        // Only a run with no failures clears the session list and hides the button. After a
        // failure the list is kept unchanged, so the next click walks it again from its first
        // entry.
        if(errCount == 0)
        {
            this.UxLabelOphanedDocsFound.Text = "All ophaned documents deleted";
            OrphanedDirs = new List<string>();
            Session["OrphanedDirs"] = OrphanedDirs;
            UxButtonDelete.Visible = false;
        }
        else
        {
            this.UxLabelOphanedDocsFound.Text = message;
        }
    }

    protected void UxButtonList_Click(object sender, EventArgs e)
    {
        // Rebind raises NeedDataSource, so the item counts read on the next lines reflect freshly
        // bound rows; the delete-selected label and button are hidden when the grid comes back
        // empty.
        this.UxGrid1.Visible = true;
        this.UxGrid1.Rebind();
        this.UxLabelDeleteSelected.Visible = this.UxGrid1.Items.Count > 0;
        this.UxButtonDeleteSelected.Visible = this.UxGrid1.Items.Count > 0;
    }


    /// <summary>
    /// Re-parses the selector's current value on every read; a value that is not a GUID string
    /// makes the Guid constructor throw FormatException in whichever handler reads it.
    /// </summary>
    protected Guid SelectedPortalId => new Guid(this.PortalSelector1.Selected.ToString());

    protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
    {
        //clear the folder selection
        var ps1 = PortalManager.GetPortal(SelectedPortalId);
        // AppName is static, so the value from the most recent portal selection by any user is the
        // one every request in the application domain sees.
        AppName = ps1.ApplicationName;
        this.UxGrid1.Rebind();
        // All three radio buttons are cleared and the explorer paths are set to an empty array, so
        // the explorer shows no folder for the new portal until Load Images is clicked again.
        this.uxRadioButtonPortal.Checked = false;
        this.uxRadioButtonProduct.Checked = false;
        this.uxRadioButtonDefault.Checked = false;
        string[] paths = { };
        this.FileExplorer1.Configuration.ViewPaths = paths;
        this.FileExplorer1.Configuration.DeletePaths = paths;
        this.FileExplorer1.Configuration.UploadPaths = paths;
        // Reloads the two additional-field checkboxes from the newly selected portal's stored
        // configuration.
        SetAddtionalFieds();
    }

    protected void UxButtonDeleteSelected_Click(object sender, EventArgs e)
    {
        this.UxLabelErrorMessage.Text = string.Empty;
        string result = string.Empty;
        var message = string.Empty;
        string ErrorMsg= string.Empty;
        // Returning early here matters: with zero selections the later comparison would be 0 == 0
        // and wrongly report that all selected documents were deleted.
        if (this.UxGrid1.SelectedItems.Count == 0)
        {
            this.RadAjaxPanel1.Alert("No documents selected");
            return;
        }
        var SelectAllCount = 0;
        Guid docId;
        foreach (GridDataItem selected in this.UxGrid1.SelectedItems)
        {
            try
            {
                // Parses the DocumentId cell text; a malformed value throws and is caught below,
                // so that row is skipped without stopping the loop.
                docId = new Guid(selected["DocumentId"].Text);
                // An empty return string is taken as success; any other string is treated as the
                // error text for that document.
                ErrorMsg = DocumentHelper.DeleteDocument(this.GetEfContext(), docId);
                if (ErrorMsg == string.Empty)
                {
                    // delete the document from disk
                    var documentFolder = DocumentHelper.GetDocumentFolder(this.GetEfContext());
                    // Each document's files live in a sub-folder named by the id's default GUID
                    // text, the same naming the orphan search parses.
                    var folderPath = Path.Combine(documentFolder, docId.ToString());
                    // The existence check lets a document with no folder on disk still count as
                    // successfully deleted.
                    if (Directory.Exists(folderPath))
                    {
                        Directory.Delete(folderPath, recursive: true);
                    }
                    SelectAllCount++;
                }
                else
                {
                    // Error text is cut to at most 1000 characters and appended with a line break.
                    // The loop then stops, so later selected documents are not tried.
                    message = message + ErrorMsg.Substring(0, Math.Min(ErrorMsg.Length, 1000)) + "... <br />";
                    break;
                }
            }
            catch (Exception Ex)
            {
                // An exception replaces any earlier message and moves on to the next selection;
                // that row does not add to SelectAllCount.
                message = Ex.Message;
            }
        }
        // Success requires every selected row to have counted. For example, with three rows
        // selected and the second returning error text, SelectAllCount is 1, the loop stops, and
        // the error alert is shown.
        result = (this.UxGrid1.SelectedItems.Count == SelectAllCount) ? "All selected documents deleted OK" : "There was an error deleting some documents";
        this.RadAjaxPanel1.Alert(result);
        // With no message collected, the label goes back to its default caption.
        this.UxLabelErrorMessage.Text = (message !=string.Empty) ? message : "Delete selected documents";
        // Rebinding re-runs NeedDataSource so deleted documents drop out of the grid.
        this.UxGrid1.Rebind();
    }

    protected void UxGridDeletePortals_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        RadGrid grid = sender as RadGrid;
        // Every rebind rebuilds the table from the membership database and refreshes the Label2
        // count as a side effect.
        grid.DataSource = this.GetDeletedPortals();
    }


    private DataTable GetDeletedPortals()
    {
        var sLEntities = this.GetEfContext();
        var portals = sLEntities.Portals;
        // Only portals using the "Database" membership provider contribute names to the exclusion
        // list.
        var dbPortals = portals.Where(p => p.MembershipProviderName == "Database");

        // Have to do this because we have changed the names of the portals, so we need to get it from Portal, and convert it so we can

        List<string> appNames = new List<string>();
        foreach (var portal in dbPortals)
        {
            // Portal names are converted to membership application names so they can be compared
            // with ApplicationName in aspnet_Applications.
            var ApplicationName = PortalEntity.ConvertPortalNameToMembershipApplicationName(portal.PortalName);
            appNames.Add(ApplicationName);
        }
        // also exclude / and ''
        appNames.Add("/");
        appNames.Add(string.Empty);

        var selectCommand = new System.Data.SqlClient.SqlCommand();
        List<string> paramNames = new List<string>();
        // One parameter per excluded name keeps the values out of the SQL text. For example, two
        // database portals give @app0 and @app1, "/" becomes @app2 and the empty string @app3,
        // producing NOT IN (@app0,@app1,@app2,@app3).
        for (int i = 0; i < appNames.Count; i++)
        {
            var paramName = "@app" + i;
            paramNames.Add(paramName);
            // A null converted name is sent as an empty string.
            selectCommand.Parameters.AddWithValue(paramName, appNames[i] ?? string.Empty);
        }
        var excludedPortals = string.Join(",", paramNames);
        //see if these exist in aspnet_Applications
        var sqlCommand = "SELECT ApplicationName, LoweredApplicationName, ApplicationId, Description FROM aspnet_Applications " +
                         "WHERE ApplicationName NOT IN (" + excludedPortals + ")";
        // A missing "SkylineMembership" connection string entry makes ToString throw
        // NullReferenceException before any connection is made.
        var skyLineMembershipConnString = ConfigurationManager.ConnectionStrings["SkylineMembership"].ToString();

        // Setup our Select command
        SqlConnection cnn = new System.Data.SqlClient.SqlConnection(skyLineMembershipConnString);
        SqlDataAdapter dad = new System.Data.SqlClient.SqlDataAdapter();
        selectCommand.CommandText = sqlCommand;
        selectCommand.Connection = cnn;
        dad.SelectCommand = selectCommand;
        DataTable appNamesDT = new DataTable();
        // The connection is opened before the try; the finally closes it even when Fill throws,
        // and the adapter uses the connection already open.
        cnn.Open();
        try
        {
            {
                dad.Fill(appNamesDT);
            }
        }
        finally
        {
            cnn.Close();
        }

        var count = appNamesDT.Rows.Count;
        // The label count matches the rows just read, which are the applications listed as deleted
        // portals.
        Label2.Text = String.Format("{0} Deleted Portals", count);
        return appNamesDT;
    }

    protected void UxButtonDeletePortals_Click(object sender, EventArgs e)
    {
      
        var SkylineMembershipConnStr = ConfigurationManager.ConnectionStrings["SkylineMembership"].ToString();
        string appName;
        // Walks every grid item and acts only on selected ones; with none selected nothing is
        // deleted, but the grid is still rebound.
        foreach(GridDataItem row in this.UxGridDeletePortals.Items)
        {
            if (row.Selected)
            {
                appName = row["ApplicationName"].Text;
                // Each selected row's ApplicationName cell text is passed on with the same
                // membership connection string that GetDeletedPortals reads from.
                MembershipManager.DeleteApplicationFromMembershipTables(appName, SkylineMembershipConnStr);
            }            
        }
        // Rebinding re-runs GetDeletedPortals, so removed applications leave the grid and the
        // Label2 count updates.
        this.UxGridDeletePortals.Rebind();

    }

    protected void UxButtonShowPortals_Click(object sender, EventArgs e)
    {
        // The delete button and label become visible here, and the grid is rebound so it shows
        // current data when it appears.
        this.UxButtonDeletePortals.Visible = true;
        this.UxLabelDeletePortals.Visible = true;
        this.UxGridDeletePortals.Rebind();
        UxGridDeletePortals.Visible = true;
    }

    protected void UxButtonLoadImages_Click(object sender, EventArgs e)
    {
        var basepath = string.Empty;
        // The three checks have no else, so the last checked one wins: Default overrides Product,
        // which overrides Portal.
        if (this.uxRadioButtonPortal.Checked)
        {
            // Portal images sit under a folder named by the selected portal id, for example
            // "~/PortalImages/{id}/".
            basepath = string.Format("~/PortalImages/{0}/", SelectedPortalId);
        }
        if (this.uxRadioButtonProduct.Checked)
        {
            basepath = string.Format("~/images/Products/{0}/", SelectedPortalId);

        }
        if (this.uxRadioButtonDefault.Checked)
        {
            basepath = "~/images/Products/";
        }
        // With no radio checked the explorer keeps its current paths. Right after a portal change
        // those paths are empty.
        if (string.IsNullOrEmpty(basepath))
        {
            return;
        }
   
        // The same single path is assigned to the view, delete and upload settings, so all three
        // operations point at the chosen folder.
        string[] paths = { basepath };
        this.FileExplorer1.Configuration.ViewPaths = paths;
        this.FileExplorer1.Configuration.DeletePaths = paths;
        this.FileExplorer1.Configuration.UploadPaths = paths;

    }

    // Show only files in the Grid
    protected void FileExplorer1_ExplorerPopulated(object sender, RadFileExplorerPopulatedEventArgs e)
    {

        // e.List is changed in place, so removals alter what the explorer renders.
        List<FileBrowserItem> items = e.List;
        // Only the grid part of the explorer is filtered; other parts receive their folder entries
        // unchanged.
        if (e.ControlName == "grid" )            
        {
            // i advances only when an item is kept, because Remove shifts later items down. For
            // example, [folder A, file B, folder C] removes A at i=0, keeps B and moves to i=1,
            // then removes C, leaving [B].
            for (int i = 0; i < items.Count; )
            {
                if (!(items[i] is FileItem))
                {
                    items.Remove(items[i]);
                }
                else
                {
                    i++;
                }
            }
        }
    }

    protected void UxButtonSaveAdditional_Click(object sender, EventArgs e)
    {
        // The entered text must equal the fixed literal in the condition. Otherwise an alert is
        // shown, the checkboxes are reloaded from stored configuration so unsaved ticks are
        // undone, and nothing is saved.
        string value = this.UxTextBoxPassword.Text;
        if (value != "<SUPPORT_PASSWORD>")
        {
            this.RadAjaxPanel1.Alert("Please contact zalriVex Support to enable Additional Licenses");
            SetAddtionalFieds();
            return;
        }

        // Values are stored as bool.ToString() text, "True" or "False", which is the exact form
        // SetAddtionalFieds compares against when reading them back.
        ConfigHelper.SaveConfigString("AdditionalFields.Visible", this.UxCheckBoxAdditionalFields.Checked.ToString(), this.SelectedPortalId, this.GetEfContext());
        ConfigHelper.SaveConfigString("AdditionalFields.Pricing", this.UxCheckBoxAdditionalFieldPricing.Checked.ToString(), this.SelectedPortalId, this.GetEfContext());

    }

    private void SetAddtionalFieds()
    {
        // Both boxes start unchecked, so a missing or empty stored value reads as off.
        UxCheckBoxAdditionalFields.Checked = false;
        UxCheckBoxAdditionalFieldPricing.Checked = false;

        var showAdditionalFields = ConfigHelper.GetConfigString("AdditionalFields.Visible", SelectedPortalId, this.GetEfContext());
        var showAdditionalFieldsPricing = ConfigHelper.GetConfigString("AdditionalFields.Pricing", SelectedPortalId, this.GetEfContext());
        if (!string.IsNullOrEmpty(showAdditionalFields))
        {
            // The comparison is case-sensitive: "True" checks the box, while "true" or "False"
            // leaves it unchecked.
            UxCheckBoxAdditionalFields.Checked = (showAdditionalFields == "True") ? true : false;
        }
        if (!string.IsNullOrEmpty(showAdditionalFieldsPricing))
        {
            UxCheckBoxAdditionalFieldPricing.Checked = (showAdditionalFieldsPricing == "True") ? true : false;
        }
    }

    protected void UxButtonCheckDatabase_Click(object sender, EventArgs e)
    {

        string value = this.UxTextBoxPassword.Text;
        // Same fixed-literal check as the save handler. On a mismatch the label reports it and no
        // table is scanned or changed.
        if (value != "<SUPPORT_PASSWORD>")
        {
            Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Check button was clicked wih the correct password being entered");
            UxLabelDatabaseResults.Text = "Incorrect password";
            return;
        }

        var PortalsRecordsFound = false;
        // The checkbox state is captured before scanning; the membership-table deletion further
        // down uses this captured value, not the list's checked entries.
        var deleteResults = this.UxCheckBoxDeleteResults.Checked;
        // A new context is created here and disposed when the block ends, separate from the one
        // GetEfContext supplies.
        using (var sLEntities = new SkylineEntities())
        {
            // Get the orderDetailStatuses where poirtageId is empty jguid
            var orderDetailStatuses = sLEntities.OrderDetailStatus.Where(ods => ods.PortalId == Guid.Empty);

            if (orderDetailStatuses.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table OrderDetailStatus", orderDetailStatuses.Count());
                rbi.Value = "orderDetailStatuses";
                // AddItem skips a value already present, so repeated Check clicks do not duplicate
                // entries, but the count text of a kept entry is not refreshed.
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            var rules = sLEntities.Rules.Where(r => r.ProductId == Guid.Empty);

            if (rules.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table Rules", rules.Count());
                rbi.Value = "rules";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            //PrintStationFieldsToDisplays
            var psftd = sLEntities.PrintStationFieldsToDisplays.Where(psfd => psfd.PrintStationId == Guid.Empty);

            if (psftd.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table PrintStationFieldsToDisplays", psftd.Count());
                rbi.Value = "printStationFieldsToDisplay";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            //Tabs
            var tabs = sLEntities.Tabs.Where(t => t.PortalId == Guid.Empty);

            if (tabs.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table Tabs", tabs.Count());
                rbi.Value = "tabs";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            //Configurations
            var configurations = sLEntities.Configurations.Where(conf => conf.ConfigurationId == Guid.Empty);

            if (configurations.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table Configurations", configurations.Count());
                rbi.Value = "configurations";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            var additionalFieldsOrders = sLEntities.AdditionalFieldsOrders.Where(ado => ado.OrderDetailId == Guid.Empty);

            if (additionalFieldsOrders.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table AdditionalFieldsOrders", additionalFieldsOrders.Count());
                rbi.Value = "additionalFieldsOrders";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }
            var printStationPortals = sLEntities.PrintStationPortals.Where(psp => psp.PrintStationPortalId == Guid.Empty);

            if (printStationPortals.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table PrintStationPortals", printStationPortals.Count());
                rbi.Value = "printStationPortal";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            var userLibraries = sLEntities.UserLibraries.Where(ul => ul.UserLibraryId == Guid.Empty);

            if (userLibraries.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table UserLibraries", userLibraries.Count());
                rbi.Value = "userLibrary";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }


            var productControlControlItems = sLEntities.ProductControlControlItems.Where(pcci => pcci.ProductControlControlItemId == Guid.Empty);

            if (productControlControlItems.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table ProductControlControlItems", productControlControlItems.Count());
                rbi.Value = "productControlControlItem";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            var approverUsers = sLEntities.ApproverUsers.Where(au => au.ApproverId == Guid.Empty);

            if (approverUsers.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table ApproverUsers", approverUsers.Count());
                rbi.Value = "approverUsers";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            var userDefaultLibraries = sLEntities.UserDefaultLibraries.Where(udl => udl.UserDefaultLibraryId == Guid.Empty);

            if (userDefaultLibraries.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table UserDefaultLibraries", userDefaultLibraries.Count());
                rbi.Value = "userDefaultLibrary";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            var printStationPrinters = sLEntities.PrintStationPrinters.Where(psp => psp.PrinterId == Guid.Empty);

            if (printStationPrinters.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table PrintStationPrinters", printStationPrinters.Count());
                rbi.Value = "printStationPrinter";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            var chiliTemps = sLEntities.ChiliTemps.Where(ct => ct.ChiliTempId == Guid.Empty);

            if (chiliTemps.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table ChiliTemps", chiliTemps.Count());
                rbi.Value = "chiliTemp";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            var errorDetails = sLEntities.ErrorDetails.Where(ed => ed.ErrorId == Guid.Empty);

            if (errorDetails.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table ErrorDetails", errorDetails.Count());
                rbi.Value = "errorDetails";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }


            // Second check on the same table using a different column; its distinct value
            // "orderDetailStatus" lets both entries appear side by side.
            var odsId = sLEntities.OrderDetailStatus.Where(ods => ods.OrderDetailStatusId == Guid.Empty);

            if (odsId.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table OrderDetailStatus", odsId.Count());
                rbi.Value = "orderDetailStatus";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            //find where PharosLicenseId = empty
            var pharos = sLEntities.Pharos.Where(ph => ph.PharosLicenseId == Guid.Empty);
            if (pharos.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table Pharos", pharos.Count());
                rbi.Value = "pharos";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            //find where PrintStationFolderId = empty
            var printStationFolders = sLEntities.PrintStationFolders.Where(psf => psf.PrintStationFolderId == Guid.Empty);
            if (printStationFolders.Any())
            {
                RadListBoxItem rbi = new RadListBoxItem();
                rbi.Text = string.Format("{0} records found in the table PrintStationFolders", printStationFolders.Count());
                rbi.Value = "printStationFolders";
                AddItem(this.UxListBoxResutls, rbi);
                PortalsRecordsFound = true;
            }

            // The delete checkbox is only made visible once at least one table reported rows.
            if (PortalsRecordsFound)
            {
                this.UxLabelDatabaseResults.Text = "Please inform zalriVex Support of any results shown";
                this.UxCheckBoxDeleteResults.Visible = true;
            }
            else
            {
                this.UxLabelDatabaseResults.Text = "No records found";
            }

            // Deletion runs in the same click as the scan and acts on list entries the user had
            // checked. Entries whose value has no case below, such as "usersInRoles", are ignored
            // here.
            if (this.UxCheckBoxDeleteResults.Checked)
            {            
                try
                {
                    foreach (var item in this.UxListBoxResutls.CheckedItems)
                    {
                        var tableName = item.Value;
                        switch (tableName)
                        {
                            case "orderDetailStatuses":
                                //log the item we are deleting
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.OrderDetailStatus.RemoveRange(orderDetailStatuses);
                                break;
                            case "rules":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.Rules.RemoveRange(rules);
                                break;
                            case "printStationFieldsToDisplay":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.PrintStationFieldsToDisplays.RemoveRange(psftd);
                                break;
                            case "tabs":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.Tabs.RemoveRange(tabs);
                                break;
                            case "configurations":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.Configurations.RemoveRange(configurations);
                                break;
                            case "additionalFieldsOrders":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.AdditionalFieldsOrders.RemoveRange(additionalFieldsOrders);
                                break;
                            case "printStationPortal":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.PrintStationPortals.RemoveRange(printStationPortals);
                                break;
                            case "userLibrary":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.UserLibraries.RemoveRange(userLibraries);
                                break;
                            case "productControlControlItem":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.ProductControlControlItems.RemoveRange(productControlControlItems);
                                break;
                            case "approverUsers":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.ApproverUsers.RemoveRange(approverUsers);
                                break;
                            case "userDefaultLibrary":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.UserDefaultLibraries.RemoveRange(userDefaultLibraries);
                                break;
                            case "printStationPrinter":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.PrintStationPrinters.RemoveRange(printStationPrinters);
                                break;
                            case "chiliTemp":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.ChiliTemps.RemoveRange(chiliTemps);
                                break;
                            case "errorDetails":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.ErrorDetails.RemoveRange(errorDetails);
                                break;
                            case "pharos":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.Pharos.RemoveRange(pharos);
                                break;
                            case "printStationFolders":
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + tableName);
                                Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
                                sLEntities.PrintStationFolders.RemoveRange(printStationFolders);
                                break;
                        }
                    }



                    // All removals are committed by one SaveChanges call. If it throws, the label
                    // shows the message and the list and checkbox are left as they were.
                    sLEntities.SaveChanges();

                    // Clearing the list means the next Check click repopulates it with only the
                    // counts that remain.
                    this.UxListBoxResutls.Items.Clear();

                    this.UxCheckBoxDeleteResults.Checked = false;
                    this.UxLabelDatabaseResults.Text = "Click the Check button again to check for any remaining errors";
                }
                catch (Exception Ex)
                {
                    this.UxLabelDatabaseResults.Text = Ex.Message;
                }
            }
        }


        //the ones that need to exisist in the membership tables are done below.
        using (var sLMembershipEntities = new SkylineMembershipEntities())
        {
            try
            {
                //aspnet_UsersInRoles
                var usersInRolesRecords = sLMembershipEntities.aspnet_UsersInRoles
                                        .Where(uir => uir.UsersInRolesId == Guid.Empty);
                if (usersInRolesRecords.Any())
                {
                    RadListBoxItem rbi = new RadListBoxItem();
                    rbi.Text = string.Format("{0} records found in the table aspnet_UsersInRoles", usersInRolesRecords.Count());
                    rbi.Value = "usersInRoles";
                    this.UxListBoxResutls.Items.Add(rbi);
                }

                // Removes every matching aspnet_UsersInRoles row whenever the delete checkbox was
                // ticked at click time, whether or not that list entry was checked.
                if (deleteResults)
                {
                    sLMembershipEntities.aspnet_UsersInRoles.RemoveRange(usersInRolesRecords);
                    sLMembershipEntities.SaveChanges();
                }
            }
            finally
            {
                if (sLMembershipEntities != null)
                {
                    sLMembershipEntities.Dispose();
                }
            }
        }
        
    }

    /// <summary>
    /// Adds an entry only when no entry with the same Value exists, so the first entry for a value
    /// is kept and later ones are dropped.
    /// </summary>
    private void AddItem(RadListBox uxListBoxResutls, RadListBoxItem item)
    {
        // Check if the item already exists
        var value = item.Value;
        var text = item.Text;
        // The lookup uses Value, not Text; two entries with different texts but the same value
        // count as duplicates.
        var existingItem = uxListBoxResutls.FindItemByValue(value);
        if (existingItem == null)
        {
            // Logging happens only when the item is actually added, so a repeated Check click logs
            // nothing for entries already listed.
            Logging.DebugLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + value);
            Logging.DebugLog("Maintenance", "UxButtonCheckDatabase_Click", "Error: " + text);
            uxListBoxResutls.Items.Add(item);
        }
    }
}
