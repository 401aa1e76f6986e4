namespace Zalrivex.Skyline.Web.Pages
{
    public partial class uploadFileTypes
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.ScriptManager script;

        protected global::System.Web.UI.WebControls.Label UxLabelSupported;

        protected global::System.Web.UI.WebControls.Label uploadFileTypesHeaderLabel;

        protected global::System.Web.UI.WebControls.Button closeButton;

        protected global::Telerik.Web.UI.RadGrid FileExtensionsGrid;

        protected global::System.Web.UI.WebControls.DataGrid MimeTypesGrid;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl body;
    }
}
