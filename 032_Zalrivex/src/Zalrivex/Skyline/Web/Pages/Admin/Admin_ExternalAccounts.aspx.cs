/*
 * Lists the external account connections of the portal chosen in the portal selector and lets
 * hosts and portal admins edit or delete them. BindGrid loads the selected portal's accounts into
 * the grid and runs again whenever the selection changes or a delete succeeds. A delete is refused
 * while the account is in use, and the visibility of the error label records that outcome. Editing
 * leaves the page and opens the single-account page with the id in the query string.
 */
using System;
using System.Web;
using System.Web.UI;
using Zalrivex.Skyline.Web.Controls;
using Telerik.Web.UI;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.BusinessLayer;
using System.Web.UI.WebControls;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_ExternalAccounts : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        #region controls
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader AdminHeader1;
        protected System.Web.UI.WebControls.HyperLink AddNewAccount;
        protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected System.Web.UI.WebControls.Label AccountInUserError;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
        #endregion controls

        #region properties area
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        public new MasterPage Master
        {
            get { return ((MasterPage)base.Master); }
        }
        #endregion properties area


        #region web form overrides
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            // Both hosts and portal administrators are admitted to this page.
            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        #endregion web form overrides

        private void BindGrid()
        {
            // Whatever portal the selector currently holds decides which accounts are listed, so
            // this must run after the selector has its value.
            GridView1.DataSource = AccountManager.Get(PortalSelector1.Selected, false);
            GridView1.DataBind();
        }

        public void PortalSelector1_SelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
        {
            BindGrid();
        }

        protected void ConfirmButton1_Click(object sender, CommandEventArgs e)
        {
            // A missing or non-Guid command argument ends the handler quietly, so nothing is
            // deleted and the grid is not rebound.
            object val = e.CommandArgument;
            if (val == null)
            {
                return;
            }

            Guid accountId = Guid.Empty;
            bool success = Guid.TryParse(val.ToString(), out accountId);
            if (!success)
            {
                return;
            }

            // The error label's visibility doubles as the in-use flag: an account in use shows the
            // error and skips the delete, otherwise the label is hidden, the account deleted and
            // the grid reloaded so its row disappears.
            AccountInUserError.Visible = AccountManager.IsInUse(accountId);
            if (!AccountInUserError.Visible)
            {
                AccountManager.Delete(accountId);
                BindGrid();
            }
        }

        public bool IsOwner(Guid? id)
        {
            // Uses lifted Guid equality, so a null id never matches a non-null selection.
            return id == PortalSelector1.Selected;
        }

        public void imgEdit_Command(object sender, CommandEventArgs e)
        {
            // The grid's command argument carries the account id, which ExternalAccount.aspx
            // receives as its id query parameter.
            Response.Redirect("ExternalAccount.aspx?id=" + e.CommandArgument.ToString());
        }

        void Translate()
        {
            // Both texts come from the Website translation resources rather than from markup.
            AddNewAccount.Text = Zalrivex.Skyline.Translations.Website.NewExternalAccountsConnection;
            AccountInUserError.Text = Zalrivex.Skyline.Translations.Website.AccountInUse;
        }
    }
}
