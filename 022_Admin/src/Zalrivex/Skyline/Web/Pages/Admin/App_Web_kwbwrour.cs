#pragma warning disable 1591

namespace Zalrivex.Skyline.Web.Pages.Admin {
    
    
    /// <summary>
    ///Admin_PrintStation 的类
    ///</summary>
    public class Admin_PrintStation : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, System.Web.SessionState.IRequiresSessionState {
        protected Telerik.Web.UI.RadStyleSheetManager RadStyleSheetManager1;
        
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        
        protected System.Web.UI.WebControls.Label PrintStationCurrentOptionLabel;
        
        protected System.Web.UI.WebControls.Label numItemsLabel;
        
        protected Telerik.Web.UI.RadComboBox PageSizeCombo;
        
        /// <summary>
        /// The grid is filled only through PrintStationGrid_NeedDataSource, so every Rebind call
        /// below goes back to the manager for fresh rows.
        /// </summary>
        protected Telerik.Web.UI.RadGrid PrintStationGrid;
        
        protected System.Web.UI.WebControls.Label PSLicences;
        
        protected System.Web.UI.WebControls.Label AddRemovePortalLabel;
        
        protected System.Web.UI.WebControls.Label PrintStationDescLabel;
        
        protected Telerik.Web.UI.RadComboBox PrintStationDropDown;
        
        protected System.Web.UI.WebControls.Label PortalDescLabel;
        
        protected Telerik.Web.UI.RadComboBox PortalDropDown;
        
        protected System.Web.UI.WebControls.Button RemovePortalFromPrintStationButton;
        
        protected System.Web.UI.WebControls.Button AddPortalToPrintStationButton;
        
        protected System.Web.UI.WebControls.Panel assignPanel;
        
        protected System.Web.UI.WebControls.Label UxLabelPrintStationName;
        
        protected Telerik.Web.UI.RadTextBox UxTextBoxPrintStationName;
        
        protected Telerik.Web.UI.RadButton UxButtonSaveName;
        
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
        
