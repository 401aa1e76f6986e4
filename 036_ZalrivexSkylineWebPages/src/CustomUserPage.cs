/*
 * Serves as a base for session-enabled pages, exposing the current profile, application instance
 * and master page cast to the site's own types, and subscribing to the master's language-change
 * event when the page loads.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;

namespace Zalrivex.Skyline.Web.Pages
{
    public class CustomUserPage : BasePage,IRequiresSessionState
    {
        protected override void Page_Load(object sender,EventArgs e)
        {
            base.Page_Load(sender,e);
            Master.LanguageHasChanged+= MasterPage_LanguageChanged;
        }
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)base.Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)base.Context.ApplicationInstance;
            }
        }

        public new MasterPage Master
        {
            get
            {
                // A direct cast, so a master of another type throws.
                return (MasterPage)base.Master;
            }
        }

    }
}
