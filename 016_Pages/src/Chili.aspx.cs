/*
 * Shows a portal's selected document folders and the documents assigned to the portal. Folder data
 * comes from the database, and document lists come from the remote service in Global.Ws. Page_Load
 * loads the assigned document ids and, on first load, stores the portal's environment and builds
 * the navigation. Folder clicks from the repeater or the panel bar all end in DoIt. DoIt binds the
 * child folders, expands the matching panel item, then fetches the folder's document tree and
 * keeps only assigned documents. The environment stored in session is read back when each document
 * thumbnail URL is built.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using System.Xml;
using System.ServiceProcess;
using Zalrivex.Skyline.Web;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Telerik.Web.UI;

public partial class Chili : BasePage
{
    private XmlElement selectedNode;
    private string key;
    private List<Guid> AssignedDocs;

    protected ProfileCommon Profile
    {
        get { return (ProfileCommon)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // This runs on every request, postbacks included, because DoIt filters against this list
        // during click handlers.
        AssignedDocs = ChiliHelper.GetAssignedProducts(GetEfContext(), PortalId);

        if (!IsPostBack)
        {
            var context = GetEfContext();
            var enviroName = context.ChiliPortals.Where(cp => cp.PortalId == PortalId).Select(cp => cp.Environment).FirstOrDefault();
            hfEnviro.Value = enviroName;
            // Response.Redirect with one argument ends the response, so with no API key the
            // session and tree steps below are not reached.
            if (String.IsNullOrEmpty(Global.ChiliApiKey))
                Response.Redirect("~/Error/Error.aspx?error=Unable to connect to the Publish server");
            // UxDataListDocs_ItemDataBound reads this value when it builds document thumbnail
            // URLs.
            Session["ws_environment"] = enviroName;
            BindTreeFromDb();
        }
    }

    private void BindTreeFromDb()
    {
        var context = GetEfContext();
        var enviroName = context.ChiliPortals.Where(cp => cp.PortalId == PortalId).Select(cp => cp.Environment).FirstOrDefault();
        hfEnviro.Value = enviroName;
        List<ChiliFolder> parentTree = context.ChiliFolders.Where(cf => cf.Environment == enviroName && cf.Selected == true).OrderBy(cf => cf.Title).ToList();

        RadPanelBar1.Visible = false;
        // The panel bar is shown only when more than one selected folder exists. With one folder
        // it stays hidden.
        if (parentTree.Any() && parentTree.Count > 1)
        {
            RadPanelBar1.DataSource = parentTree;
            RadPanelBar1.DataFieldID = "Path";
            RadPanelBar1.DataFieldParentID = "ParentFolderName";
            RadPanelBar1.DataTextField = "Title";
            RadPanelBar1.DataValueField = "ChiliFolderId";
            RadPanelBar1.DataBind();
            RadPanelBar1.Visible = true;
        }

        // Only top-level folders have a null ParentFolderName. With several, they are listed in
        // the repeater. With exactly one, the repeater is hidden and that folder is opened
        // directly.
        var tree = context.ChiliFolders.Where(cf => cf.Environment == enviroName && cf.ParentFolderName == null && cf.Selected == true).OrderBy(cf => cf.Title).ToList();

        if (tree.Any())
        {
            if (tree.Count > 1)
            {
                RepeaterFolder.DataSource = tree;
                RepeaterFolder.DataBind();
                RepeaterFolder.Visible = true;
            }

            if (tree.Count == 1)
            {
                RepeaterFolder.Visible = false;
                foreach (var item in tree)
                {
                    string path = item.FolderName;
                    DoIt(path);
                }
            }
        }
        else
        {
            RepeaterFolder.Visible = false;
        }
    }

    protected void RepeaterFolder_ItemDataBound1(object sender, DataListItemEventArgs e)
    {
        ChiliFolder folderNode = (ChiliFolder)e.Item.DataItem;
        WebControls_ChiliFolder ctrlChiliFolder = (WebControls_ChiliFolder)e.Item.FindControl("ChiliFolder1");
        HtmlAnchor folderLink = (HtmlAnchor)e.Item.FindControl("ItemLink");

        // The anchor's Title carries the folder Path, which NodeClick reads back as the path to
        // open.
        folderLink.Title = folderNode.Path;
        ctrlChiliFolder.FolderTitle(folderNode.Title);
        ctrlChiliFolder.FolderSubTitle(folderNode.SubTitle);
        ctrlChiliFolder.FolderDescription(folderNode.Description);
        ctrlChiliFolder.FolderSpecialOfferText(folderNode.SpecialOfferText);
        ctrlChiliFolder.FolderBgColour(folderNode.BackgroundColour);
        if (folderNode.SpecialOffer == null)
        {
            ctrlChiliFolder.ShowSpecialOffer(false);
        }
        else
        {
            ctrlChiliFolder.ShowSpecialOffer(folderNode.SpecialOffer.Value);
        }
        ctrlChiliFolder.SpecialOfferColour(folderNode.TitleColour);

        // Folder images are looked up in a subfolder named after the portal's environment.
        ctrlChiliFolder.FolderImage("~/Images/ChiliImages/" + hfEnviro.Value + "/" + folderNode.ImageUrl);
    }

    public void NodeClick(Object sender, EventArgs e)
    {
        HtmlAnchor b1 = (HtmlAnchor)sender;
        string path = b1.Title;

        UxDataListDocs.Visible = false;
        // All items are collapsed first so that DoIt leaves only the clicked folder's item
        // expanded.
        RadPanelBar1.CollapseAllItems();
        DoIt(path);
    }

    protected void RadPanelBar1_ItemDataBound(object sender, RadPanelBarEventArgs e)
    {
        ChiliFolder folderNode = (ChiliFolder)e.Item.DataItem;
        // The Value starts as ChiliFolderId, so it becomes "id:path". RadPanelBar1_ItemClick and
        // DoIt split on ':' to recover the path.
        e.Item.Value += ":" + folderNode.Path;
    }

    protected void UxDataListDocs_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Header, footer and separator rows carry no document data, so only item rows are filled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            WebControls_Chili_ChiliDoc product = (WebControls_Chili_ChiliDoc)e.Item.FindControl("ChiliDoc1");

            string id = DataBinder.Eval(e.Item.DataItem, "id").ToString();
            string name = DataBinder.Eval(e.Item.DataItem, "name").ToString();

            bool fullScreen = false;
            // If the setting is missing or not a valid bool, TryParse leaves fullScreen false and
            // the link goes to ChiliEditor.aspx.
            var fullScreenValue = ConfigHelper.GetConfigString("ProductEditor.FullScreen", PortalId, GetEfContext());
            bool.TryParse(fullScreenValue, out fullScreen);
            if (fullScreen)
            {
                HtmlAnchor docLink = (HtmlAnchor)e.Item.FindControl("docLink");
                docLink.HRef = "/ProductEditor.aspx?id=" + id + "&name=" + name;
            }
            else
            {
                HtmlAnchor docLink = (HtmlAnchor)e.Item.FindControl("docLink");
                docLink.HRef = "/ChiliEditor.aspx?id=" + id + "&name=" + name;
            }

            using (var context = new SkylineEntities())
            {
                // The URL is cut after its last '/', so "a/b/service.asmx" becomes "a/b/". The
                // environment and the download page are appended to that base.
                var wsUrl = context.ChiliConfigs.Select(cc => cc).FirstOrDefault().WsUrl;

                int sep = wsUrl.LastIndexOf("/") + 1;
                wsUrl = wsUrl.Substring(0, sep);

                string docImage = wsUrl + Session["ws_environment"] + "/download.aspx?type=medium&resourceName=Documents&id=" + id + "&apiKey=" + Global.ChiliApiKey + "&pageNum=1";

                product.DocTitle(name);
                product.DocImage(docImage);
            }
        }
    }

    protected void RadPanelBar1_ItemClick(object sender, RadPanelBarEventArgs e)
    {
        RepeaterFolder.Visible = false;

        // The second part of "id:path" is the folder path set in RadPanelBar1_ItemDataBound.
        string[] val = e.Item.Value.Split(new char[] { ':' });
        DoIt(val[1]);
    }

    private void DoIt(string path)
    {
        string enviroName = GetEfContext().ChiliPortals.Where(cp => cp.PortalId == PortalId).Select(cp => cp.Environment).FirstOrDefault();
        // Child folders of the given path are rebound into the repeater. When none exist, the
        // repeater is hidden.
        var nodes = GetEfContext().ChiliFolders.Where(cf => cf.Environment == enviroName && cf.ParentFolderName == path && cf.Selected == true).OrderBy(cf => cf.Title).ToList();

        if (!nodes.Any())
        {
            RepeaterFolder.Visible = false;
        }
        else
        {
            RepeaterFolder.DataSource = nodes;
            RepeaterFolder.DataBind();
        }

        Guid id = Guid.Empty;
        foreach (RadPanelItem node in RadPanelBar1.Items)
        {
            string[] val2 = node.Value.Split(new char[] { ':' });
            // Only values that split into exactly two parts are compared with the path.
            if (val2.Length == 2 && val2[1] == path)
            {
                node.Expanded = true;
                var fred1 = new Guid(val2[0]);
            }
        }

        string apiKey = Global.ChiliApiKey;
        try
        {
            // Any exception here is swallowed, so the tree request below still runs.
            Global.Ws.SetWorkingEnvironment(Global.ChiliApiKey, enviroName);
        }
        catch (Exception)
        {
        }

        string xmlResult = Global.Ws.ResourceGetTree(apiKey, "Documents", path, false, true);

        // With a null XmlResolver, external resources referenced by the returned XML are not
        // fetched.
        XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
        xmlDoc.LoadXml(xmlResult);

        // An empty root means the folder has no documents, so the list is hidden and nothing more
        // is bound.
        if (xmlDoc.DocumentElement.ChildNodes.Count == 0)
        {
            UxDataListDocs.Visible = false;
            return;
        }

        try
        {
            foreach (XmlElement xn in xmlDoc.DocumentElement.ChildNodes)
            {
                // Clearing each child's content leaves only its attributes. ReadXml then infers a
                // flat item table, which is where the id and name values are read from.
                xn.InnerXml = "";
            }

            // The trademark sign is removed before re-parsing the text.
            XmlReader xmlReader = new XmlTextReader(new StringReader(xmlDoc.OuterXml.Replace("™", ""))) { XmlResolver = null };
            DataSet dsProduct = new DataSet();

            //Read the XML into DataSet
            dsProduct.ReadXml(xmlReader);

            DataTable newTable = new DataTable("item");
            DataColumn col1 = new DataColumn("id", System.Type.GetType("System.String"));

            newTable.Columns.Add(col1);
            DataColumn col2 = new DataColumn("name", System.Type.GetType("System.String"));
            newTable.Columns.Add(col2);

            // If no "item" table was inferred, or an id is not a GUID, the exception is caught
            // below and its message is shown in the label.
            foreach (DataRow dr in dsProduct.Tables["item"].Rows)
            {
                string iID = dr["id"].ToString();
                string iName = dr["name"].ToString();

                // Documents not assigned to this portal are dropped. For example, with three tree
                // items of which one is assigned, only one row is bound.
                if (AssignedDocs.Contains(new Guid(iID)))
                {
                    DataRow newRow;
                    newRow = newTable.NewRow();
                    newRow["id"] = iID;
                    newRow["name"] = iName;

                    newTable.Rows.Add(newRow);
                }
            }
            UxDataListDocs.DataSource = newTable;
            UxDataListDocs.DataBind();
            UxDataListDocs.Visible = true;
        }
        catch (Exception exc)
        {
            string msg = exc.Message;
            // Long messages are cut to 1000 characters plus "...".
            if (msg.Length > 1000)
            {
                msg = msg.Substring(0, 1000) + "...";
            }
            UxLabelError.Text = "Error getting the products from the Publisher server: " + msg;
        }
    }
}
