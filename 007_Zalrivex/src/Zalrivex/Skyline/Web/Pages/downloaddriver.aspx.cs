/*
 * Labels the driver download link in the current language, re-subscribing to the master page's
 * language change on every load and running base setup only on the first request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Security.Cryptography;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Zalrivex.Skyline.BusinessLayer;
using App_Code;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FileManagement;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class downloaddriver : BasePage
    {
        override protected void Page_Load(object sender, EventArgs e)
        {
            // The master page is a new instance on each request, so the handler is subscribed
            // again on every load, postbacks included.
            Master.LanguageHasChanged += MasterPage_LanguageChanged;

            if (!IsPostBack)
            {
                base.Page_Load(sender, e);

                downloadLink.Text = Translations.Common.DownloadDriver;
            }
        }
    }
}
