/*
 * Lets a host or portal admin edit how each folder of a remote document tree is shown, keeping one
 * ChiliFolders row per folder and environment. On first load it reads the portal's environment
 * into hfEnviro. It then fetches the remote "Documents" tree into UxTreeView, deletes rows whose
 * folder is gone, inserts rows for new folders and binds RadTreeView2 from the database. Clicking
 * a node loads that row into the edit fields and the ChiliFolder1 preview, and Save writes the
 * fields back. Images live in one folder per environment under ~/images/chiliimages and are
 * listed, uploaded and deleted here. hfEnviro is the state every step reads, so it must be set
 * before any of these runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Data.Entity;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Chili;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Admin;
using Telerik.Web.UI;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Drawing;

public partial class Admin_Chili_Folder : AdminBasePage
{

    /// <summary>
    /// Lets hosts and portal admins use the page; the flags are set after base.OnInit has run.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        AllowHosts = true;
        AllowPortalAdmins = true;
    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the labels are set each time.
        TranslateUi();

        if (!IsPostBack)
        {
            SkylineEntities db = GetEfContext();
            // Takes the Environment of the first ChiliPortals row for this portal; if that is null
            // or empty, no environment is set up, so only the error label shows and nothing else
            // loads.
            var query = db.ChiliPortals.Where(cp => cp.PortalId == PortalId).Select(cp => cp.Environment);
            var result = query.FirstOrDefault();
            if (string.IsNullOrEmpty(result))
            {
                UxLabelError.Visible = true;
                UxContainerPanel.Visible = false;
                return;
            }
            // The hidden field carries the environment across postbacks; paths and queries in
            // every later handler are built from it.
            hfEnviro.Value = result;
            string chiliApiKey = Global.ChiliApiKey;
            if (string.IsNullOrEmpty(chiliApiKey))
            {
                // Response.Redirect(string) ends the response, so the tree and image steps below
                // do not run without a key.
                Response.Redirect("~/Error/Error.aspx?error=There was an error generating the CHILI API key");
            }
            // The order matters: BindTree fills UxTreeView and prunes rows, AddFoldersToDatabase
            // reads UxTreeView's nodes, and BindTreeFromDb shows the result of both.
            BindTree();
            AddFoldersToDatabase();
            BindTreeFromDb();
            RadAsyncUpload.AllowedFileExtensions = new string[] { "jpeg", "jpg", "gif", "png" };
            GetImageFiles();
            // The edit frames stay hidden until a folder is picked in RadTreeView2_NodeClick.
            frameTitle.Visible = false;
            frameImage.Visible = false;
            frameDocument.Visible = false;
        }
    }

    /// <summary>
    /// Fills RadDropDownList1 from the environment's image folder, creating it first if absent; if
    /// creation throws, the list is left as it was.
    /// </summary>
    private void GetImageFiles()
    {
        if (!Directory.Exists(Server.MapPath("~/images/chiliimages/" + hfEnviro.Value + "/")))
        {
            try 
            {
                Directory.CreateDirectory(Server.MapPath("~/images/chiliimages/" + hfEnviro.Value + "/"));
            }
            catch (Exception) 
            {
                return;
            } 
        }
        string chiliImage = Server.MapPath("/images/chiliimages/" + hfEnviro.Value + "/_NoImage.png");
        string chiliNoImage = Server.MapPath("/images/chiliimages/_NoImage.png");
        Zalrivex.Skyline.Chili.FileHelper.CheckNoImage(chiliImage, chiliNoImage);
        string[] fileList = Directory.GetFiles(Server.MapPath("~/images/chiliimages/" + hfEnviro.Value + "/"));
        // The paths all share one folder, so sorting them orders the list by file name.
        Array.Sort(fileList);
        List<FileInfo> fullList = new List<FileInfo>();
        RadDropDownList1.Items.Clear();
        RadDropDownList1.DefaultMessage = "Please select";
        foreach (string file in fileList)
        {
            FileInfo f = new FileInfo(file);
            // Each file is added as an item by name, and the same FileInfo objects become the
            // DataSource, so RadDropDownList1_ItemDataBound receives one FileInfo per file.
            RadDropDownList1.Items.Add(new DropDownListItem(f.Name));
            fullList.Add(f);
        }
        RadDropDownList1.DataSource = fullList;
        RadDropDownList1.DataBind();
    }

    private void TranslateUi()
    {
        UxLabelTitle.Text = Common.Title;
        UxLabelSubTitle.Text = Website.FolderSubTitle;
        UxLabelDescription.Text = Website.Description;
        UxLabelSpecialOffer.Text = Website.FolderSpecialOfferText;
        UxCheckSpecialOffer.Text = Website.FolderSpecialOfferEnabled;
        UxLabelBackColour.Text = Website.BackgroundColour;
        UxLabelPreview.Text = Common.Preview;
        UxLabelAdminHeading.Text = "Publisher Folders";
        UxBack.Text = Common.Back;
        UxButtonSave.Text = Common.Save;
        rfvTitle.ErrorMessage = Website.FolderRquiresTitle;
    }

    private void BindTree()
    {
        string environment = hfEnviro.Value;
        try 
        {
            // If the switch to the environment fails, nothing is bound or pruned, so a tree from
            // another environment is never used.
            Global.Ws.SetWorkingEnvironment(Global.ChiliApiKey, environment);
        }
        catch (Exception) 
        {
            return;
        }
        Global.Ws.EnvironmentGetCurrent(Global.ChiliApiKey);
        // Asks the service for the "Documents" tree as XML; the XPath binds the item elements
        // directly under the root tree element.
        string xml = Global.Ws.ResourceGetTree(Global.ChiliApiKey, "Documents", "", true, false);
        XmlDataSource dataSource = new XmlDataSource();
        dataSource.Data = xml;
        dataSource.EnableCaching = false;
        dataSource.XPath = "tree/item";
        UxTreeView.DataSource = dataSource;
        UxTreeView.DataBind();
        // Pruning uses the same XML that was just bound, so the stored rows match what UxTreeView
        // shows.
        RemoveDeletedFoldersFromDb(xml);
    }

    /// <summary>
    /// Walks every node except fileInfo, orders and Snippets, inserting a row when none matches
    /// environment, name and path. Title starts as the folder name.
    /// </summary>
    private void AddFoldersToDatabase()
    {
        SkylineEntities db = GetEfContext();
        string environment = hfEnviro.Value;
        foreach (RadTreeNode node in UxTreeView.GetAllNodes())
        {
            if (node.Text == "fileInfo" || node.Text == "orders" || node.Text == "Snippets")
            {
                continue;
            }
            var query = db.ChiliFolders.Where(
                cf => cf.Environment == environment &&
                      cf.FolderName == node.Text &&
                      cf.Path == node.Value);

            var folders = query.ToList();

            if (!folders.Any())
            {
                var folder = new ChiliFolder();
                folder.ChiliFolderId = Guid.NewGuid();
                folder.FolderName = node.Text;
                folder.Title = node.Text;
                folder.Environment = environment;
                if (node.ParentNode != null)
                {
                    // A root node has no parent and leaves ParentFolderName null, which makes it a
                    // root in RadTreeView2. A child stores its parent's Value, which is the
                    // parent's path, to match the Path ID used in BindTreeFromDb.
                    folder.ParentFolderName = node.ParentNode.Value;
                }
                if (node.Value != null)
                {
                    folder.Path = node.Value;
                }
                db.ChiliFolders.Add(folder);
            }

            // Saving after each node commits each insert before the next query, so a node repeated
            // with the same name and path is inserted only once.
            db.SaveChanges();
        }
    }

    private void BindTreeFromDb()
    {
        SkylineEntities db = GetEfContext();
        var query = db.ChiliFolders.Where(cf => cf.Environment == hfEnviro.Value);
        var folderList = query.OrderBy(cf => cf.FolderName).ToList();
        RadTreeView2.DataSource = folderList;
        // Path serves as each row's ID and ParentFolderName points at the parent's Path. The node
        // value is ChiliFolderId, so the click and check handlers can find the row by Guid.
        RadTreeView2.DataFieldID = "Path";
        RadTreeView2.DataFieldParentID = "ParentFolderName";
        RadTreeView2.DataTextField = "FolderName";
        RadTreeView2.DataValueField = "ChiliFolderId";
        RadTreeView2.CheckBoxes = true;
        RadTreeView2.DataBind();
        RadTreeView2.ExpandAllNodes();
    }

    protected void RadTreeView2_NodeClick(object sender, RadTreeNodeEventArgs e)
    {
        UxButtonSave.Enabled = true;
        // First throws InvalidOperationException if the row no longer exists.
        Guid folderId = new Guid(e.Node.Value);
        SkylineEntities db = GetEfContext();
        var folder = db.ChiliFolders.Where(ch => ch.ChiliFolderId == folderId).First();
        // Save stores these texts HTML-encoded, so they are decoded for editing.
        UxFolderTitle.Text = System.Web.HttpUtility.HtmlDecode(folder.Title);
        UxSubTitle.Text = System.Web.HttpUtility.HtmlDecode(folder.SubTitle);
        UxDescription.Text = System.Web.HttpUtility.HtmlDecode(folder.Description);
        UxSpecialOffer.Text = System.Web.HttpUtility.HtmlDecode(folder.SpecialOfferText);
        // The confirm button is enabled only when the folder's ImageUrl matches a listed file
        // name.
        btnRadConfirm.Enabled = false;    
        RadDropDownList1.ClearSelection();
        foreach (DropDownListItem item in RadDropDownList1.Items)
        {
            if (item.Text == folder.ImageUrl) 
            {
                RadDropDownList1.SelectedIndex = item.Index;
                btnRadConfirm.Enabled = true;
                break;
            }
        }
        // A null SpecialOffer leaves the checkbox in its current state.
        if (folder.SpecialOffer != null) 
        {
            UxCheckSpecialOffer.Checked = (bool)folder.SpecialOffer;
        }
        HfId.Value = folder.ChiliFolderId.ToString();
        // A "NULL" string, which Save stores for an empty colour, is treated like a missing colour
        // and shows white.
        if (folder.BackgroundColour != null && folder.BackgroundColour != "NULL") 
        {
            RadColorPicker1.SelectedColor = System.Drawing.ColorTranslator.FromHtml(folder.BackgroundColour);
        }
        else 
        {
            RadColorPicker1.SelectedColor = System.Drawing.Color.White;
        }
        // The title colour also sets the background of the special offer text box, with a fixed
        // fallback when none is stored.
        if (folder.TitleColour != null && folder.TitleColour != "NULL") 
        {
            RadColorPickerTitle.SelectedColor = System.Drawing.ColorTranslator.FromHtml(folder.TitleColour);
            UxSpecialOffer.BackColor = System.Drawing.ColorTranslator.FromHtml(folder.TitleColour);
        }
        else 
        {
            RadColorPickerTitle.SelectedColor = System.Drawing.ColorTranslator.FromHtml("#C0C0C0");
            UxSpecialOffer.BackColor = System.Drawing.ColorTranslator.FromHtml("#C0C0C0");
        }        
        PopulateControl(folder);
        frameTitle.Visible = true;
        frameImage.Visible = true;
        frameDocument.Visible = true;
    }

    /// <summary>
    /// Each check or uncheck is saved to Selected at once, one row per event.
    /// </summary>
    protected void RadTreeView2_NodeCheck(object sender, RadTreeNodeEventArgs e)
    {
        Guid folderId = new Guid(e.Node.Value);
        SkylineEntities db = GetEfContext();
        var folder = db.ChiliFolders.Where(ch => ch.ChiliFolderId == folderId).First();
        folder.Selected = e.Node.Checked;
        db.SaveChanges();
    }

    protected void UxBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/admin/default.aspx");
    }

    /// <summary>
    /// A row survives only if some item element at any depth has both a path equal to its Path and
    /// a name equal to its FolderName. For example, a folder renamed remotely loses its old row
    /// with its title, colours and image, and AddFoldersToDatabase then inserts a new row with
    /// defaults.
    /// </summary>
    private void RemoveDeletedFoldersFromDb(String xml)
    {
        XDocument xDoc = XDocument.Parse(xml);
        SkylineEntities db = GetEfContext();
        var query = db.ChiliFolders.Where(cf => cf.Environment == hfEnviro.Value);
        var folders = query.ToList();
        foreach (var folder in folders) 
        {
            var links = xDoc.Descendants("item").Where(el => (string)el.Attribute("path") == folder.Path && (string)el.Attribute("name") == folder.FolderName);
            if (!links.Any()) 
            {
              db.ChiliFolders.Remove(folder);
            }
        }
        db.SaveChanges();
    }

    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        // ColorTranslator.ToHtml returns an empty string for Color.Empty, which is stored as the
        // text "NULL" that NodeClick and this method treat as no colour.
        string bg = (ColorTranslator.ToHtml(RadColorPicker1.SelectedColor) == string.Empty) ? "NULL" : ColorTranslator.ToHtml(RadColorPicker1.SelectedColor);
        string titleColour = (ColorTranslator.ToHtml(RadColorPickerTitle.SelectedColor) == string.Empty) ? "NULL" : ColorTranslator.ToHtml(RadColorPickerTitle.SelectedColor);
        SkylineEntities db = GetEfContext();
        // HfId is set by RadTreeView2_NodeClick, which is also what enables the Save button.
        Guid folderId = new Guid(HfId.Value);
        var result = db.ChiliFolders.Where(ch => ch.ChiliFolderId == folderId).First();        
        result.Title = System.Web.HttpUtility.HtmlEncode(UxFolderTitle.Text);
        result.BackgroundColour = bg;
        result.TitleColour = titleColour;
        result.SubTitle = System.Web.HttpUtility.HtmlEncode(UxSubTitle.Text);
        result.Description = System.Web.HttpUtility.HtmlEncode(UxDescription.Text);
        result.SpecialOfferText = System.Web.HttpUtility.HtmlEncode(UxSpecialOffer.Text);
        result.SpecialOffer = UxCheckSpecialOffer.Checked;
        // With no item selected, the stored ImageUrl is kept unchanged.
        if (RadDropDownList1.SelectedIndex != -1)
        {
            result.ImageUrl = RadDropDownList1.SelectedText;
            ChiliFolder1.FolderImage("~/images/chiliimages/" + hfEnviro.Value + "/" + RadDropDownList1.SelectedText);            
        }
        db.SaveChanges();
        BindTreeFromDb();
        // The preview gets the values as saved, which are still HTML-encoded.
        PopulateControl(result);
        if (result.TitleColour != null && result.TitleColour != "NULL")
        {
            RadColorPickerTitle.SelectedColor = System.Drawing.ColorTranslator.FromHtml(result.TitleColour);
            UxSpecialOffer.BackColor = System.Drawing.ColorTranslator.FromHtml(result.TitleColour);
        }
        else 
        {
            RadColorPickerTitle.SelectedColor = System.Drawing.ColorTranslator.FromHtml("#8A2BE2");
            UxSpecialOffer.BackColor = System.Drawing.ColorTranslator.FromHtml("#8A2BE2");
        }        
        RadAjaxPanel1.Alert(Website.SavedOk);        
    }

    /// <summary>
    /// Passes the stored values to the ChiliFolder1 preview; a null SpecialOffer hides the offer.
    /// </summary>
    private void PopulateControl(ChiliFolder result)
    {
        ChiliFolder1.FolderTitle(result.Title);
        ChiliFolder1.SpecialOfferColour(result.TitleColour);
        ChiliFolder1.FolderSubTitle(result.SubTitle);
        ChiliFolder1.FolderDescription(result.Description);
        ChiliFolder1.FolderImage("~/images/chiliimages/" + hfEnviro.Value + "/" + result.ImageUrl);
        ChiliFolder1.FolderBgColour(result.BackgroundColour);
        if (result.SpecialOffer == null)
        {
            ChiliFolder1.ShowSpecialOffer(false);
        }
        else
        {
            ChiliFolder1.ShowSpecialOffer((bool)result.SpecialOffer);
        }
        ChiliFolder1.FolderSpecialOfferText(result.SpecialOfferText);
    }

    protected void RadAsyncUpload_FileUploaded(object sender, FileUploadedEventArgs e)
    {
        string path = Server.MapPath("/images/chiliimages/" + hfEnviro.Value + "/");
        // Path.GetFileName keeps only the file name the client sent, dropping any directory part.
        string target = path + Path.GetFileName(e.File.GetName());
        // hfEnviro comes from a hidden field, so the check requires the environment folder to lie
        // under chiliimages and the target to lie inside it. A value such as "..\other" resolves
        // outside, and the upload is dropped.
        if (!IsInFolder(path, Server.MapPath("/images/chiliimages/")) || !IsInFolder(target, path))
        {
            return;
        }
        e.File.SaveAs(target);
        GetImageFiles();
    }

    /// <summary>
    /// Both paths are normalised with GetFullPath and compared without regard to case. One
    /// separator is added to the folder so that a folder C:\img does not match C:\imgs\a.png. A
    /// path equal to the folder with no trailing separator returns false.
    /// </summary>
    private static bool IsInFolder(string path, string folder)
    {
        string fullPath = Path.GetFullPath(path);
        string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
    }

    protected void RadDropDownList1_ItemDataBound(object sender, DropDownListItemEventArgs e)
    {
        FileInfo file = (FileInfo)e.Item.DataItem;
        System.Web.UI.WebControls.Image image = (System.Web.UI.WebControls.Image)e.Item.FindControl("UxImage");
        image.ImageUrl = "~/images/chiliimages/" + hfEnviro.Value + "/" + file.Name;
        System.Web.UI.WebControls.Label title = (System.Web.UI.WebControls.Label)e.Item.FindControl("UxLabelImageTitle");
        // The caption is the name up to its last dot, so "photo.v2.png" becomes "photo.v2".
        title.Text = file.Name.Substring(0, file.Name.LastIndexOf("."));
    }

    /// <summary>
    /// Deletes the selected image after the same containment checks as upload. Stored references to
    /// it are removed and the list is rebuilt only when the file delete reports success.
    /// </summary>
    protected void Button_Click(object sender, EventArgs e)
    {
        if (RadDropDownList1.SelectedIndex == -1) 
        {
          return;
        }
        string filePath = Server.MapPath("/images/chiliimages/" + hfEnviro.Value + "/" + RadDropDownList1.SelectedText);
        string environmentFolder = Server.MapPath("/images/chiliimages/" + hfEnviro.Value + "/");
        if (!IsInFolder(environmentFolder, Server.MapPath("/images/chiliimages/")) || !IsInFolder(filePath, environmentFolder))
        {
            return;
        }

        if (FileHelper.DeletFolderImage(filePath))
        {
            DatabaseHelper.RemoveFolderIamge(GetEfContext(), hfEnviro.Value, RadDropDownList1.SelectedText);
            GetImageFiles();
        }        
    }

    /// <summary>
    /// Both selection events enable the confirm button.
    /// </summary>
    protected void RadDropDownList1_ItemSelected(object sender, DropDownListEventArgs e)
    {
        btnRadConfirm.Enabled = true;
    }

    protected void RadDropDownList1_SelectedIndexChanged(object sender, DropDownListEventArgs e)
    {
        btnRadConfirm.Enabled = true;
    }

    /// <summary>
    /// Switches to the environment chosen in UxDropdownEnvironments and reruns the first-load
    /// sequence. Unlike the call inside BindTree, an exception from SetWorkingEnvironment here is
    /// not caught.
    /// </summary>
    protected void UxButtonSet_Click(object sender, EventArgs e)
    {
        string newEnviro = UxDropdownEnvironments.SelectedText;
        Global.Ws.SetWorkingEnvironment(Global.ChiliApiKey, newEnviro);
        Global.Ws.EnvironmentGetCurrent(Global.ChiliApiKey);
        hfEnviro.Value = newEnviro;
        BindTree();
        AddFoldersToDatabase();
        BindTreeFromDb();
        RadAsyncUpload.AllowedFileExtensions = new string[] { "jpeg", "jpg", "gif", "png" };
        GetImageFiles();
        frameTitle.Visible = false;
        frameImage.Visible = false;
        frameDocument.Visible = false;
    }

    /// <summary>
    /// The preview background follows the picker before anything is saved.
    /// </summary>
    protected void RadColorPickerTitle_ColorChanged(object sender, EventArgs e)
    {
        UxSpecialOffer.BackColor = RadColorPickerTitle.SelectedColor;
    }

    protected void UxButtonSaveImage_Click(object sender, EventArgs e)
    {
    }
}
