/*
 * Admin page that lists a portal's delivery types in GridView1 and lets the user delete or select
 * them. BindGrid fills the grid from DeliveryTypeManager for the portal chosen in PortalSelector1.
 * Each handler calls DeliveryTypeManager with Guids read from the event or the row's data key,
 * then calls BindGrid so the grid shows the new state.
 */
namespace Zalrivex.Skyline.Web.Pages.Admin {
    using System;
    using Zalrivex.Skyline.BusinessLayer;
    
    
    public partial class Admin_DeliveryTypes : AdminBasePage, System.Web.SessionState.IRequiresSessionState {
        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }
        
        /// <summary>
        /// Represents the confirmButton_Clicked event handler.
        /// </summary>
        protected void confirmButton_Clicked(object sender, System.Web.UI.WebControls.CommandEventArgs e) {
            // CommandArgument must hold a Guid string, or new Guid throws. The grid rebinds only
            // when Delete returns true.
            bool result = DeliveryTypeManager.Delete(new Guid(e.CommandArgument.ToString()));
            if (result) {
                BindGrid();
            }
        }
        
        /// <summary>
        /// Bind the grid
        /// </summary>
        protected void BindGrid() {
            GridView1.DataSource = DeliveryTypeManager.GetByPortal(PortalSelector1.Selected, false);
            GridView1.DataBind();
        }
        
        /// <summary>
        /// Occurs when drpPortals selection is changed.
        /// </summary>
        public void drpPortals_SelectedIndexChanged(object sender, EventArgs e) {
            Telerik.Web.UI.RadComboBox combo = ((Telerik.Web.UI.RadComboBox)(sender));
            // Assumes the combo sits in a cell whose parent is the GridViewRow; changing the
            // template nesting breaks this cast.
            System.Web.UI.WebControls.GridViewRow row = ((System.Web.UI.WebControls.GridViewRow)(combo.Parent.Parent));
            System.Web.UI.WebControls.DataKey key = this.GridView1.DataKeys[row.RowIndex];
            // The row's first data key value and the combo's selected value must both parse as
            // Guids.
            DeliveryTypeManager.Select(new Guid(key.Values[0].ToString()), new Guid(combo.SelectedItem.Value));
            BindGrid();
        }
        
        /// <summary>
        /// Occurs when radSelect check is changed.
        /// </summary>
        public void radSelect_CheckChanged(object sender, EventArgs e) {
            System.Web.UI.WebControls.RadioButton radButton = ((System.Web.UI.WebControls.RadioButton)(sender));
            System.Web.UI.WebControls.GridViewRow row = ((System.Web.UI.WebControls.GridViewRow)(radButton.Parent.Parent));
            System.Web.UI.WebControls.DataKey key = GridView1.DataKeys[row.RowIndex];
            // Unlike the combo handler, this passes the page's PortalId instead of a value taken
            // from the row.
            DeliveryTypeManager.Select(new Guid(key.Values[0].ToString()), PortalId);
            BindGrid();
        }
        
        /// <summary>
        /// Occurs when PortalSelector1 selection is changed.
        /// </summary>
        public void PortalSelector1_SelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e) {
            BindGrid();
        }
    }
}
