/*
 * When a row of the additional-fields grid raises a command and the portal setting lets approvers
 * edit printing details, the handler reads that row's cells and shows a single editor control
 * matching its control type, filled with the row's stored value. HideAllAdditionalFields runs
 * first, so only the chosen editor and its label stay visible. Dropdown choices are read from the
 * EF context for the current portal and the row's control id, in item order. During data binding,
 * date values in the grid are rewritten as long date strings for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.UI;
using System.Web.SessionState;
using Telerik.Web.UI;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Approval : BasePage, IRequiresSessionState
    {
        protected void UxGridAdditionalFields_OnItemCommand(object sender, GridCommandEventArgs e)
        {
            string editingEnabled = ConfigHelper.GetConfigString("Approvers.EditPrintingDetails", PortalId, GetEfContext());
            // Any setting other than "true", in any letter case, leaves the editor controls as
            // they were.
            if (editingEnabled.ToLower() != "true")
            {
                return;
            }
            // Header, footer and other non-data items give null here and are ignored.
            GridDataItem item = e.Item as GridDataItem;
            if (item != null)
            {
                string additionalFieldId = ((GridEditableItem)item)["AdditionalFieldId"].Text;
                string controlIdValue = ((GridEditableItem)item)["ControlId"].Text;
                string controlType = ((GridEditableItem)item)["ControlType"].Text;
                string label = ((GridEditableItem)item)["Label"].Text;
                string val = ((GridEditableItem)item)["Value"].Text;
                string cost = ((GridEditableItem)item)["Cost"].Text;
                string costPerOdrer = ((GridEditableItem)item)["CostPerOdrer"].Text;
                string productname = ((GridEditableItem)item)["ProductName"].Text;
                string required = ((GridEditableItem)item)["Required"].Text;
                string portalid = ((GridEditableItem)item)["PortalId"].Text;
                string startWithBlankEntry = ((GridEditableItem)item)["StartWithBlankEntry"].Text;
                string costPerpage = ((GridEditableItem)item)["CheckBoxCostPerPage"].Text;
                string costPerdoc = ((GridEditableItem)item)["CheckBoxCostPerDocument"].Text;
                string costPerorder = ((GridEditableItem)item)["CheckBoxCostPerOrder"].Text;
                string defaultOption = ((GridEditableItem)item)["DefaultOption"].Text;
                string maxValue = ((GridEditableItem)item)["MinValue"].Text;
                string minValue = ((GridEditableItem)item)["MaxValue"].Text;
                string decimalCount = ((GridEditableItem)item)["DecimalDigits"].Text;

                // The control id must be a non-empty integer and the field id a Guid; if either
                // check fails, the handler returns before changing any control.
                if (string.IsNullOrEmpty(controlIdValue))
                {
                    return;
                }
                int controlId;
                if (!int.TryParse(controlIdValue, out controlId))
                {
                    return;
                }

                Guid guid;
                if (!Guid.TryParse(additionalFieldId, out guid))
                {
                    return;
                }

                // Hiding everything first stops an editor shown for an earlier row from staying
                // visible next to this one.
                HideAllAdditionalFields();
                UxLabelAdditionalField.Visible = true;
                UxLabelAdditionalField.Text = label;

                var efContext = GetEfContext();
                // The match is case-sensitive; any other control type, including one in different
                // case, leaves only the label visible.
                switch (controlType)
                {
                    case "textbox":
                        UxTextBoxAdditional.Visible = true;
                        UxTextBoxAdditional.Text = val;
                        break;
                    case "multiline":
                        UxTextBoxMultilineAdditonal.Visible = true;
                        UxTextBoxMultilineAdditonal.Text = val;
                        break;
                    case "checkbox":
                        UxCheckBoxAdditional.Visible = true;
                        // Only "true", in any case, ticks the box; every other stored value leaves
                        // it cleared.
                        UxCheckBoxAdditional.Checked = val.ToLower() == "true";
                        break;
                    case "date":
                        UxDatePickerAdditional.Visible = true;
                        DateTime date;
                        // An unparseable date leaves the picker's current selection in place.
                        if (DateTime.TryParse(val, out date))
                        {
                            UxDatePickerAdditional.SelectedDate = date;
                        }
                        break;
                    case "dropdown":
                        UxDropDownAdditional.Visible = true;
                        var allDropdownElements = from ad in efContext.AdditionalDropdowns
                                                  where ad.PortalId == this.PortalId
                                                        && ad.ControlId == controlId
                                                  orderby ad.ItemOrder
                                                  select ad.Item;
                        List<string> itemsList = allDropdownElements.ToList();
                        // This blank entry is added before the query result is checked; when items
                        // exist, the list is cleared and rebuilt below, so this entry only remains
                        // when the query returns none.
                        if (startWithBlankEntry.ToLower() == "true")
                        {
                            var dropDownItem = new DropDownListItem();

                            UxDropDownAdditional.Items.Add(dropDownItem);
                        }

                        if (itemsList.Any())
                        {
                            UxDropDownAdditional.Items.Clear();
                            if (startWithBlankEntry.ToLower() == "true")
                            {
                                UxDropDownAdditional.Items.Add(new DropDownListItem());
                            }

                            foreach (var item1 in itemsList)
                            {
                                var dropDownItem = new DropDownListItem();
                                dropDownItem.Text = item1;

                                UxDropDownAdditional.Items.Add(dropDownItem);
                            }
                            // The stored value wins over the default. With items Red and Blue, a
                            // value of "Blue" selects Blue; a value of "" or "Green" with default
                            // "Red" selects Red.
                            bool foundItem = false;
                            if (!string.IsNullOrEmpty(val))
                            {
                                DropDownListItem myItem = UxDropDownAdditional.FindItemByText(val);
                                if (myItem != null)
                                {
                                    var index = myItem.Index;
                                    UxDropDownAdditional.Items[index].Selected = true;
                                    foundItem = true;
                                }

                            }
                            if (!string.IsNullOrEmpty(defaultOption) && foundItem == false)
                            {
                                DropDownListItem myItem = UxDropDownAdditional.FindItemByText(defaultOption);
                                if (myItem != null)
                                {
                                    var index = myItem.Index;
                                    UxDropDownAdditional.Items[index].Selected = true;

                                }
                            }
                                    
                            // Both paths leave the switch; this break only ends the branch early.
                            break;
                        }

                        break;
                    case "numeric":
                        UxNumbericTextBoxAdditional.Visible = true;
                        int intVal;
                        // Only whole numbers are loaded, so a stored "3.5" leaves the box without
                        // a value.
                        if (int.TryParse(val, out intVal))
                        {
                            UxNumbericTextBoxAdditional.Value = intVal;
                        }
                        // If the DecimalDigits cell is not an integer, TryParse leaves zero, so
                        // the box shows whole numbers.
                        int decimalDigits = 0;
                        int.TryParse(decimalCount, out decimalDigits);

                        UxNumbericTextBoxAdditional.NumberFormat.DecimalDigits = decimalDigits;
                        // An empty group separator shows 12345 as "12345" rather than "12,345".
                        UxNumbericTextBoxAdditional.NumberFormat.GroupSeparator = "";
                        break;
                }
            }
        }

        

        /// <summary>
        /// Hides the all additional fields.
        /// </summary>
        private void HideAllAdditionalFields()
        {
            UxLabelAdditionalField.Visible = false;
            UxTextBoxAdditional.Visible = false;
            UxTextBoxMultilineAdditonal.Visible = false;
            UxCheckBoxAdditional.Visible = false;
            UxDatePickerAdditional.Visible = false;
            UxDropDownAdditional.Visible = false;
            // The masked text box is hidden here too, and no control type in the command handler
            // shows it again.
            UxMaskedTextBoxAdditional.Visible = false;
            UxNumbericTextBoxAdditional.Visible = false;
        }
        

protected void UxGridAdditionalFields_OnItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = e.Item as GridDataItem;
                string controlType = ((GridEditableItem)item)["ControlType"].Text;
                // Unlike the command switch, this check ignores letter case.
                if (!string.IsNullOrEmpty(controlType) && controlType.ToLower() == "date")
                {
                    string val = ((GridEditableItem)item)["Value"].Text;
                    DateTime date;
                    // Values that do not parse as dates are left as they are.
                    if (DateTime.TryParse(val, out date))
                    {
                        ((GridEditableItem)item)["Value"].Text = date.ToLongDateString();
                    }

                }
            }
        }
    }
} 
