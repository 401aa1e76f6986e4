namespace Zalrivex.Skyline.Web.Pages {
  public partial class LibrarySearch {
    protected global::Telerik.Web.UI.RadWindow RadWindow1;
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager2;
    protected global::System.Web.UI.WebControls.HiddenField hidId;
    protected global::System.Web.UI.WebControls.HiddenField hidcount;
    protected global::Telerik.Web.UI.RadButton UxHomeButton;
    protected global::System.Web.UI.WebControls.TextBox TxtSearch;
    protected global::System.Web.UI.WebControls.ImageButton BtnSearch;
    protected global::Telerik.Web.UI.RadLabel UxLabelAlert;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl AlertPanel;
    protected global::System.Web.UI.WebControls.Repeater rptThumbs;
    protected global::System.Web.UI.WebControls.DataGrid GridView1;
    protected global::Zalrivex.Skyline.Web.Controls.Pager Pager1;
  }
}
