/*
 * Lets hosts and portal admins choose which menu entries belong to the portal picked in the
 * selector, and in what order they appear. The grid lists menus from MenuManager.Get. Each row's
 * checkbox is ticked when the menu has a PortalMenu link to the selected portal, and only then is
 * its order box shown and filled. Ticking or unticking a box calls MenuManager.Select and rebinds
 * at once. Saving works in two passes over the rows. The first pass checks that every ticked row
 * has an integer order and that no two orders repeat, and any failure sets the validator's message
 * and stops. Only after both checks pass does the second pass write each order with
 * MenuManager.UpdateOrder.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
    using Controls = Zalrivex.Skyline.Web.Controls;
    public class Admin_PortalUserPages : AdminBasePage
    {
        protected Controls.WebControls_AdminHeader AdminHeader1;
        protected Controls.WebControls_PortalSelector PortalSelector1;
        protected GridView GridView1;
        protected CustomValidator OrderCustomValidator;
        protected Button SaveOrderButton;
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

        /// <summary>
        /// Called after each portal change and each checkbox toggle, so checked state and order
        /// boxes always come from stored data.
        /// </summary>
        private void BindGrid()
        {
            GridView1.DataSource = MenuManager.Get(PortalSelector1.Selected, true);
            GridView1.DataBind();
        }

        public void PortalSelector1_SelectionChanged(object sender, Controls.SelectionChangedEventArgs e)
        {
            BindGrid();
        }

        public void chkSelect_CheckChanged(object sender, EventArgs e)
        {
            var chkBox = (CheckBox)sender;
            // The checkbox's parent is its cell and the cell's parent is the row, so chkSelect
            // must sit directly in the cell; the first data-key value is the menu's Guid.
            var gridRow = (GridViewRow)chkBox.Parent.Parent;
            var key = GridView1.DataKeys[gridRow.RowIndex];
            MenuManager.Select((Guid)key.Values[0], PortalSelector1.Selected);
            BindGrid();
        }

        /// <summary>
        /// Returns true when any of the menu's PortalMenu links points at the selected portal, and
        /// false when the collection is null or has no match; PortalSelector1.Selected must have a
        /// value.
        /// </summary>
        public bool IsUsed(Skyline.EntityClasses.MenuEntity menu)
        {
            if (menu.PortalMenu == null)
            {
                return false;
            }

            if (menu.PortalMenu != null)
                foreach (var portalMenu in menu.PortalMenu)
                {
                    if (portalMenu.PortalId == PortalSelector1.Selected.Value)
                    {
                        return true;
                    }
                }

            return false;
        }

        public void drpOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// DataItem is the bound MenuEntity. The order box is filled from the Order of the link
        /// whose PortalId matches the selected portal, and stays hidden for unticked menus.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                var menuId = (Skyline.EntityClasses.MenuEntity)e.Row.DataItem;
                var chkSelect = (CheckBox)e.Row.FindControl("chkSelect");
                chkSelect.Checked = IsUsed(menuId);

                var orderGridTextBox = (TextBox)e.Row.FindControl("OrderGridTextBox");
                if (chkSelect.Checked)
                {
                    orderGridTextBox.Visible = true;
                    foreach (var portalMenu in menuId.PortalMenu)
                    {
                        if (portalMenu.PortalId == PortalSelector1.Selected.Value)
                        {
                            orderGridTextBox.Text = portalMenu.Order.ToString();
                        }
                    }
                }
                else
                {
                    orderGridTextBox.Visible = false;
                }
            }
        }
        private void Translate()
        {

        }


        protected void SaveOrderButton_Click(object sender, EventArgs e)
        {
            // Validate for duplicates 
            List<Int32> SortOrderValues = new List<Int32>();
            // First pass: gathers the order of each ticked row; text such as "2a" fails TryParse
            // and stops the save before any order is written.
            foreach (GridViewRow gridRow in this.GridView1.Rows)
            {
                CheckBox chkSelection = (CheckBox)gridRow.FindControl("chkSelect");
                if (chkSelection.Checked)
                {
                    TextBox txtOrder = (TextBox)gridRow.FindControl("OrderGridTextBox");
                    string orderNum = txtOrder.Text.ToString();
                    Int32 order;
                    bool IsInt32 = Int32.TryParse(orderNum, out order);

                    if (!IsInt32)
                    {
                        OrderCustomValidator.ErrorMessage = "Please correct the invalid sort order entered in the sort order column";
                        this.OrderCustomValidator.IsValid = false;
                        return;
                    }
                    SortOrderValues.Add(order);
                }
            }

            // Duplicates are checked across all ticked rows at once, so orders 1, 3, 1 block the
            // whole save.
            bool status = CheckDuplicatesInOrder(SortOrderValues);

            if (status)
            {
                OrderCustomValidator.ErrorMessage = "Please correct the duplicates in the sort order column";
                this.OrderCustomValidator.IsValid = false;
                return;
            }

            // No duplicates so proceed with updating
            foreach (GridViewRow gridRow in this.GridView1.Rows)
            {
                CheckBox chkSelection = (CheckBox)gridRow.FindControl("chkSelect");
                if (chkSelection.Checked)
                {
                    TextBox txtOrder = (TextBox)gridRow.FindControl("OrderGridTextBox");
                    DataKey key = GridView1.DataKeys[gridRow.RowIndex];
                    MenuManager.UpdateOrder((Guid)key.Values[0], PortalSelector1.Selected.Value, Int32.Parse(txtOrder.Text));
                }
            }

        }

        /// <summary>
        /// Returns true as soon as the list holds any repeated value; [1, 2, 3] and an empty list
        /// give false, while [1, 3, 1] gives true.
        /// </summary>
        private bool CheckDuplicatesInOrder(List<Int32> values)
        {
            List<int> duplicates = new List<int>();
            HashSet<int> hashSet = new HashSet<int>();

            foreach (Int32 value in values)
            {
                if (hashSet.Contains(value))
                {
                    duplicates.Add(value);
                }
                else
                {
                    hashSet.Add(value);
                }
            }

            if (duplicates.Count > 0)
            {
                return true;
            }

            return false;
        }
    }
}
