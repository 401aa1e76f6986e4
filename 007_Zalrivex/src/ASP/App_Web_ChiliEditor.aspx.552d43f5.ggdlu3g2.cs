#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Xml;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Web.Pages;

namespace ASP {
    
    
    /// <summary>
    /// ChiliEditor class.
    /// </summary>
    public class ChiliEditor : Zalrivex.Skyline.Web.Pages.BasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// RadAjaxLoadingPanel1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        
        /// <summary>
        /// RadAjaxManager1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        
        /// <summary>
        /// RadAjaxPanel1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        
        /// <summary>
        /// UxLabelCounter control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label UxLabelCounter;
        
        /// <summary>
        /// UxUpdatePanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UxUpdatePanel;
        
        /// <summary>
        /// iframe control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlIframe iframe;
        
        /// <summary>
        /// UxButtonBack control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadButton UxButtonBack;
        
        /// <summary>
        /// btnNext control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadButton btnNext;
        
        /// <summary>
        /// editorView control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl editorView;
        
        /// <summary>
        /// hfDocId control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hfDocId;
        
        /// <summary>
        /// hfName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hfName;
        
        /// <summary>
        /// hfNewId control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hfNewId;
        
        /// <summary>
        /// HfDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField HfDate;
        
        /// <summary>
        /// hDateSaved control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hDateSaved;
        
        /// <summary>
        /// Panel1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel Panel1;
        
