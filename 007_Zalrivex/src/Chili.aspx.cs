/*
 * Builds a browse page for a publishing server's document folders. On the first request it looks
 * up the portal's environment, binds the selected folders into a panel bar and a folder repeater,
 * and either lists the top-level folders or, when there is exactly one, opens it at once. Clicks
 * in the repeater or the panel bar all end in DoIt, which rebinds child folders, expands the
 * matching panel item, fetches the document tree for that path from the web service and lists only
 * documents assigned to the portal. Each listed document gets an editor link and a thumbnail URL
 * built from the configured service URL.
 */
using ASP;
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Zalrivex.Skyline.Objects.Responses;
using System.Collections.Generic;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using ChiliServices;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

public partial class Chili : BasePage
{
    XmlElement selectedNode;
    /// <summary>
    /// Set in DoIt so that its catch block can show the key that was used.
    /// </summary>
    string key = null;
    /// <summary>
    /// Guids of documents assigned to this portal. It is loaded on every request, postbacks
    /// included, because click handlers run after Page_Load and DoIt filters against this list.
    /// </summary>
    private List<Guid> AssignedDocs;


    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        AssignedDocs = Zalrivex.Skyline.DatabaseLayer.Helpers.ChiliHelper.GetAssignedProducts(base.GetEfContext(), PortalId);

