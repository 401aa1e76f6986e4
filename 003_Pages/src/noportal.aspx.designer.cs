public partial class NoPortal
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
