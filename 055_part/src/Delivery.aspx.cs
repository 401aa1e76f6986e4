/*
 * Checkout step that fills in and submits a delivery address. On first load it reads a per-portal
 * text file of up to three lines (an OLE DB connection string, a grid query and a fields query),
 * runs the fields query with the current user name put in place of {0}, and copies named columns
 * of the first row into nine address text boxes. Users whose role list holds 'Administrator' also
 * see the query editors, which they can save back to that file or preview in a grid. When the user
 * moves on, the delivery template XML is loaded into xmlOrderDoc, the text box values are written
 * into it, and its delivery part goes into the basket before the checkout header navigates, so
 * BindDeliveryAddress must run before DoSubmit.
 */
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Data.OleDb;

using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using MasterPage = Zalrivex.Skyline.Web.Pages.MasterPage;
using Zalrivex.Skyline.Web.Scripts.Pages;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Jdf;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;

using Zalrivex.Skyline.HotFolder;
using System.Collections.Generic;

using Telerik.Web.UI;

using Zalrivex.Skyline.Jdf.RefTypes;

public partial class Delivery : BasePage
{
    /// <summary>
    /// Lines from Sql.txt; ReadSql rebuilds this list on every call and returns it.
    /// </summary>
    private List<string> sql;
    /// <summary>
    /// Delivery template XML from BindDeliveryAddress. It stays an empty document when the selected
    /// template IsNew, and then DoSubmit finds no write nodes and no delivery part.
    /// </summary>
    private XmlDocument xmlOrderDoc;
    /// <summary>
    /// Set from configuration on every Page_Load, so it is current before MakeFieldsEditable reads
    /// it.
    /// </summary>
    private bool editAllowed;