        /// <summary>
        /// Casts the context profile to ProfileCommon on each access; if the profile object is
        /// another type, the cast throws InvalidCastException.
        /// </summary>
        protected global::ProfileCommon Profile {
            get {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Declared with new, so it hides the base Master only when the page is accessed through
        /// this class's type; a base-class reference still gets the uncast master.
        /// </summary>
        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
        /// <summary>
        /// This page sets only AllowHosts, while the users and delivery template pages also set
        /// AllowPortalAdmins, so the set of allowed roles differs from page to page.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            base.OnInit(e);
            base.AllowHosts = true;
        }
        /// <summary>
        /// Refills both selectors used by the add and remove buttons; the portal list is cleared
        /// before binding, and the print station list is bound directly.
        /// </summary>
        protected void bindDropDowns() {
            PortalDropDown.Items.Clear();
            // Items come from the manager; DataTextField and DataValueField must match property
            // names on the returned objects, or DataBind throws.
            PortalDropDown.DataSource = Zalrivex.Skyline.BusinessLayer.PortalManager.GetAllPortals();
            PortalDropDown.DataTextField = "portalName";
            PortalDropDown.DataValueField = "portalId";
            PortalDropDown.DataBind();
            
            // Station rows show ServerName and carry printstationId as the value, which
            // AddPortalToPrintStationButton_Click and RemovePortalFromPrintStationButton_Click
            // parse back into a Guid.
            PrintStationDropDown.DataSource = Zalrivex.Skyline.BusinessLayer.PrintstationManager.GetPrintstations();
            PrintStationDropDown.DataTextField = "ServerName";
            PrintStationDropDown.DataValueField = "printstationId";
            PrintStationDropDown.DataBind();
            
        }
        /// <summary>
        /// Runs from a command button whose CommandArgument holds the station id, deletes that
        /// station, and refreshes both the grid and the selectors so the deleted station no longer
        /// appears anywhere on the page.
        /// </summary>
        protected void confirmButton_Clicked(object sender, System.Web.UI.WebControls.CommandEventArgs e) {
            // The Guid constructor throws FormatException when the argument text is not in Guid
            // form, and the handler does not catch it.
            System.Guid printStationId = new System.Guid(e.CommandArgument.ToString());
            Zalrivex.Skyline.BusinessLayer.PrintstationManager.DeletePrintStation(printStationId);
            PrintStationGrid.Rebind();
            bindDropDowns();
        }
        /// <summary>
        /// Telerik raises this whenever the grid needs rows, including after Rebind, so the data
        /// always comes from a new GetPrintstations call.
        /// </summary>
        protected void PrintStationGrid_NeedDataSource(object source,Telerik.Web.UI.GridNeedDataSourceEventArgs e) {
            PrintStationGrid.DataSource = Zalrivex.Skyline.BusinessLayer.PrintstationManager.GetPrintstations();
        }
        /// <summary>
        /// Static, so it can be called with only a station id and no page instance; the formatting
        /// of the portal list is left to GetPrintStationPortalsAsString.
        /// </summary>
        protected static string GetPrintStationPortals(System.Guid printstationId) {
            return Zalrivex.Skyline.BusinessLayer.PrintstationManager.GetPrintStationPortalsAsString(printstationId);
        }
        /// <summary>
        /// Links the portal chosen in PortalDropDown to the station chosen in PrintStationDropDown,
        /// then rebinds the grid so its rows are read again from the manager.
        /// </summary>
        protected void AddPortalToPrintStationButton_Click(object sender, System.EventArgs e) {
            // Both selectors must have a value in Guid form; with nothing selected, SelectedValue
            // is empty and the Guid constructor throws.
            System.Guid printstationId = new System.Guid(PrintStationDropDown.SelectedValue);
            System.Guid portalId = new System.Guid(PortalDropDown.SelectedValue);
            Zalrivex.Skyline.BusinessLayer.PrintstationManager.AddPortalToPrintStation(printstationId, portalId);
            PrintStationGrid.Rebind();
        }
        /// <summary>
        /// Mirrors the add handler with the same two Guid parses, but unlinks the pair; the
        /// selectors are not rebound because the lists of stations and portals do not change.
        /// </summary>
        protected void RemovePortalFromPrintStationButton_Click(object sender, System.EventArgs e) {
            System.Guid printstationId = new System.Guid(PrintStationDropDown.SelectedValue);
            System.Guid portalId = new System.Guid(PortalDropDown.SelectedValue);
            Zalrivex.Skyline.BusinessLayer.PrintstationManager.RemovePortalFromPrintStation(printstationId, portalId);
            PrintStationGrid.Rebind();
        }
        /// <summary>
        /// Maps the combo choice to a page size. For example, "25" gives 25 rows per page, and
        /// "all" gives 1000. The comparison with "all" is case-sensitive here, unlike the one on
        /// the xPaths page.
        /// </summary>
        protected void PageSizeCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (PageSizeCombo.SelectedValue != "all") {
                // Convert.ToInt32 throws FormatException for any value that is neither "all" nor
                // an integer.
                PrintStationGrid.MasterTableView.PageSize = System.Convert.ToInt32(PageSizeCombo.SelectedValue);
            }
            else {
                PrintStationGrid.MasterTableView.PageSize = 1000;
            }
            // Rebind is needed so the new page size is applied to data fetched again through
            // NeedDataSource.
            PrintStationGrid.Rebind();
        }
        /// <summary>
        /// Sets localized captions on labels, buttons and grid column headers from the translation
        /// resources.
        /// </summary>
        private void Translate() {
            PrintStationCurrentOptionLabel.Text = Zalrivex.Skyline.Translations.Website.ShowAllPortalsSetToTrue;
            numItemsLabel.Text = Zalrivex.Skyline.Translations.Website.NumItemsPerPage;
            // FindByUniqueName returns null when no column has that unique name, so setting
            // HeaderText would then throw NullReferenceException; the names must match the grid
            // markup.
            PrintStationGrid.MasterTableView.Columns.FindByUniqueName("ServerName").HeaderText = Zalrivex.Skyline.Translations.Website.PrintStationPC;
            PrintStationGrid.MasterTableView.Columns.FindByUniqueName("AssignedPortals").HeaderText = Zalrivex.Skyline.Translations.Website.AssignedPortals;
            AddRemovePortalLabel.Text = Zalrivex.Skyline.Translations.Website.AddRemovePortalForPrintstation;
            PortalDescLabel.Text = Zalrivex.Skyline.Translations.Common.Portal;
            RemovePortalFromPrintStationButton.Text = Zalrivex.Skyline.Translations.Common.Remove;
            AddPortalToPrintStationButton.Text = Zalrivex.Skyline.Translations.Website.Add;
        }
        /// <summary>
        /// Renames a print station. The new name comes from the text box, and the old name is read
        /// from the selected grid row.
        /// </summary>
        protected void UxButtonSaveName_Click(object sender, System.EventArgs e) {
            // An empty or null new name ends the handler without touching the grid or the
            // database.
            if (string.IsNullOrEmpty(UxTextBoxPrintStationName.Text)) {
                return;
            }
            
            string strOldPrintStationName = string.Empty;
            // Takes the ServerName cell of the first selected row that has one. If no row is
            // selected, strOldPrintStationName keeps its initial value and is passed to the helper
            // as it is.
            foreach (Telerik.Web.UI.GridDataItem gvrItem in PrintStationGrid.SelectedItems) {
                System.Web.UI.WebControls.TableCell tc = gvrItem["ServerName"];
                if (tc != null) {
                    strOldPrintStationName = (gvrItem["ServerName"]).Text;
                    break;
                }
            }
            
            // The grid is rebound only when the helper reports success, so after a failed rename
            // the grid keeps showing the rows it already had.
            if (Zalrivex.Skyline.DatabaseLayer.Helpers.PrintStationHelper.SetPrintStationName(strOldPrintStationName, UxTextBoxPrintStationName.Text)) {
                PrintStationGrid.Rebind();
            }
            
        }
    }
}

