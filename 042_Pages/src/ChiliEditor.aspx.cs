/*
 * On the first request the page deletes leftover temporary documents and copies the template whose
 * id is in the query string, saving the copy under the query-string name. It records the copy as
 * temporary and points the iframe at the editor URL for that copy, switching to https when the
 * portal requires it. The template id, copy id and name are kept in hidden fields so the Next
 * postback can use them. On Next it checks that the copy has been saved and starts a PDF export,
 * polling once a second until the task finishes. It then downloads the PDF into the user's temp
 * folder, moves it to the user's library and redirects with the product, document and poll count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.ChiliWs;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

public partial class ChiliEditor : BasePage
{

    #region "Properties"

    protected ProfileCommon Profile
    {
        get { return (ProfileCommon)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    #endregion

    #region "Events"

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Setup runs only on the first request because EditDoc makes a new copy each time it runs;
        // postbacks rely on the hidden fields instead.
        if (!Page.IsPostBack)
        {
            CleanUpTempFile();

            TranslateUi();

            // Response.Redirect(string) ends the response, so EditDoc is never reached without a
            // template id.
            if (string.IsNullOrEmpty(Request.QueryString["id"]))
            {
                Response.Redirect("~/chili.aspx");
            }

            // The same name is used later as the PDF file name, so it also passes through
            // IsInsideFolder.
            hfName.Value = Request.QueryString["name"];

            EditDoc(Request.QueryString["id"]);

            btnNext.Text = Common.Next;
        }

    }

    private void TranslateUi()
    {
        UxButtonBack.Text = Common.Back;
    }

    private void CleanUpTempFile()
    {

        // Each guid is deleted remotely first, and its local temp record is removed only when the
        // reply is exactly "<ok />" or "<ok/>". Any other reply leaves the record in place.
        List<Guid> docsToDelete = ChiliHelper.GetTempFilesToDelete(GetEfContext(), 1);
        if (docsToDelete != null)
        {
            foreach (Guid guid in docsToDelete)
            {

                var response = Global.Ws.ResourceItemDelete(Global.ChiliApiKey, "Documents", guid.ToString());
                if (response == "<ok />" || response == "<ok/>")
                {
                    ChiliHelper.DeleteTempFile(GetEfContext(), guid);
                }

            }
        }


    }

    /// <summary>
    /// The id must parse as a Guid, or new Guid throws FormatException when the workspace is looked
    /// up.
    /// </summary>
    private void EditDoc(string id)
    {
        hfDocId.Value = id;
        string templateId = id;
        string prefSetId = "";

        string xml = Global.Ws.ResourceItemCopy(Global.ChiliApiKey, "documents",
            templateId, hfName.Value, "orders/skyline");

        var xdoc = new System.Xml.XmlDocument();
        xdoc.LoadXml(xml);
        // The root element of the copy reply carries the new document's id, which becomes hfNewId
        // for the Next handler.
        var newDocId = xdoc.DocumentElement.GetAttribute("id");
        ChiliHelper.AddChiliTemp(GetEfContext(), new Guid(newDocId));
        hfNewId.Value = newDocId;



        // The workspace and view preference come from the template id and portal, not from the new
        // copy.
        var workspaceId = ChiliHelper.GetAssignedWorkspace(GetEfContext(), new Guid(templateId), PortalId).WorkspaceId;
        var pref = ChiliHelper.GetAssignedViewPreferenceId(GetEfContext(), new Guid(templateId), PortalId);

        Global.Ws.SetWorkspaceAdministration(Global.ChiliApiKey, false);
        Global.Ws.SetContentAdministration(Global.ChiliApiKey, false);


        var xmlDocUrl= Global.Ws.DocumentGetHTMLEditorURL(Global.ChiliApiKey, newDocId, workspaceId.ToString(),
            pref, prefSetId,  false,false);
        var urldoc=new System.Xml.XmlDocument();
        urldoc.LoadXml(xmlDocUrl);
        
        //get url and adjust depending on whether http or https
        var url = urldoc.DocumentElement.GetAttribute("url");
        
        //if site requires https then make sure to edit with https
        bool? usesHttps = GetEfContext().Portals.Where(p => p.PortalId == PortalId).Select(p => p.HTTPS).FirstOrDefault();
        if (usesHttps.GetValueOrDefault(false) && !url.StartsWith("https")) //if need https and this isn't start with https
        {
            url = url.Replace("http", "https"); //replace the in the string with https
        }

        // LastEditedUrl stores the URL without the appended enable3D parameter.
        this.iframe.Attributes["src"] = url + "&enable3D=true";
        Global.LastEditedUrl = url;
        editorView.Visible = true;

    }

    #endregion

    #region "Button events"

    protected void btnNext_Click(object sender, EventArgs e)
    {
        var history = Global.Ws.ResourceItemGetHistory(Global.ChiliApiKey, "documents", hfNewId.Value);
        var xhistory = new System.Xml.XmlDocument();
        xhistory.LoadXml(history);
        hDateSaved.Value = string.Empty;
        // This takes the first history item described as 'Saved'. If there is none, hDateSaved
        // stays empty and the user gets an alert, and no PDF is made.
        var saveNode = xhistory.SelectSingleNode("/history/items/item[@description = 'Saved']");
        if (saveNode != null)
        {
            hDateSaved.Value = saveNode.Attributes["dateStamp"].Value;
        }

        if (string.IsNullOrEmpty(hDateSaved.Value))
        {
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), 
                "popup", "alert('" + Website.ChiliSaveDocumentErrorMessage + "');", true);
            return;
        }

        string pdfsettings = string.Empty;
        string s = string.Empty;
        string prefId = string.Empty;

        //-- get the preferences id for the current chili document
        if (ChiliHelper.GetAssignedPdfSetting(GetEfContext(), new Guid(hfDocId.Value), PortalId) !=null)
        {
            Guid prefGuid = ChiliHelper.GetAssignedPdfSetting(GetEfContext(), new Guid(hfDocId.Value), PortalId).PdfSettingId;
            prefId = prefGuid.ToString();
        }
        
        //-- get pdf export settings (pref id and settings xml)
        //-- if no setting id in link (prefId is empty) then get default pdf export settings
        if (string.IsNullOrWhiteSpace(prefId))
        {
            var xml1 = Global.Ws.ResourceSearch(Global.ChiliApiKey, "PdfExportSettings", "");
            var xdoc1 = new System.Xml.XmlDocument();
            xdoc1.LoadXml(xml1);
            foreach (System.Xml.XmlElement node in xdoc1.DocumentElement.ChildNodes)
            {
                if (node.GetAttribute("name").ToLower() == "default")
                {
                    prefId = node.GetAttribute("id");
                    break;
                }
            }
        }
        pdfsettings = Global.Ws.ResourceItemGetDefinitionXML(Global.ChiliApiKey, "PdfExportSettings",prefId);
        
        //-- submit the pdf generation process 
        string xml = Global.Ws.DocumentCreatePDF(Global.ChiliApiKey, hfNewId.Value, pdfsettings, 1);
        var xdoc = new System.Xml.XmlDocument();
        xdoc.LoadXml(xml);
        // The export runs as a task, and its id is what the polling loop queries.
        var taskId = xdoc.DocumentElement.GetAttribute("id");

        Boolean finished = false;
        int counter = 0;

        // The loop exits only when the status reports finished. counter counts the sleeps, so a
        // task reported finished on the third poll leaves counter at 2.
        while (!finished)
        {
            var status = Global.Ws.TaskGetStatus(Global.ChiliApiKey, taskId);
            var xstatus = new System.Xml.XmlDocument();
            xstatus.LoadXml(status);
            if (xstatus.DocumentElement.GetAttribute("finished").ToLower() == "true")
            {
                finished = true;
                if (xstatus.DocumentElement.GetAttribute("succeeded").ToLower() == "true")
                {
                    var xres = new System.Xml.XmlDocument();
                    // The result attribute holds its own XML, and the PDF URL is read from its
                    // root. A failed task leaves s empty, which leads to the error redirect below.
                    xres.LoadXml(xstatus.DocumentElement.GetAttribute("result"));
                    s = xres.DocumentElement.GetAttribute("url");
                }
                break;
            }
            System.Threading.Thread.Sleep(1000);
            counter++;
            this.UxLabelCounter.Text = counter.ToString();
        }


        Guid documentId = new Guid(hfDocId.Value);
        // The product is looked up from the template id in hfDocId, not from the copy.
        var product = ChiliHelper.GetAssignedProduct(GetEfContext(), documentId);
        Guid productId = product.ProductId;

        string tempPath = DocumentManager.GetUserTempDirectory(CurrentUserGuid);
       

        System.Net.IWebProxy proxy = Global.Ws.Proxy;
        System.Net.WebClient webClient = new System.Net.WebClient();
        // The download uses the same proxy as the web service calls.
        webClient.Proxy = proxy;
        var docTemp = System.IO.Path.Combine(tempPath, hfName.Value + ".pdf");
        if (!IsInsideFolder(tempPath, docTemp))
        {
            Response.Redirect("~/Error/Error.aspx?error=Invalid document name");
        }
        if (string.IsNullOrEmpty(s))
        {
            Response.Redirect("~/Error/Error.aspx?error=Unable to create the PDF document");
        }
        webClient.DownloadFile(s, docTemp);

        var newDocGuid=DocumentManager.MoveTempDocumentsToUserLibrary(CurrentUserGuid, GetEfContext());

        Guid newDocId;
        // The library move returns a string that must parse as a Guid to build the next URL.
        if (!Guid.TryParse(newDocGuid, out newDocId))
        {
            Response.Redirect("~/Error/Error.aspx?error=Unable to to copy the document to the user's library");
        }
      

        // t passes on the number of one-second waits spent polling.
        Response.Redirect("/ChooseOptions.aspx?pid=" + productId + "&did=" + newDocId + "&t=" + counter);
        
    }

    protected void UxButtonBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Chili.aspx");
    }

    private static bool IsInsideFolder(string folder, string path)
    {
        string baseFull = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
        if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
        {
            baseFull += System.IO.Path.DirectorySeparatorChar;
        }
        string full = System.IO.Path.GetFullPath(path);
        return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
    }
    #endregion
}
