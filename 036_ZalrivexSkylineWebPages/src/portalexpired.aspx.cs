/*
 * Shows a portal-expired message whose label text is filled with the Date query value, after
 * running base page loading and subscribing to the master page's language-change event.
 */
namespace Zalrivex.Skyline.Web.Pages {
    using System;
    using System.Web.Services;
    using Zalrivex.Skyline.Business;
    using Zalrivex.Skyline.Library;
    using Zalrivex.Skyline.Objects;
    
    
    public class PortalExpired : Zalrivex.Skyline.Business.BasePage, System.Web.SessionState.IRequiresSessionState {
        
        protected System.Web.UI.WebControls.Label PortalExpiredLabel;
        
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
        
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
        #region PAGE EVENT HANDLERS

        protected override void Page_Load(object sender, EventArgs e)
        {
            // Unlike the download page, base loading here runs on every request, postbacks
            // included.
            base.Page_Load(sender, e);

            // add the MasterPage's LanguageHasChanged to the MasterPage_LanguageChanged

            this.Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);

            string Date = string.Empty;
            // Without a Date parameter the label keeps its text as written, with any placeholder
            // left unfilled.
            if (Request.QueryString["Date"] != null)
            {
                Date = Request.QueryString["Date"];
                // The label's own text is the format string, so "Expired on {0}" with Date=X
                // becomes "Expired on X"; HtmlEncode turns markup characters in the query value
                // into entities first.
                PortalExpiredLabel.Text = string.Format(PortalExpiredLabel.Text, Server.HtmlEncode(Date));
            }
        }

        #endregion
    }
}
