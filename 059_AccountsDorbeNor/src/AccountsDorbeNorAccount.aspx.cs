using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Controls;

namespace Accounts.DorbeNor
{
    public class AccountsDorbeNorAccount : BasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected CheckoutHeader checkoutHeader;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel;
        protected RadTextBox UxErrorMessage;
        protected System.Web.UI.WebControls.Label UxLabelClientName;
        protected RadSearchBox UxSearchBoxClient;
        protected System.Web.UI.WebControls.Label UxLabelClientCode;
        protected RadSearchBox UxSearchBoxCode;
        protected RadLabel UxTextboxJobOffice;
        protected System.Web.UI.WebControls.Label UxLabelJobDesc;
        protected RadComboBox UxComboJobCode;
        protected System.Web.UI.WebControls.Label UxLabelJobCode;
        protected RadLabel UxTextBoxJobCode;
        protected System.Web.UI.WebControls.Label UxLabelProjectDesc;
        protected RadComboBox UxComboProjectCode;
        protected System.Web.UI.WebControls.Label UxLabelProjectCode;
        protected RadLabel UxTextBoxProjectCode;
        protected SqlDataSource SqlDataSource1;
        protected SqlDataSource SqlDataSource2;
        protected SqlDataSource SqlDataSource3;
        protected SqlDataSource SqlDataSource4;
        protected SqlDataSource SqlDataSourceFilter;
        protected RadButton nextButton;
        protected System.Web.UI.WebControls.Panel nextHyperLink;
        protected RadAjaxPanel RadAjaxPanel1;

