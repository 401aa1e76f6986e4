using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using System.Xml;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;
using System.IO;
using System.Net;
using System.Threading;
using Telerik.Web.UI;

/// <summary>
/// ProductEditor: This class implements the Product Editor page; More... 
/// </summary>
public class ProductEditor : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadAjaxManager RadAjaxManager1;
    protected Label UxLabelCounter;
    protected UpdatePanel UxUpdatePanel;
    protected HtmlGenericControl iframe;
    protected HtmlGenericControl ProductEditorFrame;
    protected RadButton UxButtonBack;
    protected RadButton btnNext;
    protected HtmlGenericControl editorView;
    protected HiddenField hfDocId;
    protected HiddenField hfName;
    protected HiddenField hfNewId;
    protected HiddenField HfDate;
    protected HiddenField hDateSaved;
    protected Panel Panel1;

    protected ProfileCommon Profile
    {
        get { return (ProfileCommon)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    #region Events

    /// <summary>
    /// Page_Load: The Page_Load event should only override the base method and set the iframe of 
    /// the product editor;: 
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        
        // The editor setup runs only on the first request; on postbacks the hidden fields carry
        // the document ids, so re-running it would copy the template again and lose the customer's
        // edits.
        if (!Page.IsPostBack)
        {
            var efContext = GetEfContext();
            string lEnvironment = efContext.ChiliPortals.Where(cp => cp.PortalId == PortalId)
                .Select(cp => cp.Environment).FirstOrDefault();
            
            // Response.Redirect ends the request here, so the working environment is never set
            // without an API key.
            if (String.IsNullOrEmpty(Global.ChiliApiKey))
            {
                Response.Redirect("~/Error/Error.aspx?error=Unable to connect to the Publish server");
            }
            // A failure to set the working environment is swallowed, so the page goes on and the
            // later service calls run against whatever environment is already set.
            try
            {
                Global.Ws.SetWorkingEnvironment(Global.ChiliApiKey, lEnvironment);
            }
            catch (Exception)
            {
            }
            // Cleanup runs before the new copy is made, so this visit's temporary document is not
            // among those removed.
            CleanUpTempFile();
            //Localize the buttons
            TranslateUi();
            //make sure we've got a Product ID coming in from the store
            if (String.IsNullOrEmpty(Request.QueryString["id"]))
            {
                Response.Redirect("~/Error/Error.aspx?error=The Document ID is missing from the product");
            }
            //Get the product name and save it in a hidden field for easier access later (filename may include it)
            hfName.Value = Request.QueryString["name"];

            //start editing the document
            EditDoc(Request.QueryString["id"]);
            btnNext.Text = Common.Next;

            //load from config
            string iframeHeight = ConfigHelper.GetConfigString("ProductEditor.FrameHeight", PortalId, efContext);
            ProductEditorFrame.Style["height"] = !string.IsNullOrEmpty(iframeHeight) ? iframeHeight : "900px";
        }
    }

    private bool ValidUrl(string url)
    {
        Uri uriResult;
        bool result = Uri.TryCreate(url, UriKind.Absolute, out uriResult)
                      && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);

        return result;
    }

    private void TranslateUi()
    {
        UxButtonBack.Text = Common.Back;
    }

    private void CleanUpTempFile()
    {
        List<Guid> tempFiles = ChiliHelper.GetTempFilesToDelete(GetEfContext(), 1);
        if (tempFiles != null)
        {
            foreach (Guid uItem in tempFiles)
            {
                string response = Global.Ws.ResourceItemDelete(Global.ChiliApiKey, "Documents", uItem.ToString());

                // Tracking is removed only when the service confirms the delete with either form
                // of the ok element; any other reply keeps the row so a later visit retries it.
                if (response == "<ok />" || response == "<ok/>")
                {
                    // remove the tracking from the db when the file is deleted
                    ChiliHelper.DeleteTempFile(GetEfContext(), uItem);
                }
            }
        }
    }

    #endregion

    #region Private Functions

    /// <summary>
    /// EditDoc: Copy the selected document to a temporary location and open it in the product editor; More... 
    /// </summary>
    /// <param name="id">The ID of the document to edit</param>
    private void EditDoc(string id)
    {
        //Set this to the ID of the product requested
        hfDocId.Value = id;
        string documentId = id;
        string type = "";
        // The template itself is never edited; the customer works on a copy in the orders folder,
        // named after the product.
        string newDocXml = Global.Ws.ResourceItemCopy(Global.ChiliApiKey, "documents", documentId, hfName.Value, "orders/skyline");
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(newDocXml);

        // The copy's id is tracked in the database at once, so it can be cleaned up later even if
        // the order is abandoned.
        string newDocId = doc.DocumentElement.GetAttribute("id");
        // add the temp doc id to the db so it can be deleted when we are done or if the order doesn't go through
        ChiliHelper.AddChiliTemp(GetEfContext(), new Guid(newDocId));

        hfNewId.Value = newDocId;//store for later save

        Guid wsId = ChiliHelper.GetAssignedWorkspace(GetEfContext(), new Guid(documentId), PortalId).WorkspaceId;
        string vPrefId = ChiliHelper.GetAssignedViewPreferenceId(GetEfContext(), new Guid(documentId), PortalId);

        //Set WS administration to false (prevents users from altering the database)
        Global.Ws.SetWorkspaceAdministration(Global.ChiliApiKey, false);
        Global.Ws.SetContentAdministration(Global.ChiliApiKey, false);

        //Get the URL of the document
        string editUrlXml = Global.Ws.DocumentGetHTMLEditorURL(Global.ChiliApiKey, newDocId, wsId.ToString(), vPrefId, type, false, false);
        XmlDocument urlDoc = new XmlDocument();
        urlDoc.LoadXml(editUrlXml);
        string editUrl = urlDoc.DocumentElement.GetAttribute("url");
        //fix the edit url to use HTTPS if HTTPS is enabled for the portal
        if (GetEfContext().Portals.Where(p => p.PortalId == PortalId).Select(p => p.HTTPS).FirstOrDefault() == true && !editUrl.StartsWith("https"))
        {
            // Replace changes every "http" in the URL, not only the scheme, e.g. a query value
            // containing "http" is changed too.
            editUrl = editUrl.Replace("http", "https");
        }

        //Change the source of the iframe to the chili URL
        iframe.Attributes["src"] = editUrl + "&enable3D=true";
        Global.LastEditedUrl = editUrl;
        editorView.Visible = true;//and make sure we can see the (initially hidden) div element that contains it. Without this, the document editor is never shown.

    }

    /// <summary>
    /// btnNext_Click: This function captures the save logic and then redirects to the ChooseOptions page; More... 
    /// </summary>
    /// <param name="sender">The button that raised the event</param>       
    /// <param name="e">The event arguments</param>
    protected void btnNext_Click(object sender, EventArgs e)
    {
        //Great, but how do we know that the user pressed save on the document?
        string history = Global.Ws.ResourceItemGetHistory(Global.ChiliApiKey, "documents", hfNewId.Value);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(history);
        hDateSaved.Value = String.Empty;
        // A document counts as saved only if its history holds an item described as 'Saved'; the
        // field is cleared first so a value from an earlier postback is not reused.
        XmlNode lastSave = doc.SelectSingleNode("/history/items/item[@description = 'Saved']");

        if (lastSave != null) hDateSaved.Value = lastSave.Attributes["dateStamp"].Value;
        if (String.IsNullOrEmpty(hDateSaved.Value))
        {
            //If the document hasn't been saved yet, then alert the end user
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "popup", "alert('" + Website.ChiliSaveDocumentErrorMessage + "');", true);
            // Nothing is rendered or filed until the customer has saved in the editor.
            return;
        }
        string watermarkXml = String.Empty;
        string pdfUrl = String.Empty;
        string pdfGuid = String.Empty;
        //get the setting type
        if (ChiliHelper.GetAssignedPdfSetting(GetEfContext(), new Guid(hfDocId.Value), PortalId) != null)
        {
            Guid pdfSettingId = ChiliHelper.GetAssignedPdfSetting(GetEfContext(), new Guid(hfDocId.Value), PortalId).PdfSettingId;
            pdfGuid = pdfSettingId.ToString();
        }
        // With no PDF setting assigned to the template, the export setting named "default" (any
        // case) is used; if none matches, pdfGuid stays empty.
        if (String.IsNullOrWhiteSpace(pdfGuid))
        {
            string defaultPdfSettingsXml = Global.Ws.ResourceSearch(Global.ChiliApiKey, "PdfExportSettings", "");
            XmlDocument defaultPdfSettingsDoc = new XmlDocument();
            defaultPdfSettingsDoc.LoadXml(defaultPdfSettingsXml);
            foreach (XmlElement pdfSetting in defaultPdfSettingsDoc.DocumentElement.ChildNodes)
            {
                if (pdfSetting.GetAttribute("name").ToLower() == "default")
                {
                    pdfGuid = pdfSetting.GetAttribute("id");
                    break;
                }
            }
        }
        watermarkXml = Global.Ws.ResourceItemGetDefinitionXML(Global.ChiliApiKey, "PdfExportSettings", pdfGuid);
        //Create a PDF
        string createPdfXml = Global.Ws.DocumentCreatePDF(Global.ChiliApiKey, hfNewId.Value, watermarkXml, 1);
        XmlDocument createPdfDoc = new XmlDocument();
        createPdfDoc.LoadXml(createPdfXml);
        string taskId = createPdfDoc.DocumentElement.GetAttribute("id");
        bool taskFinished = false;
        int timer = 0;

        //Wait for the PDF to be created
        while (!taskFinished)
        {
            string status = Global.Ws.TaskGetStatus(Global.ChiliApiKey, taskId);
            XmlDocument statusDoc = new XmlDocument();
            statusDoc.LoadXml(status);
            if (statusDoc.DocumentElement.GetAttribute("finished").ToLower() == "true")
            {
                taskFinished = true;
                if (statusDoc.DocumentElement.GetAttribute("succeeded").ToLower() != "true") break;
                XmlDocument resultDoc = new XmlDocument();
                resultDoc.LoadXml(statusDoc.DocumentElement.GetAttribute("result"));
                pdfUrl = resultDoc.DocumentElement.GetAttribute("url");
                break;
            }
            Thread.Sleep(1000);
            timer++;
            // timer counts seconds waited, e.g. 12 after twelve polls, and is passed on in the
            // redirect as "t".
            UxLabelCounter.Text = timer.ToString();
        }

        if (String.IsNullOrEmpty(pdfUrl))
        {
            Response.Redirect("~/Error/Error.aspx?error=Unable to create the PDF for the document");
        }

        //When the PDF is created, get the URL to the PDF and download the PDF

        Guid productDocId = new Guid(hfDocId.Value);

        var product = ChiliHelper.GetAssignedProduct(GetEfContext(), productDocId);
        var productId = product.ProductId;

        //Download the file
        string filePath = DocumentManager.GetUserTempDirectory(CurrentUserGuid);
        IWebProxy wpWebProxy = Global.Ws.Proxy;
        WebClient wcWebDownloadClient = new WebClient();
        wcWebDownloadClient.Proxy = wpWebProxy;
        // GetFileName keeps only the last segment of the product name, so a name containing path
        // separators cannot place the file outside the user's temp directory.
        filePath = Path.Combine(filePath, Path.GetFileName(hfName.Value + ".pdf"));
        wcWebDownloadClient.DownloadFile(pdfUrl, filePath);

        //Copy the files to the user library, set these settings in the Upload Folder table
        string copiedDocId = DocumentManager.MoveTempDocumentsToUserLibrary(CurrentUserGuid, GetEfContext());
        //This is where we save this to the shopping cart or if there are options, send you the option choose page
        Guid docId;
        if (!Guid.TryParse(copiedDocId, out docId))
        {

            Response.Redirect("~/Error/Error.aspx?error=Unable to to copy the document to the user's library");
        }

        Response.Redirect("/ChooseOptions.aspx?pid="+productId+"&did=" + docId + "&t=" + timer);
    }

    protected void UxButtonBack_Click(object sender, EventArgs e)
    {
        // The back button only redirects to an absolute http or https URL from configuration;
        // otherwise the click leaves the page as it is.
        string lPreviousUrl = ConfigHelper.GetConfigString("ProductEditor.ReturnURL", PortalId, GetEfContext());
        if (ValidUrl(lPreviousUrl))
        {
            Response.Redirect(lPreviousUrl);
        }
    }

    #endregion Private Functions
}
