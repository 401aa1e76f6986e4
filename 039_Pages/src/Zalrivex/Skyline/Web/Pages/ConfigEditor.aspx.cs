/*
 * Shows the configuration entries for this portal and the id query value in a Telerik grid, and
 * lets users edit, override or delete them. Rows carrying a PortalId are portal-level entries:
 * they can be deleted and are updated in place. Rows without one are global, and saving such a row
 * adds a portal entry through Global.Add instead of changing the global value. After every change
 * RefreshSettings runs before the grid rebinds. In edit mode each row gets an input control chosen
 * from its data type and allowed values.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.BusinessLayer;

using App_Code;
using System.Globalization;
using Zalrivex.Skyline.EntityLayer;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class ConfigEditor : BasePage
    {

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// The grid raises this whenever it needs data, including after Rebind, so each rebind
        /// reloads the entries.
        /// </summary>
        protected void grdSettings_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            var config = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Get(PortalId, Request.QueryString["id"]);
            grdSettings.DataSource = config;
        }

        protected void grdSettings_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem grdItem = e.Item as GridEditableItem;
            // ID, key, type and PortalId are read from the grid's data key values, so those fields
            // must be among the grid's data key names.
            Guid id = new Guid(grdItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex][ConfigurationFields.ConfigurationId.Name].ToString());
            string key = grdItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex][ConfigurationFields.Key.Name].ToString();
            string type = grdItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex][ConfigurationFields.DataType.Name].ToString();
            // Reads the edited value from the row according to its data type.
            string newValue = Configuration.GetNewValue(type,grdItem);
            object portId = grdItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex][ConfigurationFields.PortalId.Name];
            // A row with a PortalId updates its own record; a global row instead gets a new entry
            // for the current portal holding the value.
            if (portId != null)
            {
                Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Update(id, newValue);
            }
            else
            {
                Zalrivex.Skyline.EntityLayer.Configuration.Global.Add(key, newValue, PortalId);
            }
            // Every change handler follows the same order: refresh settings, then rebind.
            RefreshSettings();
            grdSettings.Rebind();
        }

        protected void grdSettings_DeleteCommand(object source, GridCommandEventArgs e)
        {
            GridItem item = e.Item;
            Guid id = new Guid(item.OwnerTableView.DataKeyValues[e.Item.ItemIndex][ConfigurationFields.ConfigurationId.Name].ToString());
            Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Delete(id);
            RefreshSettings();
            grdSettings.Rebind();
        }

        protected void grdSettings_OnItemDataBound(object source, GridItemEventArgs e)
        {
            // Exact type check: only plain data rows are handled, not header, footer or subclassed
            // items.
            if (e.Item.GetType() == typeof(Telerik.Web.UI.GridDataItem))
            {
                GridDataItem gridItem = (GridDataItem)e.Item;
                GridTableCell cell = gridItem["EditCommandColumn"] as GridTableCell;
                LinkButton linkButton = cell.FindControl("EditButton") as LinkButton;
                var culture = new CultureInfo(PreferenceHelper.GetUserLanguage());
                ImageButton deleteButton = (ImageButton)e.Item.FindControl("btn11");
                // Delete is offered only for portal-level rows, and the same test picks the edit
                // link's text: Edit for those rows, Portal Override for global ones.
                deleteButton.Visible = gridItem.GetDataKeyValue("PortalId") != null;
                if (deleteButton.Visible)
                {
                    if (linkButton != null)
                    {
                        linkButton.Text = ResourceStrings.TranslateValue(PortalId, FullName, "ConfigGridEditButton", culture.TwoLetterISOLanguageName, culture.Name, "Row", "Edit");
                    }
                }
                else if (linkButton != null)
                {
                    linkButton.Text = ResourceStrings.TranslateValue(PortalId, FullName, "ConfigGridPortalOverrideButton", culture.TwoLetterISOLanguageName, culture.Name, "Row", "Portal Override");
                }

                if (e.Item.IsInEditMode)
                {
                    ArrayList lstOptions = new ArrayList();
                    string dataType = gridItem.GetDataKeyValue("DataType").ToString();
                    var availableOptions = gridItem.GetDataKeyValue("AvailableValues");
                    // AvailableValues is a comma-separated list, so "Low,Medium,High" gives three
                    // options; DBNull leaves the list empty.
                    if (availableOptions != System.DBNull.Value)
                    {
                        string[] options = availableOptions.ToString().Split(',');
                        foreach (string option in options)
                        {
                            lstOptions.Add(option);
                        }
                    }
                    Panel panel = gridItem.FindControl("EditPanel") as Panel;
                    Configuration.AddEditControlToGrid(dataType, lstOptions, gridItem, panel);
                }
            }
        }

        /// <summary>
        /// Returns false for any text that is not true or false, such as an empty string.
        /// </summary>
        protected bool getChecked(object value)
        {
            bool i = false;
            if (!bool.TryParse(value.ToString(), out i))
            {
                return false;
            }
            else
            {
                return i;
            }
        }

        /// <summary>
        /// Text that does not parse falls back to today's date at midnight.
        /// </summary>
        protected DateTime getDate(object value)
        {
            DateTime i;
            if (!DateTime.TryParse(value.ToString(), out i))
            {
                return DateTime.Today;
            }
            else
            {
                return i;
            }
        }

        protected void ConfirmButton1_Click(object sender, CommandEventArgs e)
        {
            // CommandArgument must already hold a boxed Guid; its string form would fail the cast.
            Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Delete((Guid)e.CommandArgument);
            RefreshSettings();
            grdSettings.Rebind();
        }
    }
}