        protected new ProfileCommon Profile { get { return (ProfileCommon)Context.Profile; } }
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;
            }
        }

        // Use a local list to read the sql from file
        private List<string> Sql;

        private int projectCodeCount
        {
            // Returns 0 until a job has been selected at least once.
            get { object o = ViewState["projectCodeCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["projectCodeCount"] = value; }
        }
        private string ClientCode
        {
            // Null until a client is chosen in one of the search boxes.
            get { return (string)ViewState["ClientCode"]; }
            set { ViewState["ClientCode"] = value; }
        }
        private string ClientName
        {
            get { return (string)ViewState["ClientName"]; }
            set { ViewState["ClientName"] = value; }
        }

        /// <summary>
        /// Page Load
        /// </summary> 
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // The page object is new on each request, so subscribing here does not pile up
            // handlers.
            Master.LanguageHasChanged += new Zalrivex.Skyline.Web.Pages.MasterPageLanguageChanged(this.MasterPage_LanguageChanged);

            // Initialize the SQL list
            Sql = new List<string>();

            // Labels and cleared fields are set only on the first load. Later postbacks keep them
            // through ViewState.
            if (!IsPostBack)
            {
                SetLabels();
            }

            // Sql is not kept in ViewState, so it is reloaded on every request, postbacks
            // included. The event handlers that index Sql run after Page_Load and depend on it.
            SetSqlSource();

        } // Page_Load

        /// <summary>
        /// Set Labels
        /// </summary>
        private void SetLabels()
        {
            // Clear the fields
            UxSearchBoxClient.Text = string.Empty;
            UxComboJobCode.ClearSelection();
            UxComboJobCode.Text = string.Empty;
            UxTextBoxJobCode.Text = string.Empty;
            UxComboProjectCode.ClearSelection();
            UxComboProjectCode.Text = string.Empty;
            UxTextBoxProjectCode.Text = string.Empty;

            string debugPath = string.Empty;

            // Hide any error messages
            UxErrorMessage.Visible = false;

            // Get the labels off the XML file Fields.xml
            try
            {
                // Set up XML 
                string xmlFileName = Server.MapPath("./Fields.xml");
                // Without Fields.xml the labels keep the text from the markup and no error is
                // shown.
                if (File.Exists(xmlFileName))
                {
                    // Open the XML file      
                    XmlDocument xd = new XmlDocument();
                    xd.Load(xmlFileName);
                    debugPath = "Error loading the file " + xmlFileName;

                    XmlNodeList xmlnode = xd.SelectNodes("/Fields/Client");
                    debugPath = "Error loading XML node /Fields/Client";
                    // If several matching nodes exist the last one wins. A missing child element,
                    // or a non-numeric size, throws and is reported below.
                    foreach (XmlNode n in xmlnode)
                    {
                        UxLabelClientName.Text = n["LabelName"].InnerText;
                        UxLabelClientCode.Text = n["LabelCode"].InnerText;
                        UxSearchBoxClient.EmptyMessage = n["EmptyMessage"].InnerText;
                        // MinFilterLength, MaxResultCount and DropDownHeight must be integers.
                        UxSearchBoxClient.MinFilterLength = Convert.ToInt32(n["MinFilterLength"].InnerText);
                        UxSearchBoxClient.MaxResultCount = Convert.ToInt32(n["MaxResultCount"].InnerText);
                        UxSearchBoxClient.DropDownSettings.Height = Convert.ToInt32(n["DropDownHeight"].InnerText);
                        // The code box takes its drop-down height from the Client node.
                        UxSearchBoxCode.DropDownSettings.Height = Convert.ToInt32(n["DropDownHeight"].InnerText);
                    }

                    debugPath = "Error loading XML node /Fields/Job";
                    xmlnode = xd.SelectNodes("/Fields/Job");
                    foreach (XmlNode n in xmlnode)
                    {
                        UxLabelJobDesc.Text = n["LabelName"].InnerText;
                        UxLabelJobCode.Text = n["LabelCode"].InnerText;
                        UxComboJobCode.EmptyMessage = n["EmptyMessage"].InnerText;
                    }

                    debugPath = "Error loading XML node /Fields/Project";
                    xmlnode = xd.SelectNodes("/Fields/Project");
                    foreach (XmlNode n in xmlnode)
                    {
                        UxLabelProjectDesc.Text = n["LabelName"].InnerText;
                        UxLabelProjectCode.Text = n["LabelCode"].InnerText;
                        UxComboProjectCode.EmptyMessage = n["EmptyMessage"].InnerText;
                    }
                }
            } // try
            catch (Exception ex)
            {
                UxErrorMessage.Visible = true;
                UxErrorMessage.Text = debugPath + "\n" + ex.Message;
            }
        } // SetLabels

        /// <summary>
        /// SetSqlSource
        /// </summary>
        private void SetSqlSource()
        {
            // Get the connection string off the Sql.txt file
            // Order of the sql queries, connection String = 0, SqlDataSource1 = 1, SqlLookupProjectCode = 2, SqlGetProjectData = 3, SqlDataSourceFilter = 4, SqlGetJobOffice = 5, SqlLookupClientName = 6, SqlLookupClientCode = 7
            try
            {
                Sql = ReadSql();

                // Apply the sql and the connectionstring to datasource
                SqlDataSource1.ConnectionString = Sql[0];
                SqlDataSource2.ConnectionString = Sql[0];
                SqlDataSource3.ConnectionString = Sql[0];
                SqlDataSourceFilter.ConnectionString = Sql[0];
                SqlDataSource1.SelectCommand = Sql[1];
                SqlDataSource2.SelectCommand = Sql[2];
                SqlDataSource3.SelectCommand = Sql[3];
                SqlDataSourceFilter.SelectCommand = Sql[4];
                string sqlTest = Sql[5];
                string SqlLookupClientName = Sql[7];

            } // try
            catch (Exception ex)
            {
                UxErrorMessage.Text = "Error reading the Sql.txt file /n/n" + ex.Message;
            } // catch
        } // SetSqlSource

        /// <summary>
        /// ReadSql
        /// </summary> 
        private List<string> ReadSql()
        {
            List<string> temp = new List<string>();

            string sqlDataFile = Server.MapPath("./Sql.txt");
            if (File.Exists(sqlDataFile))
            {
                string line;
                StreamReader file = new StreamReader(sqlDataFile);
                while ((line = file.ReadLine()) != null)
                {
                    temp.Add(line);
                }
                file.Close();
            }

            return temp;
        } // ReadSql

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles quotes so that "O'Brien" becomes "O''Brien". Null stays null, and
            // String.Replace with a null new value removes the placeholder.
            return value == null ? null : value.Replace("'", "''");
        } // EscapeSqlLiteral

        /// <summary>
        /// RadSearchBox1_Search
        /// </summary> 
        protected void RadSearchBox1_Search(object sender, SearchBoxEventArgs e)
        {
            // Without a data item the selection, the job and the project are left unchanged.
            if (e.DataItem != null)
            {
                // Get the DataItem values (ClientName, JobOffice, ClientCode)
                Dictionary<string, object> dataItem = (Dictionary<string, object>)e.DataItem;

                // Add results to labels Code & Name(hidden)
                ClientCode = dataItem["ClientCode"].ToString();
                UxSearchBoxCode.Text = ClientCode;  // mirrored textbox

                // get the sql query - will work for both UxSearchBoxClient or UxSearchBoxCode fields as we have both ClientCode & Client Name in the dataItem
                string sqlLookupProjectCode = Sql[2].Replace("{ClientCode}", EscapeSqlLiteral(ClientCode));
                SqlDataSource2.ConnectionString = Sql[0]; // use the connection string from the sql.txt file               
                SqlDataSource2.SelectCommand = sqlLookupProjectCode;

                // Get the JobOffice and JobCodes + add results to labels
                GetJobOfficeCode(ClientCode);

                // Get the Job data, only show on change of either Client Name or Client Code, reset the job data and project data
                UxComboJobCode.ClearSelection();
                UxComboJobCode.Text = string.Empty;
                UxTextBoxJobCode.Text = string.Empty;
                UxComboJobCode.Enabled = true;

                // Get the Project Data
                UxComboProjectCode.ClearSelection();
                UxComboProjectCode.Text = string.Empty;
                UxTextBoxProjectCode.Text = string.Empty;
                UxComboProjectCode.Enabled = true;

                // disable the Continue button
                nextButton.Enabled = false;

            } // null
        } // RadSearchBox1_Search

        /// <summary>
        /// UxSearchBoxCode_OnSearch
        /// </summary>
        protected void UxSearchBoxCode_OnSearch(object sender, SearchBoxEventArgs e)
        {
            if (e.DataItem != null)
            {
                // Get the DataItem values (ClientName, JobOffice, ClientCode)
                Dictionary<string, object> dataItem = (Dictionary<string, object>)e.DataItem;

                // Add results to labels Code & Name(hidden)
                ClientCode = UxSearchBoxCode.Text;
                ClientName = dataItem["ClientName"].ToString();
                UxSearchBoxClient.Text = ClientName; // mirrored textbox

                string sqlLookupProjectCode = Sql[2].Replace("{ClientCode}", EscapeSqlLiteral(ClientCode));
                SqlDataSource2.ConnectionString = Sql[0]; // use the connection string from the sql.txt file               
                SqlDataSource2.SelectCommand = sqlLookupProjectCode;

                // Get the JobOffice and JobCodes + add results to labels
                GetJobOfficeCode(ClientCode);

                // Get the Job data, only show on change of either Client Name or Client Code, reset the job data and project data
                UxComboJobCode.ClearSelection();
                UxComboJobCode.Text = string.Empty;
                UxTextBoxJobCode.Text = string.Empty;
                UxComboJobCode.Enabled = true;

                // Get the Project Data
                UxComboProjectCode.ClearSelection();
                UxComboProjectCode.Text = string.Empty;
                UxTextBoxProjectCode.Text = string.Empty;
                UxComboProjectCode.Enabled = true;

                // disable the Continue button
                nextButton.Enabled = false;
            }
        }

        /// <summary>
        /// GetJobOfficeCode
        /// </summary>
        private void GetJobOfficeCode(string clientCode)
        {
            // connection string
            string connectionString = Sql[0];

            // Get the JobOfficeCode - ClientCode
            string jobOfficeCode = Sql[5].Replace("{ClientCode}", EscapeSqlLiteral(clientCode));

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                // Create a command object with the query and connection
                SqlCommand command = new SqlCommand(jobOfficeCode, connection);

                // Open the connection
                command.Connection.Open();

                // Execute the query and read the results
                SqlDataReader reader = command.ExecuteReader();
                // When several rows come back the last one wins. When none come back, the label
                // keeps the previous client's office.
                while (reader.Read())
                {
                    // Access the data in the current row
                    UxTextboxJobOffice.Text = reader["JobOffice"].ToString();
                }

                // Close the reader and connection
                reader.Close();
                command.Connection.Close();
                command.Dispose();
            }
        } // GetJobOfficeCode

        /// <summary>
        /// UxComboJobCode_SelectedIndexChanged
        /// </summary>
        protected void UxComboJobCode_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // display the Job Code
            string jobCode = e.Value;
            UxTextBoxJobCode.Text = jobCode;

            // Here we test if we have Project Data for the client
            string sqlGetProjectData = Sql[3].Replace("{ClientCode}", EscapeSqlLiteral(ClientCode));
            SqlDataSource3.ConnectionString = Sql[0]; // use the connection string from the sql.txt file               
            SqlDataSource3.SelectCommand = sqlGetProjectData;

            // Set class var to count 
            DataView dataView = (DataView)SqlDataSource3.Select(DataSourceSelectArguments.Empty);

            if (dataView != null)
            {
                DataTable dataTable = dataView.Table;
                // The count is reset only when Select returns rows. On a null view the count from
                // the previous postback stays.
                projectCodeCount = 0;
                foreach (DataRow row in dataTable.Rows)
                {
                    // Access the data in the current row
                    string projectDesc = row["ProjectDesc"].ToString();
                    // Rows with an empty ProjectDesc are not counted, so a client whose rows are
                    // all blank counts as having no projects.
                    if (!string.IsNullOrEmpty(projectDesc))
                    {
                        projectCodeCount++;
                    }

                } // foreach
            } // dataView

            // if we don't have any results for project codes then we are sending a Job code only
            if (projectCodeCount == 0)
            {
                // With no counted projects, a job alone is enough to continue.
                nextButton.Enabled = true;
                UxComboProjectCode.EmptyMessage = "No Project Description";
            }
        } // UxComboJobCode_SelectedIndexChanged

        /// <summary>
        /// UxComboProjectCode_SelectedIndexChanged
        /// </summary>
        protected void UxComboProjectCode_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // display the Project Code
            string projectCode = e.Value;
            UxTextBoxProjectCode.Text = projectCode;

            nextButton.Enabled = true;
        } // UxComboProjectCode_SelectedIndexChanged

        /// <summary>
        /// nextHyperLink_Click
        /// </summary> 
        protected void nextHyperLink_Click(object sender, EventArgs e)
        {
            // just in case enter is pressed
            if (UxSearchBoxCode.Text == string.Empty)
            {
                return;
            }
            if (UxTextBoxJobCode.Text == string.Empty)
            {
                return;
            }
            // A project code is required only when the last job selection found at least one
            // project.
            if (UxTextBoxProjectCode.Text == string.Empty && projectCodeCount > 0)
            {
                return;
            }
            if (UxTextboxJobOffice.Text == string.Empty)
            {
                return;
            }

            // With an empty basket nothing is saved and the page does not advance.
            if (BasketManager.GetBasket(CurrentUserGuid).Count > 0)
            {
                // Get the concatenated string
                string concatenatedString = UxSearchBoxCode.Text + UxTextBoxJobCode.Text + UxTextboxJobOffice.Text + UxTextBoxProjectCode.Text;
                
                // update the basket, always show the account code
                UpdateAccountInformation(concatenatedString, string.Empty, string.Empty);
                
                // progress to next page
                checkoutHeader.doNextButtonClicked();
            }
        } // nextHyperLink_Click
        protected void UpdateAccountInformation(string billingCode, string billingCodeName, string billingCodeDescription)
        {
            BasketManager.UpdateBillingCodeInformation(CurrentUserGuid, billingCode, billingCodeName, billingCodeDescription, PortalId, GetEfContext());
        } // UpdateAccountInformation


        /// <summary>
        /// RadComboBox1_SelectedIndexChanged
        /// </summary> 
        protected void RadComboBox1_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Reload the client detail
            UxSearchBoxCode.Text = string.Empty;
            UxComboJobCode.ClearSelection();
            UxComboJobCode.Text = string.Empty;
            UxTextBoxJobCode.Text = string.Empty;
            UxComboProjectCode.ClearSelection();
            UxComboProjectCode.Text = string.Empty;
            UxTextBoxProjectCode.Text = string.Empty;

            nextButton.Enabled = false;
        } // RadComboBox1_SelectedIndexChanged
        protected void UxSearchBoxClient_DataSourceSelect(object sender, SearchBoxDataSourceSelectEventArgs e)
        {
            SqlDataSource ds = (SqlDataSource)e.DataSource;
            RadSearchBox sb = (RadSearchBox)sender;

            // The pattern is built as SQL text around the @filterString parameter, so typed input
            // never enters the query string. With Contains and input "ab" it becomes '%' + 'ab' +
            // '%', which matches "xaby"; otherwise it becomes '' + 'ab' + '%', a prefix match.
            string filterFunction = "'" + (sb.Filter == SearchBoxFilter.Contains ? "%" : "") + "' + @filterString + '%'";

            // The context key is placed inside quotes in the SQL text, so its single quotes are
            // doubled first.
            if (e.SelectedContextItem != null)
                filterFunction += " AND JobOffice='" + EscapeSqlLiteral(e.SelectedContextItem.Key) + "'";

            string sql = Sql[6];
            ds.SelectCommand = String.Format(sql, filterFunction);
            // Brackets make LIKE wildcards in the typed text match literally, so "50%_a" is sent
            // as "50[%][_]a" and does not match "500xa".
            ds.SelectParameters.Add("filterString", e.FilterString.Replace("%", "[%]").Replace("_", "[_]"));
        } // UxSearchBoxClient_DataSourceSelect
        protected void UxSearchBoxCode_DataSourceSelect(object sender, SearchBoxDataSourceSelectEventArgs e)
        {
            SqlDataSource ds = (SqlDataSource)e.DataSource;
            RadSearchBox sb = (RadSearchBox)sender;

            // Both branches yield an empty prefix, so this box always does a starts-with match on
            // the typed text, whatever its Filter setting.
            string filterFunction = "'" + (sb.Filter == SearchBoxFilter.StartsWith ? "" : "") + "' + @filterString + '%'";

            if (e.SelectedContextItem != null)
                filterFunction += " AND JobOffice='" + EscapeSqlLiteral(e.SelectedContextItem.Key) + "'";

            string sql = Sql[7];
            ds.SelectCommand = String.Format(sql, filterFunction);
            ds.SelectParameters.Add("filterString", e.FilterString.Replace("%", "[%]").Replace("_", "[_]"));
        } // UxSearchBoxCode_DataSourceSelect
    } // AccountsDorbeNorAccount
} // namespace