/// <summary>
///Admin_ChiliUsers 的类
///</summary>
public class Admin_ChiliUsers : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// The base page's OnInit runs first, and then both the AllowHosts and AllowPortalAdmins flags
    /// are set.
    /// </summary>
    protected override void OnInit(System.EventArgs e) {
        base.OnInit(e);
        base.AllowHosts = true;
        base.AllowPortalAdmins = true;
    }
    
    protected global::ProfileCommon Profile {
        get {
            return ((global::ProfileCommon)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
        get {
            return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
        }
    }
}

namespace Zalrivex.Skyline.Web.Pages.Admin {
    
    
    /// <summary>
    ///Admin_PortalDeliveryTemplates 的类
    ///</summary>
    public class Admin_PortalDeliveryTemplates : AdminBasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Holds the id of the template selected for the chosen portal, as loaded by BindTemplates.
        /// IsCurrent compares against it, so BindTemplates must run before rows that call IsCurrent
        /// are bound. When no template is selected, the field keeps its earlier value.
        /// </summary>
        private System.Guid current;
        
        /// <summary>
        ///AdminHeader1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader AdminHeader1;
        
        /// <summary>
        ///PortalSelector1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        
        /// <summary>
        ///GridView1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.GridView GridView1;
        
        /// <summary>
        ///AdminFooter1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
        /// <summary>
        /// Allows both hosts and portal admins, the same pair of flags as on the Chili users page.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            base.OnInit(e);
            base.AllowHosts = true;
            base.AllowPortalAdmins = true;
        }
        /// <summary>
        /// Binds the templates.
        /// </summary>
        private void BindTemplates() {
            // Reads the current selection before binding, so IsCurrent can mark the matching row
            // during GridView1.DataBind below.
            EntityClasses.DeliveryTemplateEntity selectedTemplate = BusinessLayer.DeliveryTemplateManager.Selected(PortalSelector1.Selected);
            if (selectedTemplate != null)
            {
                this.current = selectedTemplate.DeliveryTemplateId;
            }
            
            // Convert.ToBoolean turns a null config value into false and accepts "true" or "false"
            // in any letter case; other text throws FormatException.
            if (System.Convert.ToBoolean(DatabaseLayer.Helpers.ConfigHelper.GetConfig(
                                             Web.Pages.Global.GlobalConfigs, 
                                             "FormsCreator.UseDefault", 
                                             this.PortalId)
                ))
            {
                // In default mode, templates are fetched with a null portal id instead of the
                // selector's value.
                GridView1.DataSource =
                BusinessLayer.DeliveryTemplateManager.GetTemplatesByPortalId(
                    null);
                // The selector is hidden only on this branch and is never set back to visible in
                // the shown code.
                PortalSelector1.Visible = false;
            }
            else
            {
                GridView1.DataSource =
                BusinessLayer.DeliveryTemplateManager.GetTemplatesByPortalId(
                    PortalSelector1.Selected);
            }
            
            GridView1.DataBind();
        }
        /// <summary>
        ///  Handles the CheckedChanged event of the radSelect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        public void radSelect_CheckChanged(object sender, System.EventArgs e) {
            // The sender is the radio button in a grid row. Two Parent steps climb from the button
            // through its cell to the GridViewRow, so this depends on the button sitting directly
            // inside a cell.
            System.Web.UI.WebControls.RadioButton radSel = (System.Web.UI.WebControls.RadioButton)sender;
            System.Web.UI.WebControls.GridViewRow gvr = (System.Web.UI.WebControls.GridViewRow)radSel.Parent.Parent;
            // The first data key value of that row is taken as the template id and parsed into a
            // Guid below.
            System.Web.UI.WebControls.DataKey gvrKey = GridView1.DataKeys[gvr.RowIndex];
            
            // Must be read before Select runs; after Select, the manager would return the newly
            // chosen template instead of the previous one.
            EntityClasses.DeliveryTemplateEntity selectedTemplate =
            BusinessLayer.DeliveryTemplateManager.Selected(PortalSelector1.Selected);
            
            // Records the clicked template as the selection for the portal chosen in the selector.
            BusinessLayer.DeliveryTemplateManager.Select(
                new System.Guid(gvrKey.Values[0].ToString()),
                PortalSelector1.Selected)
            ;
            
            // User templates are deleted for the previously selected template, and only if there
            // was one. For example, switching from template A to B deletes A's user templates.
            if (selectedTemplate != null)
            {
                BusinessLayer.DeliveryTemplateManager.DeleteUserTemplates(selectedTemplate.DeliveryTemplateId);
            }
            
            // Rebinding reloads current, so the radio buttons reflect the new selection.
            BindTemplates();
        }
        /// <summary>
        /// A portal change rebinds so the grid and current follow the newly chosen portal.
        /// </summary>
        public void PortalSelector_SelectionChanged(object sender, Web.Controls.SelectionChangedEventArgs e) {
            BindTemplates();
        }
        /// <summary>
        /// Determines whether the specified id is current.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// 	<c>true</c> if the specified id is current; otherwise, <c>false</c>.
        /// </returns>
        public bool IsCurrent(System.Guid id) {
            // True only for the id loaded into current by the last BindTemplates call on this
            // request.
            return (id == current);
        }
        
        protected global::ProfileCommon Profile {
            get {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
    }
}
namespace Zalrivex.Skyline.Web.Pages.Admin {
    
    
    /// <summary>
    ///Admin_PortalThemes 的类
    ///</summary>
    public class Admin_PortalThemes : AdminBasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        ///adminheader 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        
        /// <summary>
        ///PortalSelector1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        
        /// <summary>
        ///ThemesList 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.RadioButtonList ThemesList;
        
