/*
 * Lets a manager build a price-part query by clicking tokens from trees, a toolbar and a function
 * list. Each token becomes a link, text box or number box in pnlcreator. Each added token is also
 * recorded as a comma-joined entry in the ctrls list kept in view state, so LoadViewState can
 * rebuild these dynamic controls on every postback before their events fire. Saving walks the
 * visible tokens in panel order through retrievePartXML and createDocumentPart into an XML query
 * stored in lowercase by PricingManager. Opening a nested part hides the current tokens, rebuilds
 * the part's tokens from its XML through repopulateQuery and processNode, and records the path as
 * breadcrumbs, also kept in view state. When pid is null the default parts and constants are used;
 * otherwise those of that portal are used.
 */
namespace Zalrivex.Skyline.Web.Pages.Manager {
    
    
    public partial class Admin_PricePartCreator : ManagerBasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// When null, BindValues, the name checks and the save calls all work on the default price
        /// parts and constants; otherwise they use the portal with this ID.
        /// </summary>
        private System.Nullable<System.Guid> pid;

        protected System.Web.UI.WebControls.Label QuerySavedLabel;
        protected System.Web.UI.WebControls.Label MustSaveLabel;
        protected System.Web.UI.WebControls.Label NameAlreadExistsLabel;
        protected System.Web.UI.WebControls.Label nameErrorLabel;
        protected System.Web.UI.WebControls.Panel breadCrumbPanel;
        protected System.Web.UI.WebControls.Label priceSectionLabel;
        protected Telerik.Web.UI.RadComboBox PriceSectionDropDown;
        protected System.Web.UI.WebControls.Label partNameLabel;
        protected Telerik.Web.UI.RadTextBox partNameTextBox;
        protected Telerik.Web.UI.RadToolBar RadToolbar1;
        protected System.Web.UI.WebControls.Label functionLabel;
        protected Telerik.Web.UI.RadComboBox functions;
        protected System.Web.UI.WebControls.Panel pnlcreator;
        protected System.Web.UI.WebControls.Label Prices;
        protected Telerik.Web.UI.RadTreeView constantsTree;
        protected System.Web.UI.WebControls.Label OtherValuesLabel;
        protected Telerik.Web.UI.RadTreeView RadTreeView1;
        protected System.Web.UI.WebControls.Label jdfValuesLabel;
        protected Telerik.Web.UI.RadTreeView JDFTree;
        protected System.Web.UI.WebControls.Button RemoveButton;
        protected System.Web.UI.WebControls.Button RemoveAllItems;
        protected System.Web.UI.WebControls.Button SaveButton;
        protected System.Web.UI.WebControls.Button updateButton;
        protected System.Web.UI.WebControls.Label newNameLabel;
        protected Telerik.Web.UI.RadTextBox NewNameTextBox;
        protected System.Web.UI.WebControls.Button saveAsButton;
        protected System.Web.UI.WebControls.Label testPriceQueryHeader;
        protected System.Web.UI.WebControls.Label chooseAnOrderLabel;
        protected Telerik.Web.UI.RadGrid grdOrders;
        protected System.Web.UI.WebControls.Label MustSelectLabel;
        protected System.Web.UI.WebControls.Button TestButton;
        protected System.Web.UI.WebControls.Label ActualQueryLabel;
        protected Telerik.Web.UI.RadTextBox testTextBox;
        protected System.Web.UI.WebControls.Label FinalValueLable;
        protected Telerik.Web.UI.RadTextBox priceTextbox;
        protected System.Web.UI.WebControls.HiddenField hdnCurrentGuid;
        protected System.Web.UI.UpdatePanel updatePanel1;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;

        /// <summary>
        /// Holds one entry per token added through processControl, in the form
        /// "id,controltype,width,type,defaulttext", in the order the tokens were added.
        /// LoadViewState splits each entry on commas and reads only the first five pieces, so a
        /// field containing a comma is not read back whole.
        /// </summary>
        private System.Collections.ArrayList ctrls = new System.Collections.ArrayList();

        /// <summary>
        /// The tokens are created in code, so they must exist again with the same IDs on each
        /// postback for their posted values and click events to reach them. Rebuilding them here,
        /// right after the base class restores ViewState, creates them before postback data is
        /// loaded and before event handlers run.
        /// </summary>
        protected override void LoadViewState(object savedState) {
            base.LoadViewState(savedState);
            if ((this.ViewState["ctrls"] != null)) {
                this.ctrls = ((System.Collections.ArrayList)(this.ViewState["ctrls"]));
                string[] parts;
                foreach (string ctrl in this.ctrls) {
                    parts = ctrl.Split(',');
                    string id = parts[0];
                    string controlType = parts[1];
                    string width = parts[2];
                    string type = parts[3];
                    string defText = parts[4];
                    // Passing reload as true reuses the stored ID and skips addControlToViewState,
                    // so rebuilding does not append duplicate entries to ctrls.
                    this.processControl(controlType, true, id, width, type, defText, string.Empty, string.Empty, false);
                }
            }
            // Each breadcrumb is stored as "id,name"; only the ID is reused here, so the rebuilt
            // link keeps its ID and its click still routes to breadCrumb_Click. A separator label
            // with a fresh ID follows each link.
            if ((this.ViewState["breadCrumbs"] != null)) {
                System.Collections.ArrayList crumbs = ((System.Collections.ArrayList)(this.ViewState["breadCrumbs"]));
                foreach (string crumb in crumbs) {
                    System.Web.UI.WebControls.LinkButton link = new System.Web.UI.WebControls.LinkButton();
                    link.ID = crumb.Split(',')[0];
                    this.breadCrumbPanel.Controls.Add(link);
                    link.Click += new System.EventHandler(this.breadCrumb_Click);
                    System.Web.UI.WebControls.Label lbl = new System.Web.UI.WebControls.Label();
                    lbl.ID = Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("next");
                    this.breadCrumbPanel.Controls.Add(lbl);
                    lbl.Text = "&nbsp;>&nbsp;";
                }
            }
        }
        
