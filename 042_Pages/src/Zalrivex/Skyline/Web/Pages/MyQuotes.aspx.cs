/*
 * Lists the user's quotes. Every load subscribes to the master page's language-change event and
 * writes the version and build into a label. BindQuotes runs only on the first request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.Web.Pages;


namespace Zalrivex.Skyline.Web.Pages
{
    public partial class MyQuotes : BasePage
    {
        #region "Properties"

        protected global::ProfileCommon Profile
        {
            get { return (global::ProfileCommon)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        public new MasterPage Master
        {
            get
            {
                return (MasterPage)Page.Master;
            }
        }

        #endregion
        
        #region "Events"

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // The handler is attached on every request, postbacks included, because each request
            // creates a new page instance with no subscriptions.
            Master.LanguageHasChanged += this.MasterPage_LanguageChanged;

            // With version 1.2 and revision 345 the label reads "1.2 Build - 345 ".
            uxLabelVersion.Text = BasePage.ApplicationVersion + " Build - " + BasePage.Revision + " ";

            if (!IsPostBack)
            {
                BindQuotes();
            }

        }

        #endregion

    }
}