        /// <summary>
        ///ThemesListCustomValidator 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.CustomValidator ThemesListCustomValidator;
        
        /// <summary>
        ///ApplyThemeButton 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.Button ApplyThemeButton;
        
        /// <summary>
        ///AdminFooter1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
        /// <summary>
        /// Only AllowHosts is set on this page; AllowPortalAdmins is not.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            base.OnInit(e);
            base.AllowHosts = true;
        }
        /// <summary>
        /// Binds every theme, then tries to preselect the theme stored for the selected portal.
        /// </summary>
        private void BindGrid() {
            ThemesList.DataSource = Zalrivex.Skyline.BusinessLayer.ThemeManager.GetThemes();
            ThemesList.DataBind();
            
            // Setting SelectedValue to a value that is not in the list throws. The empty catch
            // swallows this, and any other failure such as reading Selected.Value, leaving the
            // list with no preset choice.
            try {
                ThemesList.SelectedValue =
                Zalrivex.Skyline.BusinessLayer.ThemeManager.Selected(this.PortalSelector1.Selected.Value);
            }
            catch { }
        }
        protected void PortalSelector1_SelectionChanged(object sender, Web.Controls.SelectionChangedEventArgs e) {
            BindGrid();
        }
        protected void ThemesList_OnSelectedIndexChanged(object sender, System.EventArgs e) {
        }
        /// <summary>
        /// Stores the chosen theme for the selected portal. With no radio button chosen,
        /// SelectedValue is an empty string, and that value is passed to the manager.
        /// </summary>
        protected void ApplyThemeButton_Click(object sender, System.EventArgs e) {
            Zalrivex.Skyline.BusinessLayer.ThemeManager.Select(
            this.PortalSelector1.Selected.Value,
            this.ThemesList.SelectedValue);
            
            // Server.Transfer runs the same page again on the server and ends the current request,
            // so the browser URL stays the same and the page renders with the newly saved theme.
            Server.Transfer("~/Admin/PortalThemes.aspx");
        }
        
        protected global::ProfileCommon Profile {
            get {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
    }
}
namespace Zalrivex.Skyline.Web.Pages.Admin {
    
    
    /// <summary>
    ///Admin_SecurityGroups 的类
    ///</summary>
    public class Admin_SecurityGroups : AdminBasePage, System.Web.SessionState.IRequiresSessionState {
        
        private const string EmptyGuid = "00000000-0000-0000-0000-000000000000";
        
        /// <summary>
        ///adminheader 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        
        /// <summary>
        ///RowCantBeDeletedLabel 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label RowCantBeDeletedLabel;
        
        /// <summary>
        ///securityGroupsGrid 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Telerik.Web.UI.RadGrid securityGroupsGrid;
        
        /// <summary>
        ///securityGroupDataSource 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::SD.LLBLGen.Pro.ORMSupportClasses.LLBLGenProDataSource2 securityGroupDataSource;
        
        /// <summary>
        ///portals 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::SD.LLBLGen.Pro.ORMSupportClasses.LLBLGenProDataSource2 portals;
        
