/*
 * A checkout page step where the user picks an account code and then an account name before
 * confirmation. The first grid loads its rows from a query and table name read from Sql.txt.
 * Selecting a row there copies its code and description into hidden fields, shows the second panel
 * and rebinds the second grid from Sql2.txt. A row selected in the second grid supplies the name.
 * Clicking Next once reveals the second panel; clicking it again writes the three hidden values to
 * the current user's basket and redirects to the confirmation page.
 */
namespace Accounts.Mellarex
{
    using Zalrivex.Skyline.Accounts.DataLayer;
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.DatabaseLayer.Helpers;
    using Zalrivex.Skyline.Web.Controls;
    using Zalrivex.Skyline.Web.Pages;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.DirectoryServices;
    using System.IO;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;

    /// <summary>
    /// Runs with session state so basket and user lookups through the base page can use the current
    /// session.
    /// </summary>
    public class AccountsMellarexAccount : BasePage, IRequiresSessionState
    {
        #region protected

        protected CheckoutHeader checkoutHeader;
        protected RadAjaxManager RadAjaxManager1;
        protected Label UxLabelError;
        protected Panel pnlErrror;
        protected Label UxLabelEnterAccountCode;
        protected RadGrid UxGridMain;
        protected TextBox UxTextBoxAccountCode;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RadGrid UxGridCode2;
        protected Panel PnlAccountTwo;
        protected HtmlGenericControl pnlMain;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected Button UxButtonNext;
        protected HiddenField hfAccountCode;
        protected HiddenField hfAccountCodeName;
        protected HiddenField hfAccountCodeDescription;

