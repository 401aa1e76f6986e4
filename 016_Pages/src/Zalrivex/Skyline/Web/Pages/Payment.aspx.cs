/*
 * Runs the shared page load and subscribes to language changes. Both Next controls, the link and
 * the image button, hand off to the checkout header's next-step logic.
 */
namespace Zalrivex.Skyline.Web.Pages {
  using System;
  using System.Web;
  using System.Web.UI;
  using Zalrivex.Skyline.Web.Controls;
  using Zalrivex.Skyline.EntityFramework;
  using Zalrivex.Skyline.Translations;

  public partial class Payment : BasePage {



    #region event handlers

    protected override void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);
        Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);



      }

    protected void nextHyperLink_Click(object sender, System.EventArgs e) {
      this.checkoutHeader.doNextButtonClicked();
    }

    /// <summary>
    /// Does the same as the link handler, so both controls advance the checkout identically.
    /// </summary>
    protected void NextImageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
      this.checkoutHeader.doNextButtonClicked();
    }

    #endregion
  }
}
