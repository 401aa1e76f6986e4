/*
 * Lets a user browse a document tree fetched as XML from the service in Global.Ws, preview one
 * document, copy it for editing, or delete it. BindTree fetches the tree once and keeps the raw
 * XML in ViewState under treeXML. Each later request parses that XML again and finds the item
 * element for the selected node, holding it in selectedNode. ShowFileInfo and the edit and delete
 * handlers read id, path and isFolder from that element, so they rely on Page_Load having found it
 * first.
 */
using ASP;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.Web.Pages;
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;

public partial class Admin_Chili : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage,IRequiresSessionState
{
    /// <summary>
    /// The item element for the selected node, found again from ViewState on every request; it
    /// stays null when nothing is selected.
    /// </summary>
    private XmlElement selectedNode;
    private string key;

    protected new ProfileCommon Profile { get { return (ProfileCommon)Context.Profile; } }
    protected new global_asax ApplicationInstance { get { return (global_asax) Context.ApplicationInstance; } }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        AllowHosts = true;
    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        #region Bind the tree
        // Only the first GET fetches the tree; postbacks keep the TreeView nodes from view state
        // and read item attributes from ViewState["treeXML"].
        if (!IsPostBack)
        {
            BindTree();
        }

        string userId = (string)System.Web.HttpContext.Current.Session["ws_user"];

        if (tree.SelectedNode == null)
        {
            fileInfo.Visible = false;
            return;
        }

        fileInfo.Visible = true;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml((string)this.ViewState["treeXML"]);

        // The XPath matches an item element at any depth whose id equals the node value, e.g.
        // value 42 gives //item[@id='42']; with no match the cast yields null.
        selectedNode = (XmlElement)doc.DocumentElement.SelectSingleNode("//item[@id='" + tree.SelectedNode.Value + "']");
        #endregion
    }
    private void BindTree()
    {
        string treeXmlString = Global.Ws.ResourceGetTree(Global.ChiliApiKey, "Documents", "", true, true);
        // Kept so postbacks can look up item attributes without calling the service again.
        this.ViewState["treeXML"] = treeXmlString;
        XmlDataSource xmlDataSource = new XmlDataSource();
        xmlDataSource.Data = treeXmlString;
        xmlDataSource.EnableCaching = false;
        // With caching off, the control binds this exact string; the XPath binds the item elements
        // directly under the root tree element, and their nested elements become child nodes.
        xmlDataSource.XPath = "tree/item";

        tree.DataSource = xmlDataSource;
        tree.DataBind();

        string languages = Global.Ws.ResourceSearch(Global.ChiliApiKey, "Languages", "");
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(languages);
    }

    protected void tree_SelectedNodeChanged(object sender, EventArgs e)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml((string)this.ViewState["treeXML"]);
        selectedNode = (XmlElement)doc.DocumentElement.SelectSingleNode("//item[@id='" + tree.SelectedNode.Value + "']");
        ShowFileInfo();
    }

    private void ShowFileInfo()
    {
        editorView.Visible = false;
        fileInfo.Visible = true;
        #region get informations about the chosen file
        // This local TreeNode hides the field of the same name; only the null check uses it, while
        // the attribute reads go through this.selectedNode.
        TreeNode selectedNode = tree.SelectedNode;
        if (selectedNode != null)
        {
            // Uses the XmlElement that tree_SelectedNodeChanged found for the clicked node.
            if (this.selectedNode.GetAttribute("isFolder") != "true")
            {
                fileInfo.Visible = true;
                string id = this.selectedNode.GetAttribute("id");
                string infos = Global.Ws.ResourceItemGetXML(Global.ChiliApiKey, "Documents", id);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(infos);



                // The reply is XML whose root element carries the preview url and the item name as
                // attributes.
                string imageUrl = Global.Ws.ResourceItemGetURL(Global.ChiliApiKey, "Documents", id, "medium", 1);
                XmlDocument docUrl = new XmlDocument();
                docUrl.LoadXml(imageUrl);
                string imageSrc = docUrl.DocumentElement.GetAttribute("url");
                string name = docUrl.DocumentElement.GetAttribute("itemName");
                UxLabelDocName.Text = name;
                // The image control points at ChiliPreview.aspx, while the preview address goes
                // into session under ImageUrl.
                Session["ImageUrl"] = (object)imageSrc;
                ImagePreview.ImageUrl = "ChiliPreview.aspx";
            }
        }
        #endregion
    }
    #region create edit object
    protected void btnEdit_Click(object sender, EventArgs e)
    {

        string lang = "";
        if (lang != "" && lang != null)
        {
            Global.Ws.SetUserLanguage(Global.ChiliApiKey, lang, true);
        }
        string id = selectedNode.GetAttribute("id");
        // Strips the last backslash segment to get the parent folder; a path without a backslash
        // (a document at the root) gives the root, an empty path.
        string mirrorPath = selectedNode.GetAttribute("path").Substring(0, Math.Max(0, selectedNode.GetAttribute("path").LastIndexOf("\\")));
        // For path Folder\Sub\Doc the last backslash is at index 10, so the copy goes into
        // Folder\Sub under the name ShowFileInfo put in UxLabelDocName.
        string itemCopyXML = Global.Ws.ResourceItemCopy(Global.ChiliApiKey, "Documents", id, UxLabelDocName.Text, mirrorPath);
        XmlDocument docCopy = new XmlDocument();
        docCopy.LoadXml(itemCopyXML);
        // The root element of the copy reply carries the new item's id, and that id is what the
        // editor page receives.
        string docId = docCopy.DocumentElement.GetAttribute("id");



        Response.Redirect("~/ChiliEditor.aspx?id=" + docId + "&name=" + HttpUtility.UrlEncode(UxLabelDocName.Text));

    }
    #endregion

    #region delete
    protected void btnDelete_Click(object sender, EventArgs e)
    {

        string lang = "";
        if (lang != "" && lang != null)
        {
            Global.Ws.SetUserLanguage(Global.ChiliApiKey, lang, true);
        }
        string id = selectedNode.GetAttribute("id");
        string infos = Global.Ws.DocumentGetInfo(Global.ChiliApiKey, id, true);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(infos);
        // The redirect reloads the page as a fresh GET, so BindTree fetches a tree without the
        // removed item.
        Global.Ws.ResourceItemDelete(Global.ChiliApiKey, "Documents", id);
        Response.Redirect("~/Admin/Chili.aspx");
    }
    #endregion
}
