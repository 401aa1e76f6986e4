namespace Zalrivex.Skyline.Web.Controls
{
    public partial class WebControls_Product
    {
        protected global::System.Web.UI.WebControls.HiddenField hidId;

        protected global::System.Web.UI.WebControls.HiddenField hidPortalId;

        protected global::System.Web.UI.WebControls.Image imgPreview;

        protected global::System.Web.UI.WebControls.Literal litTitle;

        protected global::System.Web.UI.WebControls.Literal litDescription;

        protected global::System.Web.UI.WebControls.Button EditButton;

        protected global::System.Web.UI.WebControls.Button DeleteButton;

        protected global::System.Web.UI.WebControls.Button ChooseButton;

        protected global::System.Web.UI.WebControls.Button MoveDownButton;

        protected global::System.Web.UI.WebControls.Button MoveUpButton;
    }
}
