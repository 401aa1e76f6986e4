/*
 * Shows the portal-expired page, filling the label's own text, used as a format string, with an
 * expiry date from the query string. Page_Load runs base loading, hooks the master's
 * language-change event, then formats the label.
 */
using System;
using System.Web;
using System.Web.UI;
using Zalrivex.Skyline.Objects.Enum;
using Telerik.Web.UI;
using System.Web.UI.WebControls;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class PortalExpired : BasePage
    {
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        public new MasterPage Master
        {
            get
            {
                return (MasterPage)base.Master;
            }
        }
        
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            Master.LanguageHasChanged += MasterPage_LanguageChanged;
            string expireDate = string.Empty;
            // Without a Date parameter the label keeps its markup text unchanged, placeholders
            // included.
            if(Request.QueryString["Date"] != null)
            {
                expireDate = Request.QueryString["Date"];
                // The date is HTML-encoded before insertion, so Date=a<b renders as "a&lt;b". A
                // label without {0} stays the same.
                PortalExpiredLabel.Text = string.Format(PortalExpiredLabel.Text, HttpUtility.HtmlEncode(expireDate));
            }
            
        }
    }
}
