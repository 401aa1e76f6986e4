/*
 * Sets up the driver download page by hooking the master page's language-change event on each
 * request and, on first load only, running the base load and setting the link text.
 */
namespace Zalrivex.Skyline.Web.Pages {
  using System;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.HtmlControls;
  using Zalrivex.Skyline.Web.Controls;
  using Zalrivex.Skyline.EntityFramework;
  using Zalrivex.Skyline.Translations;
  
  public partial class downloaddriver : BasePage {
    protected override void Page_Load(object sender, EventArgs e) {
      // A new page instance serves each request, so the handler must be attached on postbacks too.
      Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);
      if (!IsPostBack) {
        base.Page_Load(sender, e);
        this.downloadLink.Text = Common.DownloadDriver;
      }
    }
  }
}
