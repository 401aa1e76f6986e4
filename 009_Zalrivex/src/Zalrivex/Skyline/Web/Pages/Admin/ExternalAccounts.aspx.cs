/*
 * Lists the selected portal's external accounts in a grid and lets the admin delete or edit them.
 * The grid is rebound from AccountManager.Get when the portal selector changes and after each
 * delete. A delete is refused with an error label while the account is in use, and editing
 * redirects to ExternalAccount.aspx with the account id in the query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.Utility;
using Zalrivex.Skyline.BusinessLayer;
using Telerik.Web.UI;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Indesign.SmartKit;
using Zalrivex.Skyline.DatabaseLayer.SmartKit;
using Zalrivex.Skyline.Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;


namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_ExternalAccounts : AdminBasePage
    {

  
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
            
        }

        private void BindGrid()
        {
            GridView1.DataSource = AccountManager.Get(PortalSelector1.Selected,false);
            GridView1.DataBind();
        }
        public void PortalSelector1_SelectionChanged(object sender, Controls.SelectionChangedEventArgs e)
        {
            BindGrid();
        }
    
        protected void ConfirmButton1_Click(object sender,CommandEventArgs e)
        {
            object idArg = e.CommandArgument;

            // A missing or non-Guid command argument is ignored without any message.
            if (idArg == null)
            {
                return;
            }

            Guid id = Guid.Empty;
            if (!Guid.TryParse(idArg.ToString(), out id))
            {
                return;
            }

            // The error label's visibility doubles as the in-use flag, and the delete only runs
            // while it is hidden.
            AccountInUserError.Visible = AccountManager.IsInUse(id);

            if (!AccountInUserError.Visible)       
            {
                AccountManager.Delete(id);
                BindGrid();
            }
        }


        public bool IsOwner(Guid? id)
        {
            // A null id matches only when the selection is null too.
            return id == PortalSelector1.Selected;
        }

        public void imgEdit_Command(Object sender, CommandEventArgs e)
        {
            Response.Redirect("ExternalAccount.aspx?id=" + e.CommandArgument.ToString());
        }


        private void Translate()
        {
            this.AddNewAccount.Text = Zalrivex.Skyline.Translations.Website.NewExternalAccountsConnection;
            this.AccountInUserError.Text=  Zalrivex.Skyline.Translations.Website.AccountInUse;
        }

    }
}
