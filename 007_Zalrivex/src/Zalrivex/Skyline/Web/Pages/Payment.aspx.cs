/*
 * Payment step of checkout. After base loading and hooking language changes, both next controls
 * just tell the checkout header to advance, with no basket check or saving on this page.
 */
using System;
using App_Code;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Telerik.Web;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Payment : BasePage
    {
        override protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            Master.LanguageHasChanged += MasterPage_LanguageChanged;
        }

        /// <summary>
        /// The link and image-button handlers behave the same.
        /// </summary>
        protected void nextHyperLink_Click(object sender, EventArgs e)
        {
            checkoutHeader.doNextButtonClicked();
        }

        protected void NextImageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            checkoutHeader.doNextButtonClicked();
        }
    }
}
