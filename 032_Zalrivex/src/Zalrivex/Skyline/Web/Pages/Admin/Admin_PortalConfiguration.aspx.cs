/*
 * Serves an admin page where hosts and portal admins view, edit and delete the configuration
 * settings of the portal picked in the portal selector, or of the page's own portal when nothing
 * is picked. The Telerik grid pulls rows through NeedDataSource. ItemDataBound decides which rows
 * show a delete button, builds the editor for the row being edited, swaps each key for its display
 * text and formats the maintenance last-run date. UpdateCommand checks the new value and writes
 * it. The write is an update when the row belongs to the portal, or an add when the row is
 * inherited. After a save or delete, both commands reload Global.GlobalConfigs, rebind the grid
 * and refresh the master page.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public class Admin_PortalConfiguration : AdminBasePage
    {
        protected Controls.WebControls_AdminHeader adminheader;
        protected Controls.WebControls_PortalSelector PortalSelector1;
        protected Label LicenseDisallowLabel;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected Telerik.Web.UI.RadGrid grdSettings;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected Controls.WebControls_AdminFooter AdminFooter1;

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        protected void grdSettings_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // A null selector value falls back to the page's own PortalId, so the grid always has
            // a portal to load.
            var selectedPortal = PortalSelector1.Selected ?? PortalId;
            var context = GetEfContext();
            // The third argument passes whether the current user is a host, which
            // GetPortalSettings receives along with the portal and context.
            grdSettings.DataSource = ConfigurationManager.GetPortalSettings(selectedPortal, context, Global.IsHost());
        }
        
        protected void grdSettings_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            Telerik.Web.UI.GridEditableItem editedItem = e.Item as Telerik.Web.UI.GridEditableItem;
            // DataKeyValues is indexed by the item's row index and holds a Hashtable of that row's
            // key fields; new Guid throws if the stored id is not a GUID string.
            var configurationId = new Guid(((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])[Skyline.HelperClasses.ConfigurationFields.ConfigurationId.Name].ToString());
            var settingName = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["Key"].ToString();
            var dataType = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DataType"].ToString();

            // GetNewValue reads the entered value back out of the edit controls, choosing how to
            // read them from the row's data type.
            string settingValue = Configuration.GetNewValue(dataType, editedItem);
            // A null PortalId marks an inherited row, the same rule ItemDataBound uses; it decides
            // below between updating this row and adding a new one.
            var portalId = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["PortalId"];

            // Directory-path values are resolved through SetVirtualPath only for the existence
            // check, while the value as entered is what gets stored; a missing directory shows the
            // edit panel's error label and cancels the command before anything is written.
            if (dataType == Skyline.EntityLayer.Configuration.ConfigManager.DataType.DirectoryPath.ToString())
            {
                string directoryPath = settingValue;
                directoryPath = Skyline.EntityLayer.Configuration.ConfigManager.SetVirtualPath(directoryPath);

                DirectoryInfo di = new DirectoryInfo(directoryPath);
                if (!di.Exists)
                {
                    Panel editPanel = editedItem.FindControl("EditPanel") as Panel;
                    Label label = editPanel.FindControl("DirectoryErrorLabel") as Label;
                    label.Visible = true;                    
                    e.Canceled = true;
                    return;
                }
            
            }


            //Check that colour analysis is licensed
            if (settingName == "Library.ColourAnalysis" && !Global.ColourAnalysisLicensed)
            {             
                // Returning right after the alert means the setting is not stored and the grid is
                // not rebound.
                RadAjaxPanel1.Alert("Colour Analysis is not licensed.\n Please contact sales@vendor.example to enable this feature");
                return;
            }

            // The Item Pricing feature and approval are mutually exclusive
            if ((settingName.ToLower().Contains("checkout.paymentrequired")) && (settingValue.ToLower() == "true"))
            {
                // Setting a key that contains "checkout.paymentrequired" (case-insensitive) to
                // true also writes pricing.mode = pricemanager and approval.required = off for the
                // selected portal, before the edited value itself is saved.
                Guid guidPricePortalId = (Guid)(PortalSelector1.Selected ?? PortalId);
                ConfigurationManager.Update(guidPricePortalId, "pricemanager", "pricing.mode");
                Guid guidPortalId = (Guid)(PortalSelector1.Selected ?? PortalId);
                ConfigurationManager.Update(guidPortalId, "off", "approval.required");
            }

            if (settingName == "password_regular_expression" && string.IsNullOrEmpty(settingValue))
            {
                // An empty password regular expression is stored as the literal text "not set"
                // rather than as an empty value.
                settingValue = "not set";
            }

            // A row that has a PortalId is updated in place by its configuration id. An inherited
            // row gets a new setting under the same key for the selected portal, so the override
            // applies to that portal only.
            if (portalId != null)
            {
                ConfigurationManager.Update(configurationId, settingValue);
            }
            else
            {
                Skyline.EntityLayer.Configuration.Global.Add(settingName, settingValue, (Guid)(PortalSelector1.Selected ?? PortalId));
            }
            // Reloading the global configuration from a per-request context lets code that reads
            // Global.GlobalConfigs see the change that was just written.
            Global.GlobalConfigs = Skyline.DatabaseLayer.Helpers.ConfigHelper.GetGlobalConfigs(Setup.Database.ContextFactory.GetEfContextPerRequest());


            // Rebind runs NeedDataSource again, so the grid shows the stored value and the row
            // drops out of edit mode.
            grdSettings.Rebind();
            Master.Refresh();
        }

        protected void grdSettings_DeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            Telerik.Web.UI.GridItem editedItem = e.Item;
            // The delete uses the same data-key lookup as the update, then follows the same
            // reload, rebind and refresh order.
            var configurationId = new Guid(((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])[Skyline.HelperClasses.ConfigurationFields.ConfigurationId.Name].ToString());
            
            ConfigurationManager.Delete(configurationId);
            Global.GlobalConfigs = Skyline.DatabaseLayer.Helpers.ConfigHelper.GetGlobalConfigs(Setup.Database.ContextFactory.GetEfContextPerRequest());


            grdSettings.Rebind();
            Master.Refresh();
        }

               
        protected void grdSettings_OnItemDataBound(object source, Telerik.Web.UI.GridItemEventArgs e)
        {
            // An exact type comparison limits this to plain data rows; header, footer and other
            // item types are left alone.
            if (e.Item.GetType() == typeof(Telerik.Web.UI.GridDataItem))
            {
                var editedItem = (Telerik.Web.UI.GridDataItem)e.Item;

                // Portal-owned rows show the delete button, except that only hosts see it for
                // library.colouranalysis; inherited rows hide it.
                if (editedItem.GetDataKeyValue("PortalId") != null) //Not inherited
                {
                    ImageButton deleteButton = (ImageButton)editedItem["DeleteColumn"].Controls[0];
                    Telerik.Web.UI.GridDataItem item = e.Item as Telerik.Web.UI.GridDataItem;

                    deleteButton.Visible = true;
                    var key = item["Key"].Text.ToLower();
                    if (key.ToLower() == "library.colouranalysis")
                    {
                        if (!Global.IsHost())
                        {
                            deleteButton.Visible = false; //Can't delete colour analysis configuration                            
                        }
                    }
                }
                else //Inherited, so cant delete
                {
                    ImageButton deleteButton = (ImageButton)editedItem["DeleteColumn"].Controls[0];
                    deleteButton.Visible = false;
                }


                // In edit mode the comma-separated AvailableValues become the editor's options;
                // "on,off,auto" gives three entries, and null or empty gives none. Split does not
                // trim, so "on, off" yields " off". The delete button is hidden here even if the
                // rule above showed it.
                if (e.Item.IsInEditMode)
                {
                    var availableValues = new ArrayList();

                    var dataType = editedItem.GetDataKeyValue("DataType").ToString();
                    var availableValuesString = editedItem.GetDataKeyValue("AvailableValues");
                    if (availableValuesString != null && availableValuesString.ToString() != string.Empty)
                    {
                        string[] availableValuesArray = availableValuesString.ToString().Split(',');
                        foreach (var availableValue in availableValuesArray)
                        {
                            availableValues.Add(availableValue);
                        }
                    }

                    Configuration.AddEditControlToGrid(dataType, availableValues, editedItem, (Panel)editedItem.FindControl("EditPanel"));

                    //Remove delete buttons when in edit mode
                    ImageButton deleteButton = (ImageButton)editedItem["DeleteColumn"].Controls[0];
                    deleteButton.Visible = false;
                }



                // The Key cell is overwritten with its display text, but the lowercased raw key is
                // kept in key for the comparison below.
                if (e.Item is Telerik.Web.UI.GridDataItem)
                {
                    var item = (Telerik.Web.UI.GridDataItem)e.Item;
                    var key = item["Key"].Text.ToLower();
                    var displayKey = ConfigurationManager.GetConfigUIValue(key);
                    item["Key"].Text = displayKey;

                    var dataType = editedItem.GetDataKeyValue("DataType").ToString();
                    var configurationKey = key;
                    // For the maintenance.lastrun datetime row the value is read straight from the
                    // database by ConfigurationId through a short-lived context. DateTime.MinValue
                    // displays "Never Run", and any other parsed date displays as a long date
                    // string. An unparseable id or value leaves the bound text as it was.
                    if (dataType == "datetime" && configurationKey == "maintenance.lastrun")
                    {

                        var idString = editedItem.GetDataKeyValue("ConfigurationId").ToString();
                        var configurationGuid = System.Guid.Empty;
                        if (System.Guid.TryParse(idString, out configurationGuid))
                        {
                            using (var dbContext = new Skyline.EntityFramework.SkylineEntities())
                            {
                                var value = dbContext.Configurations.Where(c => c.ConfigurationId == configurationGuid).Select(c => c.Value).FirstOrDefault();
                                var result = System.DateTime.MinValue;
                                if (System.DateTime.TryParse(value, out result))
                                {
                                    if (result == System.DateTime.MinValue)
                                    {
                                        item["Value"].Text = "Never Run";
                                    }
                                    else
                                    {
                                        var parsed = result.ToLongDateString();
                                        item["Value"].Text = parsed;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for any text bool.TryParse rejects, such as "yes" or "1"; "True" and
        /// "true" both give true.
        /// </summary>
        protected bool getChecked(object value)
        {
            bool result;
            if (!bool.TryParse(value.ToString(), out result))
            {
                return false;
            }

            return result;
        }

        /// <summary>
        /// Text that does not parse, such as "abc", gives today's date at midnight instead of an
        /// error.
        /// </summary>
        protected DateTime getDate(object value)
        {
            DateTime result;
            if (!System.DateTime.TryParse(value.ToString(), out result))
            {
                return System.DateTime.Today;
            }

            return result;
        }

        /// <summary>
        /// Rebinding runs NeedDataSource again, which picks up the newly selected portal.
        /// </summary>
        protected void PortalSelector_OnSelectionChanged(object sender, Controls.SelectionChangedEventArgs e)
        {
            grdSettings.Rebind();
        }
    }
}
