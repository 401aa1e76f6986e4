/*
 * Builds a cascading company, department and activity picker from an OLE DB source, then stores
 * the budget code composed from the three choices. The connection string and queries come from a
 * per-portal Sql.txt, reread on each request, and the nominal code comes from a per-portal text
 * file. The first load fills the company list. Each later selection runs the next query with the
 * chosen value put in its placeholder, clears the lists below it and disables the button. Choosing
 * an activity composes the code, and the button saves it through BasketManager and redirects.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Toolkit;
using Zalrivex.Skyline.EntityFramework;
using System.Data.OleDb;

public partial class AccountsF7E21506D06E40Fa_8E56_7C18C11Daa52Account : BasePage
{

    /// <summary>
    /// Lines of Sql.txt: 0 is the connection string, 1 the company query, 2 a query holding
    /// {company}, 3 a query holding {dept}.
    /// </summary>
    private List<string> sql;


    protected override void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            sql = new List<string>();

            //Check SQL file exists
            ReadSql();
            ReadNominal();

            First();

        }
    }

    /// <summary>
    /// Rereads the whole file on each call because the field is not kept across postbacks. A
    /// missing file gives an empty list, so the indexing callers would throw.
    /// </summary>
    List<string> ReadSql()
    {

        sql = new List<string>();

        string fname = Server.MapPath("~/Accounts/" + PortalId + "/Sql.txt");

        if (File.Exists(fname))
        {

            string line;

            StreamReader file = new StreamReader(@fname);

            while ((line = file.ReadLine()) != null)
            {
                sql.Add(line);
            }

            file.Close();

        }

        return sql;



    }


    private void ReadNominal()
    {
        string fname = Server.MapPath("~/Accounts/" + PortalId + "/NominalCode.txt");
        if (File.Exists(fname))
        {
            try
            {
                using (StreamReader reader = File.OpenText(fname))
                {
                    // Only the first line is used, and an empty file yields null.
                    NominalCode.Value = reader.ReadLine();

                }
            }
            catch (Exception)
            {
                // A read failure falls back to this fixed code, but a missing file leaves the
                // value unchanged.
                NominalCode.Value = "5171";

            }




        }
    }

    private void First()
    {

        List<string> sList = ReadSql();

        using (OleDbConnection conn = new OleDbConnection(sList[0]))
        {
            OleDbCommand cmd = new OleDbCommand(sList[1], conn);
            conn.Open();
            OleDbDataReader reader = cmd.ExecuteReader();



            while (reader.Read())
            {

                // Column 0 becomes the item value untrimmed, while the text is trimmed: " 01 " and
                // "Head Office" give the text "01 - Head Office" and the value " 01 ".
                string val = reader.GetValue(0).ToString();
                string vale = reader.GetValue(1).ToString();
                string myVal = val.Trim() + " - " + vale.Trim();

                RadComboBoxItem item = new RadComboBoxItem(myVal, val);
                UxDropDownCompany.Items.Add(item);

            }
            reader.Close();
        }
        // The placeholder sits at index 0, which every handler treats as no selection.
        UxDropDownCompany.Items.Insert(0, new RadComboBoxItem("Please Select"));



    }

    private static string EscapeSqlValue(string value)
    {
        // Doubles single quotes so the value fits inside a quoted SQL literal: O'Neil becomes
        // O''Neil, and null passes through.
        return value == null ? value : value.Replace("'", "''");
    }



    protected void UxDropDownCompany_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        // Any change invalidates the composed code until a full selection is made again.
        Button1.Enabled = false;
        if (UxDropDownCompany.SelectedIndex == 0)
        {
            UxDropDownCompDesc.Items.Clear();
            UxDropDownActivityDes.Items.Clear();
            return;
        }

        UxDropDownCompDesc.Items.Clear();
        UxDropDownActivityDes.Items.Clear();
        string myComp = ((ControlItem)UxDropDownCompany.SelectedItem).Value;

        List<string> sList = ReadSql();

        using (OleDbConnection conn = new OleDbConnection(sList[0]))
        {
            // The chosen company code replaces the {company} placeholder in the third query.
            OleDbCommand cmd = new OleDbCommand(sList[2].Replace("{company}", EscapeSqlValue(myComp)), conn);
            conn.Open();
            OleDbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                string myVal = reader.GetValue(0).ToString().Trim() + " - " + reader.GetValue(1).ToString().Trim();
                RadComboBoxItem item = new RadComboBoxItem(myVal, reader.GetValue(0).ToString());
                UxDropDownCompDesc.Items.Add(item);
            }
            reader.Close();
        }
        UxDropDownCompDesc.Items.Insert(0, new RadComboBoxItem("Please Select"));
        // Clears the code composed from the earlier selection.
        UxLabelBudgetCode.Text = string.Empty;
    }



    protected void UxDropDownCompDesc_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        Button1.Enabled = false;
        if (UxDropDownCompDesc.SelectedIndex == 0)
        {
            UxDropDownActivityDes.Items.Clear();
            return;
        }

        UxDropDownActivityDes.Items.Clear();

        string myComp = UxDropDownCompDesc.SelectedValue;
        UxDropDownActivityDes.Items.Clear();

        List<string> sList = ReadSql();
        using (OleDbConnection conn = new OleDbConnection(sList[0]))
        {
            // The chosen department value replaces {dept} in the fourth query.
            OleDbCommand cmd = new OleDbCommand(sList[3].Replace("{dept}", EscapeSqlValue(myComp)), conn);
            conn.Open();
            OleDbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                string myVal = reader.GetValue(0).ToString().Trim() + " - " + reader.GetValue(1).ToString().Trim();
                RadComboBoxItem item = new RadComboBoxItem(myVal, reader.GetValue(0).ToString());
                UxDropDownActivityDes.Items.Add(item);
            }
            reader.Close();
        }
        UxDropDownActivityDes.Items.Insert(0, new RadComboBoxItem("Please Select"));
        UxLabelBudgetCode.Text = string.Empty;

    }



    protected void Button1_Click(object sender, EventArgs e)
    {
        // The label holds the code composed in the activity handler, and it is empty unless the
        // button was enabled.
        string pressure = UxLabelBudgetCode.Text;

        // These are the displayed texts of the lists, such as "01 - Head Office", not their item
        // values.
        string Company = UxDropDownCompDesc.Text;

        string Dept = UxDropDownActivityDes.Text;


        BasketManager.UpdateBillingCodeInformation(CurrentUserGuid, pressure, Company,Dept, PortalId, GetEfContext());
        Response.Redirect("../../Confirmation.aspx");
    }


    protected void UxDropDownActivityDes_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {

        // The button is enabled only when both the department and the activity have a real
        // selection.
        Button1.Enabled = (UxDropDownCompDesc.SelectedIndex == 0 || UxDropDownActivityDes.SelectedIndex == 0 ? false : true);

        // Company "A1", department "D2", nominal "5171" and activity "X9" give "A1 D2 5171 X9".
        UxLabelBudgetCode.Text = !Button1.Enabled ? string.Empty : UxDropDownCompany.SelectedValue.Trim() + " " + UxDropDownCompDesc.SelectedValue.Trim() + " " + NominalCode.Value + " " + UxDropDownActivityDes.SelectedValue.Trim();


    }

}
