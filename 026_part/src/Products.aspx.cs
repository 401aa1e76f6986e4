/*
 * Admin page that links each remote document to a product, a workspace, a view preference and a
 * PDF export setting for the current portal. On first load it reads the portal's environment from
 * the database and hides the editor if there is none. Otherwise it fills four list boxes from the
 * database and from Global.Ws resource searches, then builds the document tree. Each document node
 * gets four child nodes showing its current assignments, and clicking a document preselects the
 * four lists from those children by position. Saving writes each selection through the helpers,
 * rebinds everything and restores the tree's state through the persistence manager, keyed by
 * session ID.
 */
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;
using Zalrivex.Skyline.Web.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using System.Xml;
using Telerik.Web.UI;

public partial class Admin_Chili_Products : BasePage
{
    private XmlElement SelectedNode;

    /// <summary>
    /// Ids returned by ChiliHelper.GetAssignedProducts for this portal, filled in BindTree and read
    /// in UxTreeView_NodeDataBound to pick each document's icon, so it must be set before the tree
    /// is data-bound.
    /// </summary>
    private List<Guid> Assigned;

    protected override void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request; on postbacks the event handlers rebind what they
        // change.
        if (!IsPostBack)
        {
            UxTree.SingleExpandPath = true;
            TranslateUi();
            SkylineEntities efContext = GetEfContext();
            // FirstOrDefault yields null when the portal has no row, which the check below treats
            // as unconfigured.
            string environment = efContext.ChiliPortals.Where((ChiliPortal cp) => cp.PortalId == PortalId).Select((ChiliPortal cp) => cp.Environment).FirstOrDefault();
            // Kept in a hidden field so BindTree and UxTree_NodeClick can read the environment on
            // later postbacks without querying again.
            hEnvironment.Value = environment;
            if (string.IsNullOrEmpty(environment))
            {
                UxLabelError.Visible = true;
                UxContainerPanel.Visible = false;
                return;
            }
            if (string.IsNullOrEmpty(Global.ChiliApiKey))
            {
                // Response.Redirect with a single argument ends the response, so BindItems is not
                // reached.
                Response.Redirect("~/Error/Error.aspx?error=The connection to the Skyline Publish server has not been configured correctly");
            }
            BindItems();
        }
    }

    private void BindItems()
    {
        // The lists are bound before the tree because UxTreeView_NodeDataBound falls back to
        // HfDefaultWorkspace, HfDefaultView and HfDefaultPdfExport, which the list binders set.
        BindProducts();
        BindWorkspaces();
        BindViewSettings();
        BindPdfSettings();
        BindTree();
    }

    private void BindTree()
    {
        string environment = hEnvironment.Value;
        // Any exception from setting the environment is ignored and binding continues.
        try
        {
            Global.Ws.SetWorkingEnvironment(Global.ChiliApiKey, environment);
        }
        catch (Exception)
        {
        }
        Global.Ws.EnvironmentGetCurrent(Global.ChiliApiKey);
        Assigned = ChiliHelper.GetAssignedProducts(GetEfContext(), PortalId);
        string value = Global.Ws.ResourceGetTree(Global.ChiliApiKey, "Documents", "", includeSubDirectories: true, includeFiles: true);
        // The raw tree XML is cached in a hidden field so the node handlers can look items up
        // without fetching it again.
        HiddenChiliDocuments.Value = value;
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(value);
        // Matches fileInfo elements only under second-level items (tree/item/item); deeper ones
        // stay, and UxTreeView_NodeDataBound skips nodes whose FullPath contains "fileInfo".
        XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//tree/item/item/fileInfo");
        // Walks from the end so each removal cannot shift an index still to be visited.
        for (int num = xmlNodeList.Count - 1; num >= 0; num--)
        {
            xmlNodeList[num].ParentNode.RemoveChild(xmlNodeList[num]);
        }
        XmlDataSource xmlDataSource = new XmlDataSource();
        xmlDataSource.Data = xmlDocument.InnerXml;
        xmlDataSource.EnableCaching = false;
        // Each item under the root element becomes a top-level tree node.
        xmlDataSource.XPath = "tree/item";
        UxTree.DataSource = xmlDataSource;
        UxTree.DataBind();
        List<RadTreeNode> list = new List<RadTreeNode>();
        // Matches are collected first and removed in a second loop; the match is exact and
        // case-sensitive on the text "orders", and removal targets the root node collection.
        foreach (RadTreeNode allNode in UxTree.GetAllNodes())
        {
            if (allNode.Text == "orders")
            {
                list.Add(allNode);
            }
        }
        foreach (RadTreeNode item in list)
        {
            UxTree.Nodes.Remove(item);
        }

        // The key exists only after SaveTree has run in this session, so state is restored only on
        // postbacks that follow a save.
        if (Page.IsPostBack && base.Session["CustomPersistenceSettingsKey"] != null)
        {
            string storageProviderKey = (base.Session["CustomPersistenceSettingsKey"].ToString());
            RadPersistenceManager1.StorageProviderKey = storageProviderKey;
            RadPersistenceManager1.LoadState();
            // A selected document's first four descendants are the assignment children added in
            // UxTreeView_NodeDataBound (product, workspace, view, PDF, in that order); the count
            // check keeps the indexes below in range.
            if (UxTree.SelectedNode != null && UxTree.SelectedNode.GetAllNodes().Count >= 4)
            {
                IList<RadTreeNode> allNodes = UxTree.SelectedNode.GetAllNodes();
                SetListDefault(allNodes[0].Text, UxListProduts);
                SetListDefault(allNodes[1].Text, UxListWorkspaces);
                SetListDefault(allNodes[2].Text, UxListBoxView);
                SetListDefault(allNodes[3].Text, UxListBoxPdf);
            }
        }
    }

    private void SaveTree()
    {
        // The session ID serves as the storage key; storing it in session is also what tells
        // BindTree that saved state exists.
        base.Session["CustomPersistenceSettingsKey"] = (base.Session.SessionID);
        string storageProviderKey = (base.Session["CustomPersistenceSettingsKey"].ToString());
        RadPersistenceManager1.StorageProviderKey = storageProviderKey;
        RadPersistenceManager1.SaveState();
    }

    private void BindProducts()
    {
        // When this setting is "true" in any letter case, portalId stays null and the query
        // compares against null instead of the current portal.
        string configString = ConfigHelper.GetConfigString("formscreator.usedefault", null, GetEfContext());
        Guid? portalId = null;
        if (!(configString.ToLower() == "true"))
        {
            portalId = PortalId;
        }
        else
        {
            Guid? guid = (portalId = null);
            portalId = guid;
        }
        // Deleted and template products are excluded and the rest are sorted by Name.
        var list = GetEfContext().Products.Where((Product p) => p.PortalId == portalId && !p.Deleted && !p.TemplateProduct).OrderBy(p => p.Name).Select(p => new { p.Name, p.ProductId, p.PortalId })
            .ToList();
        _ = list.Count;
        UxListProduts.DataSource = list;
        UxListProduts.DataTextField = "Name";
        // The value is the product id, which UxButtonSave_Click parses back with new Guid.
        UxListProduts.DataValueField = "ProductId";
        UxListProduts.DataBind();
    }

    private void BindWorkspaces()
    {
        // Each child element of the search result's root becomes an item with its name attribute
        // as text and its id attribute as value.
        Guid defaultWorkspace = ChiliHelper.GetDefaultWorkspace(GetEfContext(), PortalId);
        string xml = Global.Ws.ResourceSearch(Global.ChiliApiKey, "WorkSpaces", "");
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(xml);
        UxListWorkspaces.Items.Clear();
        RadListBoxItem radListBoxItem;
        // Every child of the root is cast to XmlElement, so the result is expected to contain only
        // elements.
        foreach (XmlElement childNode in xmlDocument.DocumentElement.ChildNodes)
        {
            radListBoxItem = new RadListBoxItem();
            radListBoxItem.Text = childNode.GetAttribute("name");
            radListBoxItem.Value = childNode.GetAttribute("id");
            // Plain string comparison against Guid.ToString, which gives lowercase hex with
            // hyphens, so only an id in that exact form is marked as default.
            if (radListBoxItem.Value == defaultWorkspace.ToString())
            {
                // The plain name is stored for the tree's fallback text; the list item itself gets
                // the " (default)" suffix, which is why SetListDefault accepts both forms.
                HfDefaultWorkspace.Value = radListBoxItem.Text;
                radListBoxItem.Text += " (default)";
                radListBoxItem.Style.Add("font-weight", "bold");
                radListBoxItem.Style.Add("color", "black");
            }
            UxListWorkspaces.Items.Add(radListBoxItem);
        }
        // Sorting runs after the items are added, so the default item sorts by its suffixed text.
        UxListWorkspaces.Sort = RadListBoxSort.Ascending;
        UxListWorkspaces.SortItems();
    }

    private void BindViewSettings()
    {
        // Same pattern as BindWorkspaces, for view preferences, with the default name kept in
        // HfDefaultView.
        Guid defaultView = ChiliHelper.GetDefaultView(GetEfContext(), PortalId);
        string xml = Global.Ws.ResourceSearch(Global.ChiliApiKey, "ViewPreferences", "");
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(xml);
        UxListBoxView.Items.Clear();
        RadListBoxItem radListBoxItem;
        foreach (XmlElement childNode in xmlDocument.DocumentElement.ChildNodes)
        {
            radListBoxItem = new RadListBoxItem();
            radListBoxItem.Text = childNode.GetAttribute("name");
            radListBoxItem.Value = childNode.GetAttribute("id");
            if (radListBoxItem.Value == defaultView.ToString())
            {
                HfDefaultView.Value = radListBoxItem.Text;
                radListBoxItem.Text += " (default)";
                radListBoxItem.Style.Add("font-weight", "bold");
                radListBoxItem.Style.Add("color", "black");
            }
            UxListBoxView.Items.Add(radListBoxItem);
        }
        UxListBoxView.Sort = RadListBoxSort.Ascending;
        UxListBoxView.SortItems();
    }

    private void BindPdfSettings()
    {
        // Same pattern as BindWorkspaces, for PDF export settings, with the default name kept in
        // HfDefaultPdfExport.
        Guid defaultPdfExport = ChiliHelper.GetDefaultPdfExport(GetEfContext(), PortalId);
        string xml = Global.Ws.ResourceSearch(Global.ChiliApiKey, "PdfExportSettings", "");
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(xml);
        UxListBoxPdf.Items.Clear();
        RadListBoxItem radListBoxItem;
        foreach (XmlElement childNode in xmlDocument.DocumentElement.ChildNodes)
        {
            radListBoxItem = new RadListBoxItem();
            radListBoxItem.Text = childNode.GetAttribute("name");
            radListBoxItem.Value = childNode.GetAttribute("id");
            if (radListBoxItem.Value == defaultPdfExport.ToString())
            {
                HfDefaultPdfExport.Value = radListBoxItem.Text;
                radListBoxItem.Text += " (default)";
                radListBoxItem.Style.Add("font-weight", "bold");
                radListBoxItem.Style.Add("color", "black");
            }
            UxListBoxPdf.Items.Add(radListBoxItem);
        }
        UxListBoxPdf.Sort = RadListBoxSort.Ascending;
        UxListBoxPdf.SortItems();
    }

    private void TranslateUi()
    {
        UxLabelAdminHeading.Text = "Publisher Products";
    }

    protected void UxButtonRemove_Click(object sender, EventArgs e)
    {
        // hfDocId holds the id of the document last clicked; the tree is rebound only when the
        // helper reports a change.
        if (ProductHelper.RemoveAssignedProduct(GetEfContext(), new Guid(hfDocId.Value), PortalId))
        {
            BindTree();
        }
    }

    protected void UxButtonRemoveWorkspace_Click(object sender, EventArgs e)
    {
        // Rebinding refreshes the workspace child node, which then falls back to the default
        // workspace name.
        if (ChiliHelper.RemoveAssignedWorkspace(GetEfContext(), new Guid(hfDocId.Value), PortalId))
        {
            BindTree();
        }
    }

    protected void UxListWorkspaces_SelectedIndexChanged(object sender, EventArgs e)
    {
        _ = UxListWorkspaces.SelectedIndex;
    }

    protected void UxButtonDefaultWorksapce_Click(object sender, EventArgs e)
    {
        // With nothing selected the default is left unchanged.
        if (UxListWorkspaces.SelectedIndex == -1)
        {
            return;
        }
        ChiliHelper.SetDefaultWorkspace(GetEfContext(), PortalId, new Guid(UxListWorkspaces.SelectedValue));
        // Rebinding the list moves the " (default)" marker and updates HfDefaultWorkspace.
        BindWorkspaces();
    }

    protected void UxBottonDefaultPdf_Click(object sender, EventArgs e)
    {
        if (UxListBoxPdf.SelectedIndex == -1)
        {
            return;
        }
        // Rebinding the list moves the " (default)" marker and updates HfDefaultPdfExport.
        ChiliHelper.SetDefaultPdf(GetEfContext(), PortalId, new Guid(UxListBoxPdf.SelectedValue));
        BindPdfSettings();
    }

    protected void UxTree_NodeClick(object sender, RadTreeNodeEventArgs e)
    {
        RadTreeNode selectedNode = e.Node;
        // Assignment child nodes carry "NotClickable" and nodes without a value carry an empty
        // string; both hide Save so no save can target them.
        if (e.Node.Value == "" || e.Node.Value == "NotClickable")
        {
            UxButtonSave.Visible = false;
            return;
        }
        string value = e.Node.Value;
        XmlDocument xmlDocument = new XmlDocument();
        // Uses the cached tree XML, falling back to a fresh fetch when the hidden field is empty.
        string value2 = ((!string.IsNullOrEmpty(HiddenChiliDocuments.Value)) ? HiddenChiliDocuments.Value : Global.Ws.ResourceGetTree(Global.ChiliApiKey, "Documents", "", includeSubDirectories: true, includeFiles: true));
        xmlDocument.LoadXml(value2);
        // Searches the whole tree for the item whose id attribute equals the clicked node's value.
        XmlElement xmlElement = (XmlElement)xmlDocument.DocumentElement.SelectSingleNode("//item[@id='" + value + "']");
        if (selectedNode != null)
        {
            // Documents show a preview and preselect the lists; folders only hide the preview.
            if (xmlElement.GetAttribute("isFolder") != "true")
            {
                UxTree.SelectedNode.ExpandChildNodes();
                UxTree.SelectedNode.Expanded = true;
                ChiliDoc1.Visible = true;
                UxButtonBack.Visible = true;
                UxButtonSave.Visible = true;
                using (SkylineEntities skylineEntities = new SkylineEntities())
                {
                    string text = skylineEntities.ChiliConfigs.Select((ChiliConfig c) => c.WsUrl).FirstOrDefault();
                    // Keeps the service URL up to and including its last slash, e.g. "a/b/c.asmx"
                    // becomes "a/b/", then appends the environment and the download path.
                    int num = text.LastIndexOf("/") + 1;
                    text = text.Substring(0, num);
                    string url = text + hEnvironment.Value + "/download.aspx?type=medium&resourceName=Documents&id=" + selectedNode.Value + "&apiKey=" + Global.ChiliApiKey + "&pageNum=1";
                    ChiliDoc1.DocTitle(selectedNode.Text);
                    ChiliDoc1.DocImage(url);
                    ChiliDoc1.HideSelect();
                    string value3 = selectedNode.Value;
                    // Stored for UxButtonSave_Click and the remove handlers, which parse it as a
                    // Guid.
                    hfDocId.Value = value3;
                    IList<RadTreeNode> allNodes = selectedNode.GetAllNodes();
                    // Indexes 0 to 3 follow the order in which UxTreeView_NodeDataBound adds the
                    // four assignment children.
                    SetListDefault(allNodes[0].Text, UxListProduts);
                    SetListDefault(allNodes[1].Text, UxListWorkspaces);
                    SetListDefault(allNodes[2].Text, UxListBoxView);
                    SetListDefault(allNodes[3].Text, UxListBoxPdf);
                }
            }
            else
            {
                ChiliDoc1.Visible = false;
            }
        }
    }

    /// <summary>
    /// Runs once for each bound node; any exception is swallowed, leaving that node with its
    /// default icon and no assignment children.
    /// </summary>
    protected void UxTreeView_NodeDataBound(object sender, RadTreeNodeEventArgs e)
    {
        try
        {
            string value = e.Node.Value;
            if (e.Node.FullPath != null && e.Node.FullPath.Contains("fileInfo"))
            {
                return;
            }
            XmlDocument xmlDocument = new XmlDocument();
            string value2 = ((!string.IsNullOrEmpty(HiddenChiliDocuments.Value)) ? HiddenChiliDocuments.Value : Global.Ws.ResourceGetTree(Global.ChiliApiKey, "Documents", "", includeSubDirectories: true, includeFiles: true));
            xmlDocument.LoadXml(value2);
            XmlElement xmlElement = (XmlElement)xmlDocument.DocumentElement.SelectSingleNode("//item[@id='" + value + "']");
            string attribute = xmlElement.GetAttribute("id");
            // Folders get the folder icon; every other item is treated as a document whose id must
            // parse as a Guid.
            if (xmlElement.GetAttribute("isFolder") == "true")
            {
                e.Node.ImageUrl = "~/images/chiliimages/24/Folder.png";
            }
            else
            {
                Guid item = new Guid(attribute);
                // Documents that appear in Assigned get a distinct icon.
                if (Assigned.Contains(item))
                {
                    e.Node.ImageUrl = "~/images/chiliimages/24/chili_document_24.png";
                }
                else
                {
                    e.Node.ImageUrl = "~/images/chiliimages/24/Document_24.png";
                }
                string assignedProduct = ProductHelper.GetAssignedProduct(GetEfContext(), new Guid(attribute), PortalId);
                string text = string.Empty;
                string text2 = string.Empty;
                ChiliDocumentWorkspace assignedWorkspace = ChiliHelper.GetAssignedWorkspace(GetEfContext(), new Guid(attribute), PortalId);
                if (assignedWorkspace != null)
                {
                    text = assignedWorkspace.WorkspaceName;
                }
                ChiliPdfSetting assignedPdfSetting = ChiliHelper.GetAssignedPdfSetting(GetEfContext(), new Guid(attribute), PortalId);
                if (assignedPdfSetting != null)
                {
                    text2 = assignedPdfSetting.PdfSettingName;
                }
                string assignedViewPreference = ChiliHelper.GetAssignedViewPreference(GetEfContext(), new Guid(attribute), PortalId);
                RadTreeNode radTreeNode = new RadTreeNode();
                // "NotClickable" makes UxTree_NodeClick ignore these children, and the
                // NoNodeSelect class styles them as not selectable.
                radTreeNode.Value = "NotClickable";
                radTreeNode.ImageUrl = "/images/ChiliImages/12/BlueSquare.jpg";
                // "(hidden)" marks a document with no product assigned.
                radTreeNode.Text = ((!string.IsNullOrEmpty(assignedProduct)) ? assignedProduct : "(hidden)");
                radTreeNode.CssClass = "NoNodeSelect";
                e.Node.Nodes.Add(radTreeNode);
                radTreeNode = new RadTreeNode();
                radTreeNode.Value = "NotClickable";
                radTreeNode.ImageUrl = "/images/ChiliImages/12/GreenSquare.jpg";
                // Without its own workspace a document shows the portal default name from
                // HfDefaultWorkspace, which is empty when no listed workspace matched the default
                // id.
                radTreeNode.Text = ((!string.IsNullOrEmpty(text)) ? text : HfDefaultWorkspace.Value);
                radTreeNode.CssClass = "NoNodeSelect";
                e.Node.Nodes.Add(radTreeNode);
                radTreeNode = new RadTreeNode();
                radTreeNode.Value = "NotClickable";
                radTreeNode.ImageUrl = "/images/ChiliImages/12/OrangeSquare.jpg";
                radTreeNode.Text = ((!string.IsNullOrEmpty(assignedViewPreference)) ? assignedViewPreference : HfDefaultView.Value);
                radTreeNode.CssClass = "NoNodeSelect";
                e.Node.Nodes.Add(radTreeNode);
                radTreeNode = new RadTreeNode();
                radTreeNode.Value = "NotClickable";
                radTreeNode.ImageUrl = "/images/ChiliImages/12/RedSquare.jpg";
                radTreeNode.Text = ((!string.IsNullOrEmpty(text2)) ? text2 : HfDefaultPdfExport.Value);
                radTreeNode.CssClass = "NoNodeSelect";
                e.Node.Nodes.Add(radTreeNode);
            }
        }
        catch (Exception)
        {
        }
    }

    protected void UxButtonBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Admin/default.aspx");
    }

    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        // The tree state is saved before BindItems rebinds, so BindTree can restore the expansion
        // and selection the user had.
        SaveTree();
        // With no product selected, any existing product assignment is removed;
        // UxButtonDisableProduct_Click clears the selection to allow this.
        if (UxListProduts.SelectedIndex != -1)
        {
            Guid docid = new Guid(hfDocId.Value);
            Guid productid = new Guid(UxListProduts.SelectedValue);
            ProductHelper.AddProductToFolder(GetEfContext(), docid, productid, PortalId);
        }
        else
        {
            Guid docid2 = new Guid(hfDocId.Value);
            ProductHelper.RemoveAssignedProduct(GetEfContext(), docid2, PortalId);
        }
        // For workspace, view and PDF, a missing selection only raises an alert and leaves any
        // existing assignment in place.
        if (UxListWorkspaces.SelectedIndex != -1)
        {
            Guid docid3 = new Guid(hfDocId.Value);
            Guid workspace = new Guid(UxListWorkspaces.SelectedValue);
            ChiliHelper.AddWorkspaceToDocument(GetEfContext(), docid3, workspace, UxListWorkspaces.SelectedItem.Text, PortalId);
        }
        else
        {
            UxDocPanel.Alert(Website.SelectWorkspace);
        }
        if (UxListBoxView.SelectedIndex != -1)
        {
            Guid docid4 = new Guid(hfDocId.Value);
            Guid viewpreference = new Guid(UxListBoxView.SelectedValue);
            ChiliHelper.AddViewToDocument(GetEfContext(), docid4, viewpreference, UxListBoxView.SelectedItem.Text, PortalId);
        }
        else
        {
            UxDocPanel.Alert(Website.SelectViewSetting);
        }
        if (UxListBoxPdf.SelectedIndex != -1)
        {
            Guid docid5 = new Guid(hfDocId.Value);
            Guid pdsetting = new Guid(UxListBoxPdf.SelectedValue);
            ChiliHelper.AddPdfSettingToDocument(GetEfContext(), docid5, pdsetting, UxListBoxPdf.SelectedItem.Text, PortalId);
        }
        else
        {
            UxDocPanel.Alert(Website.SelectPdfSetting);
        }
        // Rebinding rebuilds the lists and tree, and BindTree then reselects the lists from the
        // restored node.
        BindItems();
        UxDocPanel.Alert(Website.SavedOk);
    }

    /// <summary>
    /// Clears the selection, then selects every item whose text equals val or val + " (default)";
    /// for example, "Basic" matches both "Basic" and "Basic (default)". With no match the list is
    /// left with no selection.
    /// </summary>
    private void SetListDefault(string val, RadListBox list)
    {
        list.ClearSelection();
        foreach (RadListBoxItem item in list.Items)
        {
            if (item.Text == val || item.Text == val + " (default)")
            {
                item.Selected = true;
            }
        }
    }

    protected void UxButtonViewDefault_Click(object sender, EventArgs e)
    {
        if (UxListBoxView.SelectedIndex == -1)
        {
            return;
        }
        // Rebinding the list moves the " (default)" marker and updates HfDefaultView.
        ChiliHelper.SetDefaultView(GetEfContext(), PortalId, new Guid(UxListBoxView.SelectedValue));
        BindViewSettings();
    }

    protected void UxButtonDisableProduct_Click(object sender, EventArgs e)
    {
        // The next save then removes the document's product assignment.
        UxListProduts.ClearSelection();
    }
}