        // The environment lookup and tree binding run only on the first request; on postbacks the
        // controls keep their state and the environment is read from session.
        if (!Page.IsPostBack)
        {
            var efContext = GetEfContext();
            var enviroName = efContext.ChiliPortals.Where(cp => cp.PortalId == PortalId).Select(cp => cp.Environment).FirstOrDefault();
            hfEnviro.Value = enviroName;

            // Response.Redirect(string) ends the response, so without an API key nothing below
            // runs.
            if (string.IsNullOrEmpty(Zalrivex.Skyline.Web.Pages.Global.ChiliApiKey))
            {
                Response.Redirect("~/Error/Error.aspx?error=Unable to connect to the Publish server");
            }

            // UxDataListDocs_ItemDataBound reads this value to build thumbnail URLs, including on
            // later postbacks.
            Session["ws_environment"] = enviroName;

            BindTreeFromDb();
        }
    }

    private void BindTreeFromDb()
    {
        var efContext = GetEfContext();
        var enviroName = efContext.ChiliPortals.Where(cp => cp.PortalId == PortalId).Select(cp => cp.Environment).FirstOrDefault();
        hfEnviro.Value = enviroName;
        var folders = efContext?.ChiliFolders?.Where(cf => cf.Environment == enviroName && cf.Selected == true);
        if (folders != null)
        {
            var folderList = folders.OrderBy(cf => cf.Title).ToList();

            RadPanelBar1.Visible = false;
            // The panel bar is shown only when more than one selected folder exists; with one
            // folder it stays hidden.
            if (folderList.Any() && folderList.Count > 1)
            {
                RadPanelBar1.DataSource = folderList;
                // Path and ParentFolderName form the hierarchy: a folder becomes a child of the
                // folder whose Path equals its ParentFolderName.
                RadPanelBar1.DataFieldID = "Path";
                RadPanelBar1.DataFieldParentID = "ParentFolderName";
                RadPanelBar1.DataTextField = "Title";
                RadPanelBar1.DataValueField = "ChiliFolderId";
                RadPanelBar1.DataBind();
                RadPanelBar1.Visible = true;
            }

            // Top-level folders are the selected ones with no parent.
            var folderEntities = efContext?.ChiliFolders?.Where(cf => cf.Environment == enviroName && cf.ParentFolderName == null && cf.Selected == true);
            if (folderEntities != null)
            {
                var firstFolders = folderEntities.OrderBy(cf => cf.Title).ToList();

                if (firstFolders.Any())
                {
                    if (firstFolders.Count > 1)
                    {
                        RepeaterFolder.DataSource = firstFolders;
                        RepeaterFolder.DataBind();
                        RepeaterFolder.Visible = true;
                    }

                    // With a single root folder the repeater is hidden and that folder's contents
                    // are opened directly, using FolderName as the path.
                    if (firstFolders.Count == 1)
                    {
                        RepeaterFolder.Visible = false;
                        foreach(var firstFolder in firstFolders)
                        {
                            var path = firstFolder.FolderName;
                            DoIt(path);
                        }
                    }
                }
                else
                {
                    RepeaterFolder.Visible = false;
                }
            }
        }
    }

    protected void RepeaterFolder_ItemDataBound1(object sender, DataListItemEventArgs e)
    {
        var folder = (Zalrivex.Skyline.EntityFramework.ChiliFolder)e.Item.DataItem;
        var ChiliFolderUserControl = (WebControls_ChiliFolder)e.Item.FindControl("ChiliFolder1");
        var folderHyperlink = (System.Web.UI.HtmlControls.HtmlAnchor)e.Item.FindControl("ItemLink");
        // The anchor's Title carries the folder Path; NodeClick reads it back from there.
        folderHyperlink.Title = folder.Path;
        ChiliFolderUserControl.FolderTitle(folder.Title);
        ChiliFolderUserControl.FolderSubTitle(folder.SubTitle);
        ChiliFolderUserControl.FolderDescription(folder.Description);
        ChiliFolderUserControl.FolderSpecialOfferText(folder.SpecialOfferText);
        ChiliFolderUserControl.FolderBgColour(folder.BackgroundColour);
        // A null SpecialOffer is treated as false.
        if (folder.SpecialOffer == null)
        {
            ChiliFolderUserControl.ShowSpecialOffer(false);
        } else
        {
            ChiliFolderUserControl.ShowSpecialOffer((bool)folder.SpecialOffer);
        }
        ChiliFolderUserControl.SpecialOfferColour(folder.TitleColour);
        // For example, environment "Prod" and ImageUrl "a.png" give
        // "~/Images/ChiliImages/Prod/a.png".
        ChiliFolderUserControl.FolderImage("~/Images/ChiliImages/"+ hfEnviro.Value + "/" + folder.ImageUrl);
    }

    public void NodeClick(object sender, System.EventArgs e)
    {
        // The sender is the repeater anchor whose Title was set to the folder Path during binding.
        System.Web.UI.HtmlControls.HtmlAnchor ha = (System.Web.UI.HtmlControls.HtmlAnchor)sender;
        var path = ha.Title;
        // The document list is hidden first; DoIt shows it again only when matching documents are
        // found.
        UxDataListDocs.Visible = false;
        RadPanelBar1.CollapseAllItems();
        DoIt(path);
    }


    protected void RadPanelBar1_ItemDataBound(object sender, RadPanelBarEventArgs e)
    {
        var folder = (Zalrivex.Skyline.EntityFramework.ChiliFolder)e.Item.DataItem;
        // The value becomes "ChiliFolderId:Path"; RadPanelBar1_ItemClick and DoIt split it on ':'
        // and expect exactly two parts.
        e.Item.Value = e.Item.Value + ":" + folder.Path;
    }


    protected void UxDataListDocs_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
    {
        // Only data rows are handled; header, footer and separator items carry no DataItem.
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            var docControl = (WebControls_Chili_ChiliDoc)e.Item.FindControl("ChiliDoc1");
            string id = DataBinder.Eval(e.Item.DataItem, "id").ToString();
            var name = DataBinder.Eval(e.Item.DataItem, "name").ToString();
            bool useFullScreen = false;
            // The setting is read again for every row. TryParse leaves false on missing or
            // non-boolean text, so the standard editor link is the default.
            var fsSetting = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("ProductEditor.FullScreen", PortalId, base.GetEfContext());
            bool.TryParse(fsSetting, out useFullScreen);

            if (useFullScreen)
            {
                System.Web.UI.HtmlControls.HtmlAnchor docLinkFs = (System.Web.UI.HtmlControls.HtmlAnchor)e.Item.FindControl("docLink");
                docLinkFs.HRef = "/ProductEditor.aspx?id=" + id + "&name=" + HttpUtility.UrlEncode(name);
            } else
            {
                System.Web.UI.HtmlControls.HtmlAnchor docLink = (System.Web.UI.HtmlControls.HtmlAnchor)e.Item.FindControl("docLink");
                docLink.HRef = "/ChiliEditor.aspx?id=" + id + "&name=" + HttpUtility.UrlEncode(name);
            }

            using (var efContext = new Zalrivex.Skyline.EntityFramework.SkylineEntities())
            {
                var ru = efContext.ChiliConfigs.Select(cc => cc).FirstOrDefault();

                string imageUrl = ru.WsUrl;
                // Keeps WsUrl up to and including its last slash, e.g. "a/b/service.asmx" becomes
                // "a/b/"; with no slash the result is empty.
                int cutoff = imageUrl.LastIndexOf("/") + 1;
                imageUrl = imageUrl.Substring(0, cutoff);

                // The environment segment comes from the session value set in Page_Load.
                var docImage = imageUrl + Session["ws_environment"] + "/download.aspx?type=medium&resourceName=Documents&id=" + id + "&apiKey=" + Zalrivex.Skyline.Web.Pages.Global.ChiliApiKey + "&pageNum=1";
                docControl.DocTitle(name);
                docControl.DocImage(docImage);
            }

        }
    }


    protected void RadPanelBar1_ItemClick(object sender, RadPanelBarEventArgs e)
    {
        RepeaterFolder.Visible = false;
        var path = e.Item.Value.Split(':');
        // Uses the Path part of the "ChiliFolderId:Path" value set in RadPanelBar1_ItemDataBound.
        DoIt(path[1]); 
    }


    private void DoIt(string path)
    {
        var efContext = GetEfContext();
        var enviroName = efContext.ChiliPortals.Where(cp => cp.PortalId == PortalId).Select(cp => cp.Environment).FirstOrDefault();
        // Child folders of the given path in the portal's environment, ordered by title below.
        var folders = efContext?.ChiliFolders?.Where(cf => cf.Environment == enviroName && cf.ParentFolderName == path && cf.Selected == true);
        if (folders != null)
        {
            var folderList = folders.OrderBy(cf => cf.Title).ToList();

            if (!folderList.Any())
            {
                RepeaterFolder.Visible = false;
            }
            else
            {
                RepeaterFolder.DataSource = folderList;
                RepeaterFolder.DataBind();
            }
        }

        var currentNode = Guid.Empty;
        // Only top-level panel items are checked. The matching item is expanded, and its id part
        // is parsed as a Guid, which throws if it is not one.
        foreach (RadPanelItem item in RadPanelBar1.Items)
        {
            var itemVal = item.Value.Split(':');
            if (itemVal.Length == 2)
            {
                if (itemVal[1] == path)
                {
                    item.Expanded = true;
                    currentNode = new Guid(itemVal[0]);
                }
            }
        }

        key = Zalrivex.Skyline.Web.Pages.Global.ChiliApiKey;
        // A failure to switch the working environment is ignored and the tree request still goes
        // ahead.
        try
        {
            Zalrivex.Skyline.Web.Pages.Global.Ws.SetWorkingEnvironment(Zalrivex.Skyline.Web.Pages.Global.ChiliApiKey, enviroName);
        } catch (Exception)
        {

        }

        string xml = Zalrivex.Skyline.Web.Pages.Global.Ws.ResourceGetTree(key, "Documents", path, false, true);

        var doc = new XmlDocument();
        // With no resolver, external DTDs and entities in the service response are not fetched.
        doc.XmlResolver = null;
        doc.LoadXml(xml);

        // An empty tree hides the document list and stops before any parsing.
        if (doc.DocumentElement.ChildNodes.Count == 0)
        {
            UxDataListDocs.Visible = false;
            return;
        }

        try
        {
            // Clearing each child's content leaves only its attributes, so the DataSet below sees
            // flat item rows.
            foreach (XmlElement item in doc.DocumentElement.ChildNodes)
            {
                item.InnerXml = "";
            }

            // The "™" character is removed before the XML is parsed a second time from UTF-8
            // bytes.
            var xmlRead = new XmlTextReader(new MemoryStream(Encoding.UTF8.GetBytes(doc.OuterXml.Replace("™", ""))));
            xmlRead.XmlResolver = null;


            System.Data.DataSet d = new System.Data.DataSet();
            // ReadXml infers an "item" table from the item elements, with their attributes as
            // columns such as id and name.
            d.ReadXml(xmlRead);

            //Create the resulting datatable
            DataTable resultsTable = new DataTable("item");
            DataColumn col1 = new DataColumn("id", System.Type.GetType("System.String"));
            resultsTable.Columns.Add(col1);
            DataColumn col2 = new DataColumn("name", System.Type.GetType("System.String"));
            resultsTable.Columns.Add(col2);

            foreach (DataRow itemRow in d.Tables["item"].Rows)
            {
                var id = itemRow["id"].ToString();
                var name = itemRow["name"].ToString();
                // Documents not in AssignedDocs are left out. A non-Guid id throws here and ends
                // in the catch block below.
                if (AssignedDocs.Contains(new Guid(id)))
                {
                    DataRow dr = resultsTable.NewRow();
                    dr["id"] = id;
                    dr["name"] = name;
                    resultsTable.Rows.Add(dr);
                }
            }

            UxDataListDocs.DataSource = resultsTable;
            UxDataListDocs.DataBind();
            UxDataListDocs.Visible = true;
        }
        catch (Exception ex)
        {
            // The key and the error message are shown on the page; messages over 1000 characters
            // are cut to 1000 and followed by "...".
            UxLabelApiKey.Text = "Global.ChiliApiKey='" + key + "'";
            var err = ex.Message;
            if (err.Length > 1000)
            {
                err = err.Substring(0, 1000) + "...";
            }
            UxLabelError.Text = "Error getting the products from the Publisher server: " + err;
        }
    }
}
