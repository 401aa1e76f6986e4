namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_Configuration
    {
        protected global::System.Web.UI.WebControls.Label AdminTitle;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::Telerik.Web.UI.RadGrid grdSettings;
        protected global::System.Web.UI.WebControls.Label UxLabelDocumentFolder;
        protected global::System.Web.UI.WebControls.Label UxLabelErrorFolder;
        protected global::System.Web.UI.WebControls.Label UxLabelDriverFolder;
        protected global::System.Web.UI.WebControls.Label UxLabelUploadFolder;
        protected global::System.Web.UI.WebControls.Label UxLabelGlobalProducts;
        protected global::System.Web.UI.WebControls.Button UxButtonSave;
        protected global::System.Web.UI.WebControls.Button UxButtonBack;

        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Zalrivex.Skyline.Web.Pages.MasterPage)((System.Web.UI.Page)this).Master;
            }
        }
    }
}
