/*
 * Serves a page with a download link whose caption comes from the translated Common.DownloadDriver
 * resource, and hooks the page into the master page's language-change event.
 */
namespace Zalrivex.Skyline.Web.Pages
{
    using System;
    using System.Web.Services;
    using Zalrivex.Skyline.Business;
    using Zalrivex.Skyline.Library;
    using Zalrivex.Skyline.Objects;
    using Zalrivex.Skyline.Translations;
    
    /// <summary>
    /// Implementing IRequiresSessionState gives the page read-write session access during the
    /// request.
    /// </summary>
    public class downloaddriver : Zalrivex.Skyline.Business.BasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.WebControls.HyperLink downloadLink;

        protected global::ProfileCommon Profile {
            get {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Hides the base Master property with a cast so that LanguageHasChanged can be reached;
        /// the cast throws if the page runs under another master type.
        /// </summary>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }

        #region PAGE EVENT HANDLERS

        protected override void Page_Load(object sender, EventArgs e)
        {
            // add the MasterPage's LanguageHasChanged to the MasterPage_LanguageChanged
            this.Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);

            // Base loading and the link caption run only on the first request, never on a postback.
            if (!IsPostBack)
            {
                base.Page_Load(sender, e);

                // update Download Driver link text with translation
                this.downloadLink.Text = Common.DownloadDriver;
            }
        }

        #endregion
    }
}