        /// <summary>
        ///securityGroups 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::SD.LLBLGen.Pro.ORMSupportClasses.LLBLGenProDataSource2 securityGroups;
        
        /// <summary>
        ///rolesDataSource 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.ObjectDataSource rolesDataSource;
        
        /// <summary>
        ///AdminFooter1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
        /// <summary>
        /// Only AllowHosts is set; portal admins are not allowed on this page.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            base.OnInit(e);
            base.AllowHosts = true;
        }
        /// <summary>
        /// Fetches portals with the data source's filter, sorter and paging, then appends one new,
        /// unsaved PortalEntity after the database rows, so the bound list has one more entry than
        /// the rows returned.
        /// </summary>
        public void portals_PerformSelect(object sender,SD.LLBLGen.Pro.ORMSupportClasses.PerformSelectEventArgs2  e) {
            // The adapter is disposed at the end of the using block, after the fetch has filled
            // e.ContainedCollection.
            using (SqlServerDataLayer.DataAccessAdapter Adapter = new SqlServerDataLayer.DataAccessAdapter()) {
                Adapter.FetchEntityCollection(e.ContainedCollection, e.Filter, e.MaxNumberOfItemsToReturn, e.Sorter, e.PageNumber, e.PageSize);
            }
            e.ContainedCollection.Add(new EntityClasses.PortalEntity());
        }
        protected void securityGroupDataSource_PerformSelect(object sender, SD.LLBLGen.Pro.ORMSupportClasses.PerformSelectEventArgs2  e) {
            using (SqlServerDataLayer.DataAccessAdapter Adapter = new SqlServerDataLayer.DataAccessAdapter()) {
                Adapter.FetchEntityCollection(e.ContainedCollection, e.Filter, e.MaxNumberOfItemsToReturn, e.Sorter, e.PageNumber, e.PageSize);
            }
            foreach (EntityClasses.SecurityGroupEntity securityGroup in e.ContainedCollection) {
                if (!securityGroup.PortalId.HasValue) {
                    securityGroup.PortalId = new System.Guid(EmptyGuid);
                }
            }
        }
        protected void securityGroupDataSource_PerformWork(object sender, SD.LLBLGen.Pro.ORMSupportClasses.PerformWorkEventArgs2  e) {
            // If any entities are to be deleted, check their links to roles first...
            if (e.Uow.GetEntityElementsToDelete().Count > 0) {
                string securityGroupName;
                System.Guid securityGroupId;
                // The delete list is copied into a new List first because RemoveFromUoW below
                // changes the unit of work while the loop is still running.
                foreach (SD.LLBLGen.Pro.ORMSupportClasses.UnitOfWorkElement2  element in new System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.UnitOfWorkElement2>(e.Uow.GetEntityElementsToDelete())) {
                    securityGroupName = ((EntityClasses.SecurityGroupEntity)(element.Entity)).SecurityGroupName;
                    securityGroupId = ((EntityClasses.SecurityGroupEntity)(element.Entity)).SecurityGroupId;
                    if (BusinessLayer.SecurityGroupManager.IsThisSecurityGroupLinkedToAnotherRole(securityGroupName, 
                        securityGroupId)) {
                        // Groups that pass the check stay in the unit of work, which is
                        // committed once after the loop.
                        // The label reflects only the last group examined, because each pass
                        // overwrites its visibility.
                        RowCantBeDeletedLabel.Visible = false;
                    }
                    else {
                        // When the check fails the element is taken out of the unit of work, so
                        // the deletion is dropped for this request.
                        e.Uow.RemoveFromUoW(element.Entity);
                        RowCantBeDeletedLabel.Visible = true;
                    }
                }
                // Commits what is left after the check. When a unit of work contains any deletion,
                // this branch runs and pending inserts or updates in it skip ResetPortalId.
                e.Uow.Commit(securityGroupDataSource.AdapterToUse, true);
            }
                // else, if entities are being updated or inserted, set the portalID to null if they were set to the
                // empty guid that was used to represent null in the webform 
            else {
                // Updates and inserts are both passed through ResetPortalId before the single
                // commit below.
                foreach (SD.LLBLGen.Pro.ORMSupportClasses.UnitOfWorkElement2  element in e.Uow.GetEntityElementsToUpdate()) {
                    ResetPortalId(element);
                }
                foreach (SD.LLBLGen.Pro.ORMSupportClasses.UnitOfWorkElement2  element in e.Uow.GetEntityElementsToInsert()) {
                    ResetPortalId(element);
                }
                e.Uow.Commit(securityGroupDataSource.AdapterToUse, true);
            }
        }
        private static void ResetPortalId(SD.LLBLGen.Pro.ORMSupportClasses.UnitOfWorkElement2  element) {
            // The two nested ifs have no braces, so the assignment runs only when both conditions
            // hold.
            if (((SD.LLBLGen.Pro.ORMSupportClasses.IEntityCore)(element.Entity)).LLBLGenProEntityTypeValue == 70)
                if (((EntityClasses.SecurityGroupEntity)(element.Entity)).PortalId == new System.Guid(EmptyGuid))
                    ((EntityClasses.SecurityGroupEntity)(element.Entity)).PortalId = null;
        }
        
