/*
 * Lets an admin view and edit the default configuration settings in a Telerik grid. When a row
 * binds, the handler shows a readable name for the key and builds an edit control from the row's
 * data type and allowed values. It also shows the last maintenance run as a date. On update, the
 * handler reads the row's id, key and data type from the grid's data keys and then runs side
 * effects for certain keys. These can remove portal-specific or global products, delivery
 * templates and delivery types, force pricing and approval settings, or clear cached thumbnails.
 * It then checks that directory values exist, saves the value, rebinds the grid and reloads the
 * global configuration cache.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Setup.Database;
using Telerik.Web.UI;
using Zalrivex.Skyline.Translations;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_Configuration : AdminBasePage
    {
        /// <summary>
        /// Override method to set AllowHosts to true
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Assigned after base.OnInit, so this value replaces anything the base initialisation
            // set.
            this.AllowHosts = true;
        }

        #region General Functions
        /// <summary>
        /// Translate the Labels in UI
        /// </summary>
        private void Translate()
        {
            AdminTitle.Text = Common.DefaultConfiguration;
            UxButtonSave.Text = Common.Save;
            UxButtonBack.Text = Common.Back;
            
            // Configuration Labels
            UxLabelDocumentFolder.Text = "Document Directory";
            // These configuration labels are fixed English text, while the title and buttons come
            // from the Common translations.
            UxLabelErrorFolder.Text = "Error Directory";
            UxLabelDriverFolder.Text = "Driver Directory";
            UxLabelUploadFolder.Text = "Upload Directory";
            UxLabelGlobalProducts.Text = "All portals use the same Global Products";
        }
        #endregion

        #region Configurations
        /// <summary>
        /// Rebind Configurations
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grdSettings_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Telerik raises this whenever the grid needs data, including after the Rebind call in
            // the update handler.
            EntityCollection collection = ConfigurationManager.GetDefaultSettingCollection();
            grdSettings.DataSource = collection;
        }

        protected void grdSettings_UpdateCommand(object source, GridCommandEventArgs e)
        {
            var item = e.Item as GridEditableItem;
            // The row's values are read by ItemIndex from DataKeyValues, so ConfigurationId, Key
            // and DataType must all be declared as data keys on the table view.
            Guid configurationId = new Guid(item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ConfigurationId"].ToString());
            string key = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["Key"].ToString();
            string dataType = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DataType"].ToString();
            string value = Configuration.GetNewValue(dataType, item);

            // An empty password expression is stored as the literal "not set", so this key is
            // never saved empty.
            if (key == "password_regular_expression" && String.IsNullOrEmpty(value))
            {
                value = "not set";
            }

            // Lowercase substring match, so any key containing formscreator.usedefault in any
            // casing triggers the product cleanup.
            if (key.ToLower().Contains("formscreator.usedefault"))
            {
                // change all existing products in portal to enable / disable global catalogue products              
                bool globalProducts = value.ToLower() == "true";
                // Only the text "true", in any casing, enables global products. Any other value,
                // such as "yes" or an empty string, takes the branch that removes global products.
                if (globalProducts)
                {
                    // These removals run before the new value is written further down, so their
                    // effect stays even if a later step fails.
                    ProductManager.RemoveAllPortalSpecificProductsFromDocuments(GetEfContext()); // delete portal products from documents
                    ProductManager.RemoveAllPortalSpecificPortalProducts(); // delete portal products from portals
                    DeliveryTemplateManager.RemovePortalSpecificPortalDeliveryTemplates(); // delete portal delivery templates
                    DeliveryTypeManager.RemovePortalSpecificPortalDeliveryTypes(); // delete portal delivery types
                }
                else
                {
                    ProductManager.RemoveAllGlobalProductsFromDocuments(); // delete global products from documents
                    ProductManager.RemoveAllGlobalPortalProducts(); // delete global products from portals
                    DeliveryTemplateManager.RemoveGlobalPortalDeliveryTemplates(); // delete portal delivery templates
                    DeliveryTypeManager.RemoveGlobalPortalDeliveryTypes(); // delete portal delivery types
                }
                // Runs for both choices, with the flag telling it which kind of product to keep in
                // the portal categories.
                ProductManager.RemoveAllProductsFromPortalCategories(globalProducts, GetEfContext()); // delete  products from portal categories where they do not belong and keep the order as the source
            }

            if (key.ToLower().Contains("checkout.paymentrequired"))
            {
                // Turning payment on forces pricing.mode to CostManager and approval.required to
                // off. Turning it off leaves both as they are. This Update overload takes the
                // value first and the key second.
                if (value.ToLower() == "true")
                {
                    ConfigurationManager.Update("CostManager", "pricing.mode");
                    ConfigurationManager.Update("off", "approval.required");
                }
            }

            // An exact, case-sensitive key match, unlike the Contains checks above.
            if (key == "Library.CacheThumbnails" && value.ToLower() == "false")
            {
                DocumentManager.DeleteThumbnailsFromCache(Guid.Empty); // Delete all thumbnails regardless of portal
            }

            // When the feature is unlicensed, the admin is alerted and the value is changed to
            // "false" instead of being rejected. The update still goes ahead and saves "false".
            if (key == "Library.ColourAnalysis" && value.ToLower() == "true" && !Global.ColourAnalysisLicensed)
            {
                // Colour Analysis is Not Licensed
                RadAjaxPanel1.Alert("Colour Analysis is not licensed.\n Please contact sales@vendor.example to enable this feature");
                value = "false";
            }

            // Directory settings are recognised by comparing against the enum member's name.
            if (dataType == ConfigManager.DataType.Directory.ToString())
            {
                // confirm the directory exists
                var directory = value;
                // Only the copy in directory is converted to a physical path for the existence
                // check, and value itself is saved unchanged.
                directory = ConfigManager.SetVirtualPath(directory);

                // A missing directory shows the error label and cancels the command, so nothing
                // below runs and the setting is not saved.
                if (!System.IO.Directory.Exists(directory))
                {
                    Panel editpanel = item.FindControl("EditPanel") as Panel;
                    Label directoryError = editpanel.FindControl("DirectoryErrorLabel") as Label;

                    directoryError.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }

            ConfigurationManager.Update(configurationId, value);
            // Rebind causes NeedDataSource to reload the grid. The global configuration cache is
            // then rebuilt so the rest of the application sees the saved value.
            grdSettings.Rebind();
            // save the configurations to the globals
            Global.GlobalConfigs = ConfigHelper.GetGlobalConfigs(ContextFactory.GetEfContextPerRequest());

            // refresh
            Master.Refresh();

            // The pager mode and text format are set again after each update.
            grdSettings.MasterTableView.PagerStyle.Mode = GridPagerMode.NextPrevAndNumeric;
            grdSettings.MasterTableView.PagerStyle.PagerTextFormat = Translations.Common.GridPagerFormat;
        }

        /// <summary>
        /// grdSettings ItemDataBound
        /// Format the Edit Column
        /// Format the ReadOnly Fields
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grdSettings_OnItemDataBound(object source, Telerik.Web.UI.GridItemEventArgs e)
        {
            // This cast gives null for items that are not editable, but item is only used inside
            // the GridDataItem branch.
            var item = e.Item as GridEditableItem;

            // Exact type comparison, so subclasses of GridDataItem such as other row types are
            // skipped.
            if (e.Item.GetType() == typeof(GridDataItem))
            {
                if (e.Item.IsInEditMode)
                {
                    ArrayList arrayList = new ArrayList();

                    var dataType = item.GetDataKeyValue("DataType").ToString();
                    var vals = item.GetDataKeyValue("AvailableValues");
                    
                    // When AvailableValues is a database null, arrayList stays empty, and the edit
                    // control is built from the data type alone.
                    if (vals != DBNull.Value)
                    {
                        // Values are split on commas without trimming, so "On, Off" gives "On" and
                        // " Off".
                        var values = vals.ToString().Split(',');

                        foreach (string s in values)
                        {
                            // The "rules" option, in any casing, is never offered as a choice.
                            if (s.ToLower() != "rules")
                            {
                                var config = ((ConfigurationEntity)e.Item.DataItem).Key.ToLower();

                                if (config == "pricing.mode")
                                {
                                    // Example: when the price manager is not licensed,
                                    // "CostManager,PriceManager,Rules" becomes the list
                                    // [CostManager].
                                    if (!PriceManagerLicensed)
                                    {
                                        // hide 
                                        if (s.ToLower() != "pricemanager")
                                        {
                                            arrayList.Add(s);
                                        }
                                    }
                                    else
                                    {
                                        arrayList.Add(s);
                                    }
                                }
                                else
                                {
                                    arrayList.Add(s);
                                }
                                
                                // This runs for each allowed value but gives the same text every
                                // time. It only runs when AvailableValues is set.
                                item["Key"].Text = ConfigurationManager.GetConfigUIValue(config);
                            
                                if (config == "formscreator.usedefault")
                                {
                                    // The global products key gets a warning label in place of its
                                    // mapped name.
                                    item["Key"].Text = "Global Products - Please read the manual before changing this value";
                                }
                            }
                        }
                    }

                    Panel editpanel = item.FindControl("EditPanel") as Panel;

                    Configuration.AddEditControlToGrid(dataType, arrayList, item, editpanel);
                }

                // LOCK some configs
                if (e.Item is GridDataItem)
                {
                    // This block runs for bound rows in both view mode and edit mode.
                    GridDataItem dataBoundItem = e.Item as GridDataItem;

                    // The key is taken from the cell's current text, lowercased, and then mapped
                    // to its display name.
                    var key = dataBoundItem["Key"].Text.ToLower();

                    dataBoundItem["Key"].Text = ConfigurationManager.GetConfigUIValue(key);

                    var dataType = item.GetDataKeyValue("DataType").ToString();

                    // Only the last maintenance run gets special display. Its raw value is read
                    // again from the database by ConfigurationId.
                    if (dataType == "datetime" && key== "maintenance.lastrun")
                    {
                        var value = item.GetDataKeyValue("ConfigurationId").ToString();

                        Guid configurationGuid = Guid.Empty;
                        if (Guid.TryParse(value, out configurationGuid))
                        {
                            using (var dbContext = new Zalrivex.Skyline.EntityFramework.SkylineEntities())
                            {
                                // FirstOrDefault gives null when no row matches. TryParse then
                                // fails and the cell keeps its bound text.
                                var configRecord = dbContext.Configurations.Where(c => c.ConfigurationId == configurationGuid).Select(c => c.Value).FirstOrDefault();

                                DateTime dateTimeValue;
                                if (DateTime.TryParse(configRecord, out dateTimeValue))
                                {
                                    // DateTime.MinValue means maintenance has never run. Any other
                                    // date is shown as a long date in the current culture.
                                    if (dateTimeValue == DateTime.MinValue)
                                    {
                                        dataBoundItem["Value"].Text = "Never Run";
                                    }
                                    else
                                    {
                                        var isoDate = dateTimeValue.ToLongDateString();
                                        dataBoundItem["Value"].Text = isoDate;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        protected bool getChecked(object value)
        {
            bool returnValue = false;

            // Only text that bool.TryParse accepts, such as "True" or "false", is read. Anything
            // else, such as "1", gives false. A null value throws on ToString.
            if (!bool.TryParse(value.ToString(), out returnValue))
            {
                return false;
            }

            return returnValue;
        }

        protected DateTime getDate(object value)
        {
            DateTime returnValue;

            // Text that cannot be parsed as a date gives today's date at midnight.
            if (!DateTime.TryParse(value.ToString(), out returnValue))
            {
                return DateTime.Today;
            }

            return returnValue;
        }

        protected void UxButtonBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Admin/Default.aspx");
        }
    }
}