        /// <summary>
        /// Only nodes that have a parent add a token, so clicking a group heading does nothing. The
        /// attributes set in BindValues or populateTreeViewJDFs supply the control type, width,
        /// token type and query text, and the node's text becomes the visible text.
        /// </summary>
        protected void treeview_nodeClick(object sender, Telerik.Web.UI.RadTreeNodeEventArgs e) {
            Telerik.Web.UI.RadTreeNode node = e.Node;
            if ((e.Node.ParentNode != null)) {
                string controlType = node.Attributes["controltype"];
                string width = node.Attributes["controlwidth"];
                string type = node.Attributes["type"];
                string defaultText = node.Attributes["defaulttext"];
                this.processControl(controlType, false, string.Empty, width, type, defaultText, node.Text, string.Empty, false);
            }
        }
        
        /// <summary>
        /// The fields are joined in the order that LoadViewState reads them back. Assigning the
        /// list to ViewState again keeps the saved state in step with the field.
        /// </summary>
        protected void addControlToViewState(string id, string controltype, string width, string type, string defaultText) {
            this.ctrls.Add(string.Concat(id, ",", controltype, ",", width, ",", type, ",", defaultText));
            this.ViewState["ctrls"] = this.ctrls;
        }
        
        /// <summary>
        /// Rebuilds three trees from scratch: JDF properties grouped under the headings loaded from
        /// the XML file, price parts grouped under their section names, and constants under a
        /// single "Prices" node. The save handlers call this after writing, so a newly saved part
        /// appears in the tree.
        /// </summary>
        protected void BindValues() {
            this.JDFTree.Nodes.Clear();
            this.RadTreeView1.Nodes.Clear();
            this.constantsTree.Nodes.Clear();
            this.JDFTree.LoadContentFile("~/treeView.xml");
            System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> jobTicketProperties = Zalrivex.Skyline.EntityClasses.OrderDetailEntity.GetPropertiesInGroup(Zalrivex.Skyline.Library.Enums.JdfGroup.JobTicket);
            // The indexes 0 to 3 address top-level nodes loaded from treeView.xml. That file must
            // list the property groups in exactly this order, or properties land under the wrong
            // heading.
            this.populateTreeViewJDFs(jobTicketProperties, 0);
            System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> documentBodyProperties = Zalrivex.Skyline.EntityClasses.OrderDetailEntity.GetPropertiesInGroup(Zalrivex.Skyline.Library.Enums.JdfGroup.DocumentBody);
            this.populateTreeViewJDFs(documentBodyProperties, 1);
            System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> frontCoverProperties = Zalrivex.Skyline.EntityClasses.OrderDetailEntity.GetPropertiesInGroup(Zalrivex.Skyline.Library.Enums.JdfGroup.FrontCoverStatus);
            this.populateTreeViewJDFs(frontCoverProperties, 2);
            System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> backCoverProperties = Zalrivex.Skyline.EntityClasses.OrderDetailEntity.GetPropertiesInGroup(Zalrivex.Skyline.Library.Enums.JdfGroup.BackCoverStatus);
            this.populateTreeViewJDFs(backCoverProperties, 3);
            Zalrivex.Skyline.HelperClasses.EntityCollection priceParts;
            if ((this.pid == null)) {
                priceParts = Zalrivex.Skyline.BusinessLayer.PricingManager.GetDefaultPriceParts(false);
            }
            else {
                priceParts = Zalrivex.Skyline.BusinessLayer.PricingManager.GetPortalPriceParts(this.pid.Value, false);
            }
            foreach (Zalrivex.Skyline.EntityClasses.PricePartEntity pricepart in priceParts) {
                // Parts whose section has ContainsPrices set to true are left out. A null flag
                // counts as false, so those parts are listed.
                if (!(pricepart.PriceSection.ContainsPrices ?? false)) {
                    Telerik.Web.UI.RadTreeNode item = new Telerik.Web.UI.RadTreeNode(pricepart.Name);
                    item.Attributes.Add("defaulttext", pricepart.Name);
                    item.Attributes.Add("controltype", "label");
                    item.Attributes.Add("type", "part");
                    item.Attributes.Add("controlwidth", "150");
                    // The section heading is created the first time a part from that section is
                    // met. Later parts from the same section are found by text and nested under
                    // the same heading.
                    Telerik.Web.UI.RadTreeNode fcitem = this.RadTreeView1.FindNodeByText(pricepart.PriceSection.Name);
                    if ((fcitem == null)) {
                        this.RadTreeView1.Nodes.Add(new Telerik.Web.UI.RadTreeNode(pricepart.PriceSection.Name));
                        fcitem = this.RadTreeView1.FindNodeByText(pricepart.PriceSection.Name);
                    }
                    fcitem.Nodes.Add(item);
                }
            }
            Zalrivex.Skyline.HelperClasses.EntityCollection constants;
            if ((this.pid == null)) {
                constants = Zalrivex.Skyline.BusinessLayer.PricingManager.GetAllDefaultConstants();
            }
            else {
                constants = Zalrivex.Skyline.BusinessLayer.PricingManager.GetAllPortalConstants(this.pid.Value);
            }
            foreach (Zalrivex.Skyline.EntityClasses.PricePartEntity constant in constants) {
                Telerik.Web.UI.RadTreeNode item = new Telerik.Web.UI.RadTreeNode(constant.Name);
                item.Attributes.Add("defaulttext", constant.Name);
                // A Number flag of true marks a numeric constant; false or null makes it a string
                // constant. This type is written into the query XML as the element name.
                if ((constant.Number.HasValue && constant.Number.Value)) {
                    item.Attributes.Add("type", "numberconstant");
                }
                else {
                    item.Attributes.Add("type", "stringconstant");
                }
                item.Attributes.Add("controltype", "label");
                item.Attributes.Add("controlwidth", "150");
                // Every constant goes under one "Prices" heading, which is created on demand for
                // the first constant.
                Telerik.Web.UI.RadTreeNode fcitem = this.constantsTree.FindNodeByText("Prices");
                if ((fcitem == null)) {
                    this.constantsTree.Nodes.Add(new Telerik.Web.UI.RadTreeNode("Prices"));
                    fcitem = this.constantsTree.FindNodeByText("Prices");
                }
                fcitem.Nodes.Add(item);
            }
        }
        
