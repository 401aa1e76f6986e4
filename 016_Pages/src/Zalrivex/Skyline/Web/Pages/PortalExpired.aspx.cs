/*
 * Uses the label's existing text as a format template and fills it with the HTML-encoded Date
 * query value. Without that value, the label keeps its text unchanged.
 */
namespace Zalrivex.Skyline.Web.Pages {
  using System;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using Zalrivex.Skyline.Translations;
  
  public partial class PortalExpired : BasePage {
    protected override void Page_Load(object sender, EventArgs e) {
      base.Page_Load(sender, e);
      Master.LanguageHasChanged += new MasterPageLanguageChanged(this.MasterPage_LanguageChanged);
      var expireDate = string.Empty;
      if (Request.QueryString["Date"] != null) {
        expireDate = Request.QueryString["Date"];
        PortalExpiredLabel.Text = string.Format(PortalExpiredLabel.Text, HttpUtility.HtmlEncode(expireDate));
      }
    }
  }
}
