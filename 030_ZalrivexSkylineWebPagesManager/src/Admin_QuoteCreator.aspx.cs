/*
 * Code-behind for five manager pages that handle quote requests and pricing setup, handing storage
 * and lookups to PricingManager and OrderManager and rebinding their grids or repeaters after
 * changes. Admin_QuoteRequests lists quote requests for the portal chosen in PortalSelector1 and
 * redirects with the order id in the query string. Admin_QuoteCreator reads that id, shows the
 * order's details with a one-row nested table for entering a quote and notes, and saves the quotes
 * on submit. The portal pricing page assigns and orders price parts per portal. The last two pages
 * manage number constants, sections and parts, either for the portal in pid or, when pid is null,
 * for the defaults.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseSpecific;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.JavaScriptServices;
using Zalrivex.Skyline.Web.Library;
using Zalrivex.Skyline.Web.WebServices;
using SD.LLBLGen.Pro.DQE.SqlServer;
using SD.LLBLGen.Pro.ORMSupportClasses;

using System.Data.SqlClient;
using Telerik.Web.UI;
using eWorld.UI;
using Zalrivex.Skyline.Web.Pages;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public partial class Admin_QuoteCreator : ManagerBasePage
    {
        protected Label noExpiryError;
        /// <summary>
        /// Made visible by the submit handler when a quote box is left empty.
        /// </summary>
        protected Label noQuoteError;
        protected RadGrid RadGrid1;
        protected WebControls_AdminFooter AdminFooter1;

        /// <summary>
        /// The unique names must match the UniqueName of the master table's columns in the markup,
        /// since each header is looked up by that name.
        /// </summary>
        protected void TranslateUI()
        {
            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("OrderDetailId").HeaderText = Translations.Website.OrderDetailId;
            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("OrderDate").HeaderText = Translations.Website.OrderDate;
            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("ProductName").HeaderText = Translations.Website.Product;
            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("Pages").HeaderText = Translations.Website.Pages;
            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("Document").HeaderText = Translations.Website.Document;
            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("Quantity").HeaderText = Translations.Website.Quantity;
        }

        protected string Gettranslation()
        {

            return Translations.Website.View;
        }
        /// <summary>
        /// Reuses the master page's window manager and adds the 600 by 400 OrderPreview window only
        /// if it is not already there, so repeated calls do not duplicate it. If the master has no
        /// MasterRadWindowManager, nothing is added.
        /// </summary>
        private void AddRadWindows()
        {
            RadWindowManager rwmRadWindowManager = (RadWindowManager)this.Page.Master.FindControl("MasterRadWindowManager1");
            if (rwmRadWindowManager != null)
            {
                RadWindow rw = (RadWindow)rwmRadWindowManager.FindControl("OrderPreview");
                if (rw == null)
                {
                    rw = new RadWindow();
                    rw.ID = "OrderPreview";
                    rw.Width = Unit.Pixel(600);
                    rw.Height = Unit.Pixel(400);
                    rw.Behaviors = WindowBehaviors.Close | WindowBehaviors.Move;
                    rwmRadWindowManager.Windows.Add(rw);
                }
            }
        }

        /// <summary>
        /// The order id comes from the id query parameter, and the Guid constructor throws if it is
        /// missing or malformed. Only master-table requests reload the order details.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            if (!e.IsFromDetailTable)
            {
                Guid OrderId = new System.Guid(Request.QueryString["id"]);
                EntityCollection orderDetails = OrderManager.GetOrderDetailsForQuote(OrderId);

                this.RadGrid1.DataSource = orderDetails;
                
            }
            // Set for master and detail requests alike, so every order detail row gets a nested
            // table of exactly one item, which holds the quote and notes inputs.
            this.RadGrid1.MasterTableView.DetailTables[0].DataSource = getBlankDataset();
        }

        /// <summary>
        /// Builds one table with a single column "col" and a single row holding an empty string.
        /// Its only purpose is to give the detail table one item to render per parent row.
        /// </summary>
        protected DataSet getBlankDataset()
        {
            DataSet blankDataset = new DataSet();
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(new DataColumn("col"));
            blankDataset.Tables.Add(dataTable);
            DataRow dr = blankDataset.Tables[0].NewRow();
            dr["col"] = "";
            blankDataset.Tables[0].Rows.Add(dr);
            return blankDataset;
        }
        /// <summary>
        /// ItemCreated also runs when items are rebuilt on postback, so the labels of the UserTable
        /// rows stay translated even without a rebind.
        /// </summary>
        protected void RadGrid1_ItemCreated(object sender, GridItemEventArgs e)
        {
            
            if (e.Item.OwnerTableView.Name == "UserTable")
            {
                Label l = e.Item.FindControl("Quotelabel") as Label;
                Label l1 = e.Item.FindControl("QuoteNotesLabel") as Label;
                if (l != null)
                    l.Text = Translations.Website.Quote;
                if (l1 != null)
                    l1.Text = Translations.Website.Notes;
            }
        }

        /// <summary>
        /// Builds one PriceQuoteEntity per nested item and saves them together. If any quote box is
        /// empty, the method returns before AddQuotes, so no quote from that submit is stored.
        /// </summary>
        private void AdminFooter1_submit(object sender, submitEventArgs e)
        {
            noExpiryError.Visible = false;
            noQuoteError.Visible = false;
            ArrayList values = new ArrayList();

            foreach (GridDataItem i in RadGrid1.MasterTableView.Items)
            {
                // The detail id is read from the rendered cell text, so the OrderDetailId column
                // must show the raw Guid.
                Guid OrderDetailId = new Guid(i["OrderDetailId"].Text);
                // This is the nested table filled by getBlankDataset, so it normally holds one
                // item per order detail.
                GridDataItemCollection items = i.ChildItem.NestedTableViews[0].Items;

                foreach (GridDataItem child in items)
                {
                    PriceQuoteEntity p = new PriceQuoteEntity();
                    RadNumericTextBox rntb = (RadNumericTextBox)child.FindControl("QuoteTextBox");
                    string quote = rntb.Text;

                    RadTextBox quoteNote = (RadTextBox)child.FindControl("QuoteNotesTextBox");
                    string quoteNotes = quoteNote.Text;

                    if (quote == string.Empty)
                    {
                        noQuoteError.Visible = true;
                        return;
                    }
                    // Uses the server's local time.
                    p.DateCreated = System.DateTime.Now;
                    p.OrderDetailId = OrderDetailId;
                    // Parsed with the invariant culture, so "12.50" becomes 12.50m whatever the
                    // request culture is.
                    p.Quote = decimal.Parse(quote, System.Globalization.CultureInfo.InvariantCulture);
                    p.QuoteNotes = quoteNotes;

                    values.Add(p);
                }
            }
            // Runs only after every nested item has passed the empty check and been collected.
            PricingManager.AddQuotes(values);

            {
                // Runs after the quotes are stored and reads the order id from the query string
                // again. A false result leaves the user on this page with an alert.
                bool sentMessage = PricingManager.QuoteComplete(GetEfContext(), new Guid(Request.QueryString["id"]));
                if (!sentMessage)
                {
                    ShowMessageBox(Translations.Website.UnableToSendQuoteEmail, Translations.Website.EmailError);                    
                }
                // The redirect runs only when the message was sent, so the startup scripts
                // registered just above are rendered with this response.
                else
                    Response.Redirect("QuoteRequests.aspx");
            }
        }
        
        //Method for show messagebox
        #region
        private void ShowMessageBox(string message, string title)
        {
            // Both scripts are registered under fixed keys, and a second registration with the
            // same key in one request does not add another script. The message and title are
            // placed inside single-quoted script strings.
            Page page = HttpContext.Current.Handler as Page;
            page.RegisterStartupScript("key2", "<script>alert('" + message + "');</script>");
            page.RegisterStartupScript("key3", "<script>document.title = '" + title + "';</script>");
        }
        #endregion
    }


    public partial class Admin_QuoteRequests : ManagerBasePage
    {
        protected WebControls_PortalSelector PortalSelector1;
        protected RadGrid RadGrid1;
        protected WebControls_AdminFooter AdminFooter1;

        /// <summary>
        /// Inside this class the name Translations refers to this method, so the translation
        /// strings are reached through the fully qualified Zalrivex.Skyline.Translations.
        /// </summary>
        protected void Translations()
        {

            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("OrderId").HeaderText = Zalrivex.Skyline.Translations.Website.OrderId;
            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("OrderDate").HeaderText = Zalrivex.Skyline.Translations.Website.OrderDate;
            this.RadGrid1.MasterTableView.Columns.FindByUniqueName("NumberOfItems").HeaderText = Zalrivex.Skyline.Translations.Website.NumberOfItems;
            this.RadGrid1.MasterTableView.NoMasterRecordsText = Zalrivex.Skyline.Translations.Website.Norecordstodisplay;

        }


        protected string Gettranslation()
        {
            return Zalrivex.Skyline.Translations.Website.CreateQuote;
        }

        /// <summary>
        /// The portal id is taken from PortalSelector1.Selected by converting its string form to a
        /// Guid.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            RadGrid1.DataSource = PricingManager.GetAllQuoteRequestsForPortal(new Guid(PortalSelector1.Selected.ToString()));
        }


        /// <summary>
        /// Each call asks OrderManager for the count of one order's detail items.
        /// </summary>
        protected int GetOrderDetailCount(Guid orderId)
        {
            return OrderManager.GetNumberOfOrderDetailItems(orderId);
        }

        /// <summary>
        /// The link's CommandArgument carries the order id. Parsing it first means a malformed
        /// value throws before any redirect. It is passed as the id query parameter, the key the
        /// quote creator reads.
        /// </summary>
        protected void createQuoteLink_Click(object sender, EventArgs e)
        {
            Guid orderId = new Guid(((LinkButton)sender).CommandArgument);
            Response.Redirect("quotecreator.aspx?id=" + orderId);
        }

        /// <summary>
        /// Reloads the quote requests for the newly chosen portal.
        /// </summary>
        public void PortalSelector1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RadGrid1.DataSource = PricingManager.GetAllQuoteRequestsForPortal(new Guid(PortalSelector1.Selected.ToString()));
            RadGrid1.Rebind();
        }
    }


    public partial class Admin_Pricing_PortalPricing : ManagerBasePage
    {
        protected WebControls_PortalSelector PortalSelector1;
        protected Label priceAlreadyAssignedLabel;
        protected Label availablePriceslabel;
        protected ListBox lstPriceParts;
        protected Button addPriceToPortalButton;
        protected Repeater PricesRepeater;
        /// <summary>
        /// Holds the highest order value reported by the last BindPriceParts call. ShowMoveDown
        /// compares against it, and a new assignment takes this value plus one.
        /// </summary>
        protected HiddenField hdncount;
        protected UpdatePanel updatePanel1;
        protected WebControls_AdminFooter AdminFooter1;

        public void PortalSelector1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BindPriceParts();
        }

        /// <summary>
        /// Order 1 is the top position, so order 1 gives false and order 2 gives true.
        /// </summary>
        public bool ShowMoveUp(int order)
        {
            if (order > 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Depends on BindPriceParts having stored the maximum first. With hdncount "3", order 3
        /// gives false and order 2 gives true.
        /// </summary>
        public bool ShowMoveDown(int order)
        {
            if (order == int.Parse(hdncount.Value))
                return false;
            else
                return true;
        }

        /// <summary>
        /// The command argument is "partId,order", split at the comma. The move is scoped to the
        /// selected portal, and the rebind refreshes the order values and hdncount.
        /// </summary>
        public void MoveUp(object sender, CommandEventArgs e)
        {
            string[] args = e.CommandArgument.ToString().Split(new char[] { ',' });
            Guid pricepartid = new Guid(args[0]);
            int pricepartOrder = Convert.ToInt32(args[1]);

            PricingManager.MovePricePartOrderUp(pricepartid, pricepartOrder, new Guid(PortalSelector1.Selected.ToString()));

            BindPriceParts();
        }

        /// <summary>
        /// Mirrors MoveUp with the same "partId,order" argument, but moves the part one place down.
        /// </summary>
        public void MoveDown(object sender, CommandEventArgs e)
        {
            string[] args = e.CommandArgument.ToString().Split(new char[] { ',' });
            Guid pricepartid = new Guid(args[0]);
            int pricepartOrder = Convert.ToInt32(args[1]);

            PricingManager.MovePricePartOrderDown(pricepartid, pricepartOrder, new Guid(PortalSelector1.Selected.ToString()));

            BindPriceParts();
        }

        /// <summary>
        /// The command argument is the price part id. Only its assignment to the selected portal is
        /// removed, and the lists are then rebuilt.
        /// </summary>
        protected void confirmButton_Clicked(object sender, CommandEventArgs e)
        {
            PricingManager.DeleteFromPortal(new Guid(e.CommandArgument.ToString()), new Guid(PortalSelector1.Selected.ToString()));

            BindPriceParts();
        }

        /// <summary>
        /// Refreshes both the applied parts and the list of parts that can still be added.
        /// </summary>
        protected void BindPriceParts()
        {
            int maxOrder = 0;
            PricesRepeater.DataSource = PricingManager.GetAppliedPortalPriceParts(new Guid(PortalSelector1.Selected.ToString()), out maxOrder);
            // Stored before DataBind so ShowMoveDown, called while binding the repeater, sees the
            // new maximum.
            hdncount.Value = maxOrder.ToString();
            PricesRepeater.DataBind();

            lstPriceParts.DataSource = PricingManager.GetPortalPricePartsThatReturnPrices(new Guid(PortalSelector1.Selected.ToString()));
            // Each list item shows a part's name and carries its pricepartId as the value, which
            // addPriceToPortalButton_Click parses as a Guid.
            lstPriceParts.DataTextField = "name";
            lstPriceParts.DataValueField = "pricepartId";
            lstPriceParts.DataBind();
        }

        /// <summary>
        /// Nothing happens when no list item is selected. A part that is already assigned only
        /// shows priceAlreadyAssignedLabel.
        /// </summary>
        protected void addPriceToPortalButton_Click(object sender, EventArgs e)
        {
            if (lstPriceParts.SelectedValue != string.Empty)
            {
                Guid priceparId = new Guid(lstPriceParts.SelectedValue);

                if (PricingManager.IsPricePartAssigned(priceparId, new Guid(PortalSelector1.Selected.ToString())))
                    priceAlreadyAssignedLabel.Visible = true;
                else
                {
                    // Appends the part at the end of the order. With hdncount "4", the new part
                    // gets order 5.
                    PricingManager.AssignPricePartToPortal(priceparId, new Guid(PortalSelector1.Selected.ToString()), int.Parse(hdncount.Value) + 1);

                    BindPriceParts();
                }
            }
        }
    }

    public partial class Admin_Pricing_NumberConstants : ManagerBasePage
    {
        /// <summary>
        /// When null, the page works on the default constants. Otherwise it works on the portal
        /// with this id.
        /// </summary>
        private Guid? pid;
        protected Label AlreadyExistsError;
        protected Label partsErrorLabel;
        protected RadTextBox PartsErrorListbox;
        protected RadGrid numberGrid;
        protected Label AddNewNumberConstantLabel;
        protected Label numberConstantName;
        protected RadTextBox numberConstantNameTextbox;
        protected Label numberConstantsValueLabel;
        protected NumericBox constantNumberBox;
        protected Button numberConstantSubmit;
        protected Label numberError;
        protected WebControls_AdminFooter AdminFooter1;
        protected UpdatePanel UpdatePanel1;

        protected void numberGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (pid.HasValue)
            {
                // The nullable id is converted to a Guid through its string form.
                numberGrid.DataSource = PricingManager.GetPortalNumberConstants(new Guid(pid.ToString()));
            }
            else
            {
                numberGrid.DataSource = PricingManager.GetDefaultNumberConstants();
            }
        }

        /// <summary>
        /// Returns the constantvalue attribute of the first node in the stored XML, or an empty
        /// string for empty input. The whole text is lowercased first, so attribute names match in
        /// any case and the value comes back lowercase. For example, &lt;NumberConstant Name="Rate"
        /// ConstantValue="2.5"/&gt; gives "2.5". A null XmlResolver means no external resources are
        /// resolved while loading.
        /// </summary>
        protected string GetText(string query)
        {
            XmlDocument doc;
            if (query != string.Empty)
            {
                doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(query.ToLower());

                foreach (XmlNode node in doc)
                {
                    string numberConstantValue = node.Attributes["constantvalue"].Value;
                    return numberConstantValue;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the edited value from the NumericBox at Controls[1] of the Value cell. Name and
        /// PricePartId come from the row's data keys, so the grid must declare both as
        /// DataKeyNames. The part keeps its name, and only its stored XML changes.
        /// </summary>
        protected void numberGrid_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem item = (GridEditableItem)e.Item;
            string value = ((NumericBox)item["Value"].Controls[1]).Text;
            string name = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["Name"].ToString();
            Guid partId = new Guid(((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["PricePartId"].ToString());

            // The constant is stored as a lowercased numberconstant element, its name escaped.
            value = "<numberconstant name=\"" + System.Security.SecurityElement.Escape(name.ToLower()) + "\" constantvalue=\"" + value.ToLower() + "\"/>";

            // For example, name "Tax Rate" with value "0.2" is stored as <numberconstant name="tax
            // rate" constantvalue="0.2"/>, in the scope given by pid.
            PricingManager.UpdatePricePart(partId, name, value.ToLower(), null, pid);            
        }

        /// <summary>
        /// Both the name and the value are required, or numberError is shown. A name that already
        /// exists in the pid scope shows AlreadyExistsError. Otherwise the constant is stored in
        /// the same XML form the update uses, and the inputs are cleared. The grid is rebound on
        /// every path.
        /// </summary>
        protected void numberConstantSubmit_Click(object sender, EventArgs e)
        {
            AlreadyExistsError.Visible = false;
            string Name = numberConstantNameTextbox.Text;
            string Value = constantNumberBox.Text;
            if (Name != string.Empty && Value != string.Empty)
            {
                if (!PricingManager.DoesPricePartAlreadyExist(Name, pid))
                {
                    Value = "<numberconstant name=\"" + System.Security.SecurityElement.Escape(Name.ToLower()) + "\" constantvalue=\"" + Value.ToLower() + "\"/>";
                    PricingManager.AddConstant(Name, Value.ToLower(), true, false, pid);
                    numberError.Visible = false;
                    constantNumberBox.Text = string.Empty;
                    numberConstantNameTextbox.Text = string.Empty;
                }
                else
                {
                    AlreadyExistsError.Visible = true;
                }
            }
            else
            {
                numberError.Visible = true;
            }
            numberGrid.Rebind();
        }

        /// <summary>
        /// Looks up the parts that use this part, by its name and id, before deleting it. If two
        /// parts depend on it, the text box gets two rows listing both names, and the part is kept.
        /// Deletion and rebinding happen only when none are found.
        /// </summary>
        protected void DeletePartButton_Click(object sender, CommandEventArgs e)
        {
            partsErrorLabel.Visible = false;
            PartsErrorListbox.Visible = false;
            PartsErrorListbox.Text = string.Empty;
            Guid id = new Guid(e.CommandArgument.ToString());
            PricePartEntity p = PricingManager.GetPricePartById(id);
            bool hasDependencies = false;
            DataTable temp = PricingManager.GetPartsUsingPart(p.Name, id);

            PartsErrorListbox.Rows = temp.Rows.Count;

            if (temp.Rows.Count > 0)
            {
                partsErrorLabel.Visible = true;
                PartsErrorListbox.Visible = true;
                foreach (DataRow dr in temp.Rows)
                {
                    PartsErrorListbox.Text += dr["Name"] + Environment.NewLine;
                }
                hasDependencies = true;
            }

            if (!hasDependencies)
            {
                PricingManager.DeletePart(id);
                numberGrid.Rebind();
            }
        }
    }


    public partial class Admin_Pricing_PriceSections : ManagerBasePage
    {
        /// <summary>
        /// When null, sections and parts are the defaults. Otherwise they belong to the portal with
        /// this id.
        /// </summary>
        public Guid? pid;
        protected RadTextBox PortalsErrorListbox;
        protected Label partsErrorLabel;
        protected RadTextBox PartsErrorListbox;
        protected Label sectionFullError;
        protected RadGrid radGrid1;
        protected Label AddnewSectionLabel;
        protected Label NewSectionLabel;
        protected RadTextBox NewSectionTextbox;
        protected Label NewSectionBlankEror;
        protected Label SectionAlreadyExistsError;
        protected WebControls_AdminFooter AdminFooter1;
        protected UpdatePanel UpdatePanel1;

        /// <summary>
        /// A blank name shows NewSectionBlankEror, and a name that already exists in the pid scope
        /// shows SectionAlreadyExistsError. Otherwise the section is added with the flag false. The
        /// grid is rebound in all three cases.
        /// </summary>
        private void AdminFooter1_submit(object sender, submitEventArgs e)
        {
            if (NewSectionTextbox.Text == string.Empty)
            {
                NewSectionBlankEror.Visible = true;
            }
            else if (!PricingManager.DoesSectionAlreadyExist(NewSectionTextbox.Text, pid))
            {
                PricingManager.AddNewSection(NewSectionTextbox.Text, false, pid);
            }
            else
            {
                SectionAlreadyExistsError.Visible = true;
            }
            radGrid1.Rebind();
        }

        /// <summary>
        /// Only the top-level table is loaded here. Nested part tables are filled by
        /// RadGrid1_DetailTableDataBind.
        /// </summary>
        protected void radGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (!e.IsFromDetailTable)
            {
                BindGrid();
            }
        }

        /// <summary>
        /// Takes the section id from the parent row's PriceSectionId data key. It loads default
        /// parts when pid is null, and that portal's parts otherwise.
        /// </summary>
        protected void RadGrid1_DetailTableDataBind(object source, GridDetailTableDataBindEventArgs e)
        {
            GridDataItem dataItem = e.DetailTableView.ParentItem;
            Guid sectionId = new Guid(((GridEditableItem)dataItem).GetDataKeyValue("PriceSectionId").ToString());

            if (!pid.HasValue)
            {
                e.DetailTableView.DataSource = PricingManager.GetDefaultPricePartsInSection(sectionId);
            }
            else
            {
                e.DetailTableView.DataSource = PricingManager.GetPortalPricePartsInSection(new Guid(pid.ToString()), sectionId);
            }
        }

        /// <summary>
        /// The new name comes from the first control of the name cell. The display flag is always
        /// passed as false.
        /// </summary>
        protected void radGrid1_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem item = (GridEditableItem)e.Item;
            string name = ((RadTextBox)item["name"].Controls[0]).Text;
            bool display = false;          
            Guid partSectionId = new Guid(((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["PriceSectionId"].ToString());

            PricingManager.UpdateSection(partSectionId, name, display);
        }

        /// <summary>
        /// Chooses the portal's sections when pid is set, and the default sections otherwise.
        /// </summary>
        protected void BindGrid()
        {
            if (pid.HasValue)
            {
                radGrid1.DataSource = PricingManager.GetPriceSections(pid);
            }
            else
            {
                radGrid1.DataSource = PricingManager.GetDefaultPriceSections();
            }
        }

        /// <summary>
        /// Deletes the section whose id is the command argument, then rebinds the grid.
        /// </summary>
        protected void DeleteSectionButton_Click(object sender, CommandEventArgs e)
        {
            Guid id = new Guid(e.CommandArgument.ToString());
            PricingManager.DeletePriceSection(id);
            radGrid1.Rebind();
        }

        /// <summary>
        /// A section holding three price parts gives false. Only a section with no parts gives
        /// true.
        /// </summary>
        protected bool ShowGroupDelete(Guid id)
        {
            EntityCollection sectionParts = PricingManager.GetAllPricePartsInSection(id);
            if (sectionParts.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Checks for portal assignments first. If the part is assigned to any portal, the portal
        /// names are listed and the part-dependency lookup is skipped. Otherwise the parts that use
        /// it are listed as on the number constants page. The part is deleted only when neither
        /// check finds anything.
        /// </summary>
        protected void DeletePartButton_Click(object sender, CommandEventArgs e)
        {
            PartsErrorListbox.Text = string.Empty;
            PortalsErrorListbox.Text = string.Empty;
            PortalsErrorListbox.Visible = false;
            partsErrorLabel.Visible = false;
            PartsErrorListbox.Visible = false;
            Guid id = new Guid(e.CommandArgument.ToString());
            PricePartEntity p = PricingManager.GetPricePartById(id);

            EntityCollection pricepartIsInPortals = PricingManager.GetPortalsPartAssignedTo(id);
            bool hasDependencies = false;
            if (pricepartIsInPortals.Count > 0)
            {
                PortalsErrorListbox.Visible = true;
                foreach (PortalPricePartEntity portalprice in pricepartIsInPortals)
                {
                    PortalsErrorListbox.Text += portalprice.Portal.PortalName + Environment.NewLine;
                }
                hasDependencies = true;
            }
            else
            {
                DataTable temp = PricingManager.GetPartsUsingPart(p.Name, id);
                PartsErrorListbox.Rows = temp.Rows.Count;

                if (temp.Rows.Count > 0)
                {
                    partsErrorLabel.Visible = true;
                    PartsErrorListbox.Visible = true;

                    foreach (DataRow dr in temp.Rows)
                    {
                        PartsErrorListbox.Text += dr["Name"] + Environment.NewLine;
                    }
                    hasDependencies = true;
                }
            }

            if (!hasDependencies)
            {
                PricingManager.DeletePart(id);
                radGrid1.Rebind();
            }
        }

        /// <summary>
        /// The part id comes from the link's CommandArgument. Only a host viewing a portal (pid
        /// set) is sent with that portal id. For example, a host with pid X goes to
        /// PricePartCreator.aspx?id=&lt;part&gt;&amp;portalid=X, and everyone else gets
        /// portalid=global.
        /// </summary>
        protected void ViewSectionButton_Click(object sender, EventArgs e)
        {
            Guid Part_id = new Guid(((LinkButton)sender).CommandArgument);
            if (Global.IsHost())
            {
                if (!pid.HasValue)
                {
                    Response.Redirect("PricePartCreator.aspx?id=" + Part_id + "&portalid=global");
                }
                else
                {
                    Response.Redirect("PricePartCreator.aspx?id=" + Part_id + "&portalid=" + pid);
                }
            }
            else
            {
                Response.Redirect("PricePartCreator.aspx?id=" + Part_id + "&portalid=global");
            }
        }
        /// <summary>
        /// Follows the same host and pid rules as ViewSectionButton_Click, but passes the section
        /// id as sectid so a new part is created in that section.
        /// </summary>
        protected void imgAddNew_Click(object sender, EventArgs e)
        {
            string secid = ((LinkButton)sender).CommandArgument;
            if (Global.IsHost())
            {
                if (!pid.HasValue)
                {
                    Response.Redirect("PricePartCreator.aspx?sectid=" + secid + "&portalid=global");
                }
                else
                {
                    Response.Redirect("PricePartCreator.aspx?sectid=" + secid + "&portalid=" + pid);
                }
            }
            else
            {
                Response.Redirect("PricePartCreator.aspx?sectid=" + secid + "&portalid=" + "global");
            }
        }
    }
}
