namespace Zalrivex.Skyline.Web.Pages {
  public partial class Libraries {
    protected global::System.Web.UI.WebControls.TextBox TxtSearch;
    protected global::System.Web.UI.WebControls.ImageButton BtnSearch;
    protected global::System.Web.UI.WebControls.Panel UxMessagePanel;
    protected global::System.Web.UI.WebControls.HiddenField hidcount;
    protected global::System.Web.UI.WebControls.HiddenField hidId;
    protected global::System.Web.UI.WebControls.HiddenField hidCkeckAll;
    protected global::Zalrivex.Skyline.Web.Controls.LibraryView LibraryView1;
    protected global::Zalrivex.Skyline.Web.Controls.WebControls_QueueSummary QueueSummary1;
    protected global::System.Web.UI.WebControls.Label UxLibraryName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl selectAll;
    protected global::System.Web.UI.WebControls.CheckBox chk_selectall;
    protected global::System.Web.UI.WebControls.Label lblSelectAll;
    protected global::System.Web.UI.WebControls.DataGrid GridView1;
    protected global::System.Web.UI.WebControls.Repeater rptThumbs;
    protected global::Zalrivex.Skyline.Web.Controls.Pager Pager1;
    protected global::System.Web.UI.WebControls.Panel bookView;
    protected global::Telerik.Web.UI.RadWindow RadWindow1;
  }
}