        /// <summary>
        /// First-request set-up only; on postbacks the hidden fields keep both document ids and no
        /// new editor copy is made.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e) {
            base.Page_Load(sender, e);
            if (!Page.IsPostBack) {
                CleanUpTempFile();
                TranslateUi();
                if (string.IsNullOrEmpty(Request.QueryString["id"])) {
                    // Response.Redirect with one argument ends the response, so nothing below runs
                    // when the id is missing.
                    Response.Redirect("~/chili.aspx");
                }
                hfName.Value = Request.QueryString["name"];
                EditDoc(Request.QueryString["id"]);
                btnNext.Text = Common.Next;
            }
        }
        
        private void TranslateUi() {
            UxButtonBack.Text = Common.Back;
        }
        
        private void CleanUpTempFile() {
            List<Guid> tempFiles = ChiliHelper.GetTempFilesToDelete(GetEfContext(), 1);
            if (tempFiles != null) {
                foreach (Guid tempFileId in tempFiles) {
                    string result = Global.Ws.ResourceItemDelete(Global.ChiliApiKey, "Documents", tempFileId.ToString());
                    // The database row is removed only when the server confirms the delete, so ids
                    // whose remote delete fails stay listed and are tried again on the next first
                    // load.
                    if (result == "<ok />" || result == "<ok/>") {
                        ChiliHelper.DeleteTempFile(GetEfContext(), tempFileId);
                    }
                }
            }
        }
        
        /// <summary>
        /// Makes a working copy of the template in "orders/skyline" named after hfName, so the user
        /// edits the copy and the template is left as it is. hfDocId keeps the template id for
        /// workspace, view preference, PDF setting and product lookups; hfNewId keeps the copy id
        /// for history and PDF export.
        /// </summary>
        private void EditDoc(string id) {
            hfDocId.Value = id;
            string copyXml = Global.Ws.ResourceItemCopy(Global.ChiliApiKey, "documents", id, hfName.Value, "orders/skyline");
            XmlDocument copyDoc = new XmlDocument();
            copyDoc.LoadXml(copyXml);
            string newId = copyDoc.DocumentElement.GetAttribute("id");
            // The copy is recorded as temporary as soon as it exists, so CleanUpTempFile on a
            // later first load can remove it from the server. new Guid throws FormatException when
            // the reply has no id attribute, because GetAttribute then returns an empty string.
            ChiliHelper.AddChiliTemp(GetEfContext(), new Guid(newId));
            hfNewId.Value = newId;
            Guid workspaceId = ChiliHelper.GetAssignedWorkspace(GetEfContext(), new Guid(id), PortalId).WorkspaceId;
            string viewPreferenceId = ChiliHelper.GetAssignedViewPreferenceId(GetEfContext(), new Guid(id), PortalId);
            Global.Ws.SetWorkspaceAdministration(Global.ChiliApiKey, false);
            Global.Ws.SetContentAdministration(Global.ChiliApiKey, false);
            string editorXml = Global.Ws.DocumentGetHTMLEditorURL(Global.ChiliApiKey, newId, workspaceId.ToString(), viewPreferenceId, string.Empty, false, false);
            XmlDocument editorDoc = new XmlDocument();
            editorDoc.LoadXml(editorXml);
            string editorUrl = editorDoc.DocumentElement.GetAttribute("url");
            SkylineEntities context = GetEfContext();
            bool? useHttps = context.Portals
                .Where(p => p.PortalId == PortalId)
                .Select(p => p.HTTPS)
                .FirstOrDefault();
            // FirstOrDefault yields null when the portal has no row, and null == true is false, so
            // the URL is then left as returned.
            if (useHttps == true && !editorUrl.StartsWith("https")) {
                editorUrl = editorUrl.Replace("http", "https");
            }
            // Appended with '&', so the editor URL is expected to carry a query string already.
            iframe.Attributes["src"] = editorUrl + "&enable3D=true";
            Global.LastEditedUrl = editorUrl;
            editorView.Visible = true;
        }
        
        protected void btnNext_Click(object sender, EventArgs e) {
            string historyXml = Global.Ws.ResourceItemGetHistory(Global.ChiliApiKey, "documents", hfNewId.Value);
            XmlDocument history = new XmlDocument();
            history.LoadXml(historyXml);
            hDateSaved.Value = string.Empty;
            // The copy must have been saved at least once: with no history item described as
            // 'Saved' the page shows an alert and stops before any PDF work.
            XmlNode savedItem = history.SelectSingleNode("/history/items/item[@description = 'Saved']");
            if (savedItem != null) {
                hDateSaved.Value = savedItem.Attributes["dateStamp"].Value;
            }
            if (string.IsNullOrEmpty(hDateSaved.Value)) {
                // Passing true makes JavaScriptStringEncode wrap the message in quotes, so it
                // forms a complete string literal for alert. Registering through ScriptManager
                // lets the alert run after a partial postback too.
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "popup", "alert(" + HttpUtility.JavaScriptStringEncode(Website.ChiliSaveDocumentErrorMessage, true) + ");", true);
                return;
            }
            string pdfUrl = string.Empty;
            string pdfSettingId = string.Empty;
            var pdfSetting = ChiliHelper.GetAssignedPdfSetting(GetEfContext(), new Guid(hfDocId.Value), PortalId);
            // The cast to object makes this a reference check that ignores any overloaded equality
            // operator.
            if ((object)pdfSetting != null) {
                pdfSettingId = pdfSetting.PdfSettingId.ToString();
            }
            if (string.IsNullOrWhiteSpace(pdfSettingId)) {
                string searchXml = Global.Ws.ResourceSearch(Global.ChiliApiKey, "PdfExportSettings", "");
                XmlDocument searchDoc = new XmlDocument();
                searchDoc.LoadXml(searchXml);
                foreach (XmlElement setting in searchDoc.DocumentElement.ChildNodes) {
                    // Fallback when the template has no assigned setting: the first export setting
                    // named "default", in any letter case, is used.
                    if (setting.GetAttribute("name").ToLower() == "default") {
                        pdfSettingId = setting.GetAttribute("id");
                        break;
                    }
                }
            }
            string settingXml = Global.Ws.ResourceItemGetDefinitionXML(Global.ChiliApiKey, "PdfExportSettings", pdfSettingId);
            string taskXml = Global.Ws.DocumentCreatePDF(Global.ChiliApiKey, hfNewId.Value, settingXml, 1);
            XmlDocument taskDoc = new XmlDocument();
            taskDoc.LoadXml(taskXml);
            string taskId = taskDoc.DocumentElement.GetAttribute("id");
            bool finished = false;
            int seconds = 0;
            // Polls the export task once a second on the request thread. The counter counts
            // completed sleeps, so a task reported finished on the third status call gives seconds
            // = 2, which is passed on as t.
            while (!finished) {
                string statusXml = Global.Ws.TaskGetStatus(Global.ChiliApiKey, taskId);
                XmlDocument status = new XmlDocument();
                status.LoadXml(statusXml);
                if (status.DocumentElement.GetAttribute("finished").ToLower() == "true") {
                    finished = true;
                    // A task that finishes without success leaves pdfUrl empty, which leads to the
                    // error redirect below.
                    if (status.DocumentElement.GetAttribute("succeeded").ToLower() == "true") {
                        XmlDocument result = new XmlDocument();
                        // The result attribute holds an XML fragment of its own, so it is parsed
                        // separately to reach the url.
                        result.LoadXml(status.DocumentElement.GetAttribute("result"));
                        pdfUrl = result.DocumentElement.GetAttribute("url");
                    }
                    break;
                }
                Thread.Sleep(1000);
                seconds++;
                UxLabelCounter.Text = seconds.ToString();
            }
            if (string.IsNullOrEmpty(pdfUrl)) {
                Response.Redirect("~/Error/Error.aspx?error=Unable to create the PDF document");
            }
            Guid documentId = new Guid(hfDocId.Value);
            var product = ChiliHelper.GetAssignedProduct(GetEfContext(), documentId);
            Guid productId = product.ProductId;
            string tempDirectory = DocumentManager.GetUserTempDirectory(CurrentUserGuid);
            // The download goes through the same proxy as the web service calls.
            IWebProxy proxy = Global.Ws.Proxy;
            WebClient client = new WebClient();
            client.Proxy = proxy;
            // Path.GetFileName keeps only the last path segment, so a name "a/Flyer" gives
            // "Flyer.pdf" inside the user's temp directory.
            string fileName = Path.Combine(tempDirectory, Path.GetFileName(hfName.Value + ".pdf"));
            client.DownloadFile(pdfUrl, fileName);
            string libraryResult = DocumentManager.MoveTempDocumentsToUserLibrary(CurrentUserGuid, GetEfContext());
            Guid libraryDocumentId;
            // The move result must parse as a Guid; it becomes the did parameter of the next page.
            if (!Guid.TryParse(libraryResult, out libraryDocumentId)) {
                Response.Redirect("~/Error/Error.aspx?error=Unable to to copy the document to the user's library");
            }
            Response.Redirect("/ChooseOptions.aspx?pid=" + productId + "&did=" + libraryDocumentId + "&t=" + seconds);
        }
        
        protected void UxButtonBack_Click(object sender, EventArgs e) {
            Response.Redirect("~/Chili.aspx");
        }
        
        /// <summary>
        /// Profile property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected new ProfileCommon Profile {
            get {
                return ((ProfileCommon)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected new global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}

#pragma warning restore 1591