        protected global::ProfileCommon Profile {
            get {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
    }
}

/// <summary>
///Admin_Chili 的类
///</summary>
public class Admin_Chili : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    ///tree 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.TreeView tree;
    /// <summary>
    /// Element of the tree XML that matches the selected tree node. It is rebuilt on each request
    /// by Page_Load, which runs before click handlers, and btnEdit_Click and btnDelete_Click read
    /// it.
    /// </summary>
    private System.Xml.XmlElement selectedNode;
    
    private string key;
    
    /// <summary>
    ///UxLabelDocName 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label UxLabelDocName;
    
    /// <summary>
    ///ImagePreview 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Image ImagePreview;
    
    /// <summary>
    ///btnEdit 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Button btnEdit;
    
    /// <summary>
    ///editorView 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl editorView;
    
    /// <summary>
    ///fileInfo 控件。
    ///</summary>
    /// <remarks>
    ///自动生成的字段。
    ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl fileInfo;
    /// <summary>
    /// On a postback, this recreates selectedNode from the tree XML in ViewState so that later
    /// event handlers can use it.
    /// </summary>
    protected override void Page_Load(object sender, System.EventArgs e) {
        base.Page_Load(sender,e);
        // The tree is fetched from the web service only on the first request; postbacks rely on
        // the TreeView state and on ViewState["treeXML"].
        if (!this.IsPostBack) {
            this.BindTree();
        }
        string DownloadUser = ((string)(System.Web.HttpContext.Current.Session["ws_user"]));
        // With no node selected, the info panel is hidden and selectedNode stays null, so the edit
        // and delete handlers need a selection to work.
        if (tree.SelectedNode == null) {
            // set selected Info to hidden
            fileInfo.Visible = false;
            return;
        }
        fileInfo.Visible = true;
        // load tree xml from viewstata and select selected node
        System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
        xd.LoadXml(((string)(this.ViewState["treeXML"])));
        // Finds the first item element at any depth whose id attribute equals the node value; if
        // none matches, the cast yields null.
        this.selectedNode = ((System.Xml.XmlElement)(xd.DocumentElement.SelectSingleNode(("//item[@id=\'" 
                        + (tree.SelectedNode.Value + "\']")))));
    }
    /// <summary>
    /// Calls the service for the Documents tree, keeps the raw XML in ViewState for later lookups,
    /// and binds the TreeView through an XmlDataSource.
    /// </summary>
    private void BindTree() {
        // get tree via ws
        string myResult = Zalrivex.Skyline.Web.Pages.Global.Ws.ResourceGetTree(Zalrivex.Skyline.Web.Pages.Global.ChiliApiKey, "Documents", "", true, true);
        // save tree xml to viewstate for later using
        this.ViewState["treeXML"] = myResult;
        // bind data to treeview
        System.Web.UI.WebControls.XmlDataSource treeXDS = new System.Web.UI.WebControls.XmlDataSource();
        treeXDS.Data = myResult;
        // Caching is turned off so the data source uses the XML just fetched.
        treeXDS.EnableCaching = false;
        // The XPath tree/item binds the item children of a root element named tree; a differently
        // named root would bind no nodes.
        treeXDS.XPath = "tree/item";
        this.tree.DataSource = treeXDS;
        this.tree.DataBind();
        string xresult = Zalrivex.Skyline.Web.Pages.Global.Ws.ResourceSearch(Zalrivex.Skyline.Web.Pages.Global.ChiliApiKey, "Languages", "");
        System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
        xdoc.LoadXml(xresult);
    }
    /// <summary>
    /// Selecting a node refreshes the info panel for that node.
    /// </summary>
    protected void tree_SelectedNodeChanged(object sender, System.EventArgs e) {
        this.ShowFileInfo();
    }
    /// <summary>
    /// Finds the XML element for the selected node. For anything that is not a folder, it loads the
    /// name and preview from the service. Folders and an empty selection leave the labels as they
    /// were.
    /// </summary>
    private void ShowFileInfo() {
        // The editor view is hidden whenever a node is picked, so only the info panel shows.
        editorView.Visible = false;
        fileInfo.Visible = true;
        System.Web.UI.WebControls.TreeNode tn = tree.SelectedNode;
        if (tn != null) {
            System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
            xd.LoadXml(((string)(this.ViewState["treeXML"])));
            this.selectedNode = ((System.Xml.XmlElement)(xd.DocumentElement.SelectSingleNode(("//item[@id=\'" 
                            + (tn.Value + "\']")))));
        }
        // The && stops evaluation when tn is null, so GetAttribute is not called for an empty
        // selection; a missing isFolder attribute returns an empty string, which counts as a
        // document.
        if (((tn != null) 
                    && (this.selectedNode.GetAttribute("isFolder") != "true"))) {
            fileInfo.Visible = true;
            // get id of selected document
            string key = this.selectedNode.GetAttribute("id");
            // get document info
            string xresult = Zalrivex.Skyline.Web.Pages.Global.Ws.ResourceItemGetXML(Zalrivex.Skyline.Web.Pages.Global.ChiliApiKey, "Documents", key);
            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
            xdoc.LoadXml(xresult);
            // get preview image
            string xresult2 = Zalrivex.Skyline.Web.Pages.Global.Ws.ResourceItemGetURL(Zalrivex.Skyline.Web.Pages.Global.ChiliApiKey, "Documents", key, "medium", 1);
            System.Xml.XmlDocument xdoc2 = new System.Xml.XmlDocument();
            xdoc2.LoadXml(xresult2);
            // retrieve preview url
            string url = xdoc2.DocumentElement.GetAttribute("url");
            string docname = xdoc2.DocumentElement.GetAttribute("itemName");
            // Bind information
            this.UxLabelDocName.Text = docname;
            // The preview URL travels in session under ImageUrl, and the image itself points at
            // ChiliPreview.aspx rather than at the URL.
            Session["ImageUrl"] = url;
            this.ImagePreview.ImageUrl = "ChiliPreview.aspx";
        }
    }
    /// <summary>
    /// Copies the selected document under the name shown in UxLabelDocName into the same folder,
    /// then opens the editor on the copy, so the original document is not the one edited.
    /// </summary>
    protected void btnEdit_Click(object sender, System.EventArgs e) {
        // get current document id
        string docid = this.selectedNode.GetAttribute("id");
        // Keeps the part of the path before the last backslash. For example, "Docs\Flyers\A" gives
        // "Docs\Flyers". A path with no backslash makes LastIndexOf return -1, and Substring then
        // throws.
        string path= this.selectedNode.GetAttribute("path").Substring(0, this.selectedNode.GetAttribute("path").LastIndexOf("\\"));
        string xresult = Zalrivex.Skyline.Web.Pages.Global.Ws.ResourceItemCopy(Zalrivex.Skyline.Web.Pages.Global.ChiliApiKey, "Documents", docid,UxLabelDocName.Text, path);
        System.Xml.XmlDocument oTempSrcNode = new System.Xml.XmlDocument();
        oTempSrcNode.LoadXml(xresult);
        string newDocId = oTempSrcNode.DocumentElement.GetAttribute("id");
        // The new id and the name are URL-encoded before being placed in the query string, and
        // Response.Redirect ends the current request.
        Response.Redirect("~/ChiliEditor.aspx?id=" + System.Web.HttpUtility.UrlEncode(newDocId) + "&name=" + System.Web.HttpUtility.UrlEncode(UxLabelDocName.Text));
    }
    /// <summary>
    /// Deletes the selected document through the service, then redirects.
    /// </summary>
    protected void btnDelete_Click(object sender, System.EventArgs e) {
        // get current document id
        string docid = this.selectedNode.GetAttribute("id");
        string xresult = Zalrivex.Skyline.Web.Pages.Global.Ws.DocumentGetInfo(Zalrivex.Skyline.Web.Pages.Global.ChiliApiKey, docid, true);
        System.Xml.XmlDocument oTmpSrcNode = new System.Xml.XmlDocument();
        oTmpSrcNode.LoadXml(xresult);
        Zalrivex.Skyline.Web.Pages.Global.Ws.ResourceItemDelete(Zalrivex.Skyline.Web.Pages.Global.ChiliApiKey, "Documents", docid);
        // The redirect is a fresh GET, so IsPostBack is false and BindTree fetches a tree without
        // the deleted item.
        Response.Redirect("~/Admin/Chili.aspx");
    }
    
