/*
 * Edits an external account source: a connection string, a list query, an account-code validation
 * query, a name and a portal. Both queries are composite format templates whose {0}, {1} and {2}
 * placeholders are filled before they run against the connection string, and the rows are bound to
 * GridView1. The test buttons fill the placeholders from parameter text boxes. Running the
 * validation test successfully also enables submit. On submit, the list query runs again with the
 * current user's name and roles, and the account is saved only when that run succeeds. It is
 * updated when the hidden id is set and added otherwise, and the page then redirects.
 */
#region using directives

using System;
using System.Data.SqlClient;
using Zalrivex.Skyline.Accounts.DataLayer;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Admin;
using Telerik.Web.UI;
using Guid = System.Guid;
using Zalrivex.Skyline.Setup.Database;

#endregion

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_ExternalAccount : AdminBasePage
    {
        protected override void OnInit(EventArgs e) { base.OnInit(e); AllowHosts = true; AllowPortalAdmins = true; }

        /// <summary>
        /// Loads the account named by the hidden id into the four text boxes, reading the same
        /// fields that submit writes back.
        /// </summary>
        private void BindDetails()
        {
            ExternalAccountEntity ea = AccountManager.Get(new Guid(hidId.Value));
            ConnectionStringTextBox.Text = ea.ConnectionString;
            selectTextbox.Text = ea.SelectStatement;
            GetOneAccountTexbox.Text = ea.SelectOneStatement;
            txtName.Text = ea.Name;
        }

        protected void refreshButton1_Click(object sender, EventArgs e)
        {
            messageLiteral.Text = string.Empty;
            // Only {0} and {1} are checked because buildGrid passes two arguments. Messages add
            // up, so both missing parameters are reported, and any message stops the query from
            // running.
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

        protected void refreshButton_Click(object sender, EventArgs e)
        {
            messageLiteral1.Text = string.Empty;
            // The validation query takes up to three parameters, matching the three arguments
            // buildGridValidation passes to string.Format.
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
        public void AdminFooter1_submit(object sender, submitEventArgs e)
        {
            // With true, {0} becomes the current user name and {1} that user's roles, so a query
            // that fails for the saving user blocks the save.
            bool result =buildGrid(true);
            if (result)
            {
                ExternalAccountEntity ea = new ExternalAccountEntity();
                // An empty hidden id means a new account: the id is left unset and Add is used
                // below instead of Update.
                if (hidId.Value != string.Empty)
                {
                    ea.ExternalAccountId = new Guid(hidId.Value);
                }
                ea.ConnectionString = ConnectionStringTextBox.Text;
                ea.SelectStatement = selectTextbox.Text;
                ea.SelectOneStatement = GetOneAccountTexbox.Text;
                ea.Name = txtName.Text;
                ea.PortalId = this.PortalSelector1.Selected;
                if (hidId.Value != string.Empty)
                {
                    AccountManager.Update(ea);
                }
                else
                {
                    AccountManager.Add(ea);
                }

                Response.Redirect("ExternalAccounts.aspx");
            }
        }

        /// <summary>
        /// Requires all three fields to be non-empty, although only the connection string and list
        /// query are used here. Otherwise it shows "Empty Values" and returns false without
        /// touching the grid.
        /// </summary>
        protected bool buildGrid(bool useCurrentUserdetail)
        {
            string query;
            bool retVal;
            if (ConnectionStringTextBox.Text != string.Empty && selectTextbox.Text != string.Empty && GetOneAccountTexbox.Text != string.Empty)
            {
                try
                {
                    MessageLabel.Text = string.Empty;
                    // Clears any declared data source and binds before the query runs, so a failed
                    // query does not leave earlier results on show.
                    GridView1.DataSourceID = string.Empty;
                    GridView1.DataBind();
                    if (useCurrentUserdetail)
                    {
                        string groups = UserManager.GetUserRolesAsCommaSeparatedList(CurrentUserName);
                        // For example, a user u1 in roles A and B turns the template "{0}|{1}"
                        // into "u1|A,B". A placeholder above {1} makes string.Format throw, which
                        // the catch below reports.
                        query = string.Format(selectTextbox.Text, CurrentUserName, groups);
                    }
                    else
                    {
                        query = string.Format(selectTextbox.Text, parameter1Textbox.Text, parameter2Textbox.Text);
                    }
                    GridView1.DataSource = ExternalAccounts.getAllExternalAccounts(ConnectionStringTextBox.Text, query);
                    GridView1.DataBind();
                    retVal = true;
                }
                catch (Exception ex)
                {
                    MessageLabel.Visible = true;
                    MessageLabel.Text = ex.Message;
                    retVal = false;
                }
            }
            else
            {
                MessageLabel.Visible = true;
                MessageLabel.Text = "Empty Values";
                return false;
            }
            return retVal;
        }

        /// <summary>
        /// Works like buildGrid but runs the validation query with three test parameters, and on
        /// success it also enables the footer's submit button.
        /// </summary>
        protected bool buildGridValidation()
        {
            string query;
            bool retVal;
            if (ConnectionStringTextBox.Text != string.Empty && selectTextbox.Text != string.Empty && GetOneAccountTexbox.Text != string.Empty)
            {
                try
                {
                    MessageLabel.Text = string.Empty;
                    GridView1.DataSourceID = string.Empty;
                    GridView1.DataBind();
                    
                        query = string.Format(GetOneAccountTexbox.Text, parametertextbox1.Text, parametertextbox2.Text, parametertextbox3.Text);
                    
                    GridView1.DataSource = ExternalAccounts.getAllExternalAccounts(ConnectionStringTextBox.Text, query);
                    GridView1.DataBind();
                    AdminFooter1.SubmitEnabled = true;
                    retVal = true;
                }
                catch (Exception ex)
                {
                    MessageLabel.Visible = true;
                    MessageLabel.Text = ex.Message;
                    retVal = false;
                }
            }
            else
            {
                MessageLabel.Visible = true;
                MessageLabel.Text = "Empty Values";
                return false;
            }
            return retVal;
        }
    
    
        /// <summary>
        /// Sets label, validator and button text for the page from the website translation
        /// resources.
        /// </summary>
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
    }
}
