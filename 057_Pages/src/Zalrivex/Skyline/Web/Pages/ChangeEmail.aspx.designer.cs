namespace Zalrivex.Skyline.Web.Pages
{
    public partial class ChangeEmail
    {
        public new MasterPage Master => (MasterPage)base.Master;
        protected global::System.Web.UI.WebControls.HyperLink BackButton;
        protected global::System.Web.UI.WebControls.Label changeEmailPageHeader;
        protected global::System.Web.UI.WebControls.Label CurrentEmailTitleLabel;
        protected global::System.Web.UI.WebControls.Label CurrentEmailLabel;
        protected global::System.Web.UI.WebControls.Label newEmailLabel;
        protected global::System.Web.UI.WebControls.TextBox NewEmailTextbox;
        protected global::System.Web.UI.WebControls.Label confirmEmailLabel;
        protected global::System.Web.UI.WebControls.TextBox confirmEmailTextbox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVConfirm;
        protected global::System.Web.UI.WebControls.CompareValidator CVConfirmEmail;
        protected global::System.Web.UI.WebControls.Button changeEmailSubmitButton;
        protected global::System.Web.UI.WebControls.Label changeEmailFailedLabel;
        protected global::System.Web.UI.WebControls.Label changeEmailSuccessLabel;
        protected global::System.Web.UI.WebControls.Label UxLabelReason;
    }
}
