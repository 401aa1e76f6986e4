namespace Zalrivex.Skyline.Web.Controls
{
    public partial class WebControls_AdminFooter
    {
        protected global::System.Web.UI.WebControls.Button CancelButton;

        protected global::System.Web.UI.WebControls.Button SubmitButton;
    }
}
