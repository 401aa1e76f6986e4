using Zalrivex.Skyline.Web.Pages;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;
using Telerik.Web.UI;
using ASP;

public class AccountsF7E21506D06E40Fa_8E56_7C18C11Daa52Account :  BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadComboBox UxDropDownCompany;
    protected Label UxLabelNominal;
    protected RadComboBox UxDropDownCompDesc;
    protected RadComboBox UxDropDownActivityDes;
    protected Button Button1;
    protected RadAjaxPanel RadAjaxPanel1;

    protected new ProfileCommon Profile
    {
        get
        {
            return ((ProfileCommon)(this.Context.Profile));
        }
    }
    protected new global_asax ApplicationInstance
    {
        get
        {
            return ((global_asax)(this.Context.ApplicationInstance));
        }
    }


    protected override void Page_Load(object sender, EventArgs e)
    {
        if(!Page.IsPostBack)
        {
            //Populate dropdowns and nominal code
            sql = new List<String>();
            ReadSql();
            ReadNominal();
            First(); //Populate dropdownlist with values
        }

    }


    List<String> sql;

    /// <summary>
    /// Reads Sql.txt line by line: line 0 is the connection string, line 1 the company query, line
    /// 2 the department query with {company}, line 3 the activity query with {dept}. If the file is
    /// absent the list is empty and the indexing callers throw.
    /// </summary>
    private List<String> ReadSql()
    {
        //Loads SQL string from text file
        sql = new List<string>();
        string path = Server.MapPath("./Sql.txt");

        if (File.Exists(path))
        {
            string s = "";
            StreamReader r = new StreamReader(path);

            while ((s = r.ReadLine()) != null)
            {
                sql.Add(s);
            }

            r.Close();
        }
        return sql;
    }

    private void ReadNominal()
    {
        //Reads nominal code from text file
        string path = Server.MapPath("./NominalCode.txt");
        if (File.Exists(path))
        {

            try
            {
                using (StreamReader sr = File.OpenText(path))
                {
                    // Only the first line is used; an empty file leaves the label null rather than
                    // falling back.
                    UxLabelNominal.Text = sr.ReadLine();
                }
            }
            catch (Exception)
            {
                // The fallback applies only when reading throws; a missing file leaves the label
                // at its markup value.
                UxLabelNominal.Text = "5171"; //uses this nominal code if there is a problem with the vale in the text file
            }
        }
    }

    //Builds a command from the sql text, passing the value as a parameter in place of the placeholder
    private static OleDbCommand CreateCommand(string template, string placeholder, string value, OleDbConnection conn)
    {
        // A quoted placeholder such as '{company}' is unquoted first, so the parameter marker is
        // not left inside a string literal where OLE DB would read it as text.
        string text = template.Replace("'" + placeholder + "'", placeholder);
        // Counts placeholder occurrences by length difference: a 40-character text with two
        // 9-character "{company}" tokens shrinks to 22, giving (40-22)/9 = 2 parameters.
        int count = (text.Length - text.Replace(placeholder, "").Length) / placeholder.Length;
        // OLE DB binds parameters by position, not name, so every occurrence becomes "?" and gets
        // the same value added once per occurrence below.
        OleDbCommand cmd = new OleDbCommand(text.Replace(placeholder, "?"), conn);
        for (int i = 0; i < count; i++)
        {
            // A null value is sent as an empty string; the "@p" names are not used for binding.
            cmd.Parameters.AddWithValue("@p" + i, value ?? "");
        }
        return cmd;
    }

    private void First()
    {
        //runs sql statement to populate company dropdown
        List<String> mySql = ReadSql();
        string con = mySql[0];
        using (OleDbConnection conn = new OleDbConnection(con))
        {
            OleDbCommand cmd = new OleDbCommand(mySql[1], conn);
            conn.Open();
            OleDbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                // Column 0 becomes the display text and column 1 the value that is later
                // substituted for {company}.
                RadComboBoxItem compitem = new RadComboBoxItem(reader.GetValue(0).ToString().Trim(), reader.GetValue(1).ToString().Trim()); //Sets displaytext
                UxDropDownCompany.Items.Add(compitem);
            }
            reader.Close();
        }
        //sets first item in combobox
        UxDropDownCompany.Items.Insert(0, new RadComboBoxItem("Please Select"));
    }
  
    protected void UxDropDownCompany_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
    {
        // Any change upstream invalidates the activity choice, so continuing stays off until a new
        // activity is picked.
        Button1.Enabled = false;
        if (UxDropDownCompany.SelectedIndex == 0) //selected "Please Select" so does nothing
        {
            UxDropDownCompDesc.Items.Clear(); //clears combo box items
            UxDropDownActivityDes.Items.Clear();//clears combo box items
        }

        //if second index selected populates the second dropdown on the combobox
        else
        {
            //clears combo box items
            UxDropDownCompDesc.Items.Clear();
            // Both lower lists are cleared so a department or activity from the previous company
            // cannot survive.
            UxDropDownActivityDes.Items.Clear();

            string selectedCompany = UxDropDownCompany.SelectedItem.Value;

            List<String> mySql = ReadSql();
            string con = mySql[0];

            using (OleDbConnection conn = new OleDbConnection(con))
            {
                OleDbCommand cmd = CreateCommand(mySql[2], "{company}", selectedCompany, conn); //Passes the value of the selected company from first combobox in place of the "{company}" string in the sql
                conn.Open();
                OleDbDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // Shows "code - description"; the value keeps only the code, which feeds
                    // {dept} and the billing code.
                    string disptext = reader.GetValue(0).ToString().Trim() + " - " + reader.GetValue(1).ToString().Trim();
                    RadComboBoxItem deptitem = new RadComboBoxItem(disptext, reader.GetValue(0).ToString().Trim());

                    UxDropDownCompDesc.Items.Add(deptitem);
                }
                reader.Close();
            }
            //sets first item in combobox
            UxDropDownCompDesc.Items.Insert(0, new RadComboBoxItem("Please Select"));
        }

    }

    protected void UxDropDownCompDesc_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        // Changing department resets the activity, so the continue button is disabled again.
        Button1.Enabled = false;
        if (UxDropDownCompDesc.SelectedIndex == 0) //selected "Please Select" so does nothing
        {
            UxDropDownActivityDes.Items.Clear();//clears combo box items
        }
        else
        {
            //clears combo box items
            UxDropDownActivityDes.Items.Clear();

            //Gets row value from previous combobox
            string selectedText = UxDropDownCompDesc.SelectedValue;

            UxDropDownActivityDes.Items.Clear();
            List<String> mySql = ReadSql();
            string str = mySql[0];
            
            using (OleDbConnection conn = new OleDbConnection(str))
            {
                OleDbCommand cmd = CreateCommand(mySql[3], "{dept}", selectedText, conn);//Passes the value of the selected department from second combobox in place of the "{dept}" string in the sql
                conn.Open();
                OleDbDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    string disptext = reader.GetValue(0).ToString().Trim() + " - " + reader.GetValue(1).ToString().Trim();
                    RadComboBoxItem actitem = new RadComboBoxItem(disptext, reader.GetValue(0).ToString().Trim());

                    UxDropDownActivityDes.Items.Add(actitem);
                }
                reader.Close();
            }
            //sets first item in combobox
            UxDropDownActivityDes.Items.Insert(0, new RadComboBoxItem("Please Select"));
        }
    }

   
    protected void Button1_Click(object sender, EventArgs e)
    {
        //Updates coded onto order
        var billingCode = UxDropDownCompany.SelectedValue.Trim() + " " + UxDropDownCompDesc.SelectedValue.Trim() + " " + UxLabelNominal.Text +" "+ UxDropDownActivityDes.SelectedValue.Trim();
        // Text holds the display text of each choice, stored alongside the code.
        var company = UxDropDownCompany.Text;
        var dept = UxDropDownCompDesc.Text;
        BasketManager.UpdateBillingCodeInformation(CurrentUserGuid, billingCode, company, dept, PortalId, GetEfContext());
        // Redirect ends the response, so the basket must be updated first.
        Response.Redirect("../../Confirmation.aspx");
    }


    protected void UxDropDownActivityDes_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        //Enables continue button after activity codeh as been selected 
        if (UxDropDownActivityDes.SelectedIndex == 0) //selected "Please Select" so does nothing
        {

            Button1.Enabled = false;
        }
        else
        {
            // Only a real activity (index above 0) enables continuing, which relies on the earlier
            // lists already being chosen.
            Button1.Enabled = true;
        }
    }
}