    protected global::ProfileCommon Profile {
        get {
            return ((global::ProfileCommon)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

namespace Zalrivex.Skyline.Web.Pages.Admin {
    
    
    /// <summary>
    ///Admin_Queue 的类
    ///</summary>
    public class Admin_Queue : AdminBasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        ///adminheader 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        
        /// <summary>
        ///Timer1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.Timer Timer1;
        
        /// <summary>
        ///grdJobs 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.GridView grdJobs;
        
        /// <summary>
        ///UpdatePanel1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        ///AdminFooter1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
        /// <summary>
        /// Only AllowHosts is set on this page.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            base.OnInit(e);
            base.AllowHosts = true;
        }
        /// <summary>
        /// Reloads the queue from the manager each time it runs.
        /// </summary>
        private void BindGrid() {
            grdJobs.DataSource = BusinessLayer.QueueManager.GetQueue();
            grdJobs.DataBind();
        }
        protected void Delete(object sender, System.Web.UI.WebControls.CommandEventArgs e) {
            // Both directories come from per-portal config, and the job id comes from the command
            // argument; text that is not in Guid form throws before Delete is called.
            BusinessLayer.DocumentManager.Delete(
                DatabaseLayer.Helpers.ConfigHelper.GetConfig(Web.Pages.Global.GlobalConfigs, "Upload.Directory", this.PortalId),
                DatabaseLayer.Helpers.ConfigHelper.GetConfig(Web.Pages.Global.GlobalConfigs, "Document.Directory", this.PortalId),
                new System.Guid(e.CommandArgument.ToString()));
            // Rebinding after the delete makes the removed job disappear from the grid.
            BindGrid();
        }
        public string GetDuration(System.DateTime time) {
            // Uses the server's local clock against the given time, so the time passed in must
            // also be local for the span to be right.
            System.TimeSpan span = System.DateTime.Now - time;
            // Joins only the minutes and seconds components without zero padding. For example, a
            // span of 1 h 5 min 7 s gives "5:7", because the hour part is not shown.
            return span.Minutes + ":" + span.Seconds;
        }
        
        protected global::ProfileCommon Profile {
            get {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
    }
}
namespace Zalrivex.Skyline.Web.Pages.Admin {
    
    
    /// <summary>
    ///Admin_xPaths 的类
    ///</summary>
    public class Admin_xPaths : AdminBasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        ///adminheader 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        
        /// <summary>
        ///numRecordsLabel 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label numRecordsLabel;
        
        /// <summary>
        ///numRecordsDropDown 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Telerik.Web.UI.RadComboBox numRecordsDropDown;
        
        /// <summary>
        ///RadGrid1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        
        /// <summary>
        ///UpdatePanel1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        ///AdminFooter1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
        /// <summary>
        /// Only AllowHosts is set on this page.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            base.OnInit(e);
            base.AllowHosts = true;
        }
        /// <summary>
        /// Reads xpaths.xml into a DataSet each time the grid needs data, so edits saved to disk
        /// appear on the next bind.
        /// </summary>
        protected void grdSettings_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e) {
            System.Data.DataSet ds = new System.Data.DataSet();
            ds.ReadXml(Server.MapPath("~/configs/xpaths.xml"));
            RadGrid1.DataSource = ds;
        }
        /// <summary>
        /// Writes an edited value back to xpaths.xml, using the row's name data key to choose which
        /// entries to change.
        /// </summary>
        protected void grdSettings_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e) {
            Telerik.Web.UI.GridEditableItem editedItem = e.Item as Telerik.Web.UI.GridEditableItem;
            // The data key values of the edited row's index are a Hashtable, and its name entry
            // identifies the xpath element.
            string XPathName = ((System.Collections.Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["name"].ToString();
            // The new value is the text of the RadTextBox that is the first control in the value
            // cell of the edit form.
            string XPathValue = ((Telerik.Web.UI.RadTextBox)editedItem["value"].Controls[0]).Text;
            System.Xml.XmlDocument myXML = new System.Xml.XmlDocument();
            myXML.Load(Server.MapPath("~/configs/xpaths.xml"));
            // Selects the value attribute of every xpath element under configuration whose name
            // matches, so duplicate names are all updated.
            System.Xml.XmlNodeList myNodeList = myXML.DocumentElement.SelectNodes("/configuration/xpath[@name=\"" + XPathName + "\"]/@value");
            for (int i = 0; i < myNodeList.Count; i++) {
                myNodeList[i].Value = XPathValue;
            }
            // Saves over the file in place; when nothing matched, the file is written back
            // unchanged.
            myXML.Save(Server.MapPath("~/configs/xpaths.xml"));
        }
        protected void numRecordsDropDown_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Lowercasing first makes "All", "ALL" and "all" all select the 1000-row page size.
            if (numRecordsDropDown.SelectedValue.ToLower() != "all") {
                RadGrid1.MasterTableView.PageSize = System.Convert.ToInt32(numRecordsDropDown.SelectedValue);
            }
            else {
                // A page size of 1000 stands for "all", so any rows past 1000 go onto a second
                // page.
                RadGrid1.MasterTableView.PageSize = 1000;
            }
            RadGrid1.Rebind();
        }
        
        protected global::ProfileCommon Profile {
            get {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
    }
}
