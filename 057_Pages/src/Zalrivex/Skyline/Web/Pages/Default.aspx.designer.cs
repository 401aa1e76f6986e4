namespace Zalrivex.Skyline.Web.Pages
{
    public partial class UserAdmin_Default
    {
        public new MasterPage Master => (MasterPage)base.Master;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Libraries;
        protected global::System.Web.UI.WebControls.HyperLink HyperLinkLibraries;
        protected global::System.Web.UI.WebControls.Label UxLabelLibraries;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Password;
        protected global::System.Web.UI.WebControls.HyperLink HyperLinkPassword;
        protected global::System.Web.UI.WebControls.Label UxLabelPassword;
        protected global::System.Web.UI.WebControls.HyperLink HyperLinkAddress;
        protected global::System.Web.UI.WebControls.Label UxLabelAddress;
        protected global::System.Web.UI.WebControls.HyperLink HyperLinkEmail;
        protected global::System.Web.UI.WebControls.Label UxLabelEmail;
        protected global::System.Web.UI.WebControls.Label uxEmailAddress;
    }
}
