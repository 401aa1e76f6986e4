//------------------------------------------------------------------------------
// Designer partial: the controls of the markup beside it.
//------------------------------------------------------------------------------

public partial class WebControls_ChiliFolder
{
    protected global::System.Web.UI.WebControls.Panel UxBackgroundPanel;
    protected global::System.Web.UI.HtmlControls.HtmlImage UxChiliFolderImage;
    protected global::System.Web.UI.WebControls.Label UxChiliFolderTitle;
    protected global::System.Web.UI.WebControls.Label UxSubTitle;
    protected global::System.Web.UI.WebControls.Label UxChiliFolderDescription;
    protected global::System.Web.UI.WebControls.Panel OfferTextBlock;
    protected global::System.Web.UI.WebControls.Label UxLabelOfferText;
}
