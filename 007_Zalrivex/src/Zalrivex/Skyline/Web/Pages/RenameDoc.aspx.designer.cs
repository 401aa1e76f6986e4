namespace Zalrivex.Skyline.Web.Pages
{
    public partial class RenameDoc
    {
        protected global::System.Web.UI.WebControls.HiddenField hidId;
        protected global::System.Web.UI.WebControls.HiddenField hidLibId;
        protected global::System.Web.UI.WebControls.Label NewDocumentNameLabel;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.Label DescriptionLabel;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtDescription;
        protected global::System.Web.UI.WebControls.Button RenameButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
    }
}