        /// <summary>
        /// The visible node text is the property name translated for the current portal. The
        /// defaulttext attribute, which becomes the query text, is the raw property name, so stored
        /// queries do not depend on the display language. The node at index Node must already exist
        /// in JDFTree.
        /// </summary>
        protected void populateTreeViewJDFs(System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> properties, int Node) {
            foreach (System.Reflection.PropertyInfo property in properties) {
                Telerik.Web.UI.RadTreeNode item = new Telerik.Web.UI.RadTreeNode(Zalrivex.Skyline.BusinessLayer.Extensions.JdfProperty.TranslatedValue(property, this.PortalId));
                object defaultText = (property.Name ?? string.Empty);
                item.Attributes.Add("defaulttext", defaultText.ToString());
                item.Attributes.Add("controltype", "label");
                item.Attributes.Add("type", "jdf");
                item.Attributes.Add("controlwidth", "150");
                this.JDFTree.Nodes[Node].Nodes.Add(item);
            }
        }
        
        /// <summary>
        /// Creates one token control and adds it to pnlcreator. With reload set to true it rebuilds
        /// a token from view state: it uses the given id, leaves Text unset and records nothing.
        /// Otherwise it takes a fresh ID from GetControlId, sets the visible text or value and
        /// appends an entry to ctrls. Any controlType other than label, textbox or numberbox
        /// creates nothing.
        /// </summary>
        protected void processControl(string controlType, bool reload, string id, string controlWidth, string type, string defaultText, string sourceText, string controlValue, bool repopulating) {
            switch (controlType.ToLower()) {
                case "label":
                    Zalrivex.Web.UI.Controls.PriceQueryLink link = new Zalrivex.Web.UI.Controls.PriceQueryLink();
                    if (!(reload)) {
                        link.ID = Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("label");
                    }
                    else {
                        link.ID = id;
                    }
                    // A label with empty query text is not placed in the panel.
                    if ((defaultText != string.Empty)) {
                        this.pnlcreator.Controls.Add(link);
                    }
                    // Only part tokens are clickable; a click opens the referenced part in
                    // link_Click.
                    if ((type == "part")) {
                        link.Click += new System.EventHandler(this.link_Click);
                    }
                    link.Type = type;
                    link.DefaultQueryText = defaultText;
                    link.ControlType = controlType;
                    if (!(reload)) {
                        link.Text = sourceText;
                        // The width recorded for a label is seven pixels per character of visible
                        // text. For example, "Paper" gives 35. Labels only record this value;
                        // their Width is never set from it.
                        this.addControlToViewState(link.ID, "label", ((sourceText.Length * 7)).ToString(), type, defaultText);
                    }
                    // Adding an "if", "elseif" or "return" token also appends a "(" operator, so
                    // the user enters the condition inside a group. For example, clicking "if"
                    // gives the tokens "if" and "(". This is skipped while repopulating, because
                    // the stored XML already holds that "(" operator.
                    if ((!(reload) 
                                && (!(repopulating) 
                                && ((defaultText.ToLower() == "if") 
                                || ((defaultText.ToLower() == "return") 
                                || (defaultText.ToLower() == "elseif")))))) {
                        // This call adds an operator token with query and visible text "(" and
                        // width "0".
                        this.processControl("label", false, string.Empty, "0", "op", "(", "(", string.Empty, true);
                    }
                    break;
                case "textbox":
                    Zalrivex.Web.UI.Controls.PriceQueryTextBox textbox = new Zalrivex.Web.UI.Controls.PriceQueryTextBox();
                    if (!(reload)) {
                        textbox.ID = Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("textbox");
                    }
                    else {
                        textbox.ID = id;
                    }
                    this.pnlcreator.Controls.Add(textbox);
                    textbox.Type = type;
                    textbox.DefaultQueryText = defaultText;
                    textbox.ControlType = controlType;
                    textbox.ControlWidth = controlWidth;
                    // controlWidth must parse as an integer, or int.Parse throws. The toolbar
                    // passes "50" or "150", and stored XML supplies the controlwidth attribute.
                    textbox.Width = System.Web.UI.WebControls.Unit.Pixel(int.Parse(controlWidth));
                    if (!(reload)) {
                        // A value is only passed in when rebuilding a part from its stored XML;
                        // tokens added from the toolbar start empty.
                        if ((controlValue != string.Empty)) {
                            textbox.Text = controlValue;
                        }
                        this.addControlToViewState(textbox.ID, "textbox", controlWidth, type, defaultText);
                    }
                    break;
                case "numberbox":
                    Zalrivex.Web.UI.Controls.PriceQueryNumberBox numberbox = new Zalrivex.Web.UI.Controls.PriceQueryNumberBox();
                    if (!(reload)) {
                        numberbox.ID = Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("numberbox");
                    }
                    else {
                        numberbox.ID = id;
                    }
                    this.pnlcreator.Controls.Add(numberbox);
                    numberbox.DecimalPlaces = 5;
                    numberbox.Type = type;
                    numberbox.DefaultQueryText = defaultText;
                    numberbox.ControlType = controlType;
                    numberbox.ControlWidth = controlWidth;
                    numberbox.Width = System.Web.UI.WebControls.Unit.Pixel(int.Parse(controlWidth));
                    if (!(reload)) {
                        if ((controlValue != string.Empty)) {
                            numberbox.Text = controlValue;
                        }
                        this.addControlToViewState(numberbox.ID, "numberbox", controlWidth, type, defaultText);
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Opening a nested part is allowed only when the current part has been saved or opened,
        /// that is, when hdnCurrentGuid is set; otherwise the save prompt is shown. The current
        /// tokens are hidden rather than removed, so their entries stay in ctrls and are still
        /// rebuilt on postback, and retrievePartXML skips them because they are hidden. The nested
        /// part is looked up by its name within pid, its tokens are rebuilt from its XML, and the
        /// name and section fields are locked.
        /// </summary>
        private void link_Click(object sender, System.EventArgs e) {
            bool unlocked = true;
            if ((this.hdnCurrentGuid.Value == string.Empty)) {
                unlocked = false;
            }
            if (unlocked) {
                foreach (System.Web.UI.Control ctrl in this.pnlcreator.Controls) {
                    ctrl.Visible = false;
                }
                string currentPart = this.partNameTextBox.Text;
                Zalrivex.Web.UI.Controls.PriceQueryLink clickedLink = ((Zalrivex.Web.UI.Controls.PriceQueryLink)(sender));
                // A part token's query text is the part's name, which is why it serves as the
                // lookup key here.
                Zalrivex.Skyline.EntityClasses.PricePartEntity pricepart = Zalrivex.Skyline.BusinessLayer.PricingManager.GetPricePart(clickedLink.DefaultQueryText, this.pid);
                this.hdnCurrentGuid.Value = pricepart.PricePartId.ToString();
                // The breadcrumb is added before partNameTextBox is overwritten, so the part being
                // left becomes the first crumb when the trail is empty.
                this.addBreadCrumb(pricepart.Name, currentPart);
                this.TestPricing(pricepart.PricePartQuery);
                this.partNameTextBox.Text = pricepart.Name;
                this.partNameTextBox.Enabled = false;
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(pricepart.PricePartQuery);
                this.repopulateQuery(doc);
                // Every item is deselected first so that only the opened part's section stays
                // selected.
                foreach (Telerik.Web.UI.RadComboBoxItem item in this.PriceSectionDropDown.Items) {
                    item.Selected = false;
                }
                this.PriceSectionDropDown.SelectedValue = pricepart.PriceSectionId.ToString();
                this.PriceSectionDropDown.Enabled = false;
            }
            else {
                this.MustSaveLabel.Visible = true;
            }
        }
        
        /// <summary>
        /// Appends a breadcrumb for the part being opened. When the trail is empty it first adds a
        /// crumb for the part being left. Each crumb is stored as "id,name" in the view-state list
        /// and shown as a link followed by a "&gt;" separator. For example, opening "Paper" while
        /// editing "Total" stores two crumbs and shows "Total &gt; Paper &gt;".
        /// </summary>
        protected void addBreadCrumb(string PartName, string currentPart) {
            System.Collections.ArrayList crumbs = new System.Collections.ArrayList();
            if ((this.ViewState["breadCrumbs"] != null)) {
                crumbs = (this.ViewState["breadCrumbs"] as System.Collections.ArrayList);
            }
            if ((crumbs.Count == 0)) {
                System.Web.UI.WebControls.LinkButton first = new System.Web.UI.WebControls.LinkButton();
                first.ID = Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("breadCrumb");
                this.breadCrumbPanel.Controls.Add(first);
                System.Web.UI.WebControls.Label firstlbl = new System.Web.UI.WebControls.Label();
                firstlbl.ID = Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("next");
                this.breadCrumbPanel.Controls.Add(firstlbl);
                firstlbl.Text = "&nbsp;>&nbsp;";
                first.Text = currentPart;
                first.Click += new System.EventHandler(this.breadCrumb_Click);
                crumbs.Add((first.ID + ("," + currentPart)));
            }
            System.Web.UI.WebControls.LinkButton link = new System.Web.UI.WebControls.LinkButton();
            link.ID = Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("breadCrumb");
            this.breadCrumbPanel.Controls.Add(link);
            link.Text = PartName;
            link.Click += new System.EventHandler(this.breadCrumb_Click);
            crumbs.Add((link.ID + ("," + PartName)));
            System.Web.UI.WebControls.Label lbl = new System.Web.UI.WebControls.Label();
            lbl.ID = Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("next");
            this.breadCrumbPanel.Controls.Add(lbl);
            lbl.Text = "&nbsp;>&nbsp;";
            this.ViewState["breadCrumbs"] = crumbs;
        }
        
        /// <summary>
        /// Loads the part named by the clicked crumb and trims the trail. Clicking the first crumb
        /// returns to the root part: the trail is emptied and the name and section fields are
        /// unlocked again. Clicking any other crumb keeps every crumb up to and including the
        /// clicked one. For example, with "Total &gt; Paper &gt; Ink", clicking "Paper" leaves
        /// "Total &gt; Paper". Crumbs are matched by name, so the first crumb with that name ends
        /// the trail.
        /// </summary>
        private void breadCrumb_Click(object sender, System.EventArgs e) {
            foreach (System.Web.UI.Control ctrl in this.pnlcreator.Controls) {
                ctrl.Visible = false;
            }
            string newPart = ((System.Web.UI.WebControls.LinkButton)(sender)).Text;
            Zalrivex.Skyline.EntityClasses.PricePartEntity pricepart = Zalrivex.Skyline.BusinessLayer.PricingManager.GetPricePart(newPart, this.pid);
            this.hdnCurrentGuid.Value = pricepart.PricePartId.ToString();
            this.TestPricing(pricepart.PricePartQuery);
            this.partNameTextBox.Text = pricepart.Name;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // The query is lowercased before parsing, which matches the lowercase form written by
            // the save handlers.
            doc.LoadXml(pricepart.PricePartQuery.ToLower());
            this.repopulateQuery(doc);
            foreach (Telerik.Web.UI.RadComboBoxItem item in this.PriceSectionDropDown.Items) {
                item.Selected = false;
            }
            this.PriceSectionDropDown.SelectedValue = pricepart.PriceSectionId.ToString();
            this.PriceSectionDropDown.Enabled = false;
            System.Collections.ArrayList otherCrumbs = new System.Collections.ArrayList();
            System.Collections.ArrayList crumbs;
            if ((this.ViewState["breadCrumbs"] != null)) {
                crumbs = ((System.Collections.ArrayList)(this.ViewState["breadCrumbs"]));
                // The second field of the first crumb is the root part's name.
                if ((crumbs[0].ToString().Split(',')[1].ToString() == newPart)) {
                    crumbs.Clear();
                    this.breadCrumbPanel.Controls.Clear();
                    this.partNameTextBox.Enabled = true;
                    this.PriceSectionDropDown.Enabled = true;
                }
                else {
                    foreach (string crumb in crumbs) {
                        if ((crumb.Split(',')[1] != newPart)) {
                            // Each kept crumb gets a new control ID because the old link controls
                            // are only hidden below, not removed from the panel.
                            otherCrumbs.Add((Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("breadCrumb") + ("," + crumb.Split(',')[1])));
                        }
                        else {
                            otherCrumbs.Add((Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("breadCrumb") + ("," + crumb.Split(',')[1])));
                            break;
                        }
                    }
                }
                // The old links and separators are hidden so that only the rebuilt trail shows.
                foreach (System.Web.UI.Control ctrl in this.breadCrumbPanel.Controls) {
                    ctrl.Visible = false;
                }
                crumbs.Clear();
                foreach (string crumb in otherCrumbs) {
                    crumbs.Add(crumb);
                    System.Web.UI.WebControls.LinkButton link = new System.Web.UI.WebControls.LinkButton();
                    link.ID = crumb.Split(',')[0];
                    this.breadCrumbPanel.Controls.Add(link);
                    link.Click += new System.EventHandler(this.breadCrumb_Click);
                    link.Text = crumb.Split(',')[1];
                    System.Web.UI.WebControls.Label lbl = new System.Web.UI.WebControls.Label();
                    lbl.ID = Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("next");
                    this.breadCrumbPanel.Controls.Add(lbl);
                    lbl.Text = "&nbsp;>&nbsp;";
                }
                this.ViewState["breadCrumbs"] = crumbs;
            }
        }
        
        /// <summary>
        /// Turns the serialised tokens into the query XML under a root "price" element named after
        /// partNameTextBox. Each entry is split on the separator character into text, controltype,
        /// type, width and displaytext. An operator "(" and a condition "if" open elements that
        /// stay open, so the following tokens nest inside them; ")" closes the innermost open
        /// element. Every other token is written as an empty element. For example, the tokens if,
        /// (, jdf Pages, ) produce an if element holding an operator "(" element that holds the jdf
        /// element.
        /// </summary>
        protected string createDocumentPart(System.Collections.ArrayList partstArrayList) {
            int openIfs = 0;
            System.IO.MemoryStream mStrm = new System.IO.MemoryStream();
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;
            System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(mStrm, settings);
            writer.WriteStartDocument();
            writer.WriteStartElement("price");
            writer.WriteAttributeString("name", this.partNameTextBox.Text);
            string[] parts;
            foreach (string part in partstArrayList) {
                parts = part.Split('\u001f');
                string text = parts[0];
                string control = parts[1];
                string type = parts[2];
                string width = parts[3];
                string displayText = parts[4];
                // An operator element's type attribute holds the operator text itself, for example
                // "+" or a function name chosen from the function list.
                if ((type == "op")) {
                    if ((text == ")")) {
                        writer.WriteEndElement();
                    }
                    else {
                        writer.WriteStartElement("operator");
                        writer.WriteAttributeString("type", text);
                    }
                    // "(" stays open and ")" has already closed its element above; every other
                    // operator is closed at once as an empty element.
                    if (((text != "(") 
                                && (text != ")"))) {
                        writer.WriteEndElement();
                    }
                }
                else {
                    // The condition text becomes the element name, so "if", "elseif" and "return"
                    // appear as elements. processNode turns any element name it does not otherwise
                    // know back into a condition token.
                    if ((type == "condition")) {
                        writer.WriteStartElement(text);
                        writer.WriteAttributeString("displaytext", displayText);
                        if ((text == "if")) {
                            openIfs = (openIfs + 1);
                        }
                        if ((text != "if")) {
                            writer.WriteEndElement();
                        }
                    }
                    else {
                        // Control tokens store the entered value and the box width so that
                        // processNode can recreate the same box with its content.
                        if ((type == "control")) {
                            writer.WriteStartElement("control");
                            writer.WriteAttributeString("controltype", control);
                            writer.WriteAttributeString("value", text);
                            writer.WriteAttributeString("controlwidth", width);
                            writer.WriteEndElement();
                        }
                        else {
                            if ((type == "numberconstant")) {
                                writer.WriteStartElement("numberconstant");
                                writer.WriteAttributeString("name", text);
                                writer.WriteEndElement();
                            }
                            else {
                                if ((type == "stringconstant")) {
                                    writer.WriteStartElement("stringconstant");
                                    writer.WriteAttributeString("name", text);
                                    writer.WriteEndElement();
                                }
                                else {
                                    if ((type == "jdf")) {
                                        writer.WriteStartElement("jdf");
                                        writer.WriteAttributeString("name", text);
                                        writer.WriteAttributeString("displaytext", displayText);
                                        writer.WriteEndElement();
                                    }
                                    else {
                                        if ((type == "part")) {
                                            writer.WriteStartElement("part");
                                            writer.WriteAttributeString("name", text);
                                            writer.WriteEndElement();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if ((openIfs > 0)) {
                int i;
                for (i = openIfs; (i < 1); i--) {
                    writer.WriteEndElement();
                }
            }
            // WriteEndDocument closes any elements that are still open, so an "if" element left
            // open by the loop is still closed in the output.
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            byte[] bytes = new byte[mStrm.Length];
            bytes = mStrm.ToArray();
            string partString = System.Text.Encoding.UTF8.GetString(bytes);
            // With the default XmlWriterSettings encoding, the writer emits a UTF-8 byte-order
            // mark, which decodes to one leading character. Substring(1) drops it, leaving a
            // string that starts at the root element.
            return partString.Substring(1);
        }
        
        /// <summary>
        /// Walks the top-level nodes of the parsed query, which is the "price" root. The recursion
        /// in processNode rebuilds the tokens with repopulating set, so no extra "(" tokens are
        /// added.
        /// </summary>
        protected void repopulateQuery(System.Xml.XmlDocument xml) {
            foreach (System.Xml.XmlNode node in xml) {
                this.processNode(node, false, true);
            }
        }
        
        /// <summary>
        /// Maps one query element back to a token through processControl with reload set to false,
        /// so each rebuilt token gets a new ID and a new entry in ctrls. The element name chooses
        /// the token: operator, jdf, the two constant kinds, control, part, nothing for the "price"
        /// root, and a condition label for any other name. Each element must carry the attributes
        /// read for its kind.
        /// </summary>
        protected void processNode(System.Xml.XmlNode node, bool childNode, bool repopulating) {
            if ((node.Name.ToLower() == "operator")) {
                this.processControl("label", false, Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("label"), "0", "op", node.Attributes["type"].Value, node.Attributes["type"].Value, string.Empty, repopulating);
            }
            else {
                if ((node.Name.ToLower() == "jdf")) {
                    this.processControl("label", false, Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("label"), "0", "jdf", node.Attributes["name"].Value, node.Attributes["displaytext"].Value, string.Empty, repopulating);
                }
                else {
                    if (((node.Name.ToLower() == "numberconstant") 
                                || (node.Name.ToLower() == "stringconstant"))) {
                        this.processControl("label", false, Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("label"), "0", node.Name, node.Attributes["name"].Value, node.Attributes["name"].Value, string.Empty, repopulating);
                    }
                    else {
                        if ((node.Name.ToLower() == "control")) {
                            this.processControl(node.Attributes["controltype"].Value, false, Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId(node.Attributes["controltype"].Value), node.Attributes["controlwidth"].Value, "control", string.Empty, string.Empty, node.Attributes["value"].Value, repopulating);
                        }
                        else {
                            if ((node.Name.ToLower() == "part")) {
                                this.processControl("label", false, Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("label"), "0", "part", node.Attributes["name"].Value, node.Attributes["name"].Value, string.Empty, repopulating);
                            }
                            else {
                                if ((node.Name != "price")) {
                                    this.processControl("label", false, Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("label"), "0", "condition", node.Name, node.Attributes["displaytext"].Value, string.Empty, repopulating);
                                }
                            }
                        }
                    }
                }
            }
            // Children are processed in document order after their parent's own token. A "("
            // operator element with children then gets a ")" token, which mirrors how
            // createDocumentPart nested it. For example, an operator "(" element holding a jdf
            // element yields "(", jdf, ")". An empty group has no children, so no ")" is added for
            // it.
            if (node.HasChildNodes) {
                foreach (System.Xml.XmlNode child in node.ChildNodes) {
                    this.processNode(child, true, repopulating);
                }
                if (((node.Name == "operator") 
                            && (node.Attributes["type"].Value == "("))) {
                    this.processControl("label", false, Zalrivex.Skyline.BusinessLayer.PricingManager.GetControlId("label"), "0", "op", ")", ")", string.Empty, repopulating);
                }
            }
        }
        
        /// <summary>
        /// Testing needs an order selected in the grid and a part that has been saved or opened.
        /// The order check runs first, so when both are missing only MustSelectLabel is shown.
        /// </summary>
        protected void TestPricing_Click(object sender, System.EventArgs e) {
            Zalrivex.Skyline.BusinessLayer.PricingManager.GetAllPricingFormulas(this.pid);
            if ((this.grdOrders.SelectedItems.Count == 0)) {
                this.MustSelectLabel.Visible = true;
                return;
            }
            System.Guid currentGuid = System.Guid.Empty;
            // This step requires a saved or opened part. Otherwise a prompt to save first is
            // shown.
            if ((this.hdnCurrentGuid.Value == string.Empty)) {
                this.MustSaveLabel.Visible = true;
                return;
            }
            currentGuid = new System.Guid(this.hdnCurrentGuid.Value);
            Zalrivex.Skyline.EntityClasses.PricePartEntity pricepart = Zalrivex.Skyline.BusinessLayer.PricingManager.GetPricePartById(currentGuid);
            // The grid's selected value must be an order detail GUID; the Guid constructor throws
            // on any other format.
            System.Guid orderguid = new System.Guid(this.grdOrders.SelectedValue.ToString());
            Zalrivex.Skyline.EntityClasses.OrderDetailEntity orderDetail = Zalrivex.Skyline.BusinessLayer.OrderManager.GetOrderDetail(orderguid);
            string jdf = orderDetail.Jdf;
            string partquery = pricepart.PricePartQuery;
            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
            xml.LoadXml(partquery);
            string value = string.Empty;
            this.priceTextbox.Text = value;
        }
        
        /// <summary>
        /// Runs when a part is opened. Unlike the test button, it does nothing when no order is
        /// selected, and it shows no message.
        /// </summary>
        private void TestPricing(string pricepartquery) {
            Zalrivex.Skyline.BusinessLayer.PricingManager.GetAllPricingFormulas(this.pid);
            if ((this.grdOrders.SelectedItems.Count > 0)) {
                System.Guid orderguid = new System.Guid(this.grdOrders.SelectedValue.ToString());
                Zalrivex.Skyline.EntityClasses.OrderDetailEntity orderDetail = Zalrivex.Skyline.BusinessLayer.OrderManager.GetOrderDetail(orderguid);
                string jdf = orderDetail.Jdf;
                string partquery = pricepartquery;
                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                xml.LoadXml(partquery);
                string value = string.Empty;
                this.priceTextbox.Text = value;
            }
        }
        
        /// <summary>
        /// The toolbar button's CommandName holds the query text, CommandArgument the token type
        /// and Text the visible text. For type "control", CommandName instead names the box to
        /// create: "numberbox" gets width 50, anything else 150, and the query text is left empty.
        /// Other types become labels with width "0". For example, CommandName "numberbox" with
        /// CommandArgument "control" adds a 50-pixel number box.
        /// </summary>
        protected void RadToolbar1_OnClick(object sender, Telerik.Web.UI.RadToolBarEventArgs e) {
            if ((e.Item is Telerik.Web.UI.RadToolBarButton)) {
                Telerik.Web.UI.RadToolBarButton btn = (e.Item as Telerik.Web.UI.RadToolBarButton);
                string defaultText = btn.CommandName;
                string type = btn.CommandArgument;
                string sourceText = btn.Text;
                string controlType = "label";
                string width;
                string part = type;
                if ((type.ToLower() == "control")) {
                    if ((defaultText.ToLower() == "numberbox")) {
                        width = "50";
                    }
                    else {
                        width = "150";
                    }
                    controlType = defaultText;
                    defaultText = string.Empty;
                }
                else {
                    width = "0";
                }
                this.processControl(controlType, false, string.Empty, width, part, defaultText, sourceText, string.Empty, false);
            }
        }
        
        /// <summary>
        /// Drops the last control in the panel and the last ctrls entry. Both are taken from the
        /// end, since tokens are appended to the panel and to the list as they are added.
        /// </summary>
        protected void RemoveButton_Click(object sender, System.EventArgs e) {
            int count = this.pnlcreator.Controls.Count;
            if ((count > 0)) {
                this.pnlcreator.Controls.RemoveAt((count - 1));
            }
            if ((this.ctrls.Count > 0)) {
                this.ctrls.RemoveAt((this.ctrls.Count - 1));
                this.ViewState["ctrls"] = this.ctrls;
            }
        }
        
        /// <summary>
        /// Clearing the list and storing it again means no tokens are rebuilt on the next postback.
        /// </summary>
        protected void RemoveAllItems_Click(object sender, System.EventArgs e) {
            this.ctrls.Clear();
            this.pnlcreator.Controls.Clear();
            this.ViewState["ctrls"] = this.ctrls;
        }
        
        /// <summary>
        /// A name is required. When no part of that name exists for pid, the tokens are saved as
        /// lowercased XML under the selected section, whose value must be a GUID. The new ID goes
        /// into hdnCurrentGuid, which enables opening nested parts and testing, and Save is swapped
        /// for Update and Save As. On a duplicate name only the message is shown. The trees are
        /// refreshed in either case.
        /// </summary>
        protected void SaveButton_Click(object sender, System.EventArgs e) {
            if ((this.partNameTextBox.Text == string.Empty)) {
                this.nameErrorLabel.Visible = true;
                return;
            }
            string savablePart = this.retrievePartXML();
            if ((Zalrivex.Skyline.BusinessLayer.PricingManager.DoesPricePartAlreadyExist(this.partNameTextBox.Text, this.pid) == false)) {
                this.hdnCurrentGuid.Value = Zalrivex.Skyline.BusinessLayer.PricingManager.AddNewPricePart(this.partNameTextBox.Text, savablePart.ToLower(), new System.Nullable<System.Guid>(new System.Guid(this.PriceSectionDropDown.SelectedValue)), this.pid).ToString();
                this.QuerySavedLabel.Visible = true;
                this.SaveButton.Visible = false;
                this.updateButton.Visible = true;
                this.saveAsButton.Visible = true;
                this.newNameLabel.Visible = true;
                this.NewNameTextBox.Visible = true;
            }
            else {
                this.NameAlreadExistsLabel.Visible = true;
            }
            this.BindValues();
        }
        
        /// <summary>
        /// hdnCurrentGuid must hold a GUID, meaning the part has been saved or opened; otherwise
        /// the Guid constructor throws. The duplicate-name check runs only when the name box is
        /// enabled and the name has changed. While a nested part is open the name box is disabled,
        /// so the part keeps its own name.
        /// </summary>
        protected void updateButton_Click(object sender, System.EventArgs e) {
            if ((this.partNameTextBox.Text == string.Empty)) {
                this.nameErrorLabel.Visible = true;
                return;
            }
            string savablePart = this.retrievePartXML();
            System.Guid priceid = System.Guid.Empty;
            Zalrivex.Skyline.EntityClasses.PricePartEntity pricePart;
            string name = this.partNameTextBox.Text;
            bool nameExists = false;
            priceid = new System.Guid(this.hdnCurrentGuid.Value);
            pricePart = Zalrivex.Skyline.BusinessLayer.PricingManager.GetPricePartById(priceid);
            if (((this.partNameTextBox.Enabled == true) 
                        && (name != pricePart.Name))) {
                nameExists = Zalrivex.Skyline.BusinessLayer.PricingManager.DoesPricePartAlreadyExist(name, this.pid);
            }
            if ((nameExists == false)) {
                Zalrivex.Skyline.BusinessLayer.PricingManager.UpdatePricePart(priceid, name, savablePart.ToLower(), new System.Nullable<System.Guid>(new System.Guid(this.PriceSectionDropDown.SelectedValue)), this.pid);
                this.QuerySavedLabel.Visible = true;
            }
            else {
                this.NameAlreadExistsLabel.Visible = true;
            }
            this.BindValues();
        }
        
        /// <summary>
        /// Stores the current tokens as a new part under the name in NewNameTextBox, provided that
        /// name is unused for pid. The new part then becomes the current one: its ID goes into
        /// hdnCurrentGuid and its name into partNameTextBox.
        /// </summary>
        protected void SaveAsButton_Click(object sender, System.EventArgs e) {
            if ((this.NewNameTextBox.Text == string.Empty)) {
                this.nameErrorLabel.Visible = true;
                return;
            }
            string savablePart = this.retrievePartXML();
            if ((Zalrivex.Skyline.BusinessLayer.PricingManager.DoesPricePartAlreadyExist(this.NewNameTextBox.Text, this.pid) == false)) {
                this.hdnCurrentGuid.Value = Zalrivex.Skyline.BusinessLayer.PricingManager.AddNewPricePart(this.NewNameTextBox.Text, savablePart.ToLower(), new System.Nullable<System.Guid>(new System.Guid(this.PriceSectionDropDown.SelectedValue)), this.pid).ToString();
                this.QuerySavedLabel.Visible = true;
                this.PriceSectionDropDown.Enabled = false;
                this.partNameTextBox.Text = this.NewNameTextBox.Text;
                this.SaveButton.Visible = false;
                this.NewNameTextBox.Text = string.Empty;
            }
            else {
                this.NameAlreadExistsLabel.Visible = true;
            }
            this.BindValues();
        }
        
        /// <summary>
        /// Serialises the visible tokens in panel order. Tokens hidden after opening another part
        /// are therefore left out. For text and number boxes the entered value is stored as the
        /// query text. Entries here hold text, controltype, type, width and displaytext, which is a
        /// different field order from the view-state list. Tokens with an empty controltype or type
        /// are dropped.
        /// </summary>
        protected string retrievePartXML() {
            System.Collections.ArrayList xmlArrayList = new System.Collections.ArrayList();
            foreach (System.Web.UI.Control ctrl in this.pnlcreator.Controls) {
                if (ctrl.Visible) {
                    string defaulttext = string.Empty;
                    string controltype = string.Empty;
                    string type = string.Empty;
                    string width = string.Empty;
                    string sourceText = string.Empty;
                    // The type is compared exactly, so only these three token classes are
                    // serialised; any other control in the panel is ignored.
                    if ((ctrl.GetType() == typeof(Zalrivex.Web.UI.Controls.PriceQueryTextBox))) {
                        Zalrivex.Web.UI.Controls.PriceQueryTextBox tb = ((Zalrivex.Web.UI.Controls.PriceQueryTextBox)(ctrl));
                        defaulttext = tb.Text;
                        controltype = tb.ControlType;
                        type = tb.Type;
                        width = tb.ControlWidth;
                    }
                    else {
                        if ((ctrl.GetType() == typeof(Zalrivex.Web.UI.Controls.PriceQueryLink))) {
                            Zalrivex.Web.UI.Controls.PriceQueryLink ql = ((Zalrivex.Web.UI.Controls.PriceQueryLink)(ctrl));
                            defaulttext = ql.DefaultQueryText;
                            controltype = ql.ControlType;
                            type = ql.Type;
                            sourceText = ql.Text;
                        }
                        else {
                            if ((ctrl.GetType() == typeof(Zalrivex.Web.UI.Controls.PriceQueryNumberBox))) {
                                Zalrivex.Web.UI.Controls.PriceQueryNumberBox ntb = ((Zalrivex.Web.UI.Controls.PriceQueryNumberBox)(ctrl));
                                defaulttext = ntb.Text;
                                controltype = ntb.ControlType;
                                type = ntb.Type;
                                width = ntb.ControlWidth;
                            }
                        }
                    }
                    if (((controltype != string.Empty) 
                                && (type != string.Empty))) {
                        string Query = string.Concat(defaulttext, "\u001f", controltype, "\u001f", type, "\u001f", width, "\u001f", sourceText);
                        xmlArrayList.Add(Query);
                    }
                }
            }
            string part = this.createDocumentPart(xmlArrayList);
            return part;
        }
        
        /// <summary>
        /// The grid lists the orders returned by GetAllOrdersInitialStatus for pid, which are the
        /// orders a part can be tested against.
        /// </summary>
        protected void grdOrders_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e) {
            this.grdOrders.DataSource = Zalrivex.Skyline.BusinessLayer.OrderManager.GetAllOrdersInitialStatus(this.pid);
        }
        
        /// <summary>
        /// Index 0 is treated as "no choice", so nothing is added for it. Any other choice adds an
        /// operator token whose visible text is the choice, with "Calc Numup" mapped to the query
        /// text "numup". Resetting the selection to index 0 lets the same function be picked again,
        /// because the change event only fires when the selection changes.
        /// </summary>
        protected void functions_OnSelectedIndexChanged(object sender, System.EventArgs e) {
            Telerik.Web.UI.RadComboBox dropDown = ((Telerik.Web.UI.RadComboBox)(sender));
            if ((dropDown.SelectedIndex != 0)) {
                string choice = dropDown.SelectedValue;
                string control;
                if ((choice == "Calc Numup")) {
                    control = "numup";
                }
                else {
                    control = choice;
                }
                this.processControl("label", false, string.Empty, "0", "op", control, choice, string.Empty, false);
                dropDown.SelectedIndex = 0;
            }
        }
        
        /// <summary>
        /// Casts the context profile to the generated ProfileCommon type for typed access.
        /// </summary>
        protected new ProfileCommon Profile {
            get {
                return ((ProfileCommon)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Casts the running application instance to the generated global_asax type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Casts the base master page to the site's MasterPage type.
        /// </summary>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
    }
}
