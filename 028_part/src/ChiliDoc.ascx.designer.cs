//------------------------------------------------------------------------------
// Designer partial: the controls of the markup beside it.
//------------------------------------------------------------------------------

public partial class WebControls_Chili_ChiliDoc
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivSelect;
    protected global::System.Web.UI.HtmlControls.HtmlImage UxChiliDocImage;
    protected global::System.Web.UI.WebControls.Label UxSelect;
    protected global::System.Web.UI.WebControls.Label UxTitle;
}
