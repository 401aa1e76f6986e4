namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Collections.Generic;
    using System.Configuration;
    using ConfigurationManager = System.Configuration.ConfigurationManager;
    using System.Data.SqlClient;
    using Telerik.Web.UI;
    using Telerik.Web.UI.Widgets;
    using System.Data;
    using System.IO;
    using System.Linq;
    using Zalrivex.Skyline.DatabaseLayer;
    using Zalrivex.Skyline.DatabaseLayer.Helpers;
    using Zalrivex.Skyline.EntityClasses;
    using Zalrivex.Skyline.EntityHelpers;
    using Zalrivex.Skyline.EntityFramework;
    using Zalrivex.Skyline.Library;
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.Library.Debugging;
    using Zalrivex.Skyline.Web.Pages;
    using Zalrivex.Syline.Translations;
    
    
    /// <summary>
    ///Admin_Maintenance - A strongly typed Page class for Admin_Maintenance.aspx.
    ///</summary>
    public partial class Admin_Maintenance : global::Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        ///RadCodeBlock1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadScriptBlock RadCodeBlock1;
        
        /// <summary>
        ///HidEnable control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.HiddenField HidEnable;
        
        /// <summary>
        ///adminheader control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        
        /// <summary>
        ///PortalSelector1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        
        /// <summary>
        ///AdminTitle control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label AdminTitle;
        
        /// <summary>
        ///Label5 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label Label5;
        
        /// <summary>
        ///UxLabelLastRun control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelLastRun;
        
        /// <summary>
        ///UxLabelLastRunDate control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelLastRunDate;
        
        /// <summary>
        ///UxLabelSchedule control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelSchedule;
        
        /// <summary>
        ///UxLabelScheduleDay control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelScheduleDay;
        
        /// <summary>
        ///UxLabelTime control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelTime;
        
        /// <summary>
        ///UxLabelScheduleTime control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelScheduleTime;
        
        /// <summary>
        ///uxLabelMaintenanceEnabled control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel uxLabelMaintenanceEnabled;
        
        /// <summary>
        ///UxCheckBoxMaintenanceEnabled control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadCheckBox UxCheckBoxMaintenanceEnabled;
        
        /// <summary>
        ///UxLabelMaintenancePeriod control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelMaintenancePeriod;
        
        /// <summary>
        ///UxDropDownMaintenencePeriod control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadDropDownList UxDropDownMaintenencePeriod;
        
        /// <summary>
        ///UxButtonSaveMaintenance control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadButton UxButtonSaveMaintenance;
        
        /// <summary>
        ///UxSavedOK control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxSavedOK;
        
        /// <summary>
        ///UxListBoxResutls control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadListBox UxListBoxResutls;
        
        /// <summary>
        ///UxLabelDatabaseResults control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelDatabaseResults;
        
        /// <summary>
        ///UxTextBoxPassword control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadTextBox UxTextBoxPassword;
        
        /// <summary>
        ///UxButtonCheckDatabase control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadButton UxButtonCheckDatabase;
        
        /// <summary>
        ///UxCheckBoxDeleteResults control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxDeleteResults;
        
        /// <summary>
        ///RadAjaxPanelDbErrors control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanelDbErrors;
        
        /// <summary>
        ///RadAjaxLoadingPanel1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        
        /// <summary>
        ///RadAjaxManager1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        
        /// <summary>
        ///Label1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        ///UxButtonFindOrphanedDocus control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadButton UxButtonFindOrphanedDocus;
        
        /// <summary>
        ///UxLabelFindOrphanedDocs control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelFindOrphanedDocs;
        
        /// <summary>
        ///UxButtonDelete control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadButton UxButtonDelete;
        
        /// <summary>
        ///UxLabelOphanedDocsFound control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelOphanedDocsFound;
        
        /// <summary>
        ///UxButtonList control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadButton UxButtonList;
        
        /// <summary>
        ///UxLabelListDocs control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelListDocs;
        
        /// <summary>
        ///UxGrid1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadGrid UxGrid1;
        
        /// <summary>
        ///UxButtonDeleteSelected control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadButton UxButtonDeleteSelected;
        
        /// <summary>
        ///UxLabelDeleteSelected control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelDeleteSelected;
        
        /// <summary>
        ///UxLabelErrorMessage control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label UxLabelErrorMessage;
        
        /// <summary>
        ///Label2 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label Label2;
        
        /// <summary>
        ///UxButtonShowPortals control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadButton UxButtonShowPortals;
        
        /// <summary>
        ///RadLabel2 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel RadLabel2;
        
        /// <summary>
        ///UxGridDeletePortals control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadGrid UxGridDeletePortals;
        
        /// <summary>
        ///UxButtonDeletePortals control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadButton UxButtonDeletePortals;
        
        /// <summary>
        ///UxLabelDeletePortals control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel UxLabelDeletePortals;
        
        /// <summary>
        ///Label3 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label Label3;
        
        /// <summary>
        ///uxRadioButtonPortal control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.RadioButton uxRadioButtonPortal;
        
        /// <summary>
        ///uxRadioButtonProduct control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.RadioButton uxRadioButtonProduct;
        
        /// <summary>
        ///uxRadioButtonDefault control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.RadioButton uxRadioButtonDefault;
        
        /// <summary>
        ///UxButtonLoadImages control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadButton UxButtonLoadImages;
        
        /// <summary>
        ///FileExplorer1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadFileExplorer FileExplorer1;
        
        /// <summary>
        ///RadButton2 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadButton RadButton2;
        
        /// <summary>
        ///RadLabel3 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadLabel RadLabel3;
        
        /// <summary>
        ///RadAjaxPanel1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;

        /// <summary>
        /// Kept in the page's view state, so the list outlives the request. The find click fills it
        /// and a later delete click on the same page consumes it, so only that page's last find
        /// decides what the delete button removes.
        /// </summary>
        private System.Collections.Generic.List<string> OrphanedDirs
        {
            get { return ViewState["OrphanedDirs"] as System.Collections.Generic.List<string> ?? new System.Collections.Generic.List<string>(); }
            set { ViewState["OrphanedDirs"] = value; }
        }
        
        /// <summary>
        /// Static and shared across sessions. It is set from the selected portal's ApplicationName
        /// whenever the portal selector changes.
        /// </summary>
        private static string AppName = string.Empty;
        
        /// <summary>
        ///Gets the Profile.
        ///</summary>
        /// <remarks>
        ///Auto-generated property.
        ///</remarks>
        protected new ProfileCommon Profile {
            get {
                return ((ProfileCommon)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///Gets the Application Instance.
        ///</summary>
        /// <remarks>
        ///Auto-generated property.
        ///</remarks>
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        ///Gets the Master.
        ///</summary>
        /// <remarks>
        ///Auto-generated property.
        ///</remarks>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
        
        /// <summary>
        ///OnInit override.
        ///</summary>
        protected override void OnInit(System.EventArgs e) {
            base.OnInit(e);
			// Opens the page to host users and to portal administrators, not only to one of them.
			base.AllowHosts = true;
			base.AllowPortalAdmins = true;
        }
		
		/// <summary>
		///SetMaintenaceValue method.
		///</summary>
		private void SetMaintenaceValue() {
			// A host works on whichever portal the selector shows, while anyone else works on
			// their own portal. Selected must parse as a Guid, otherwise the constructor throws a
			// FormatException.
			Guid portalId = (Global.IsHost() ? new Guid(this.PortalSelector1.Selected.ToString()) : this.PortalId);
			
			// Resets the checkbox and hides the saved message first, so a portal with no stored
			// setting shows as disabled rather than keeping the previous portal's state.
			this.UxCheckBoxMaintenanceEnabled.Checked = false;
			this.UxSavedOK.Visible = false;
			
			using(var context = new SkylineEntities()) {
				try {
					// Missing values come through unchanged to the labels, so an unset schedule
					// shows whatever GetConfigString returns for a missing key.
					string lastRun = ConfigHelper.GetConfigString("Maintenance.Lastrun", portalId, context);
					this.UxLabelLastRunDate.Text = lastRun;
					
					string scheduleDay = ConfigHelper.GetConfigString("Maintenance.Schedule.Day", portalId, context);
					this.UxLabelScheduleDay.Text = scheduleDay;
					
					string scheduleTime = ConfigHelper.GetConfigString("Maintenance.Schedule.Time", portalId, context);
					this.UxLabelScheduleTime.Text = scheduleTime;
					
					string maintenanceEnabled = ConfigHelper.GetConfigString("Maintenance.Enabled", portalId, context);
					// The match is exact and case-sensitive against "True", which is the string
					// bool.ToString() produces when the save handler stores the checkbox. Any
					// other stored text leaves the box unchecked.
					if(!string.IsNullOrEmpty(maintenanceEnabled)) {
						UxCheckBoxMaintenanceEnabled.Checked = (maintenanceEnabled == "True");
					}
					
					string maintenancePeriod = ConfigHelper.GetConfigString("Maintenance.Documents.Retention.Value", portalId, context);
					// With no stored retention value the dropdown falls back to the item whose
					// value is "11".
					if(string.IsNullOrEmpty(maintenancePeriod)) {
						maintenancePeriod = "11";
					}
					
					// The second argument makes the value match ignore case. If no item has this
					// value, the dropdown keeps its current selection instead of changing it.
					var ddl = this.UxDropDownMaintenencePeriod.FindItemByValue(maintenancePeriod, true);
					if(ddl != null) {
						this.UxDropDownMaintenencePeriod.SelectedIndex = ddl.Index;
					}
				} finally {
					if(context != null) {
						context.Dispose();
					}
				}
			}
		}
		
		/// <summary>
		///Translate method.
		///</summary>
		private void Translate() {
			this.AdminTitle.Text = "Skyline Maintenance";
			
			this.UxLabelDeleteSelected.Text = "Delete selected documents";
		}
		
		/// <summary>
		///UxButtonFindOrphanedDocus_Click method.
		///</summary>
		protected void UxButtonFindOrphanedDocus_Click(object sender, System.EventArgs e) {
			// The page's shared Entity Framework context, unlike the locally created one in
			// SetMaintenaceValue.
			var context = this.GetEfContext();
			// Replaces the list, so a new search discards the results of any earlier search.
			OrphanedDirs = new List<string>();
			
			// Directory in which the document directories are stored.
			string documentDirectory = DocumentHelper.GetDocumentFolder(context);
			
			// When the document folder is not configured nothing happens, and the label keeps its
			// previous text.
			if(documentDirectory != null) {
				try {
					// Get list of first level directory names in document source directory.
					string[] directories = Directory.GetDirectories(documentDirectory);

					// Only first-level folders are examined; nested folders are never checked on
					// their own.
					foreach(string d in directories) {
						var dirInfo = new DirectoryInfo(d);
						string dirName = dirInfo.Name;

						Guid docDirGuid;

						// Ignore any directories with non conventional names.
						if(Guid.TryParse(dirName, out docDirGuid)) {
							var docs = from doc in context.Documents
									   where doc.DocumentId == docDirGuid
									   select doc;
										   
							if(!docs.Any()) {
								// Stores the full path, which the delete handler passes straight
								// to Directory.Delete.
								OrphanedDirs.Add(d);
							}
						}
					}
					
					int orphanCount = OrphanedDirs.Count;
					
					// The delete button only becomes visible when there is something to delete. It
					// stays in whatever state it was before when the count is zero.
					if(orphanCount > 0) {					
						this.UxLabelOphanedDocsFound.Text = "Found " + orphanCount + " orphaned documents";
						this.UxButtonDelete.Visible = true;
					}
					else {
						this.UxLabelOphanedDocsFound.Text = "No orphaned documents found";
					}
				}
				catch(Exception ex) {
					// Any file system or database failure stops the scan and shows the raw
					// exception message. The list keeps the folders found up to that point.
					this.UxLabelOphanedDocsFound.Text = ex.Message;
				}
			}
		}
		
		/// <summary>
		///UxGrid1_NeedDataSource method.
		///</summary>
		protected void UxGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e) {
			(sender as RadGrid).DataSource = GetDataTable();
		}
		
		/// <summary>
		///UxButtonDelete_Click method.
		///</summary>
		protected void UxButtonDelete_Click(object sender, System.EventArgs e) {
			// Nothing is counted as deleted here. The only outcome is either zero errors or the
			// message of the first failure.
			int errorCount = 0;
			string errorMessage = "Error deleting orphaned documents";

			// Now try and delete the orphaned directories
			foreach(string d in OrphanedDirs) {
				try {
					// The recursive flag removes the folder together with all its files and
					// subfolders.
					Directory.Delete(d, true);
				}
				catch(Exception ex) {
					errorMessage = ex.Message;
					errorCount++;

					// The first failure stops the loop, so later folders stay on disk. The list is
					// not cleared on failure, so clicking delete again retries from the start of
					// the list, including folders that are already gone.
					break;
				}
			}

			if(errorCount == 0) {
				this.UxLabelOphanedDocsFound.Text = "All ophaned documents deleted";

				// Clear the list and hide the delete button.
				OrphanedDirs = new List<string>();
				this.UxButtonDelete.Visible = false;
			}
			else {
				this.UxLabelOphanedDocsFound.Text = errorMessage;
			}
		}
		
		/// <summary>
		///UxButtonList_Click method.
		///</summary>
		protected void UxButtonList_Click(object sender, System.EventArgs e) {
			this.UxGrid1.Visible = true;
			
			// Rebind raises NeedDataSource, so the grid item count read below already reflects the
			// fresh data.
			this.UxGrid1.Rebind();
			
			// The label and the delete button are hidden again when the list comes back empty.
			this.UxLabelDeleteSelected.Visible = this.UxGrid1.Items.Count > 0;
			this.UxButtonDeleteSelected.Visible = this.UxGrid1.Items.Count > 0;
		}
		
		/// <summary>
		///Gets the SelectedPortalId.
		///</summary>
		protected Guid SelectedPortalId 
        {
			get { 
				// Throws a FormatException when the selector's value is not a Guid.
				return new Guid(PortalSelector1.Selected.ToString());
            }
        }
		
		/// <summary>
		///PortalSelector_OnSelectionChanged method.
		///</summary>
		protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e) {
			// PortalManager.GetPortal is expected to return a portal here; its ApplicationName is
			// read without a null check.
			var selectedPortal = PortalManager.GetPortal(SelectedPortalId);
			AppName = selectedPortal.ApplicationName;
			
			this.UxGrid1.Rebind();
			
			this.uxRadioButtonPortal.Checked = false;
			this.uxRadioButtonProduct.Checked = false;
			this.uxRadioButtonDefault.Checked = false;
			
			// Empty path arrays stop the file explorer from still showing, deleting from or
			// uploading to the previous portal's image folder. The radio buttons are cleared to
			// match.
			string[] viewPaths = new string[] {};
			
			this.FileExplorer1.Configuration.ViewPaths = viewPaths;
			this.FileExplorer1.Configuration.DeletePaths = viewPaths;
			this.FileExplorer1.Configuration.UploadPaths = viewPaths;
			
			// Reloads the retention settings for the newly selected portal.
			this.SetMaintenaceValue();
		}
		
		/// <summary>
		///UxButtonDeleteSelected_Click method.
		///</summary>
		protected void UxButtonDeleteSelected_Click(object sender, System.EventArgs e) {
			// First, reset error message
			this.UxLabelErrorMessage.Text = string.Empty;
			
			// This is the alert we'll show the user.
			string alertMessage = string.Empty;
			string errorMessage = string.Empty;
			string dalMessage = string.Empty;

			// Nothing is deleted unless at least one grid row is selected.
			if(this.UxGrid1.SelectedItems.Count == 0) {
				this.RadAjaxPanel1.Alert("No documents selected");
			}
			else {
				int deleteCount = 0;

				// For each document the database record goes first and the folder second. A folder
				// is removed only after the data layer reports success with an empty message.
				foreach(GridDataItem gdi in this.UxGrid1.SelectedItems) {
					try {
						// The grid must have a DocumentId column holding a Guid string. Any other
						// text throws, and the catch below handles it.
						Guid documentId = new Guid(gdi["DocumentId"].Text);

						dalMessage = DocumentHelper.DeleteDocument(this.GetEfContext(), documentId);

						// An empty string from DeleteDocument means success. Any other text is
						// treated as an error message.
						if(dalMessage == string.Empty) {
							string documentDirectory = DocumentHelper.GetDocumentFolder(this.GetEfContext());

							// The folder is named after the document Guid, the same convention the
							// orphan search relies on.
							string fullDocPath = Path.Combine(documentDirectory, documentId.ToString());

							// A missing folder is not an error; the document still counts as
							// deleted.
							if(Directory.Exists(fullDocPath)) {
								Directory.Delete(fullDocPath, true);
							}

							deleteCount++;
						}
						else {
							// The data layer message is cut to at most 1000 characters, and the
							// loop stops at the first such failure. Documents after it are left
							// untouched.
							errorMessage += dalMessage.Substring(0, Math.Min(1000, dalMessage.Length)) + "... <br />";

							break;
						}
					}
					catch(Exception ex) {
						// An exception replaces any earlier message rather than appending to it,
						// and the loop goes on with the next document.
						errorMessage = ex.Message;
					}
				}

				// And setup the users alert message
				if(this.UxGrid1.SelectedItems.Count == deleteCount) {
					alertMessage = "All selected documents deleted OK";
				}
				else {
					alertMessage = "There was an error deleting some documents";
				}

				// Alert the user.
				this.RadAjaxPanel1.Alert(alertMessage);
				
				// With no errors the label goes back to its normal caption text.
				this.UxLabelErrorMessage.Text = (errorMessage != string.Empty ? errorMessage : "Delete selected documents");

				// Redo our list
				this.UxGrid1.Rebind();
			}
		}
		
		/// <summary>
		///UxGridDeletePortals_NeedDataSource method.
		///</summary>
		protected void UxGridDeletePortals_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e) {
		 
		 (sender as RadGrid).DataSource = GetDeletedPortals();
		}
		
		/// <summary>
		///GetDeletedPortals method.
		///</summary>
		private DataTable GetDeletedPortals() {
			// Only portals using the "Database" membership provider count as live membership
			// applications. Every other aspnet_Applications row is listed as belonging to a
			// deleted portal.
			SkylineEntities e = GetEfContext();
			var portals = e.Portals;
			var skylinePortals = from p in portals
							   where p.MembershipProviderName == "Database"
							   select p;
			
			List<string> skylinePortalNames = new List<string>();
			string appString = string.Empty;
			
			foreach(var skylineportal in skylinePortals) {
				// Portal names are converted to the membership application name format before they
				// are compared against ApplicationName.
				string skylineApplicationName = PortalEntity.ConvertPortalNameToMembershipApplicationName(skylineportal.PortalName);
				skylinePortalNames.Add(skylineApplicationName);
				
				// Builds one placeholder per live portal so that the names travel as SQL
				// parameters rather than as literal text. For two portals the list becomes
				// "@app0,@app1,'/',''".
				appString += "@app" + (skylinePortalNames.Count - 1) + ",";
			}
			
			// The root application "/" and the empty name are always excluded, so they never show
			// as deleted portals. This also keeps the NOT IN list from being empty when no portal
			// uses database membership.
			appString += "'/',''";
			
			string selectSql = "SELECT ApplicationName, LoweredApplicationName, ApplicationId, Description FROM aspnet_Applications WHERE ApplicationName NOT IN (" + appString + ")";

			string strConnection = ConfigurationManager.ConnectionStrings["SkylineMembership"].ToString();
			using(SqlConnection connection = new SqlConnection(strConnection))
			using(SqlDataAdapter adapter = new SqlDataAdapter())
			{
				adapter.SelectCommand = new SqlCommand(selectSql, connection);
				for(int i = 0; i < skylinePortalNames.Count; i++) {
					// The parameter names must line up with the placeholder indexes built in the
					// loop above.
					adapter.SelectCommand.Parameters.AddWithValue("@app" + i, skylinePortalNames[i]);
				}
				using(DataTable table = new DataTable())
				{
					connection.Open();
					try
					{
						adapter.Fill(table);
					}
					finally
					{
						connection.Close();
					}
					
					int rows = table.Rows.Count;
					// The caption shows the number of applications found, for example "3 Deleted
					// Portals".
					this.Label2.Text = rows.ToString() + " Deleted Portals";
					
					return table;
				}
			}
		}
		
		/// <summary>
		///UxButtonDeletePortals_Click method.
		///</summary>
		protected void UxButtonDeletePortals_Click(object sender, System.EventArgs e) {
			string sConnection = ConfigurationManager.ConnectionStrings["SkylineMembership"].ToString();

			// Only rows the user selected are removed; every row still shown in the grid is
			// checked.
			foreach(GridDataItem gdi in this.UxGridDeletePortals.Items) {
				
				if(gdi.Selected) {
				
					// The ApplicationName cell text is passed to
					// DeleteApplicationFromMembershipTables as it appears in the grid.
					string appName = gdi["ApplicationName"].Text;
					
					MembershipManager.DeleteApplicationFromMembershipTables(appName, sConnection);
				}
			}
			
			// Rebinding runs the NOT IN query again, so the removed applications disappear and the
			// count label updates.
			this.UxGridDeletePortals.Rebind();
		}
		
		/// <summary>
		///UxButtonShowPortals_Click method.
		///</summary>
		protected void UxButtonShowPortals_Click(object sender, System.EventArgs e) {
			this.UxButtonDeletePortals.Visible = true;
			this.UxLabelDeletePortals.Visible = true;
			this.UxGridDeletePortals.Rebind();
			this.UxGridDeletePortals.Visible = true;
		}
		
		/// <summary>
		///UxButtonLoadImages_Click method.
		///</summary>
		protected void UxButtonLoadImages_Click(object sender, System.EventArgs e) {
			string serverPath = string.Empty;
			
			// The checks run in order, so if more than one box is checked the last one wins. The
			// default option uses the shared product image folder rather than a portal-specific
			// one.
			if(this.uxRadioButtonPortal.Checked) {
				serverPath = string.Format("~/PortalImages/{0}/", this.SelectedPortalId);
			}
			
			if(this.uxRadioButtonProduct.Checked) {
				serverPath = string.Format("~/images/Products/{0}/", this.SelectedPortalId);
			}
			
			if(this.uxRadioButtonDefault.Checked) {
				serverPath = "~/images/Products/";
			}
			
			// With no option chosen the explorer keeps its current paths.
			if(string.IsNullOrEmpty(serverPath)) {
				return;
			}
			
			// The same single folder is used for viewing, deleting and uploading, so a user can
			// only change files inside what they can see.
			string[] viewPaths = new string[] {serverPath};
			
			this.FileExplorer1.Configuration.ViewPaths = viewPaths;
			this.FileExplorer1.Configuration.DeletePaths = viewPaths;
			this.FileExplorer1.Configuration.UploadPaths = viewPaths;
		}
		
		/// <summary>
		///FileExplorer1_ExplorerPopulated method.
		///</summary>
		protected void FileExplorer1_ExplorerPopulated(object sender, Telerik.Web.UI.RadFileExplorerPopulatedEventArgs e) {
			List<FileBrowserItem> browserItems = e.List;

			// Only the grid view is filtered, leaving files only; the tree view still shows
			// folders.
			if(e.ControlName == "grid") {
				int i = 0;

				// The index only moves on when an item is kept, because Remove shifts the
				// following items down one place.
				while(i < browserItems.Count) {
					if(!(browserItems[i] is FileItem)) {
						browserItems.Remove(browserItems[i]);
					}
					else {
						i++;
					}
				}
			}
		}
		
		/// <summary>
		///UxButtonCheckDatabase_Click method.
		///</summary>
		protected void UxButtonCheckDatabase_Click(object sender, System.EventArgs e) {
			string passwordText = UxTextBoxPassword.Text;

			// Nothing is checked or deleted unless the text box matches this value exactly.
			if(passwordText != "<MAINTENANCE_PASSWORD>") {
				Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Check button was clicked wih the correct password being entered");
				this.UxLabelDatabaseResults.Text = "Incorrect password";
				return;
			}

			bool foundRecords = false;
			// Read before the main tables are processed, because a successful save clears the
			// list and resets the checkbox.
			bool deleteUsersInRoles = this.UxCheckBoxDeleteResults.Checked && this.UxListBoxResutls.CheckedItems.Any(i => i.Value == "usersInRoles");
			// Each table below is checked for rows whose key or parent reference equals
			// Guid.Empty. Any() and Count() each run a separate query.
			using(var context = new SkylineEntities()) {
				// Find hanging records.
				var orderDetailStatuses = from ods in context.OrderDetailStatus
										  where ods.PortalId == Guid.Empty
										  select ods;

				if(orderDetailStatuses.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = orderDetailStatuses.Count() + " records found in the table OrderDetailStatus";
					newItem.Value = "orderDetailStatuses";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var rules = from r in context.Rules
							where r.ProductId == Guid.Empty
							select r;

				if(rules.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = rules.Count() + " records found in the table Rules";
					newItem.Value = "rules";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var PrintStationFieldsToDisplays = from psfd in context.PrintStationFieldsToDisplays
												   where psfd.PrintStationId == Guid.Empty
												   select psfd;

				if(PrintStationFieldsToDisplays.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = PrintStationFieldsToDisplays.Count() + " records found in the table PrintStationFieldsToDisplays";
					newItem.Value = "printStationFieldsToDisplay";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var tabs = from t in context.Tabs
						   where t.PortalId == Guid.Empty
						   select t;

				if(tabs.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = tabs.Count() + " records found in the table Tabs";
					newItem.Value = "tabs";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var configurations = from conf in context.Configurations
									 where conf.ConfigurationId == Guid.Empty
									 select conf;

				if(configurations.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = configurations.Count() + " records found in the table Configurations";
					newItem.Value = "configurations";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var additionalFieldsOrders = from ado in context.AdditionalFieldsOrders
											 where ado.OrderDetailId == Guid.Empty
											 select ado;

				if(additionalFieldsOrders.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = additionalFieldsOrders.Count() + " records found in the table AdditionalFieldsOrders";
					newItem.Value = "additionalFieldsOrders";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var printStationPortals = from psp in context.PrintStationPortals
										  where psp.PrintStationPortalId == Guid.Empty
										  select psp;

				if(printStationPortals.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = printStationPortals.Count() + " records found in the table PrintStationPortals";
					newItem.Value = "printStationPortal";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var userLibraries = from ul in context.UserLibraries
									where ul.UserLibraryId == Guid.Empty
									select ul;

				if(userLibraries.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = userLibraries.Count() + " records found in the table UserLibraries";
					newItem.Value = "userLibrary";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var productControlControlItems = from pcci in context.ProductControlControlItems
												 where pcci.ProductControlControlItemId == Guid.Empty
												 select pcci;

				if(productControlControlItems.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = productControlControlItems.Count() + " records found in the table ProductControlControlItems";
					newItem.Value = "productControlControlItem";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var approverUsers = from au in context.ApproverUsers
									where au.ApproverId == Guid.Empty
									select au;

				if(approverUsers.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = approverUsers.Count() + " records found in the table ApproverUsers";
					newItem.Value = "approverUsers";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var userDefaultLibraries = from udl in context.UserDefaultLibraries
										   where udl.UserDefaultLibraryId == Guid.Empty
										   select udl;

				if(userDefaultLibraries.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = userDefaultLibraries.Count() + " records found in the table UserDefaultLibraries";
					newItem.Value = "userDefaultLibrary";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var printStationPrinters = from psp in context.PrintStationPrinters
										   where psp.PrinterId == Guid.Empty
										   select psp;

				if(printStationPrinters.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = printStationPrinters.Count() + " records found in the table PrintStationPrinters";
					newItem.Value = "printStationPrinter";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var chiliTemps = from ct in context.ChiliTemps
								 where ct.ChiliTempId == Guid.Empty
								 select ct;

				if(chiliTemps.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = chiliTemps.Count() + " records found in the table ChiliTemps";
					newItem.Value = "chiliTemp";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var errorDetails = from ed in context.ErrorDetails
								   where ed.ErrorId == Guid.Empty
								   select ed;

				if(errorDetails.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = errorDetails.Count() + " records found in the table ErrorDetails";
					newItem.Value = "errorDetails";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				// This checks the same table as the first query, but against a different column,
				// and uses a separate value so both lines can appear.
				var orderDetailStatus = from ods in context.OrderDetailStatus
										where ods.OrderDetailStatusId == Guid.Empty
										select ods;

				if(orderDetailStatus.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = orderDetailStatus.Count() + " records found in the table OrderDetailStatus";
					newItem.Value = "orderDetailStatus";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var pharos = from ph in context.Pharos
							 where ph.PharosLicenseId == Guid.Empty
							 select ph;

				if(pharos.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = pharos.Count() + " records found in the table Pharos";
					newItem.Value = "pharos";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				var printStationFolders = from psf in context.PrintStationFolders
										  where psf.PrintStationFolderId == Guid.Empty
										  select psf;

				if(printStationFolders.Any()) {
					// Create a new item.
					RadListBoxItem newItem = new RadListBoxItem();

					// Set the item's data.
					newItem.Text = printStationFolders.Count() + " records found in the table PrintStationFolders";
					newItem.Value = "printStationFolders";

					// Add item to RadListBox.
					AddItem(this.UxListBoxResutls, newItem);

					foundRecords = true;
				}

				// The delete option is only offered after at least one table has been found with
				// such rows.
				if(foundRecords) {
					this.UxLabelDatabaseResults.Text = "Please inform zalriVex Support of any results shown";
					this.UxCheckBoxDeleteResults.Visible = true;
				}
				else {
					this.UxLabelDatabaseResults.Text = "No records found";
				}

				// Deletion needs both the checkbox and checked items in the list. Those items come
				// from the list as posted back, and each one removes every row its query matches
				// at this moment.
				if(this.UxCheckBoxDeleteResults.Checked) {
					try {
						// Values that no case matches fall through and remove nothing.
						// "usersInRoles" is one of them, because it lives in the membership
						// database.
						foreach(RadListBoxItem item in this.UxListBoxResutls.CheckedItems) {
							string match = item.Value;

							switch(match) {
								case "orderDetailStatuses":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									// RemoveRange runs the query again here, so rows added since
									// the count was shown are removed as well.
									context.OrderDetailStatus.RemoveRange(orderDetailStatuses);
									break;
								case "rules":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.Rules.RemoveRange(rules);
									break;
								case "printStationFieldsToDisplay":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.PrintStationFieldsToDisplays.RemoveRange(PrintStationFieldsToDisplays);
									break;
								case "tabs":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.Tabs.RemoveRange(tabs);
									break;
								case "configurations":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.Configurations.RemoveRange(configurations);
									break;
								case "additionalFieldsOrders":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.AdditionalFieldsOrders.RemoveRange(additionalFieldsOrders);
									break;
								case "printStationPortal":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.PrintStationPortals.RemoveRange(printStationPortals);
									break;
								case "userLibrary":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.UserLibraries.RemoveRange(userLibraries);
									break;
								case "productControlControlItem":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.ProductControlControlItems.RemoveRange(productControlControlItems);
									break;
								case "approverUsers":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.ApproverUsers.RemoveRange(approverUsers);
									break;
								case "userDefaultLibrary":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.UserDefaultLibraries.RemoveRange(userDefaultLibraries);
									break;
								case "printStationPrinter":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.PrintStationPrinters.RemoveRange(printStationPrinters);
									break;
								case "chiliTemp":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.ChiliTemps.RemoveRange(chiliTemps);
									break;
								case "errorDetails":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.ErrorDetails.RemoveRange(errorDetails);
									break;
								case "pharos":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.Pharos.RemoveRange(pharos);
									break;
								case "printStationFolders":
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
									Logging.ErrorLog("Maintenance", "UxButtonCheckDatabase_Click", "Deleted: " + item.Text);
									context.PrintStationFolders.RemoveRange(printStationFolders);
									break;
							}
						}

						// One SaveChanges covers every checked table. If it fails, the message is
						// shown, nothing from this context is saved, and the list keeps its items.
						context.SaveChanges();
						this.UxListBoxResutls.Items.Clear();
						UxCheckBoxDeleteResults.Checked = false;
						this.UxLabelDatabaseResults.Text = "Click the Check button again to check for any remaining errors";
					}
					catch(Exception ex) {
						this.UxLabelDatabaseResults.Text = ex.Message;
					}
				}
			}
			// The membership database is checked with its own context, after the main tables and
			// independently of them.
			using(var context = new SkylineMembershipEntities()) {
				try
				{
					var usersInRoles = from uir in context.aspnet_UsersInRoles
									   where uir.UsersInRolesId == Guid.Empty
									   select uir;

					// This item is added to the list directly, without AddItem, so repeated clicks
					// can list it more than once.
					if(usersInRoles.Count() > 0)
					{
						// Create a new item.
						RadListBoxItem newItem = new RadListBoxItem();

						// Set the item's data.
						newItem.Text = usersInRoles.Count() + " records found in the table aspnet_UsersInRoles";
						newItem.Value = "usersInRoles";

						this.UxListBoxResutls.Items.Add(newItem);
					}


					// This deletion needs both the checkbox and a checked usersInRoles item, as
					// they stood when the button was clicked.
					if(deleteUsersInRoles)
					{
						context.aspnet_UsersInRoles.RemoveRange(usersInRoles);
						context.SaveChanges();
					}
				}
				finally
				{
					if(context != null)
					{
						context.Dispose();
					}
				}
			}
		}
		
		/// <summary>
		///AddItem method.
		///</summary>
		private void AddItem(RadListBox uxListBoxResutls, RadListBoxItem item) {
			string match = item.Value;
			string errorMessage = item.Text;
			
			// The match is on Value alone. The first item added for a table stays, and later ones
			// with a different count are dropped.
			RadListBoxItem founditem = uxListBoxResutls.FindItemByValue(match);
			
			if(founditem == null) {
				Logging.DebugLog("Maintenance", "UxButtonCheckDatabase_Click", "Table: " + match);
				Logging.DebugLog("Maintenance", "UxButtonCheckDatabase_Click", "Error: " + errorMessage);
				uxListBoxResutls.Items.Add(item);
			}
		}
		
		/// <summary>
		///UxButtonSaveMaintenance_OnClick method.
		///</summary>
		protected void UxButtonSaveMaintenance_OnClick(object sender, System.EventArgs e) {
			string password = this.UxTextBoxPassword.Text;
			
			// An empty or wrong password returns quietly: nothing is saved and no message is
			// shown.
			if(string.IsNullOrEmpty(password)) {
				return;
			}
			
			if(password != "<MAINTENANCE_PASSWORD>") {
				return;
			}
			
			string maintenancePeriod = this.UxDropDownMaintenencePeriod.SelectedValue;

			// Uses the same host-or-own-portal rule as SetMaintenaceValue, so settings save
			// against the portal they were loaded from.
			Guid portalId = (Global.IsHost() ? new Guid(this.PortalSelector1.Selected.ToString()) : this.PortalId);
			
			// bool.ToString() stores "True" or "False", which is the text SetMaintenaceValue
			// compares against when it loads.
			ConfigHelper.SaveConfigString("Maintenance.Enabled", this.UxCheckBoxMaintenanceEnabled.Checked.ToString(), portalId, this.GetEfContext());
			// This stores the selected dropdown value as text; it falls back to "11" on load only
			// when nothing has been stored.
			ConfigHelper.SaveConfigString("Maintenance.Documents.Retention.Value", maintenancePeriod, portalId, this.GetEfContext());
			
			this.UxSavedOK.Visible = true;
			
			// Calls the page's client-side HideLabel function once the response loads. The
			// "myalert" key lets the script register only once per page.
			ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "myalert", "HideLabel()", true); 
		}
	}
}
