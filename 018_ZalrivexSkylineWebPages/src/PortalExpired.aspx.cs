/*
 * Shows a portal-expired message whose label text acts as a format template. After the base load
 * and the language-change subscription, it reads the optional Date query value, HTML-encodes it
 * and places it into the template.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

using Zalrivex.Skyline.Web;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.Library;
using Zalrivex.Studio.Objects;

namespace Zalrivex.Skyline.Web.Pages
{
    public class PortalExpired : BasePage, IRequiresSessionState
    {
        #region protected Member(s) Code

        protected Label PortalExpiredLabel;

        #endregion

        #region Protected Properties Code

        protected ProfileCommon Profile { get { return this.Context.Profile as ProfileCommon; } }
        protected ASP.global_asax ApplicationInstance { get { return this.Context.ApplicationInstance as ASP.global_asax; } }

        #endregion

        #region Public Properties Code

        public MasterPage Master { get { return base.Master as MasterPage; } }

        #endregion

        #region Page Load Code 

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

            string licenseDate = string.Empty;

            // Without a Date parameter, the label keeps its template text unformatted, placeholder
            // included.
            if(Request.QueryString["Date"] != null)
            {
                licenseDate = Request.QueryString["Date"];

                // Label renders Text without encoding, so the value is encoded before formatting.
                // For example, "a<b" becomes "a&lt;b" and replaces {0}. A template without {0}
                // ignores the date, and stray braces in the template make String.Format throw.
                PortalExpiredLabel.Text = String.Format(PortalExpiredLabel.Text, HttpUtility.HtmlEncode(licenseDate));
            }
        }

        #endregion
    }
}
