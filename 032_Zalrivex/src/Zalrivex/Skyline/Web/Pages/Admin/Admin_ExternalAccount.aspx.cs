/*
 * Edits an external account source, made up of a name, a connection string, a list query and a
 * single-account query stored on an ExternalAccountEntity. Both queries are format strings with
 * numbered placeholders. Each refresh button checks that every placeholder it looks for has a test
 * value, fills the query with String.Format, runs it against the connection string through
 * ExternalAccounts.getAllExternalAccounts, and shows the rows in GridView1. On submit the list
 * query runs again with the current user's name and roles, and only if that succeeds is the entity
 * added or updated and the browser sent to ExternalAccounts.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Translations;
using System.Linq;
using System.Security.Principal;
using Telerik.Web.UI;
using System.Linq;
using System.Web;
using System.Web.Security;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Library.Extensions;
using Zalrivex.Skyline.Library.Web;
using Zalrivex.Skyline.Web.Pages;
using ClientSearch = Zalrivex.Skyline.Library.Web.ClientSearch;
using Global = Zalrivex.Skyline.Web.Pages.Global;
using Zalrivex.Skyline.Accounts.DataLayer;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// 
    /// Class Admin_ExternalAccount.
    /// 
    public partial class Admin_ExternalAccount : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        #region Controls

        /// <summary>
        /// Holds the id of the record being edited; an empty value means a new record, and
        /// AdminFooter1_submit chooses between Update and Add on it.
        /// </summary>
        protected HiddenField hidId;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected System.Web.UI.WebControls.Label MessageLabel;
        protected Literal NameLabel;
        protected RequiredFieldValidator ConnectionNameRequiredFieldVal;
        protected RadTextBox txtName;
        protected Literal ConnectionStringLabel;
        protected RequiredFieldValidator ConnectionStringRequiredFieldVal;
        protected RadTextBox ConnectionStringTextBox;
        protected Literal selectQueryLabel;
        protected RequiredFieldValidator SelectQueryRequiredFieldVal;
        protected System.Web.UI.WebControls.Label selectQueryDescription;
        protected RadTextBox selectTextbox;
        protected Literal messageLiteral;
        protected Literal parameter1Label;
        protected System.Web.UI.WebControls.TextBox parameter1Textbox;
        protected Literal parameter2Label;
        protected System.Web.UI.WebControls.TextBox parameter2Textbox;
        protected System.Web.UI.WebControls.Button refreshButton1;
        protected System.Web.UI.WebControls.Label GetOneAccountLabel;
        protected RequiredFieldValidator GetOneAccountLabelRequiredFieldVal;
        protected System.Web.UI.WebControls.Label GetOneAccountDescription;
        protected RadTextBox GetOneAccountTexbox;
        protected Literal messageLiteral1;
        protected Literal parameter1Literal;
        protected System.Web.UI.WebControls.TextBox parametertextbox1;
        protected Literal parameter2Literal;
        protected System.Web.UI.WebControls.TextBox parametertextbox2;
        protected Literal parameter3Literal;
        protected System.Web.UI.WebControls.TextBox parametertextbox3;
        protected System.Web.UI.WebControls.Button refreshButton;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
        protected GridView GridView1;

        #endregion

        #region Properties

        /// 
        /// The Profile object for the current logged-in user.
        /// 
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }

        /// 
        /// The HttpApplication object for the current page.
        /// 
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// 
        /// The MasterPage object for the current page, if defined.
        /// 
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;
            }
        }
        #endregion

        #region OnInit

        /// 
        /// OnInit method.
        /// 
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AllowHosts = true;
            AllowPortalAdmins = true;
        }
        #endregion

        #region Translate

        /// 
        /// Translate
        /// 
        private void Translate()
        {
            NameLabel.Text = Translations.Website.ExternalAccountConnectionName;
            ConnectionNameRequiredFieldVal.ErrorMessage = Translations.Website.ConnectionNameRequired;
            ConnectionStringLabel.Text = Translations.Website.ConnectionString;
            ConnectionStringRequiredFieldVal.ErrorMessage = Translations.Website.ConnectionStringRequired;
            selectQueryLabel.Text = Translations.Website.SelectQueryLabel;
            SelectQueryRequiredFieldVal.Text = Translations.Website.SelectQueryRequired;
            selectQueryDescription.Text = Translations.Website.SelectQueryDescription;
            GetOneAccountLabel.Text = Translations.Website.AccountCodeValidationQuery;
            GetOneAccountLabelRequiredFieldVal.Text = Translations.Website.AccountCodeValidationQueryRequired;
            GetOneAccountDescription.Text = Translations.Website.AccountCodeValidationQueryDescription;
            refreshButton.Text = Translations.Website.TestSettings;
        }
        #endregion

        #region BindDetails

        /// 
        /// BindDetails
        /// 
        private void BindDetails()
        {
            // new Guid throws if hidId is empty or not a GUID, so this only serves an existing
            // record.
            ExternalAccountEntity account = AccountManager.Get(new Guid(hidId.Value));
            ConnectionStringTextBox.Text = account.ConnectionString;
            selectTextbox.Text = account.SelectStatement;
            GetOneAccountTexbox.Text = account.SelectOneStatement;
            txtName.Text = account.Name;
        }
        #endregion

        #region buildGrid

        /// 
        /// refreshButton1_Click
        /// 
        protected void refreshButton1_Click(object sender, EventArgs e)
        {
            // The literal doubles as the pass/fail flag: it is cleared first, each missing
            // parameter appends text, and the grid is built only if it is still empty.
            messageLiteral.Text = string.Empty;
            // Only the literal tokens {0} and {1} are checked. With both present and both boxes
            // empty, the text reads "Parameter {0} not found. Parameter {1} not found."
            if (selectTextbox.Text.Contains("{0}") && parameter1Textbox.Text == string.Empty)
            {
                messageLiteral.Text = "Parameter {0} not found.";
            }
            if (selectTextbox.Text.Contains("{1}") && parameter2Textbox.Text == string.Empty)
            {
                messageLiteral.Text += " Parameter {1} not found.";
            }
            if (messageLiteral.Text == string.Empty)
            {
                buildGrid(false);
            }
        }

        /// 
        /// refreshButton_Click
        /// 
        protected void refreshButton_Click(object sender, EventArgs e)
        {
            // Applies the same checks to the single-account query and its three test parameters,
            // reporting in messageLiteral1.
            messageLiteral1.Text = string.Empty;
            if (GetOneAccountTexbox.Text.Contains("{0}") && parametertextbox1.Text == string.Empty)
            {
                messageLiteral1.Text = "Parameter {0} not found.";
            }
            if (GetOneAccountTexbox.Text.Contains("{1}") && parametertextbox2.Text == string.Empty)
            {
                messageLiteral1.Text += " Parameter {1} not found.";
            }
            if (GetOneAccountTexbox.Text.Contains("{2}") && parametertextbox3.Text == string.Empty)
            {
                messageLiteral1.Text += " Parameter {2} not found.";
            }
            if (messageLiteral1.Text == string.Empty)
            {
                buildGridValidation();
            }

        }

        /// 
        /// Raises after the AdminFooter1_submit event is raised.
        /// 
        public void AdminFooter1_submit(Object sender, submitEventArgs e)
        {
            // Passing true fills {0} with the current user's name and {1} with their
            // comma-separated roles. A failed run leaves the record unsaved, with the error shown
            // in MessageLabel.
            bool queryCorrect = buildGrid(true);
            if (queryCorrect)
            {
                ExternalAccountEntity account = new ExternalAccountEntity();
                // Copying the existing id lets Update target the stored record; a new entity keeps
                // its default id for Add.
                if (hidId.Value != string.Empty)
                {
                    account.ExternalAccountId = new Guid(hidId.Value);
                }
                account.ConnectionString = ConnectionStringTextBox.Text;
                account.SelectStatement = selectTextbox.Text;
                account.SelectOneStatement = GetOneAccountTexbox.Text;
                account.Name = txtName.Text;
                // The record belongs to the portal chosen in the selector at the time of saving.
                account.PortalId = PortalSelector1.Selected ;
                if (hidId.Value != string.Empty) AccountManager.Update(account); else AccountManager.Add(account);
                // Response.Redirect with one argument ends the current request.
                Response.Redirect("ExternalAccounts.aspx");
            }
        }

        /// 
        /// buildGrid
        /// 
        protected bool buildGrid (bool useCurrentUserdetail)
        {
            // All three text fields must be filled, even though this method runs only the list
            // query.
            if (ConnectionStringTextBox.Text != string.Empty &&
                selectTextbox.Text != string.Empty &&
                GetOneAccountTexbox.Text != string.Empty)
            {
                try
                {
                    MessageLabel.Text = string.Empty;

                    // Clearing DataSourceID and rebinding removes any declarative source before
                    // DataSource is set, because a GridView with both set throws on DataBind.
                    GridView1.DataSourceID = string.Empty;
                    GridView1.DataBind();

                    string strQuery;

                    if (useCurrentUserdetail)
                    {
                        string membershipRoles = UserManager.GetUserRolesAsCommaSeparatedList(CurrentUserName);
                        // For example, "where owner = '{0}'" run by user ann becomes "where owner
                        // = 'ann'". A stray brace or an index above {1} makes String.Format throw
                        // FormatException, which the catch below reports.
                        strQuery = String.Format(selectTextbox.Text, CurrentUserName, membershipRoles);
                    }
                    else
                    {
                        // Test runs use the two typed values in place of the user's name and
                        // roles.
                        strQuery = String.Format(selectTextbox.Text, parameter1Textbox.Text, parameter2Textbox.Text);
                    }

                    GridView1.DataSource = ExternalAccounts.getAllExternalAccounts(ConnectionStringTextBox.Text, strQuery);
                    GridView1.DataBind();

                    return true;
                }
                catch (Exception ex)
                {
                    // Any failure, whether from the connection, the query or the formatting,
                    // returns false and shows the exception message.
                    MessageLabel.Visible = true;
                    MessageLabel.Text = ex.Message;
                    return false;
                }
            }
            else
            {
                // Returning false here also stops AdminFooter1_submit from saving.
                MessageLabel.Visible = true;
                MessageLabel.Text = "Empty Values";
                return false;
            }
        }

        /// 
        /// buildGridValidation
        /// 
        protected bool buildGridValidation()
        {
            if (ConnectionStringTextBox.Text != string.Empty &&
                selectTextbox.Text != string.Empty &&
                GetOneAccountTexbox.Text != string.Empty)
            {
                try
                {
                    MessageLabel.Text = string.Empty;

                    GridView1.DataSourceID = string.Empty;
                    GridView1.DataBind();

                    // Up to three test values fill {0} to {2}; the rows appear in the same grid
                    // the list query uses.
                    string strQuery = String.Format(GetOneAccountTexbox.Text, parametertextbox1.Text, parametertextbox2.Text, parametertextbox3.Text);

                    GridView1.DataSource = ExternalAccounts.getAllExternalAccounts(ConnectionStringTextBox.Text, strQuery);
                    GridView1.DataBind();

                    // Only a successful validation run enables the footer's submit button here; a
                    // failure leaves SubmitEnabled as it was.
                    AdminFooter1.SubmitEnabled = true;
                    return true;
                }
                catch (Exception ex)
                {
                    MessageLabel.Visible = true;
                    MessageLabel.Text = ex.Message;
                    return false;
                }
            }
            else
            {
                MessageLabel.Visible = true;
                MessageLabel.Text = "Empty Values";
                return false;
            }
        }


        #endregion

}
}
