/*
 * Runs the shared base-page load and then subscribes the MasterPage_LanguageChanged handler to the
 * master page's language-change event. The page adds no controls or logic of its own.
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
    public class CustomUserPage : BasePage, IRequiresSessionState
    {
        #region Protected Properties Code

        protected ProfileCommon Profile { get { return this.Context.Profile as ProfileCommon; } }
        protected ASP.global_asax ApplicationInstance { get { return this.Context.ApplicationInstance as ASP.global_asax; } }

        #endregion

        #region Public Properties Code

        /// <summary>
        /// The cast yields null when the page's master is not this MasterPage type.
        /// </summary>
        public MasterPage Master { get { return base.Master as MasterPage; } }

        #endregion

        #region Page Load Code

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // With a null Master, this line throws, so the page must use this master type.
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);
        }

        #endregion
    }
}
