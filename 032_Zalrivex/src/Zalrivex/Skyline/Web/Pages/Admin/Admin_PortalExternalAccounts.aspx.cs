namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Zalrivex.Skyline.BusinessLayer;

    using Telerik.Web.UI;
    using Zalrivex.Skyline.Web.Controls;

    public partial class Admin_PortalExternalAccounts : AdminBasePage
    {
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader AdminHeader1;
        protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;

#region Properties
        /// <summary>
        /// Gets the Typed ASP.NET profile
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)this.Context.Profile;
            }
        }

        /// <summary>
        /// Gets the Typed ASP.NET application instance
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Gets the Typed ASP.NET master page.
        /// </summary>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Zalrivex.Skyline.Web.Pages.MasterPage)((Page)this).Master;
            }
        }
#endregion
        /// <summary>
        /// Raises the Init event.
        /// </summary>
        /// <param name="e">
        /// The event arguments
        /// </param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Both hosts and portal admins may change a portal's external account.
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }

        /// <summary>
        /// save change
        /// </summary>
        /// <param name="sender">
        /// The event source.
        /// </param>
        /// <param name="e">
        /// The instance containing the event data.
        /// </param>
        private void SavePortalExternalAccount(object sender, submitEventArgs e)
        {
            // The old account is removed before anything is saved, so with no box checked the
            // portal has no external account.
            AccountManager.DeletePortalExternalAccount((Guid)this.PortalSelector1.Selected);

            foreach (GridViewRow row in this.GridView1.Rows)
            {
                CheckBox chksel = row.FindControl("chkSelected") as CheckBox;
                
                // The as cast gives null if a row lacks the "chkSelected" checkbox, and reading
                // Checked then throws.
                if (chksel.Checked)
                {
                    DataKey key = this.GridView1.DataKeys[row.RowIndex];
                    // The first key value of each row is taken as the account GUID.
                    AccountManager.Select((Guid)this.PortalSelector1.Selected, (Guid)key.Values[0]);

                    // only allow the 1st item to be checked. the user interface needs an overhaul.
                    break;
                }
            }

            // The grid is rebound before the redirect ends this request.
            this.BindGrid();

            this.Response.Redirect("~/Admin/Default.aspx");
        }

        /// <summary>
        /// bind user accounts
        /// </summary>
        private void BindGrid()
        {
            // The selector value is passed as nullable; what the manager does when it is null is
            // up to the manager.
            this.GridView1.DataSource = AccountManager.Get(this.PortalSelector1.Selected, true);
            this.GridView1.DataBind();
        }

        /// <summary>
        /// checkbox selected event
        /// </summary>
        /// <param name="sender">
        /// The event source
        /// </param>
        /// <param name="e">
        /// The event arguments
        /// </param>
        public void chkSelected_CheckChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            // This assumes the checkbox sits directly in a cell whose parent is the row; changing
            // the template nesting breaks the cast.
            GridViewRow row = (GridViewRow)chk.Parent.Parent;
            DataKey key = this.GridView1.DataKeys[row.RowIndex];
            Guid keyId = (Guid)key.Values[0];

            // Unchecking every other row keeps at most one account picked, to match the single
            // save.
            foreach (GridViewRow gridrow in this.GridView1.Rows)
            {
                CheckBox chksel = (CheckBox)gridrow.FindControl("chkSelected");
                DataKey skey = this.GridView1.DataKeys[gridrow.RowIndex];
                Guid sKeyId = (Guid)skey.Values[0];

                // only allow the 1st item to be checked. the user interface needs an overhaul.
                if (!keyId.Equals(sKeyId))
                {
                    chksel.Checked = false;
                }
            }
        }

        /// <summary>
        /// change the record set for another portal
        /// </summary>
        /// <param name="sender">
        /// The event source.
        /// </param>
        /// <param name="e">
        /// The instance containing the event data.
        /// </param>
        public void PortalSelector1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.BindGrid();
        }
  
        /// <summary>
        /// overloaded method to indicate bound to the control 
        /// </summary>
        /// <param name="id">
        /// The account id.
        /// </param>
        /// <returns>
        /// returns an external account record matching the account id and current portal
        /// </returns>
        public bool IsSelected(Guid id)
        {           
            // Called from the markup per row; Value throws if no portal is selected.
            return AccountManager.Selected(this.PortalSelector1.Selected.Value, id);
        }
    }
}
