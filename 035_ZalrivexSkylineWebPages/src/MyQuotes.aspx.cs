/*
 * Runs the shared base page load, subscribes to the master page's language-change event, then
 * shows the version and revision in a label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityLayer;

using RadMenuItem = Telerik.Web.UI.RadMenuItem;



namespace Zalrivex.Skyline.Web.Pages
{
    public partial class MyQuotes : BasePage
    {
        #region Page Load

        protected override void Page_Load(object sender, EventArgs e)
        {
                    
            base.Page_Load(sender, e);

            // Page objects are rebuilt for each request, so the handler is attached again on every
            // load.
            Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);

            // For example, version "2.1" and revision "340" give "2.1 Build - 340 ", trailing
            // space included.
            uxLabelVersion.Text = ApplicationVersion + " Build - " + Revision + " ";   


        }

        #endregion

    }
}
