/*
 * Shows the error page for a failed driver download. On load it first runs the base page's load
 * logic, then fills a label with a localized message from the translation resources. Typed
 * accessors cast the context's profile, application instance and master page to the site's
 * concrete types.
 */
using Zalrivex.Skyline.Translations;

namespace Zalrivex.Skyline.Web.Pages
{

    public class SkylineDriver_Error : BasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected new global::ProfileCommon Profile
        {
            get
            {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
        
        protected global::System.Web.UI.WebControls.Label PrintStationCreationError;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            base.Page_Load(sender, e);
            // This runs after the base load, and the message text comes from the Website resource
            // set rather than from the page markup.
            PrintStationCreationError.Text = Website.ErrorCreatingDriver;
        }
    }
}
