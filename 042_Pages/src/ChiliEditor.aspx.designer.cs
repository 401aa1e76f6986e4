//------------------------------------------------------------------------------
// Designer partial: the controls of the markup beside it.
//------------------------------------------------------------------------------

public partial class ChiliEditor
{
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
    protected global::System.Web.UI.WebControls.Label UxLabelCounter;
    protected global::System.Web.UI.UpdatePanel UxUpdatePanel;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframe;
    protected global::Telerik.Web.UI.RadButton UxButtonBack;
    protected global::Telerik.Web.UI.RadButton btnNext;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl editorView;
    protected global::System.Web.UI.WebControls.HiddenField hfDocId;
    protected global::System.Web.UI.WebControls.HiddenField hfName;
    protected global::System.Web.UI.WebControls.HiddenField hfNewId;
    protected global::System.Web.UI.WebControls.HiddenField HfDate;
    protected global::System.Web.UI.WebControls.HiddenField hDateSaved;
    protected global::System.Web.UI.WebControls.Panel Panel1;
}