        protected ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Get the page reference to the MasterPage
        /// </summary>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Zalrivex.Skyline.Web.Pages.MasterPage) base.Master;
            }
        }

        
        //defined as a list instead of arrays for future functionality of having more than one sql statement and data source
        private List<string> sqlTop;
        /// <summary>
        /// Lines of Sql2.txt for the second grid, refilled on every bind: index 0 is the query and
        /// index 1 the table name.
        /// </summary>
        private List<string> sqlBottom;
        private List<string> Settings;
       
        private DirectorySearcher DirSearch;
        /// <summary>
        /// Raw config text for whether an account code is required, parsed in ReadSettings; it
        /// defaults to "False" when the portal has no value.
        /// </summary>
        private string AccountCodeMandatory;
        #endregion
        #region Page Event Handling

        /// <summary>
        /// The event handlers are attached on every request, postbacks included, because event
        /// subscriptions are not kept between requests.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // Bind to Language changed event
            this.Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);

            this.checkoutHeader.hyperLinkClicked += new CheckoutHeader.OnHyperLinkClicked(this.checkoutHeader_hyperLinkClicked);

            // Setup that runs only on the first request; on postbacks, panel visibility and texts
            // come back from view state.
            if (!this.Page.IsPostBack)
            {
                UxGridMain.AllowMultiRowSelection = false;
                this.PnlAccountTwo.Visible = false;
                UxButtonNext.Visible = true;

                // Set text values
                this.Translate();  
                this.ReadSettings();
            
            }

            // The back link depends on the portal's "CheckOut.ShowDeliveryTypePage" setting: true
            // sends the user to DeliveryType.aspx, anything else to Delivery.aspx.
            this.checkoutHeader.BackURL = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.ShowDeliveryTypePage", this.PortalId)) ? "~/DeliveryType.aspx" : "~/Delivery.aspx";
        }
      
        #endregion

        #region Private methods
  
        /// <summary>
        /// Sets text values of controls and buttons. If the control have a config in the database, this is used as value
        /// </summary>
        private void Translate()
        {
            // Each text uses the portal-specific config string when there is one and otherwise
            // falls back to the built-in translation. For example, with no
            // "accounts.AccountCodeLabel" value the first column shows the standard account code
            // text.
            UxGridMain.Columns[0].HeaderText = ConfigHelper.GetConfigString("accounts.AccountCodeLabel", new Guid?(this.PortalId), this.GetEfContext()) ?? Zalrivex.Skyline.Translations.Website.AccountCode;
            UxGridMain.Columns[1].HeaderText = ConfigHelper.GetConfigString("accounts.AccountDescLabel", new Guid?(this.PortalId), this.GetEfContext()) ?? Zalrivex.Skyline.Translations.Website.AccountCodeDescription;
            UxGridCode2.Columns[0].HeaderText = ConfigHelper.GetConfigString("accounts.AccountNameLabel", new Guid?(this.PortalId), this.GetEfContext()) ?? Zalrivex.Skyline.Translations.Website.AccountCodeName;
            this.RequiredFieldValidator1.ErrorMessage = ConfigHelper.GetConfigString("IncorrectAccountCodeMessage", new Guid?(this.PortalId), this.GetEfContext()) ?? Zalrivex.Skyline.Translations.Website.InvalidAccountCode;
        
            this.UxLabelEnterAccountCode.Text = ConfigHelper.GetConfigString("accounts.enteraccountcode", new Guid?(this.PortalId), this.GetEfContext()) ?? Zalrivex.Skyline.Translations.Website.EnterAccountCode;
 
            // Set text for the buttons  
            this.UxButtonNext.Text = Zalrivex.Skyline.Translations.Common.Next;
        }


        /// <summary>
        /// Replaces the list's contents with the file's lines in order. If the file does not exist,
        /// the list is left empty, so callers check that the file exists before they index into it.
        /// </summary>
        private void ReadSql(String path, List<String> list)
        {
            //Clear the array
            list.Clear(); 
            
            //Check if file exists
            if (File.Exists(path))
            {
                String line;
                // Read the file line by line.
                StreamReader file = new StreamReader(path); 
                while ((line = file.ReadLine()) != null)
                {
                    list.Add(line);
                }
            }
        }
        /// <summary>
        /// Swaps the main panel for the error panel and hides Next, so the user cannot continue
        /// once a data source fails.
        /// </summary>
        private void ShowError(String errorText) {
            pnlMain.Visible = false;
            pnlErrror.Visible = true;
            UxLabelError.Text = errorText;
            UxButtonNext.Visible = false;
        }

        /// <summary>
        /// Handle hyperlink activity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        bool checkoutHeader_hyperLinkClicked(object sender, CheckHeaderEventArgs e)
        {
            // Only the Next link goes through doSubmit; clicks on any other link return true
            // directly.
            return e.ActiveLink != LinkClicked.Next || this.doSubmit();
        }

        /// <summary>
        /// Performs some actions on form submit
        /// </summary>
        /// <returns></returns>
        protected Boolean doSubmit()
        {
            // Because this returns true, every Next path on this page goes on to the next step.
            return true; // always redirect to next page
        }

        #region Mellarex custom methods
        /// <summary>
        /// Updates the account code values of the current user's basket.
        /// </summary>
       
        protected void UpdateAccountInformation(string billingCode, string billingCodeName, string billingCodeDescription)
        {
            // Stores the code, name and description against the current user and portal.
            BasketManager.UpdateBillingCodeInformation(this.CurrentUserGuid, billingCode, billingCodeName, billingCodeDescription, PortalId, this.GetEfContext());
        }

        #endregion
        #region protected methods

        /// <summary>
        /// Advances only when the basket has items; an empty basket gets a browser alert instead.
        /// </summary>
        protected void nextHyperLink_Click(object sender, EventArgs e)
        {
            if (BasketManager.GetBasket(CurrentUserGuid).Count != 0)
            {
                if (this.doSubmit())
                {
                    checkoutHeader.doNextButtonClicked();
                }
            } else {
                ShowMessage(Zalrivex.Skyline.Translations.Website.EmptyBasket);
            }
        }

        // Called when the "Next" button is clicked
        protected void Image7_Click(object sender, ImageClickEventArgs e)
        {
            // Does the same as nextHyperLink_Click, but for the image button's click event
            // signature.
            if (BasketManager.GetBasket(CurrentUserGuid).Count != 0)
            {
                if (this.doSubmit())
                {
                    checkoutHeader.doNextButtonClicked();
                }
            } else {
                ShowMessage(Zalrivex.Skyline.Translations.Website.EmptyBasket);
            }
        }

        public void ShowMessage(string message)
        {
            // JavaScriptStringEncode escapes quotes and control characters, so the message fits
            // inside the single-quoted alert argument.
            String script = "<script type='text/javascript'>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');</script>";
            Page page = System.Web.HttpContext.Current.CurrentHandler as Page;
            // The "alert" key is registered at most once per page, so only the first message in a
            // request is shown.
            if (page.ClientScript.IsClientScriptBlockRegistered("alert") == false)
            {
                page.ClientScript.RegisterClientScriptBlock(this.GetType(), "alert", script);
            }
        }


        /// <summary>
        /// Works in two steps. If the second panel is hidden, this click only shows it and binds
        /// its grid. Otherwise it saves the hidden-field values set by the selection handlers,
        /// which are empty strings if nothing was selected, and redirects.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (!PnlAccountTwo.Visible)
            {
                PnlAccountTwo.Visible = true;
                UxGridCode2.DataBind();

            }
            else
            {
                string billingCode = hfAccountCode.Value;
                string billingCodeDescription = hfAccountCodeDescription.Value;
                string billingCodeName = hfAccountCodeName.Value;
                // Save code and update code information
                Zalrivex.Skyline.BusinessLayer.BasketManager.UpdateBillingCodeInformation(this.CurrentUserGuid, billingCode, billingCodeName, billingCodeDescription, PortalId, this.GetEfContext());
                // Response.Redirect with one argument also ends the current response.
                Response.Redirect("~/Confirmation.aspx");
            }

        }
        /// <summary>
        /// Makes the checkbox column act as a single selection. The clicked row's Selected flag
        /// follows its checkbox. The first selected item is remembered, then every checkbox and
        /// selection is cleared, and only the remembered row is checked again.
        /// </summary>
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            GridItem selectedIt = null;
            (((sender as CheckBox).NamingContainer as GridItem)).Selected = (sender as CheckBox).Checked;

            if (UxGridMain.SelectedItems.Count > 0)
            {
                selectedIt = UxGridMain.SelectedItems[0];
            }
            CheckBox headerCheckBox;
            foreach (GridDataItem dataItem in this.UxGridMain.MasterTableView.Items)
            {
                // The checkbox is the second control inside the template cell keyed
                // "CheckBoxTemplateColumn".
                headerCheckBox = ((CheckBox)(dataItem["CheckBoxTemplateColumn"].Controls[1]));
                headerCheckBox.Checked = false;
                dataItem.Selected = false;
            }

            if (selectedIt != null)
            {         
                    CheckBox headerCheckBox2;
                    // Cell 2 holds the checkbox column, and cells 3 and 4 hold the first two data
                    // columns, code then description in the SQL's column order.
                    headerCheckBox2 = ((CheckBox)(selectedIt.Cells[2].Controls[1]));
                    headerCheckBox2.Checked = true;
                    this.UxTextBoxAccountCode.Text = selectedIt.Cells[3].Text;
                    this.hfAccountCode.Value = selectedIt.Cells[3].Text;
                    this.hfAccountCodeDescription.Value = selectedIt.Cells[4].Text;

                    PnlAccountTwo.Visible = true;

                    // Rebind raises UxGridCode2_NeedDataSource, which reloads the second grid for
                    // the new selection.
                    this.UxGridCode2.Rebind();



            }
            else 
            {
                // Unchecking the last row clears the code and description and hides the name panel
                // again.
                this.UxTextBoxAccountCode.Text = string.Empty;
                this.hfAccountCode.Value = string.Empty;
                this.hfAccountCodeDescription.Value = string.Empty;
                PnlAccountTwo.Visible = false;
            }
            

        }
        /// <summary>
        /// Uses the same single-selection pattern as ToggleRowSelection for the second grid, but
        /// keeps only the name from cell 3.
        /// </summary>
        protected void ToggleRowSelection2(object sender, EventArgs e)
        {
            GridItem selectedIt = null;
            ((((sender as CheckBox).NamingContainer as GridItem)).Selected) = (sender as CheckBox).Checked;

            if (UxGridCode2.SelectedItems.Count > 0)
            {
                selectedIt = UxGridCode2.SelectedItems[0];
            }
            CheckBox headerCheckBox;
            foreach (GridDataItem dataItem in this.UxGridCode2.MasterTableView.Items)
            {
                headerCheckBox = ((CheckBox)(dataItem["CheckBoxTemplateColumn2"].Controls[1]));
                headerCheckBox.Checked = false;
                dataItem.Selected = false;
            }
            if (selectedIt != null)
            {

                CheckBox headerCheckBox2;
                headerCheckBox2 = ((CheckBox)(selectedIt.Cells[2].Controls[1]));
                headerCheckBox2.Checked = true;
                
                this.hfAccountCodeName.Value = selectedIt.Cells[3].Text;
            }
            else {
                this.hfAccountCodeName.Value = string.Empty;
            }
        }
      
        /// <summary>
        /// Turns on the required-field check only when the setting parses as true.
        /// </summary>
        private  void ReadSettings() {
            //The default is not mandatory
            AccountCodeMandatory = ConfigHelper.GetConfigString("accounts.accountcodemandatory", new Guid?(this.PortalId), this.GetEfContext()) ?? "False";

            // Set alert boxes for empty field
            try
            {
                // Convert.ToBoolean accepts "True" or "False" in any letter case; other text such
                // as "yes" throws FormatException and ends up in the catch below, which leaves the
                // validator disabled.
                if (Convert.ToBoolean(AccountCodeMandatory))
                {
                    // Enable the field validator for the account code
                    this.RequiredFieldValidator1.Enabled = true;
                    // Putting Next in the "Account" validation group makes its click run the
                    // account-code validator.
                    this.UxButtonNext.ValidationGroup = "Account";
                }
            }
            catch (Exception)
            {
                this.RequiredFieldValidator1.Enabled = false;
            }
        } 

       

   #endregion

        #endregion

        protected void UxGridMain_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            DataSet data; //Data to load into the grid
            String sqlTablename; //Table to load data from (only used in error messages)
            
            //Read SQL to retrieve Account Code from
            sqlTop = new List<string>();

            // MapPath turns the application-relative path into a physical file path on the server.
            string sqlPath = Server.MapPath("~/Accounts/Mellarex/Sql.txt");
            if (!File.Exists(sqlPath)) {
                ShowError("Unable to find the file: " + sqlPath);
                return;
            }

            ReadSql(sqlPath, sqlTop);
            sqlTablename = sqlTop[1];
            String sqlTop0 = sqlTop[0];
            try
            {
                data = ExternalAccounts.getAllExternalAccounts(sqlTop0, sqlTablename);
            }
            catch (Exception exc) 
            {
                // The error text shows the query, the table name and the exception message,
                // separated by HTML line breaks in the error label.
                ShowError("Unable to open the data source defined in SQL.txt: <br/>" + sqlTop0 + "<br/>" + sqlTablename + "<br/><br/>" + exc.Message);
                return;
            }
 
            UxGridMain.DataSource = data;
        }

        /// <summary>
        /// Loads the name grid the same way as UxGridMain_NeedDataSource, from Sql2.txt. It runs
        /// when Button1_Click binds the grid or when a selection rebinds it.
        /// </summary>
        protected void UxGridCode2_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

            DataSet data; //Data to load into the grid
            String sqlTablename; //Table to load data from (only used in error messages)
            
            sqlBottom = new List<string>();
            String sqlPath2 = Server.MapPath("~/Accounts/Mellarex/Sql2.txt");
            if (!File.Exists(sqlPath2))
            {
                ShowError("Unable to find the file: " + sqlPath2);
                return;
            }
            ReadSql(sqlPath2, sqlBottom);
            sqlTablename = sqlBottom[1];
            String sqlBottom0 = sqlBottom[0];
            try
            {
                data = ExternalAccounts.getAllExternalAccounts(sqlBottom0, sqlTablename);
            }
            catch (Exception exc) {
                ShowError("Unable to open the data source defined in SQL2.txt: <br/>"+sqlBottom0+"<br/>"+sqlTablename+"<br/><br/>"+exc.Message);
                return;  

            }

            int rowCount = data.Tables[0].Rows.Count;
            this.UxGridCode2.DataSource = data;
        }

        /// <summary>
        /// Handles a server-side row selection in the first grid by filling the code fields from
        /// the first selected row and loading the name grid.
        /// </summary>
        protected void UxGridMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridItem selectedIt = UxGridMain.SelectedItems[0];


            //The description and the account code can swap position based on which comes first in the SQL
            this.UxTextBoxAccountCode.Text = selectedIt.Cells[3].Text;
            this.hfAccountCode.Value = selectedIt.Cells[3].Text;
            this.hfAccountCodeDescription.Value = selectedIt.Cells[4].Text;

            // Blanking the message stops the validator text set in Translate from showing once a
            // code is chosen.
            RequiredFieldValidator1.ErrorMessage = "";

            PnlAccountTwo.Visible = true; 

                this.UxGridCode2.Rebind();     

        }
   
      }
}
