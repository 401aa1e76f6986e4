/*
 * Backs an admin grid of default configuration settings. The grid is filled from
 * ConfigurationManager's default setting collection, and the row in edit mode gets an editor built
 * from that setting's DataType and its comma-separated AvailableValues. On update, the new value
 * is read from the edited row, then changed, rejected or followed by side effects according to its
 * key: global products, payment requirement, thumbnail cache, colour analysis licence and
 * directory existence. It is then saved by ConfigurationId, after which the grid rebinds and
 * Global.GlobalConfigs is reloaded. Helper methods turn bound values into checkbox and date
 * states, and a back button returns to the admin home page.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.EntityLayer.EventCodes;
using Zalrivex.Skyline.EntityLayer.LicenseValues;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.Web.Helpers;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Helpers.TimeJobs;
using Telerik.Web.UI;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.RelationClasses;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// Class to allow the user to change the online admin configuration.
    /// </summary>
    public partial class Admin_Configuration : AdminBasePage
    {

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // AllowHosts is the only access flag this page sets; AllowPortalAdmins is left as the
            // base class leaves it.
            this.AllowHosts = true;
        }


        /// <summary>
        /// Translates text for all buttons, labels etc.
        /// </summary>
        private void Translate()
        {
            AdminTitle.Text = Translations.Common.DefaultConfiguration;
            UxButtonSave.Text = Translations.Common.Save;
            UxButtonBack.Text = Translations.Common.Back;
            // The folder labels and the global-products label use fixed English text, not
            // Translations entries.
            UxLabelDocumentFolder.Text = "Document Directory";
            UxLabelErrorFolder.Text = "Error Directory";
            UxLabelDriverFolder.Text = "Driver Directory";
            UxLabelUploadFolder.Text = "Upload Directory";
            UxLabelGlobalProducts.Text = "All portals use the same Global Products";
        }

        /// <summary>
        /// Creates the datasource for the grid and shows the current settings.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grdSettings_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Telerik raises NeedDataSource whenever the grid needs data, including after the
            // Rebind call in the update handler.
            EntityCollection configurations = ConfigurationManager.GetDefaultSettingCollection();
            grdSettings.DataSource = configurations;
        }

        /// <summary>
        /// Handles the update of the grid for the user. Determating either to use a default setting or a portal specific setting.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grdSettings_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;
            // ConfigurationId, Key and DataType are read from DataKeyValues at the edited row's
            // index, so they must be declared as data key names on the table view; new Guid throws
            // if the stored id is not a valid GUID.
            Guid ConfigurationGuid = new Guid(editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ConfigurationId"].ToString());

            string key = editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["Key"].ToString();

            string VariableDataType = editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DataType"].ToString();

            // The value is read according to the same DataType that OnItemDataBound passes to
            // AddEditControlToGrid when it builds the editor.
            string value = Zalrivex.Skyline.Web.Pages.Configuration.GetNewValue(VariableDataType, editedItem);

            // An empty password regular expression is stored as the text "not set".
            if (key == "password_regular_expression" && string.IsNullOrEmpty(value))
            {
                value = "not set";
            }

            // Matched case-insensitively by substring, so any key containing
            // formscreator.usedefault takes this path; only a value equal to "true", ignoring
            // case, selects global products.
            if (key.ToLower().Contains("formscreator.usedefault"))
            {
                //true = global, false == portal specific          
                bool UseGlobalProducts = (value.ToLower() == "true");
                // Switching to global removes the portal-specific products from documents and
                // portals, and the portal-specific delivery templates and types; the other branch
                // removes the global ones. All of these removals run before the setting itself is
                // saved further down.
                if (UseGlobalProducts)
                {
                    ProductManager.RemoveAllPortalSpecificProductsFromDocuments(GetEfContext());
                    ProductManager.RemoveAllPortalSpecificPortalProducts();
                    DeliveryTemplateManager.RemovePortalSpecificPortalDeliveryTemplates();
                    DeliveryTypeManager.RemovePortalSpecificPortalDeliveryTypes();

                }
                else
                {
                    ProductManager.RemoveAllGlobalProductsFromDocuments();
                    ProductManager.RemoveAllGlobalPortalProducts();
                    DeliveryTemplateManager.RemoveGlobalPortalDeliveryTemplates();
                    DeliveryTypeManager.RemoveGlobalPortalDeliveryTypes();
                }
                // Runs in both branches, with the chosen mode passed as its flag.
                ProductManager.RemoveAllProductsFromPortalCategories(UseGlobalProducts, GetEfContext());
            }
            // Enabling checkout.paymentrequired also writes two other settings through the string
            // overload of Update: pricing.mode with CostManager, and approval.required with off.
            if (key.ToLower().Contains("checkout.paymentrequired") && value.ToLower() == "true")
            {
                ConfigurationManager.Update("CostManager", "pricing.mode");
                ConfigurationManager.Update("off", "approval.required");
            }

            // Turning thumbnail caching off deletes the cached thumbnails at once, before the new
            // value is saved.
            if (key == "Library.CacheThumbnails" && value.ToLower() == "false")
            {
                DocumentManager.DeleteThumbnailsFromCache(Guid.Empty);
            }

            // If colour analysis is switched on without a licence, the user gets an alert and the
            // value is forced to false, which is what then gets saved.
            if ((key == "Library.ColourAnalysis" && value.ToLower() == "true") && Global.ColourAnalysisLicensed == false)
            {
                RadAjaxPanel1.Alert("Colour Analysis is not licensed.\n Please contact sales@company.example to enable this feature");
                value = "false";
            }


            #region validate directories
            // This applies to settings whose DataType equals the Directory enum name. The value is
            // mapped through SetVirtualPath and must exist on disk. If it does not, the row's
            // DirectoryErrorLabel is shown, e.Canceled keeps the row in edit mode, and nothing is
            // saved.
            if (VariableDataType == ConfigManager.DataType.Directory.ToString())
            {
                var virtualPath = value;
                virtualPath = ConfigManager.SetVirtualPath(virtualPath);
                if (!Directory.Exists(virtualPath))
                {
                    Panel EditPanel = editedItem.FindControl("EditPanel") as Panel;
                    Label DirectoryErrorLabel = EditPanel.FindControl("DirectoryErrorLabel") as Label;
                    DirectoryErrorLabel.Visible = true;
                    e.Canceled = true;
                    return;
                }
            }
            #endregion

            // This line is reached only if the directory check did not cancel the edit; it saves
            // the value, as adjusted above, by its id.
            ConfigurationManager.Update(ConfigurationGuid, value);

            //Rebind grid
            grdSettings.Rebind();

            //Refresh Global configs for render engine.
            Global.GlobalConfigs =
                ConfigHelper.GetGlobalConfigs(ContextFactory.GetEfContextPerRequest());
            // Called after GlobalConfigs has been reloaded through a per-request context.
            Master.Refresh();
            // The pager mode and text format are set again after each successful update.
            grdSettings.MasterTableView.PagerStyle.Mode = GridPagerMode.NextPrev;
            grdSettings.MasterTableView.PagerStyle.PagerTextFormat = Translations.Common.GridPagerFormat;
        }

        /// <summary>
        /// Databinds the grid to the drop down boxes.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grdSettings_OnItemDataBound(object source, GridItemEventArgs e)
        {
            // The as cast gives null for items that are not GridEditableItem; it is used only
            // inside the exact GridDataItem check below, and GridDataItem derives from
            // GridEditableItem.
            GridEditableItem dataBoundItem = e.Item as GridEditableItem;

            // The exact type comparison skips header, footer and every other item type.
            if (e.Item.GetType() == typeof(GridDataItem))
            {
                // Editor controls are built only for the row currently in edit mode.
                if (e.Item.IsInEditMode)
                {
                    ArrayList availableValuesList = new ArrayList();
                    string VariableDataType = dataBoundItem.GetDataKeyValue("DataType").ToString();
                    var availableValues = dataBoundItem.GetDataKeyValue("AvailableValues");
                    // When AvailableValues is DBNull the list stays empty, and the editor is still
                    // built, with no choices.
                    if (availableValues != System.DBNull.Value)
                    {
                        // Values are split on commas without trimming; for example "A, B" gives
                        // "A" and " B", with the space kept.
                        string[] ListofValues = availableValues.ToString().Split(',');

                        foreach
 
(string value in ListofValues)
                        {
                            // A value of "rules", in any letter case, is left out of the choices.
                            if (value.ToLower() != "rules") //some configuration are for  adminsettings.  
                            {
                                string key = ((ConfigurationEntity)e.Item.DataItem).Key.ToLower();

                                if (key == "pricing.mode")
                                {
                                    // For pricing.mode, PriceManager is dropped when
                                    // PriceManagerLicensed is false; for example,
                                    // "CostManager,PriceManager" offers only CostManager.
                                    if (!PriceManagerLicensed)
                                    {
                                        {
                                            if (value.ToLower() != "pricemanager")
                                            {
                                                availableValuesList.Add(value);
                                            }
                                        }
                                    }
                                    else
                                        availableValuesList.Add(value);
                                }
                                else
                                {
                                    availableValuesList.Add(value);
                                }

                                // The key cell is relabelled inside the loop, once for each kept
                                // value and with the same result each time; if no value is kept,
                                // it is not relabelled here.
                                dataBoundItem["Key"].Text = ConfigurationManager.GetConfigUIValue(key);

                                // formscreator.usedefault gets a fixed warning label instead of
                                // its mapped description.
                                if (key == "formscreator.usedefault")
                                {
                                    dataBoundItem["Key"].Text = "Global Products - Please read the manual before changing this value";
                                }
                            }
                        }
                    }

                    // The same EditPanel holds the DirectoryErrorLabel that the update handler
                    // reveals.
                    Panel EditPanel = dataBoundItem.FindControl("EditPanel") as Panel;

                    // Called even when the list is empty; the data type decides which editor is
                    // built.
                    Zalrivex.Skyline.Web.Pages.Configuration.AddEditControlToGrid(VariableDataType, availableValuesList, dataBoundItem, EditPanel);

                }

                // Runs for rows in display mode and in edit mode alike.
                if (e.Item is GridDataItem)
                {
                    var adv = (GridDataItem)e.Item;

                    //Replace the key with a descriptive text: Only applies to the UI.
                    var key_avi = ((GridEditableItem)adv)["Key"].Text.ToLower();
                    // GetConfigUIValue maps the lowercased cell text to the description shown to
                    // the user.
                    var text = ConfigurationManager.GetConfigUIValue(key_avi);
                    ((GridEditableItem)adv)["Key"].Text = text; 

                    var type = dataBoundItem.GetDataKeyValue("DataType").ToString();
                    // Only the maintenance.lastrun setting of type datetime has its value cell
                    // rewritten.
                    if (type == "datetime" && key_avi == "maintenance.lastrun")
                    {
                        //get date and show to the user.
                        var id = dataBoundItem.GetDataKeyValue("ConfigurationId").ToString();
                        Guid configurationGuid = Guid.Empty;
                        // If the id does not parse as a GUID, the cell keeps its bound text.
                        if (Guid.TryParse(id, out configurationGuid))
                        {
                            // The stored value is read directly through a new SkylineEntities
                            // context, which the using block disposes.
                            using (var con = new Zalrivex.Skyline.EntityFramework.SkylineEntities())
                            {
                                var date = con.Configurations.Where(c => c.ConfigurationId == configurationGuid)
                                    .Select(c => c.Value).FirstOrDefault();

                                DateTime dateConverted;
                                // An unparsable value leaves the bound text in place;
                                // DateTime.MinValue shows "Never Run", and any other date is shown
                                // as a long date in the current culture.
                                if (DateTime.TryParse(date, out dateConverted))
                                {
                                    if (dateConverted == DateTime.MinValue)
                                    {
                                        ((GridEditableItem)adv)["Value"].Text = "Never Run";
                                    }
                                    else
                                    {
                                        var dateSet = dateConverted.ToLongDateString();
                                        ((GridEditableItem)adv)["Value"].Text = dateSet;
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns the checkstate of the value relating to the type.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected bool getChecked(object value)
        {
            bool parsedValue = false;
            // Anything Boolean.TryParse rejects, such as "yes" or "1", counts as unchecked, the
            // same as "False".
            if (!Boolean.TryParse(value.ToString(), out parsedValue))
            {
                return false;
            }
            return parsedValue;
        }

        /// <summary>
        /// Parses the date already set by the user.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected DateTime getDate(object value)
        {
            DateTime parsedValue;
            // Text that does not parse falls back to today's date at midnight.
            if (!DateTime.TryParse(value.ToString(), out parsedValue))
            {
                return DateTime.Today;
            }
            return parsedValue;
        }

        /// <summary>
        /// Returns the user to the admin home page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UxButtonBack_Click(object sender, EventArgs e)
        {
            // The single-argument Redirect also ends the current response.
            Response.Redirect("~/Admin/Default.aspx");
        }
    }
}
