namespace Zalrivex.Skyline.Web.Controls
{
    public partial class Tabs
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl nav;

        protected global::System.Web.UI.WebControls.Literal LiteralTabs;

        protected global::System.Web.UI.WebControls.Repeater rptCustomPages;
    }
}
