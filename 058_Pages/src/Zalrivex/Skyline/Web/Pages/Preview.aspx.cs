namespace Zalrivex.Skyline.Web.Pages {
    using System;
    using System.Collections;
    using System.IO;
    using System.Web;
    using System.Web.UI.WebControls;
    using Zalrivex.Skyline.BusinessLayer;
    
    
    public partial class Preview : BasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// body control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl body;
        
        /// <summary>
        /// script control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.ScriptManager script;
        
        /// <summary>
        /// hidID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hidID;
        
        /// <summary>
        /// MustPreviewDesc control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label MustPreviewDesc;
        
        /// <summary>
        /// PlaceOrderButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button PlaceOrderButton;
        
        /// <summary>
        /// closeButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button closeButton;
        
        /// <summary>
        /// pnlContinueToOrder control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel pnlContinueToOrder;
        
        /// <summary>
        /// rptThumbs control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Repeater rptThumbs;
        
        /// <summary>
        /// Panel2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel Panel2;
        
        /// <summary>
        /// Panel1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel Panel1;
        
        /// <summary>
        /// AjaxLoadingPanel1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel AjaxLoadingPanel1;
        
        /// <summary>
        /// NonSilverlightPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel NonSilverlightPanel;
        
        /// <summary>
        /// btnClassic control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnClassic;
        
        /// <summary>
        /// SilverlightContinueToOrderPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel SilverlightContinueToOrderPanel;
        
        /// <summary>
        /// SilverlightPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel SilverlightPanel;
        
        /// <summary>
        /// litJavascript control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Literal litJavascript;
        
        /// <summary>
        /// Profile property.
        /// </summary>
        protected new ProfileCommon Profile {
            get {
                return ((ProfileCommon)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Registers the Preview.css link as a client script block keyed "Style" for this type, so
        /// it is emitted once per request.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "Style", "<link rel='stylesheet' type='text/css' href='css/Preview.css' />");
        
        }

        protected override void Page_Load(object sender, EventArgs e) {
            if (!Page.IsPostBack) {
                MustPreviewDesc.Text = Zalrivex.Skyline.Translations.Website.ReviewDocument;
                closeButton.Text = Zalrivex.Skyline.Translations.Website.Close;
                btnClassic.Text = Zalrivex.Skyline.Translations.Website.ClassicView;
                Page.Header.Title = Zalrivex.Skyline.Translations.Website.DocumentPreview;
                PlaceOrderButton.Text = Zalrivex.Skyline.Translations.Website.PlaceOrder;

                // A present "continuetoorder" must be "true" or "false" in any case, or bool.Parse
                // throws. When it is absent, both controls keep their markup visibility.
                object continueToOrder = Request.QueryString["continuetoorder"];
                if (continueToOrder != null) {
                    MustPreviewDesc.Visible = bool.Parse(continueToOrder.ToString());
                    PlaceOrderButton.Visible = bool.Parse(continueToOrder.ToString());                    
                }

                // "did" must hold a GUID, because new Guid below throws when it is missing or
                // malformed.
                hidID.Value = Request.QueryString["did"];
                string PG = Request.QueryString["pg"];

                // Both values are JavaScript-string encoded because they sit inside a quoted
                // argument to the client Close function.
                PlaceOrderButton.OnClientClick = "javascript:Close('did=" + HttpUtility.JavaScriptStringEncode(hidID.Value) + " &pg=" + HttpUtility.JavaScriptStringEncode(PG) + "')";
                DocumentManager.DocumentStatus(new Guid(hidID.Value));
                
                // Thumbnails are bound only when "pg" is exactly "1".
                if (PG == "1") {
                    BindThumbs();                    
                }
                
                // The preview opens on page 1, type 1, of Thumbnail.aspx for this document.
                litJavascript.Text = "<script  type='text/javascript'>ChangeImage('Thumbnail.aspx?docid=" + hidID.Value + "&page=1&type=1')</script> ";

                // The first load always shows the classic panel and hides the button that switches
                // to it.
                NonSilverlightPanel.Visible = true;
                SilverlightPanel.Visible = false;
                btnClassic.Visible = false;
            }

            // Runs on every request, postbacks included.
            btnClassic.Text = Zalrivex.Skyline.Translations.Website.ClassicView;
        }

        private void BindThumbs() {
        }

        /// <summary>
        /// Returns null when the folder is missing. Otherwise it returns the numbers 1..count,
        /// where count is the number of .gif files, or of .jpg files when there are no .gif files.
        /// For example, 3 .gif files give [1, 2, 3], and an empty folder gives an empty list.
        /// </summary>
        private ArrayList GetThumbs(String path) {
            ArrayList arr = new ArrayList();
            if (!Directory.Exists(path))
                return null;

            int i;
            int count = Directory.GetFiles(path, "*.gif").Length;
            if (count == 0)
                count = Directory.GetFiles(path, "*.jpg").Length;
            for (int j = 1; j <= count; j++) {
                i = j;
                arr.Add(i);
            }

            return arr;

        }

        /// <summary>
        /// Repeats the first-load setup so the classic view is shown again after a postback from
        /// the enhanced view.
        /// </summary>
        protected void btnClassic_Click(object sender, EventArgs e) {
            try {
                if (Request.Cookies["SkylinePreferences"] == null) {
                    HttpCookie cookie = new HttpCookie("SkylinePreferences");
                }
            } catch (Exception) { }

            BindThumbs();
            
            litJavascript.Text = "<script  type='text/javascript'>ChangeImage('Thumbnail.aspx?docid=" + hidID.Value + "&page=1&type=1')</script> ";
            // hidID keeps the GUID across postbacks, so this parse throws only if the stored value
            // is not a GUID.
            DocumentManager.DocumentStatus(new Guid(hidID.Value));

            NonSilverlightPanel.Visible = true;
            SilverlightPanel.Visible = false;
            btnClassic.Visible = false;
        }

        /// <summary>
        /// Shows the Silverlight panel and reveals the classic button for switching back.
        /// </summary>
        protected void btnEnhancedView_Click(object sender, EventArgs e) {
            HttpCookie cookie = Request.Cookies["SkylinePreferences"];
            // The injected script collapses and hides the element "SilverlightDownloadButtons"
            // when the client reports Silverlight 3.0 as installed.
            litJavascript.Text = "<script type='text/javascript'> if (Silverlight.isInstalled('3.0')) { document.getElementById('SilverlightDownloadButtons').style.height = 0;  document.getElementById('SilverlightDownloadButtons').style.visibility = 'hidden'; }</script> ";
            if (cookie == null) {
                cookie = new HttpCookie("SkylinePreferences");
            }

            btnClassic.Visible = true;
            NonSilverlightPanel.Visible = false;
            SilverlightPanel.Visible = true;
        }
    }
}
