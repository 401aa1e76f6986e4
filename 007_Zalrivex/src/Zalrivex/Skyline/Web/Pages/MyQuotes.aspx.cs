/*
 * Shows the quotes page. After base loading it hooks language changes and writes the application
 * version and build revision into a label, on every request including postbacks.
 */
using System;
using System.Web.UI.HtmlControls;
using App_Code;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class MyQuotes : BasePage
    {
        override protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            Master.LanguageHasChanged += MasterPage_LanguageChanged;
            uxLabelVersion.Text = ApplicationVersion + " Build - " + Revision + " ";
        }
    }
}
