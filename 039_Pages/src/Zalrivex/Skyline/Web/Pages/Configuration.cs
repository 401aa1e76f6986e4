using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages
{
    /// <summary>
    /// The edit control of a setting in the configuration grids (ConfigEditor, Admin configuration,
    /// portal configuration, payment setup): chosen by the setting's DataType and its
    /// AvailableValues, and the value read back from it on Update.
    /// </summary>
    public static class Configuration
    {
        private const string ValueId = "ConfigValue";

        /// <summary>
        /// Puts the edit control for the row's setting into <paramref name="panel"/>: a list of the
        /// available values, a check box for a boolean, a text box otherwise; set to the row's value.
        /// </summary>
        public static void AddEditControlToGrid(string dataType, ArrayList availableValues, GridItem item, Panel panel)
        {
            object bound = item.DataItem == null ? null : DataBinder.Eval(item.DataItem, "Value");
            string value = bound == null || bound == DBNull.Value ? string.Empty : bound.ToString();

            if (availableValues.Cast<object>().Any(option => option.ToString().Trim().Length > 0))
            {
                var list = new DropDownList { ID = ValueId };
                foreach (object option in availableValues)
                {
                    list.Items.Add(option.ToString().Trim());
                }
                ListItem selected = list.Items.FindByValue(value);
                if (selected != null)
                {
                    selected.Selected = true;
                }
                panel.Controls.Add(list);
            }
            else if (IsBoolean(dataType))
            {
                bool isChecked;
                bool.TryParse(value, out isChecked);
                panel.Controls.Add(new CheckBox { ID = ValueId, Checked = isChecked });
            }
            else
            {
                panel.Controls.Add(new TextBox { ID = ValueId, Text = value });
            }
        }

        /// <summary>The value entered in the row's edit control, as the setting stores it.</summary>
        public static string GetNewValue(string dataType, GridEditableItem item)
        {
            Control control = item.FindControl(ValueId);
            if (control is CheckBox)
            {
                return ((CheckBox)control).Checked.ToString().ToLower();
            }
            if (control is ListControl)
            {
                return ((ListControl)control).SelectedValue;
            }
            if (control is TextBox)
            {
                return ((TextBox)control).Text;
            }

            // The control is added when the row is bound; on the Update postback the row is
            // rebuilt without it, so its value is read from the posted form.
            string posted = HttpContext.Current.Request.Form[item.UniqueID + "$" + ValueId];
            if (IsBoolean(dataType))
            {
                return (posted != null).ToString().ToLower();
            }
            return posted ?? string.Empty;
        }

        private static bool IsBoolean(string dataType)
        {
            return string.Equals(dataType, "boolean", StringComparison.OrdinalIgnoreCase) || string.Equals(dataType, "bool", StringComparison.OrdinalIgnoreCase);
        }
    }
}
