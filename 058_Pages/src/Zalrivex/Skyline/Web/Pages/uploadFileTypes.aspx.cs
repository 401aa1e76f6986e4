namespace Zalrivex.Skyline.Web.Pages {
    using System;
    using System.Collections;
    using System.Linq;
    using System.Web;
    using System.Web.UI.WebControls;
    using Zalrivex.Skyline.EntityFramework;
    using Zalrivex.Skyline.Library;
    using System.Web.SessionState;
    
    
    public partial class uploadFileTypes : BasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Head1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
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
        /// UxLabelSupported control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label UxLabelSupported;
        
        /// <summary>
        /// uploadFileTypesHeaderLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label uploadFileTypesHeaderLabel;
        
        /// <summary>
        /// closeButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button closeButton;
        
        /// <summary>
        /// FileExtensionsGrid control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadGrid FileExtensionsGrid;
        
        /// <summary>
        /// MimeTypesGrid control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DataGrid MimeTypesGrid;
        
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
        /// Runs on every request, postbacks included, so the grids are rebound each time.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e) {
            // Only an "id" of exactly "1" hides the supported-types label.
            if (!string.IsNullOrEmpty(Request.QueryString["id"]) && (Request.QueryString["id"].ToString() == "1")) {
                UxLabelSupported.Visible = false;
            }

            uploadFileTypesHeaderLabel.Text = Zalrivex.Skyline.Translations.Website.SupportedDocumentTypes;

            bindFileFormats();
        }

        /// <summary>
        /// Both lookups in bindFileFormats get their context through this factory call.
        /// </summary>
        private SkylineEntities getEfcontext() {
            return Setup.Database.ContextFactory.GetEfContextPerRequest();
        }

        private void bindFileFormats() {
            var mimeTypes = new string[0];
            var Mimes = new ArrayList();
            foreach (var mimeType in mimeTypes) { Mimes.Add(mimeType); }

            // The MIME grid is bound only when the list has entries and is hidden otherwise.
            if (Mimes.Count > 0) {
                MimeTypesGrid.DataSource = Mimes;
                MimeTypesGrid.DataBind();
            } else {
                MimeTypesGrid.Visible = false;
            }
            var documentTypes = DatabaseLayer.Helpers.DocumentTypeHelper.GetDocumentTypes(PortalId, getEfcontext());

            // The portal's own document types are shown when there are any. Otherwise the list
            // fetched with a null portal id is bound instead.
            if (documentTypes.Any()) {
                FileExtensionsGrid.DataSource = documentTypes;
                FileExtensionsGrid.DataBind();
            } else {
                FileExtensionsGrid.DataSource = DatabaseLayer.Helpers.DocumentTypeHelper.GetDocumentTypes(null, getEfcontext());
                FileExtensionsGrid.DataBind();
            }
        }
    }
}
