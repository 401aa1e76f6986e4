using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.BusinessLayer.Exceptions;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library.Utilities;
using Zalrivex.Skyline.Translations;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Telerik.Web.UI;
using PreferenceHelper = App_Code.PreferenceHelper;
using Configuration = Zalrivex.Skyline.EntityLayer.Configuration.Global;
using ResourceStrings = Zalrivex.Skyline.Translations.Website;
using Zalrivex.Skyline.Library.Permissions;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class ConfigEditor : BasePage
    {
        #region Event Handlers

        /// <summary>
        /// Handler for the PageLoad event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
           
        }

        protected void grdSettings_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Settings are read for the current portal together with the query-string id, which
            // may be null.
            EntityCollection<ConfigurationEntity> configs = Zalrivex.Skyline.BusinessLayer.ConfigurationManager.Get(this.PortalId, Request.QueryString["id"]);
            grdSettings.DataSource = configs;
        }

        protected void grdSettings_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            // Key fields come from the grid's DataKeyValues, so each of these names must be listed
            // in the grid's DataKeyNames or the lookup returns null and ToString throws.
            Guid configId = new Guid(((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])[ConfigurationFields.ConfigurationId.Name].ToString());
            string key = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])[ConfigurationFields.Key.Name].ToString();
            string dataType = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])[ConfigurationFields.DataType.Name].ToString();

            string newValue = EntityLayer.Configuration.Configuration.GetNewValue(dataType, item);

            // A null PortalId means the row is a global default, so saving it creates a portal
            // override rather than changing the shared row.
            object existing = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])[ConfigurationFields.PortalId.Name];
            if (existing != null)
            {
                BusinessLayer.ConfigurationManager.Update(configId, newValue);
            }
            else
            {
                Configuration.Add(key, newValue, this.PortalId);
            }

            // Settings are refreshed before rebinding so the grid and the cached values show the
            // saved value.
            this.RefreshSettings();
            grdSettings.Rebind();
        }

        protected void grdSettings_DeleteCommand(object source, GridCommandEventArgs e)
        {
            GridItem item = e.Item;
            // This reads the key "ConfigId", unlike the update handler, so the grid must expose a
            // data key with exactly that name.
            Guid configId = new Guid(((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ConfigId"].ToString());

            BusinessLayer.ConfigurationManager.Delete(configId);
            this.RefreshSettings();
            grdSettings.Rebind();
        }

        protected void grdSettings_OnItemDataBound(object source, GridItemEventArgs e)
        {
            // An exact type check skips header, footer and edit-form items, and also any subclass
            // of GridDataItem.
            if (e.Item.GetType() == typeof(GridDataItem))
            {
                GridDataItem gridItem = (GridDataItem)e.Item;

                #region Set the Edit Button text

                // Since we are hooking a edit button to an EDIT and RESET commands dynamically (as per the value of the PortalId being NULL or NOT)
                // we need to ensure that the Text of the button is also updated as per the mode.

                GridTableCell cell = gridItem["EditCommandColumn"] as GridTableCell;
                LinkButton leb = cell.FindControl("EditButton") as LinkButton;

                // Show the EDIT button only when the setting has a portal value.
                ImageButton ibEdit = (ImageButton)e.Item.FindControl("btn11");
                
                // The image button shows only for rows that already carry a portal value; global
                // rows get the override text on the link button instead.
                ibEdit.Visible = (gridItem.GetDataKeyValue("PortalId") != null);

                var culture = new CultureInfo(PreferenceHelper.GetUserLanguage());

                if (ibEdit.Visible)
                {
                    if (leb != null)
                        leb.Text = BusinessLayer.ResourceStrings.TranslateValue(PortalId, base.FullName, "ConfigGridEditButton", culture.TwoLetterISOLanguageName, culture.Name, "Row", "Edit");
                }
                else
                {
                    if (leb != null)
                        leb.Text = BusinessLayer.ResourceStrings.TranslateValue(PortalId, base.FullName, "ConfigGridPortalOverrideButton", culture.TwoLetterISOLanguageName, culture.Name, "Row", "Portal Override");
                }

                #endregion

                #region Edit columns?

                if (e.Item.IsInEditMode)
                {
                    // Create an ArrayList of the available values.
                    ArrayList availableValues = new ArrayList();

                    // Throws if the DataType key is missing or null.
                    string dataType = gridItem.GetDataKeyValue("DataType").ToString();

                    object availableValuesString = gridItem.GetDataKeyValue("AvailableValues");
                    #region Create the ArrayList of available values
                    // Null AvailableValues leaves the list empty; otherwise the comma-separated
                    // text is split with no trimming, so "A, B" gives "A" and " B".
                    if (availableValuesString != System.DBNull.Value)
                    {
                        string[] vals = availableValuesString.ToString().Split(',');
                        foreach (string val in vals)
                        {
                            availableValues.Add(val);
                        }
                    }
                    #endregion

                    Panel editControlPanel = gridItem.FindControl("EditPanel") as Panel;
                    // The edit control is chosen by data type and placed inside EditPanel, which
                    // must exist in the edit template.
                    EntityLayer.Configuration.Configuration.AddEditControlToGrid(dataType, availableValues, gridItem, editControlPanel);

                }

                #endregion
            }
        }

        /// <summary>
        /// Internal Function to convert the string value from DBNull to False
        /// </summary>
        /// <param name="value">The String value to convert</param>
        /// <returns>Boolean flag indicating the state of the value.</returns>
        protected bool getChecked(Object value)
        {
            bool result = false;
            // Any text other than "true" or "false" (case-insensitive), including an empty string,
            // yields false; a null value throws on ToString.
            if (!bool.TryParse(value.ToString(), out result))
            {
                return false;
            }

            return result;
        }

        /// <summary>
        /// Internal Function to convert the String value from DBNull to Today's date.
        /// </summary>
        /// <param name="value">The String value to convert</param>
        /// <returns>DataTimne the Date value</returns>
        protected DateTime getDate(Object value)
        {
            DateTime result;
            // Unparseable text falls back to today's date at midnight, parsed with the server's
            // current culture.
            if (!DateTime.TryParse(value.ToString(), out result))
            {
                return DateTime.Today;
            }

            return result;
        }

        /// <summary>
        /// Handler for the Click event of the ConfirmReset control
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The CommandEventArgs containing the event data</param>
        protected void ConfirmButton1_Click(object sender, CommandEventArgs e)
        {
            // The command argument must already be a Guid; a string argument throws
            // InvalidCastException.
            var id = (Guid)e.CommandArgument;

            // Reset override..
            BusinessLayer.ConfigurationManager.Delete(id);

            this.RefreshSettings();
            grdSettings.Rebind();
        }


        #endregion
    }
}
