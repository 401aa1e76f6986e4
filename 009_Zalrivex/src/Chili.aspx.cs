/*
 * Admin page that browses the service's "Documents" resources as a tree, shows a name and preview
 * for the selected document, and copies or deletes it. The tree XML is fetched once, kept in
 * ViewState, and parsed again on each postback to find the selected item's attributes. Page_Load
 * fills selectedNode before the edit and delete handlers run, and those handlers read it.
 */
using System;
using System.Xml;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using ASP;
using Zalrivex.Skyline.Web.Pages;

partial class Admin_Chili : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
{
	/// <summary>
	/// Rebuilt from the ViewState tree XML on every request in Page_Load, and again when the tree
	/// selection changes, so it matches the current tree selection.
	/// </summary>
	private XmlElement selectedNode;
	private string key;



	protected new ProfileCommon Profile
	{
		get { return (ProfileCommon)Context.Profile; }
	}

	protected new global_asax ApplicationInstance
	{
		get { return (global_asax)Context.ApplicationInstance; }
	}

	protected override void Page_Load(object sender, EventArgs e)
	{
		base.Page_Load(sender, e);
		// The tree is bound only on the first request. Postbacks rebuild it from control state and
		// read item attributes from the ViewState copy.
		if (!IsPostBack)
		{
			this.BindTree();
		}
		string item = (string)HttpContext.Current.Session["ws_user"];
		if (tree.SelectedNode == null)
		{
			fileInfo.Visible = false;
		}
		else
		{
			fileInfo.Visible = true;
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml((string)base.ViewState["treeXML"]);
			// This runs on every request with a selection, so the button handlers, which fire
			// after Page_Load, always see the current item.
			selectedNode = (XmlElement)xmlDocument.DocumentElement.SelectSingleNode("//item[@id='" + tree.SelectedNode.Value + "']");
		}
	}

	private void BindTree()
	{
		string value = Global.Ws.ResourceGetTree(Global.ChiliApiKey, "Documents", "", true, true);
		// The raw tree XML is stored so later requests can look up attributes such as path and
		// isFolder without calling the service again.
		base.ViewState["treeXML"] = value;
		XmlDataSource dataSource = new XmlDataSource
		{
			Data = value,
			EnableCaching = false,
			XPath = "tree/item"
		};
		tree.DataSource = dataSource;
		tree.DataBind();
		string xmlDoc = Global.Ws.ResourceSearch(Global.ChiliApiKey, "Languages", "");
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(xmlDoc);
	}

	protected void tree_SelectedNodeChanged(object sender, EventArgs e)
	{
		this.ShowFileInfo();
	}

	private void ShowFileInfo()
	{
		editorView.Visible = false;
		fileInfo.Visible = true;
		TreeNode selectedNode = tree.SelectedNode;
		if (selectedNode == null)
		{
			return;
		}
		XmlDocument treeDocument = new XmlDocument();
		treeDocument.LoadXml((string)base.ViewState["treeXML"]);
		this.selectedNode = (XmlElement)treeDocument.DocumentElement.SelectSingleNode("//item[@id='" + selectedNode.Value + "']");
		// If the item is a folder or its id is not found, the method stops here and leaves the
		// earlier name and preview unchanged.
		if (this.selectedNode == null || this.selectedNode.GetAttribute("isFolder") == "true")
		{
			return;
		}
		fileInfo.Visible = true;
		string attribute = this.selectedNode.GetAttribute("id");
		string xmlDoc = Global.Ws.ResourceItemGetXML(Global.ChiliApiKey, "Documents", attribute);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(xmlDoc);
		string xmlDoc2 = Global.Ws.ResourceItemGetURL(Global.ChiliApiKey, "Documents", attribute, "medium", 1);
		XmlDocument xmlDocument2 = new XmlDocument();
		xmlDocument2.LoadXml(xmlDoc2);
		string attribute2 = xmlDocument2.DocumentElement.GetAttribute("url");
		string attribute3 = xmlDocument2.DocumentElement.GetAttribute("itemName");
		UxLabelDocName.Text = attribute3;
		// The preview image points at ChiliPreview.aspx, and the medium-size URL is passed through
		// Session under "ImageUrl".
		Session["ImageUrl"] = attribute2;

		ImagePreview.ImageUrl = "ChiliPreview.aspx";
	}

	protected void btnEdit_Click(object sender, EventArgs e)
	{
		string text = "";
		if (!(text == "") && text != null)
		{
			Global.Ws.SetUserLanguage(Global.ChiliApiKey, text, true);
		}
		string attribute = selectedNode.GetAttribute("id");
		// This keeps the path up to its last backslash, so "A\B\doc" gives "A\B". A path with no
		// backslash gives -1, which Math.Max raises to 0, giving "" and the root.
		string folderPath = selectedNode.GetAttribute("path").Substring(0, Math.Max(0, selectedNode.GetAttribute("path").LastIndexOf("\\")));
		// The copy is named from the label and goes into the same folder, and the editor then
		// opens the copy's new id.
		string xmlDoc = Global.Ws.ResourceItemCopy(Global.ChiliApiKey, "Documents", attribute, UxLabelDocName.Text, folderPath);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(xmlDoc);
		string attribute2 = xmlDocument.DocumentElement.GetAttribute("id");
		Response.Redirect("~/ChiliEditor.aspx?id=" + attribute2 + "&name=" + UxLabelDocName.Text);
	}

	protected void btnDelete_Click(object sender, EventArgs e)
	{
		string text = "";
		if (!(text == "") && text != null)
		{
			Global.Ws.SetUserLanguage(Global.ChiliApiKey, text, true);
		}
		string attribute = selectedNode.GetAttribute("id");
		string xmlDoc = Global.Ws.DocumentGetInfo(Global.ChiliApiKey, attribute, true);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(xmlDoc);
		Global.Ws.ResourceItemDelete(Global.ChiliApiKey, "Documents", attribute);
		// The redirect reloads the page, so the first-request bind fetches the tree again without
		// the deleted item.
		Response.Redirect("~/Admin/Chili.aspx");
	}
}