    protected new ProfileCommon Profile
    {
        get
        {
            return (ProfileCommon)this.Context.Profile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Typed view of the master page so that its LanguageHasChanged event can be reached.
    /// </summary>
    public new MasterPage Master
    {
        get
        {
            return (MasterPage)base.Master;
        }
    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Runs on every request, postbacks included, because event subscriptions are not kept
        // between requests.
        Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);

        // Convert.ToBoolean takes "True" or "False" in any case, and a null setting gives false.
        editAllowed = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.SaveDeliveryAddress", PortalId));

        // Choosing the next page: DeliveryType.aspx if the delivery type page is on; otherwise
        // Account.aspx, or Confirmation.aspx when the accounts screen is also off. For example,
        // both settings false leads to Confirmation.aspx.
        if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "CheckOut.ShowDeliveryTypePage", PortalId)))
        {
            this.checkoutHeader.NextURL = "~/DeliveryType.aspx";
        }
        else
        {
            this.checkoutHeader.NextURL = "~/Account.aspx";
            if (!Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Accounts.showAccountsScreen", PortalId)))
            {
                this.checkoutHeader.NextURL = "~/Confirmation.aspx";
            }
        }
        this.checkoutHeader.BackURL = "~/basket.aspx";
 

        

        // Only the first request loads queries and fields; postbacks keep what the controls
        // already hold.
        if (!Page.IsPostBack)
        {
            BindDeliveryAddress();

            string CurrentUserName = "";
            CurrentUserName = BasePage.CurrentUserName;

            string myRoles = UserManager.GetUserRolesAsCommaSeparatedList(CurrentUserName);

            uxLabelConnectionString.Text = Zalrivex.Skyline.Translations.Website.ConnectionString;
            uxLabelGridSelect.Text = "Grid " + Zalrivex.Skyline.Translations.Website.SelectQueryLabel;
            uxButtonSave.Text = Zalrivex.Skyline.Translations.Website.Save;
            uxLabelFieldsError.Text = Zalrivex.Skyline.Translations.Website.UnableToFindUserDetails;
            uxLabelFirstName.Text = Zalrivex.Skyline.Translations.Website.FirstName;
            uxLabelFamilyName.Text = Zalrivex.Skyline.Translations.Website.FamilyName;
            uxLabelPhoneNumber.Text = Zalrivex.Skyline.Translations.Website.PhoneNumber;
            uxLabelEmail.Text = Zalrivex.Skyline.Translations.Website.EmailAddress;
            uxLabelOrgName.Text = Zalrivex.Skyline.Translations.Website.OrganisationName;
            uxLabelStreet.Text = Zalrivex.Skyline.Translations.Website.Street;
            uxLabelCity.Text = Zalrivex.Skyline.Translations.Website.City;
            uxLabelRegion.Text = Zalrivex.Skyline.Translations.Website.Region;
            uxLabelPostcode.Text = Zalrivex.Skyline.Translations.Website.PostCode;
            nextButton.Text = Zalrivex.Skyline.Translations.Common.Next;

            // ReadSql returns the lines in file order: index 0 is the connection string, 1 the
            // grid query and 2 the fields query. A two-line file fills the first two boxes and
            // leaves the fields query as it was.
            List<string> mySql = new List<string>();
            mySql = ReadSql();
            if (mySql.Count > 0) 
            {
                uxRadTextBoxConnection.Text = mySql[0];
            }
            if (mySql.Count > 1) 
            {
                uxRadTextBoxGridSelect.Text = mySql[1];
            }
            if (mySql.Count > 2) 
            {
                uxRadTextBoxFieldsSelect.Text = mySql[2];
            }

            // The user name must be in uxRadTextBoxTest before LoadFields runs, since loadDataSet
            // puts this box's text in place of {0} in the query.
            UserEntity user = UserManager.GetUser(CurrentUserGuid);
            uxRadTextBoxTest.Text = user.UserName;

            // LoadFields reads the connection and fields query boxes, so it has to come after they
            // are filled above.
            if (!LoadFields()) 
            {
                uxLabelFieldsError.Visible = true;
                nextHyperLink.Visible = false;

            } 
            else 
            {
                nextHyperLink.Visible = true;
            }

            // The role list is searched for the name wrapped in single quotes, so this test relies
            // on GetUserRolesAsCommaSeparatedList quoting each role.
            if (!myRoles.Contains("'Administrator'")) 
            {
                // HideEmptyFields follows LoadFields, so it hides exactly the boxes the query left
                // blank.
                AdminView.Visible = false;

                //hide rad controls that have no value
                HideEmptyFields();
            } 
            else 
            {
                // Hints for administrators: these show the column names LoadFields looks for, and
                // the {0} placeholder the queries use.
                uxRadTextBoxTest.EmptyMessage = "Username {0}";

                RadTextBoxFirstName.EmptyMessage = "FirstName";
                RadTextBoxFamilyName.EmptyMessage = "FamilyName";
                RadTextBoxPhoneNumber.EmptyMessage = "PhoneNumber";
                RadTextBoxEmail.EmptyMessage = "Email";
                RadTextBoxOrgName.EmptyMessage = "OrganizationName";
                RadTextBoxStreet.EmptyMessage = "Street";
                RadTextBoxCity.EmptyMessage = "City";
                RadTextBoxRegion.EmptyMessage = "Region";
                RadTextBoxPostcode.EmptyMessage = "PostalCode";

            }

            

            // Runs for every user, after the fields are filled and hidden.
            MakeFieldsEditable();

        }

    }

    /// <summary>
    /// Hides each text box together with its label when LoadFields put no text in it, so a query
    /// that returns only City and PostalCode shows just those two rows.
    /// </summary>
    private void HideEmptyFields() 
    {
        if (RadTextBoxFirstName.Text == string.Empty) { RadTextBoxFirstName.Visible = false; uxLabelFirstName.Visible = false; }
        if (RadTextBoxFamilyName.Text == string.Empty) { RadTextBoxFamilyName.Visible = false; uxLabelFamilyName.Visible = false; }
        if (RadTextBoxPhoneNumber.Text == string.Empty) { RadTextBoxPhoneNumber.Visible = false; uxLabelPhoneNumber.Visible = false; }
        if (RadTextBoxEmail.Text == string.Empty) { RadTextBoxEmail.Visible = false; uxLabelEmail.Visible = false; }
        if (RadTextBoxOrgName.Text == string.Empty) { RadTextBoxOrgName.Visible = false; uxLabelOrgName.Visible = false; }
        if (RadTextBoxStreet.Text == string.Empty) { RadTextBoxStreet.Visible = false; uxLabelStreet.Visible = false; }
        if (RadTextBoxCity.Text == string.Empty) { RadTextBoxCity.Visible = false; uxLabelCity.Visible = false; }
        if (RadTextBoxRegion.Text == string.Empty) { RadTextBoxRegion.Visible = false; uxLabelRegion.Visible = false; }
        if (RadTextBoxPostcode.Text == string.Empty) { RadTextBoxPostcode.Visible = false; uxLabelPostcode.Visible = false; }
    }

    /// <summary>
    /// Only ever clears ReadOnly. When the setting is false, the boxes keep whatever ReadOnly state
    /// the markup gave them.
    /// </summary>
    private void MakeFieldsEditable() 
    {
        if (editAllowed)
        {
            RadTextBoxFirstName.ReadOnly = false;
            RadTextBoxFamilyName.ReadOnly = false;
            RadTextBoxPhoneNumber.ReadOnly = false;
            RadTextBoxEmail.ReadOnly = false;
            RadTextBoxOrgName.ReadOnly = false;
            RadTextBoxStreet.ReadOnly = false;
            RadTextBoxCity.ReadOnly = false;
            RadTextBoxRegion.ReadOnly = false;
            RadTextBoxPostcode.ReadOnly = false;
        }
    }



    protected void Page_Init(object sender, EventArgs e)
    {
    }



    /// <summary>
    /// Reloads xmlOrderDoc from the portal's selected delivery template. The product XML goes
    /// through GenerateProductXmlForPartsControl before it is parsed.
    /// </summary>
    protected void BindDeliveryAddress()
    {
        xmlOrderDoc = new XmlDocument();
        DeliveryTemplateEntity deliveryTemplate =
            DeliveryTemplateManager.Selected(base.PortalId);
        if (!(deliveryTemplate.IsNew))
        {
            string newXmlProduct1 =
                ProductManager.GenerateProductXmlForPartsControl(deliveryTemplate.ProductXml);
            xmlOrderDoc.LoadXml(newXmlProduct1);
        }

    }

    
    /// <summary>
    /// Reads ~/Delivery/{PortalId}/Sql.txt, the same path uxButtonSave_Click writes. A missing file
    /// gives an empty list. Blank lines are kept as empty entries, so each line keeps its position.
    /// </summary>
    private List<string> ReadSql()
    {
        sql = new List<string>();

        string settingsPath = Server.MapPath("~/Delivery/" + PortalId + "/Sql.txt");

        //read from local file Sql.txt

        

        if (File.Exists(settingsPath))
        {
            // These boxes are cleared only when the file exists; Page_Load then fills them again
            // by index from the returned list.
            uxRadTextBoxConnection.Text = string.Empty;
            uxRadTextBoxGridSelect.Text = string.Empty;

            //read each row in the file into an entry in the array
            string line;
            StreamReader file = new StreamReader(settingsPath);
            while ((line = file.ReadLine()) != null)
            {
                sql.Add(line);
            }

            file.Close();
        }

        return sql;
    }

    /// <summary>
    /// Returns the filled DataSet, or null after any exception, in which case the exception message
    /// is shown in the fields error label. The callers look up ds.Tables inside their own try
    /// blocks.
    /// </summary>
    private DataSet loadDataSet(string connectionString, string selectStatement)
    {
        //put the username in place of any {0}
        if (selectStatement.Contains("{0}"))
        {
            // Every {0} becomes the user name with each single quote doubled. For example, O'Brien
            // in WHERE UserName='{0}' gives 'O''Brien'.
            selectStatement = selectStatement.Replace("{0}", (uxRadTextBoxTest.Text ?? string.Empty).Replace("'", "''"));
        }

        try
        {

            OleDbConnection connection = new OleDbConnection(connectionString);

            DataSet ds = new DataSet();
            // Fill opens the connection itself when it is closed and closes it again afterwards.
            OleDbDataAdapter adapter = new OleDbDataAdapter(new OleDbCommand(selectStatement, connection));
            adapter.Fill(ds);
            // A successful load clears any earlier error text.
            uxLabelFieldsError.Text = "";
            uxLabelFieldsError.Visible = false;

            return ds;
        }
        catch (Exception exc)
        {
            uxLabelFieldsError.Visible = true;
            uxLabelFieldsError.Text = exc.Message;
            return null;
        }
    }

    /// <summary>
    /// Shows the rows of the grid query. A null data set or one with no tables throws on
    /// ds.Tables[0] and lands in the outer catch, which shows that exception's message.
    /// </summary>
    protected void uxButtonLoadGrid_Click(object sender, EventArgs e)
    {
        DataSet ds = loadDataSet(uxRadTextBoxConnection.Text, uxRadTextBoxGridSelect.Text);

        try
        {
            if (ds.Tables[0].Rows.Count == 0)
            {
                uxLabelGridError.Visible = true;
                uxLabelGridError.Text = "No records found in the data source";
            }
            else
            {
                uxLabelGridError.Visible = false;

                try
                {
                    // A binding error caught here is shown in the grid error label.
                    RadGrid1.DataSource = ds;
                    RadGrid1.DataBind();
                    RadGrid1.Visible = true;

                }
                catch (Exception exc)
                {
                    uxLabelGridError.Visible = true;
                    uxLabelGridError.Text = exc.Message;
                }






                // This second bind is outside the inner try, so an error here reaches the outer
                // catch.
                RadGrid1.DataSource = ds;
                RadGrid1.DataBind();
                RadGrid1.Visible = true;
            }
        }
        catch (Exception exc)
        {
            uxLabelGridError.Visible = true;
            uxLabelGridError.Text = exc.Message;
        }
    }


    /// <summary>
    /// Repeats the Page_Load field load on demand, with the same handling of the next link.
    /// </summary>
    protected void uxButtonLoadFields_Click(object sender, EventArgs e)
    {
        if (!LoadFields())
        {
            uxLabelFieldsError.Visible = true;
            nextHyperLink.Visible = false;

        } 
        else 
        {
            nextHyperLink.Visible = true;
        }        
    }

    /// <summary>
    /// Clears all nine boxes first, so any column missing from the result ends up blank. It then
    /// copies only the first row. It returns false for no rows or any error, which includes a null
    /// data set from loadDataSet; that case shows the generic message rather than the exception
    /// text.
    /// </summary>
    private bool LoadFields()
    {
        // A null data set is allowed in a using statement; disposal is then skipped.
        using (DataSet ds = loadDataSet(uxRadTextBoxConnection.Text, uxRadTextBoxFieldsSelect.Text))
        {
            RadTextBoxFirstName.Text = "";
            RadTextBoxFamilyName.Text = "";
            RadTextBoxPhoneNumber.Text = "";
            RadTextBoxEmail.Text = "";
            RadTextBoxOrgName.Text = "";
            RadTextBoxStreet.Text = "";
            RadTextBoxCity.Text = "";
            RadTextBoxRegion.Text = "";
            RadTextBoxPostcode.Text = "";

            try
            {
                if (ds.Tables[0].Rows.Count == 0)
                {
                    uxLabelFieldsError.Visible = true;
                    uxLabelFieldsError.Text = "No records found in the data set";
                    return false;
                }
                else
                {
                    uxLabelFieldsError.Visible = false;

                    // A count of 1 gives "1 record found" and a count of 3 gives "3 records
                    // found". Zero never reaches here.
                    int count = ds.Tables[0].Rows.Count;
                    if (count == 1) uxLabelRecords.Text = count.ToString() + " record found";
                    if (count > 1) uxLabelRecords.Text = count.ToString() + " records found";
                    // Column names are matched exactly and case-sensitively, so a column named
                    // "city" would fill nothing. Other columns are ignored.
                    foreach (System.Data.DataColumn column in ds.Tables[0].Columns)
                    {
                        // DBNull.ToString() gives an empty string, so a NULL column leaves the box
                        // empty.
                        if (column.ColumnName == "FirstName") RadTextBoxFirstName.Text = ds.Tables[0].Rows[0]["FirstName"].ToString();
                        if (column.ColumnName == "FamilyName") RadTextBoxFamilyName.Text = ds.Tables[0].Rows[0]["FamilyName"].ToString();
                        if (column.ColumnName == "PhoneNumber") RadTextBoxPhoneNumber.Text = ds.Tables[0].Rows[0]["PhoneNumber"].ToString();
                        if (column.ColumnName == "Email") RadTextBoxEmail.Text = ds.Tables[0].Rows[0]["Email"].ToString();
                        if (column.ColumnName == "OrganizationName") RadTextBoxOrgName.Text = ds.Tables[0].Rows[0]["OrganizationName"].ToString();
                        if (column.ColumnName == "Street") RadTextBoxStreet.Text = ds.Tables[0].Rows[0]["Street"].ToString();
                        if (column.ColumnName == "City") RadTextBoxCity.Text = ds.Tables[0].Rows[0]["City"].ToString();
                        if (column.ColumnName == "Region") RadTextBoxRegion.Text = ds.Tables[0].Rows[0]["Region"].ToString();
                        if (column.ColumnName == "PostalCode") RadTextBoxPostcode.Text = ds.Tables[0].Rows[0]["PostalCode"].ToString();
                    }

                    return true;
                }
            }
            catch (Exception)
            {
                uxLabelFieldsError.Visible = true;
                uxLabelFieldsError.Text = "Unexpected error loading the data set";
                return false;
            }
        }

        
    }


    /// <summary>
    /// Writes the three query boxes as three lines in the order ReadSql expects, overwriting any
    /// earlier file. StreamWriter creates the file but not the ~/Delivery/{PortalId} folder.
    /// </summary>
    protected void uxButtonSave_Click(object sender, EventArgs e)
    {
        string settingsPath = Server.MapPath("~/Delivery/" + PortalId + "/Sql.txt");

        //build an array of lines...
        List<string> lines = new List<string>();
        lines.Add(uxRadTextBoxConnection.Text);
        lines.Add(uxRadTextBoxGridSelect.Text);
        lines.Add(uxRadTextBoxFieldsSelect.Text);

        // save to local file Sql.txt
        StreamWriter file = new StreamWriter(settingsPath);
        foreach (string line in lines)
        {
            file.WriteLine(line);
        }
        file.Close();
        
    }


    //called from next
	//this writes the fields back into the JDF that came from the Content Delivery Service
    protected bool DoSubmit()
    {
        // Each write element anywhere in the template is checked. When its select text contains a
        // field token and the grandparent element has a value attribute, that attribute takes the
        // matching box's text; empty boxes leave it as it was. The match is by substring, so
        // "@City" also matches "@CityCode".
        foreach (XmlNode node in xmlOrderDoc.SelectNodes("//write"))
        {

            //all of these nodes wil be from the template anyway so don't worry about whether the node name is correct
            //we need to update the data in whatever node has a value in the Attributes Template

				if (node.Attributes["select"].Value.Contains("@FirstName"))
				{
					XmlDocument myAccountDoc = new XmlDocument();
					XmlNode myNode = node.ParentNode.ParentNode.Attributes["value"];

					if (myNode != null && !string.IsNullOrEmpty(RadTextBoxFirstName.Text))
					{
					    // The grandparent is the element that carries the value, two levels above
					    // the write node.
					    node.ParentNode.ParentNode.Attributes["value"].Value = RadTextBoxFirstName.Text;
					}
				}
				if (node.Attributes["select"].Value.Contains("@FamilyName"))
				{
					XmlDocument myAccountDoc = new XmlDocument();
					XmlNode myNode = node.ParentNode.ParentNode.Attributes["value"];

					if (myNode != null && !string.IsNullOrEmpty(RadTextBoxFamilyName.Text))
					{
					    node.ParentNode.ParentNode.Attributes["value"].Value = RadTextBoxFamilyName.Text;
					}
				}
				// The @Locator token takes the phone number box.
				if (node.Attributes["select"].Value.Contains("@Locator"))
				{
					XmlDocument myAccountDoc = new XmlDocument();
					XmlNode myNode = node.ParentNode.ParentNode.Attributes["value"];

					if (myNode != null && !string.IsNullOrEmpty(RadTextBoxPhoneNumber.Text))
					{
					    node.ParentNode.ParentNode.Attributes["value"].Value = RadTextBoxPhoneNumber.Text;
					}
				}
				if (node.Attributes["select"].Value.Contains("@OrganizationName"))
				{
					XmlDocument myAccountDoc = new XmlDocument();
					XmlNode myNode = node.ParentNode.ParentNode.Attributes["value"];

					if (myNode != null && !string.IsNullOrEmpty(RadTextBoxOrgName.Text))
					{
					    node.ParentNode.ParentNode.Attributes["value"].Value = RadTextBoxOrgName.Text;
					}
				}
				if (node.Attributes["select"].Value.Contains("@Street"))
				{
					XmlDocument myAccountDoc = new XmlDocument();
					XmlNode myNode = node.ParentNode.ParentNode.Attributes["value"];

					if (myNode != null && !string.IsNullOrEmpty(RadTextBoxStreet.Text))
					{
					    node.ParentNode.ParentNode.Attributes["value"].Value = RadTextBoxStreet.Text;
					}
				}
				if (node.Attributes["select"].Value.Contains("@City"))
				{
					XmlDocument myAccountDoc = new XmlDocument();
					XmlNode myNode = node.ParentNode.ParentNode.Attributes["value"];

					if (myNode != null && !string.IsNullOrEmpty(RadTextBoxCity.Text))
					{
					    node.ParentNode.ParentNode.Attributes["value"].Value = RadTextBoxCity.Text;
					}
				}
				if (node.Attributes["select"].Value.Contains("@Region"))
				{
					XmlDocument myAccountDoc = new XmlDocument();
					XmlNode myNode = node.ParentNode.ParentNode.Attributes["value"];

				    if (myNode != null && !string.IsNullOrEmpty(RadTextBoxRegion.Text))
				    {
				        node.ParentNode.ParentNode.Attributes["value"].Value = RadTextBoxRegion.Text;
				    }
				}
				if (node.Attributes["select"].Value.Contains("@PostalCode"))
				{
					XmlDocument myAccountDoc = new XmlDocument();
					XmlNode myNode = node.ParentNode.ParentNode.Attributes["value"];

					if (myNode != null && !string.IsNullOrEmpty(RadTextBoxPostcode.Text))
					{
					    node.ParentNode.ParentNode.Attributes["value"].Value = RadTextBoxPostcode.Text;
					}
				}


        }

        //create the delivery element from the content delivery
        XmlNodeList n = XmlHelper.GetDeliveryPart(xmlOrderDoc, "Delivery");
        // The part lookup is tried with "Delivery" and then with "delivery". If neither is found,
        // nothing is added to the basket and the caller does not navigate. Otherwise the part
        // replaces the basket's delivery part.
        if (n == null)
        {
            n = XmlHelper.GetDeliveryPart(xmlOrderDoc, "delivery");
            if (n == null)
            {
                return false;
            }
        }

        //add this newly create delivery to the basket
        BasketManager.RefreshBasketJdf(n, "//part[@type='delivery']", ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId), CurrentUserGuid);

        // True lets the caller move to the next page.
        return true;
    }


