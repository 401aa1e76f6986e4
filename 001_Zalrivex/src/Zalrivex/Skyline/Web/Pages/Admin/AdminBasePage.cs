/*
 * Base for admin pages that sets the admin flag, runs the shared page load and then redirects
 * users by role. Derived pages set AllowHosts and AllowPortalAdmins to decide whether hosts or
 * portal admins may stay. While a temporary application name is set, none of the redirects apply.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.BusinessLayer;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public class AdminBasePage : BasePage
    {
        public SkylineEntities GetEfContext()
        {
            return ContextFactory.GetEfContextPerRequest();
        }

        private bool allowhosts;
        private bool allowportaladmins;
        protected bool AllowHosts
        {
            set { allowhosts = value; }
        }

        protected bool AllowPortalAdmins
        {
            set { allowportaladmins = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }
        protected override void Page_Load(object sender, EventArgs e)
        {
            adminBaseRegistered = true;
           
            base.Page_Load(sender, e);
            // A user who is neither admin nor host goes to the site's default page.
            if (!Global.IsAdmin() && !Global.IsHost() && ApplicationManager.GetTempApplicationName().Length < 1)
            {
                Response.Redirect("../default.aspx");
                return;
            }
            // Both flags start false, so a derived page that sets neither sends portal admins and
            // hosts back to the admin home page.
            if (!allowportaladmins && Global.IsAdmin() && !Global.IsHost() && ApplicationManager.GetTempApplicationName().Length < 1)
            {
                Response.Redirect("~/Admin/default.aspx");
                return;
            }
            // A user who is both admin and host skips the previous check and is judged only here,
            // by AllowHosts.
            if (!allowhosts && Global.IsHost() && ApplicationManager.GetTempApplicationName().Length < 1)
            {
                Response.Redirect("~/Admin/default.aspx");
            }


          
        }


    }

}
