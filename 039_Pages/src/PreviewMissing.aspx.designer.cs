public partial class PreviewMissing
{
    protected global::System.Web.UI.WebControls.Label UxLabelPreviewMissing;
}