//this is the connect where the data is added to the order
    protected void nextHyperLink_Click(object sender, EventArgs e)
    {
        // xmlOrderDoc is not kept between requests, so it is rebuilt here before DoSubmit reads
        // it.
        BindDeliveryAddress();

        // An empty basket only raises an alert; no address is written and the page stays put.
        if (BasketManager.GetBasket(CurrentUserGuid).Count == 0)
        {
            pnl.Alert(Zalrivex.Skyline.Translations.Website.EmptyBasket);
        } else 
        {
            if (DoSubmit())
            {
                //after all of the data is done and dusted, move we can move on
                checkoutHeader.doNextButtonClicked();
            }
        }
        
    }

    /// <summary>
    /// Same flow as nextHyperLink_Click, for the image button.
    /// </summary>
    protected void NextImageButton_Click(object sender, ImageClickEventArgs e)
    {
        BindDeliveryAddress();

        if (BasketManager.GetBasket(CurrentUserGuid).Count == 0)
        {
            pnl.Alert(Zalrivex.Skyline.Translations.Website.EmptyBasket);
        }
        else
        {
            if (DoSubmit())
            {
                //after all of the data is done and dusted, move we can move on
                checkoutHeader.doNextButtonClicked();
            }
        }

    }
    /// <summary>
    /// Only hides the grid; its data is not reloaded.
    /// </summary>
    protected void uxButtonHideGrid_Click(object sender, EventArgs e)
    {
        RadGrid1.Visible = false;
    }
}
