/*
 * Admin code-behind page whose Page_Load does nothing; its two properties only cast the request
 * context's profile and application instance to the site's generated ProfileCommon and global_asax
 * types.
 */
namespace Zalrivex.Skyline.Web.Pages.Admin {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public partial class Admin_Pharos_Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        protected new ProfileCommon Profile {
            get {
                return (ProfileCommon)this.Context.Profile;
            }
        }
        protected new ASP.global_asax ApplicationInstance {
            get {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        protected void Page_Load(object sender, EventArgs e) {
        }
    }
}
