namespace Zalrivex.Skyline.Web.Pages {
  public partial class downloaddriver {
    protected global::System.Web.UI.WebControls.HyperLink downloadLink;
  }
}
