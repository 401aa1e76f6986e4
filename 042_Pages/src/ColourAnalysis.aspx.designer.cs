//------------------------------------------------------------------------------
// Designer partial: the controls of the markup beside it.
//------------------------------------------------------------------------------

public partial class ColourAnalysis
{
    protected global::System.Web.UI.WebControls.XmlDataSource XmlDataSource;
    protected global::System.Web.UI.WebControls.Label uxLabelDocName;
    protected global::System.Web.UI.WebControls.Label SelectedDocumentName;
    protected global::System.Web.UI.WebControls.Image thumbNail;
    protected global::System.Web.UI.WebControls.Label UxLabelPages;
    protected global::System.Web.UI.WebControls.Label UxLabelDocPages;
    protected global::System.Web.UI.WebControls.Label UxLabelColourAnalysis;
    protected global::System.Web.UI.WebControls.Panel ColourDetailsPanel;
    protected global::System.Web.UI.WebControls.Label UxLabelColourPagesTitle;
    protected global::System.Web.UI.WebControls.Label UxLabelColourPages;
    protected global::System.Web.UI.WebControls.Label UxLabelMonoPagesTitle;
    protected global::System.Web.UI.WebControls.Label UxLabelMonoPages;
    protected global::Telerik.Web.UI.RadGrid UxGridDetails;
    protected global::Telerik.Web.UI.RadButton UxButtonDownload;
    protected global::Telerik.Web.UI.RadButton UxButtonOrder;
    protected global::Telerik.Web.UI.RadButton UxButtonBack;
    protected global::System.Web.UI.WebControls.HiddenField hiddenDocumentId;
    protected global::System.Web.UI.WebControls.HiddenField ReturnUrl;
}
