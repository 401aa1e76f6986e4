/*
 * Lets hosts and portal admins list, add, edit and delete account codes in a grid, either the
 * default set or the set of the portal chosen in the portal selector. Every handler branches on
 * PortalSelector1.Selected: with no selection it calls the default-account methods of
 * AccountManager, and with a selection the value is turned into a Guid to scope the portal-account
 * call. The grid loads its rows through NeedDataSource. The delete handler refreshes the grid with
 * Rebind, and the selection-change handler binds directly. Insert and update read the editor
 * values into a Hashtable and cancel the grid command with an alert when the account code is
 * missing.
 */
#region

using System;
using System.Collections;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;
using Zalrivex.Skyline.Web.Controls;
using Telerik.Web.UI;

#endregion Using Directives

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_Accounts : AdminBasePage, IRequiresSessionState
    {
        #region Controls

        protected WebControls_AdminHeader adminheader;
        protected WebControls_PortalSelector PortalSelector1;
        protected RadGrid AccountsGrid;
        protected WebControls_AdminFooter AdminFooter1;
        protected RadAjaxPanel ajaxpnl;

        #endregion Controls

        #region Events

        #region Overrides

        /// <summary>
        /// Sets the base page's AllowHosts and AllowPortalAdmins flags once base initialisation has
        /// run.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        #endregion Overrides

        #endregion

        #region Methods

        /// <summary>
        /// Each header comes from a portal-scoped configuration key and falls back to a translated
        /// resource string when the setting is null or empty. For example, an empty
        /// accounts.AccountCodeLabel gives the AccountCode column the header Website.AccountCode.
        /// The names passed to FindByUniqueName must match the column unique names declared in the
        /// markup.
        /// </summary>
        private void CreateUi()
        {
            //Override column headers with value from config
            string headerValue = ConfigurationManager.GetValue("accounts.AccountCodeLabel", PortalId);
            string headerText = string.IsNullOrEmpty(headerValue) ? Website.AccountCode : headerValue;
            AccountsGrid.MasterTableView.Columns.FindByUniqueName("AccountCode").HeaderText = headerText;

            //Override column headers with value from config
            headerValue = ConfigurationManager.GetValue("accounts.AccountNameLabel", PortalId);
            headerText = string.IsNullOrEmpty(headerValue) ? Website.AccountCodeName : headerValue;
            AccountsGrid.MasterTableView.Columns.FindByUniqueName("Description").HeaderText = headerText;

            headerValue = ConfigurationManager.GetValue("accounts.AccountDescLabel", PortalId);
            headerText = string.IsNullOrEmpty(headerValue) ? Website.AccountCodeDescription : headerValue;
            AccountsGrid.MasterTableView.Columns.FindByUniqueName("Detail").HeaderText = headerText;

            AccountsGrid.MasterTableView.CommandItemSettings.AddNewRecordText = Common.AddNewRecord;
            AccountsGrid.MasterTableView.CommandItemSettings.RefreshText = Common.Refresh;
        }

        #region Postbacks
        /// <summary>
        /// The grid raises this whenever it needs rows, for example on first load or after Rebind.
        /// A selected portal's value is turned into a Guid through its string form, and with no
        /// selection the default accounts are shown.
        /// </summary>
        protected void grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            AccountsGrid.DataSource = PortalSelector1.Selected.HasValue ? AccountManager.GetAccountsByPortal(new Guid(PortalSelector1.Selected.ToString())) : AccountManager.GetDefaultAccounts();
        }

        /// <summary>
        /// CommandArgument carries the account id as a Guid string. An empty argument deletes
        /// nothing. With a portal selected, the account is removed through DeletePortalAccount
        /// using both ids; otherwise DeleteAccount removes it by its id alone.
        /// </summary>
        protected void confirmButton_Clicked(object sender, CommandEventArgs e)
        {
            bool enoughData = true;

            if (e.CommandArgument.ToString() == string.Empty)
            {
                enoughData = false;
            }

            if (e.CommandArgument == null)
            {
                enoughData = false;
            }

            if (enoughData)
            {
                if (PortalSelector1.Selected == null)
                {
                    AccountManager.DeleteAccount(new Guid(e.CommandArgument.ToString()));
                }
                else
                {
                    AccountManager.DeletePortalAccount(new Guid(e.CommandArgument.ToString()), new Guid(PortalSelector1.Selected.ToString()));
                }
            }

            // Runs whether or not a delete happened, so NeedDataSource reloads the rows.
            AccountsGrid.Rebind();
        }

        /// <summary>
        /// ExtractValues fills the Hashtable keyed by column data field. Detail and Description
        /// fall back to empty strings when null, but AccountCode is required. A missing code
        /// replaces the initial PleaseFillIn text with the account-code message.
        /// </summary>
        protected void Grid_onInsert(object source, GridCommandEventArgs e)
        {
            bool update = true;
            string alertText = Website.PleaseFillIn;
            GridEditableItem item = e.Item as GridEditableItem;
            Hashtable newValues = new Hashtable();
            item.ExtractValues(newValues);

            string detail = string.Empty;
            string description = string.Empty;

            if (newValues["Detail"] != null)
            {
                detail = newValues["Detail"].ToString();
            }

            if (newValues["AccountCode"] == null)
            {
                update = false;
                alertText = Website.Pleaseenteranaccountcode;
            }

            if (newValues["Description"] != null)
            {
                description = newValues["Description"].ToString();
            }

            if (update)
            {
                string accountCode = newValues["AccountCode"].ToString();

                if (PortalSelector1.Selected == null)
                {
                    //insert default account
                    AccountManager.AddDefaultAccount(accountCode, description, detail);
                }
                else
                {
                    //insert portal account
                    AccountManager.AddPortalAccount(accountCode, new Guid(PortalSelector1.Selected.ToString()), description, detail);
                }
            }
            else
            {
                ajaxpnl.Alert(alertText);
                // Marks the grid's insert command as canceled, so neither add method runs.
                e.Canceled = true;
            }
        }

        protected void Grid_onUpdate(object source, GridCommandEventArgs e)
        {
            bool update = true;
            GridEditableItem item = e.Item as GridEditableItem;
            Hashtable newValues = new Hashtable();
            item.ExtractValues(newValues);

            // The row's AccountID is read from the table's DataKeyValues by item index, so
            // AccountID must be one of the grid's data key names. Its string form is parsed into a
            // Guid.
            Guid AccountID = new Guid(((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["AccountID"].ToString());
            string detail = newValues["Detail"] == null ? string.Empty : newValues["Detail"].ToString();
            string alertText = string.Empty;
            string description = string.Empty;

            if (newValues["AccountCode"] == null)
            {
                update = false;
                alertText = Website.Pleaseenteranaccountcode;
            }

            if (newValues["Description"] != null)
            {
                description = newValues["Description"].ToString();
            }

            if (update)
            {
                string accountCode = newValues["AccountCode"].ToString();

                if (PortalSelector1.Selected == null)
                {
                    //update default account

                    AccountManager.UpdateDefaultAccount(AccountID, accountCode, description, detail);
                }
                else
                {
                    //update portal account

                    AccountManager.UpdatePortalAccount(AccountID, accountCode, description, detail, new Guid(PortalSelector1.Selected.ToString()));
                }
            }
            else
            {
                ajaxpnl.Alert(alertText);
                e.Canceled = true;
            }
        }

        /// <summary>
        /// Uses the same selection logic as NeedDataSource but assigns and binds directly with
        /// DataBind instead of going through Rebind.
        /// </summary>
        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AccountsGrid.DataSource = PortalSelector1.Selected != null ? AccountManager.GetAccountsByPortal(new Guid(PortalSelector1.Selected.ToString())) : AccountManager.GetDefaultAccounts();
            AccountsGrid.DataBind();
        }

        #endregion Postbacks

        #endregion Methods

        #region Properties

        /// <summary>
        /// Hides the base Profile with a typed view; the as cast yields null if the profile is of
        /// another type.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return Context.Profile as ProfileCommon; }
        }

        /// <summary>
        /// Typed view of the application instance; null if the application object is not an
        /// ASP.global_asax.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return this.Context.ApplicationInstance as ASP.global_asax; }
        }


        /// <summary>
        /// Direct cast of the base Master, so a master page of any other type throws
        /// InvalidCastException.
        /// </summary>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Zalrivex.Skyline.Web.Pages.MasterPage)((System.Web.UI.Page)this).Master;
            }
        }

        #endregion Properties
    }
}
