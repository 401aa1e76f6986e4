/*
 * Lets hosts and portal admins view and edit configuration settings in a grid for the portal
 * chosen in the selector, or for the user's own PortalId when none is chosen. Each row's data keys
 * (ConfigurationId, Key, DataType, PortalId, AvailableValues) drive both editing and display. A
 * row that carries a PortalId is a portal record: it is updated in place and can be deleted. A row
 * without one is a global value, and saving it adds a new portal record for that key. After an
 * update or delete, Global.GlobalConfigs is reloaded, the grid rebinds and the master page
 * refreshes. ItemDataBound builds the editor for each data type, controls the visibility of the
 * delete buttons and swaps raw keys for display labels.
 */
#region

using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;

#endregion Using Directives

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public class Admin_PortalConfiguration : AdminBasePage, IRequiresSessionState
    {
        #region Controls

        protected WebControls_AdminHeader adminheader;
        protected WebControls_PortalSelector PortalSelector1;
        protected Label LicenseDisallowLabel;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected RadAjaxManager RadAjaxManager1;
        protected RadGrid grdSettings;
        protected RadAjaxPanel RadAjaxPanel1;
        protected WebControls_AdminFooter AdminFooter1;

        #endregion Controls

        #region Events

        #region Overrides

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        #endregion Overrides

        #endregion

        #region Methods

        /// <summary>
        /// The null-coalescing operator falls back to the current user's PortalId when no portal is
        /// selected. Host status is passed along so GetPortalSettings can vary the returned rows by
        /// caller.
        /// </summary>
        protected void grdSettings_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            Guid portalId = PortalSelector1.Selected ?? PortalId;
            SkylineEntities context = GetEfContext();
            grdSettings.DataSource = ConfigurationManager.GetPortalSettings(portalId, context, Global.IsHost());
        }

        protected void grdSettings_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;

            // All four values come from the row's data keys, so ConfigurationId, Key, DataType and
            // PortalId must be declared as the grid's data key names.
            Guid recordId = new Guid(((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])[ConfigurationFields.ConfigurationId.Name].ToString());
            string key = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["Key"].ToString();
            string dataType = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DataType"].ToString();

            // Reads the edited value from the edit form according to the row's data type.
            string newValue = Configuration.GetNewValue(dataType, editedItem);

            // We want to see if a portal implementation exists of the global value
            object portalId = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["PortalId"] as object;





            // A folder value is mapped through SetVirtualPath and must name an existing directory.
            // If it does not exist, the DirectoryErrorLabel in EditPanel is shown, the command is
            // canceled and nothing is saved.
            if (dataType == ConfigManager.DataType.folder.ToString())

            {
                string theFolder = newValue;
                theFolder = ConfigManager.SetVirtualPath(theFolder);
                DirectoryInfo folder = new DirectoryInfo(theFolder);
                if (folder.Exists == false)
                {
                    Panel panel = editedItem.FindControl("EditPanel") as Panel;
                    Label label = panel.FindControl("DirectoryErrorLabel") as Label;
                    label.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }

            // Shows the licence alert and returns before anything is saved; the command is not
            // marked canceled.
            if (key == "Library.ColourAnalysis" && Global.ColourAnalysisLicensed == false)
            {
                RadAjaxPanel1.Alert("Colour Analysis is not licensed.\n Please contact sales@vendor.example to enable this feature");
                return;
            }

            // Turning payment on also writes pricing.mode and approval.required for the selected
            // portal. This line and the insert branch below fall back to the user's own PortalId
            // when no portal is selected.
            if (key.ToLower().Contains("checkout.paymentrequired") && newValue.ToLower() == "true")

                {
                ConfigurationManager.Update(PortalSelector1.Selected ?? PortalId, "pricemanager", "pricing.mode");
                ConfigurationManager.Update(PortalSelector1.Selected ?? PortalId, "off", "approval.required");
            }
            // An empty password expression is stored as the literal text "not set" rather than as
            // an empty string.
            if (key == "password_regular_expression" && string.IsNullOrEmpty(newValue))
            {
                newValue = "not set";
            }

            // A PortalId key means the row is already a portal record, so it is updated by its
            // ConfigurationId. Otherwise the global value is copied into a new record for the
            // target portal.
            if (portalId != null)
            {
                ConfigurationManager.Update(recordId, newValue);
            }
            else
            {
                Zalrivex.Skyline.EntityLayer.Configuration.Global.Add(key, newValue, PortalSelector1.Selected ?? PortalId);
            }


            // Reloads the shared global configuration so later reads see the new value. The grid
            // and master page are then refreshed in that order.
            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(ContextFactory.GetEfContextPerRequest());
            grdSettings.Rebind();
            Master.Refresh();
        }

        /// <summary>
        /// Deletes by ConfigurationId and then runs the same refresh sequence as the update
        /// handler.
        /// </summary>
        protected void grdSettings_DeleteCommand(object source, GridCommandEventArgs e)
        {
            GridItem editedItem = e.Item;

            Guid recordId = new Guid(((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])[ConfigurationFields.ConfigurationId.Name].ToString());
            ConfigurationManager.Delete(recordId);
            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(ContextFactory.GetEfContextPerRequest());
            grdSettings.Rebind();
            Master.Refresh();
        }


        /// <summary>
        /// The exact type comparison limits all of this work to plain data rows.
        /// </summary>
        protected void grdSettings_OnItemDataBound(object source, GridItemEventArgs e)
        {
            if (e.Item.GetType() == typeof(GridDataItem))
            {
                GridDataItem item = (GridDataItem)e.Item;
                // Only portal-scoped rows get a delete button. Non-hosts never see one for
                // library.colouranalysis. This reads the raw Key text before it is replaced with
                // its display label further down.
                if (item.GetDataKeyValue("PortalId") != null)
                {
                    ImageButton imageButton = (ImageButton)item["DeleteColumn"].Controls[0];


                    GridDataItem dataItem = e.Item as GridDataItem;
                    imageButton.Visible = true;

                    string key = dataItem["Key"].Text.ToLower();
                    if (key.ToLower() == "library.colouranalysis" && Global.IsHost() == false)
                    {
                        imageButton.Visible = false;
                    }
                }
                else
                {
                    ImageButton imageButton = (ImageButton)item["DeleteColumn"].Controls[0];
                    imageButton.Visible = false;
                }

                // AvailableValues is split on commas without trimming, so "a,b,c" gives three
                // options and "a, b" gives "a" and " b". The editor is then added to EditPanel for
                // the row's data type.
                if (e.Item.IsInEditMode)
                {
                    ArrayList values = new ArrayList();

                    string dataType = item.GetDataKeyValue("DataType").ToString();

                    object avail = item.GetDataKeyValue("AvailableValues");

                    if (avail != null && avail.ToString() != string.Empty)
                    {
                        string[] sValues = avail.ToString().Split(',');
                        foreach (string sValue in sValues)
                        {
                            values.Add(sValue);
                        }
                    }

                    string name = (e.Item.DataItem).ToString();
                    Panel configPanel = item.FindControl("EditPanel") as Panel;
                    Configuration.AddEditControlToGrid(dataType, values, item, configPanel);

                    //Hide the delete column as we dont want to delete in thise way
                    ImageButton imageButton = (ImageButton)item["DeleteColumn"].Controls[0];
                    imageButton.Visible = false;
                }

                if (e.Item is GridDataItem)
                {
                    GridDataItem dataBoundItem = e.Item as GridDataItem;

                    // rename label
                    string _key = dataBoundItem["Key"].Text.ToLower();
                    string prettyKey = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.GetConfigUIValue(_key);
                    dataBoundItem["Key"].Text = prettyKey;

                    string dataType = item.GetDataKeyValue("DataType").ToString();

                    // For maintenance.lastrun the stored value is re-read from the database by
                    // ConfigurationId. DateTime.MinValue displays as "Never Run" and any other
                    // date as a long date string. If the id or the value does not parse, the cell
                    // keeps its bound text.
                    if (dataType == "datetime" && _key == "maintenance.lastrun")
                    {
                        string configurationId = item.GetDataKeyValue("ConfigurationId").ToString();

                        // Attempt to convert configurationId to a Guid and fetch configuration
                        Guid configurationGuid = Guid.Empty;

                        if (Guid.TryParse(configurationId, out configurationGuid))
                        {
                            using (var context = new SkylineEntities())
                            {
                                var configuration = context.Configurations
                                    .Where(c => c.ConfigurationId == configurationGuid)
                                    .Select(c => c.Value)
                                    .FirstOrDefault();

                                if (DateTime.TryParse(configuration, out DateTime parsedValue))
                                {
                                    // Update display text for the "Value" column based on the parsedValue
                                    if (parsedValue == DateTime.MinValue)
                                    {
                                        dataBoundItem["Value"].Text = "Never Run";
                                    }
                                    else
                                    {
                                        string formattedDate = parsedValue.ToLongDateString();
                                        dataBoundItem["Value"].Text = formattedDate;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Text that bool.TryParse rejects gives false; "True" or "true" gives true.
        /// </summary>
        protected bool getChecked(object value)
        {
            bool result;
            if (bool.TryParse(value.ToString(), out result) == false)
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Text that cannot be parsed as a date gives today's date.
        /// </summary>
        protected DateTime getDate(object value)
        {
            DateTime result;
            if (DateTime.TryParse(value.ToString(), out result) == false)
            {
                return DateTime.Today;
            }
            return result;
        }

        /// <summary>
        /// Rebind raises NeedDataSource again, which picks up the new selection.
        /// </summary>
        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            grdSettings.Rebind();
        }

        #endregion Postbacks

        #region Properties

        protected new ProfileCommon Profile
        {
            get { return Context.Profile as ProfileCommon; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return this.Context.ApplicationInstance as ASP.global_asax; }
        }


        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Zalrivex.Skyline.Web.Pages.MasterPage)((System.Web.UI.Page)this).Master;
            }
        }

        #endregion
    }
}
