namespace Zalrivex.Skyline.Web.Pages {
  public partial class PortalExpired {
    protected global::System.Web.UI.WebControls.Label PortalExpiredLabel;
  }
}
