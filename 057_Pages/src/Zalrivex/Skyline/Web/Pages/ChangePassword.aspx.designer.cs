namespace Zalrivex.Skyline.Web.Pages
{
    public partial class UserAdmin_ChangePassword
    {
        protected global::System.Web.UI.WebControls.HyperLink BackButton;
        protected global::System.Web.UI.WebControls.Label changePasswordPageHeader;
        protected global::System.Web.UI.WebControls.Label UxLabelPasswordRequirements;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liLabelPasswordExpiryDays;
        protected global::System.Web.UI.WebControls.Label UxLabelPasswordExpiryDays;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liLabelPasswordMinLength;
        protected global::System.Web.UI.WebControls.Label UxLabelPasswordMinLength;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liLabelPasswordMaxLength;
        protected global::System.Web.UI.WebControls.Label UxLabelPasswordMaxLength;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liLabelPasswordNumbers;
        protected global::System.Web.UI.WebControls.Label UxLabelPasswordNumbers;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liLabelPasswordSpecialCharcters;
        protected global::System.Web.UI.WebControls.Label UxLabelPasswordSpecialCharcters;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liLabelPasswordUppercase;
        protected global::System.Web.UI.WebControls.Label UxLabelPasswordUppercase;
        protected global::System.Web.UI.WebControls.Label currentPasswordLabel;
        protected global::System.Web.UI.WebControls.TextBox currentPasswordTextbox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVCurrentPassword;
        protected global::System.Web.UI.WebControls.Label newPasswordLabel;
        protected global::System.Web.UI.WebControls.TextBox NewPasswordTextbox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVNewPassword;
        protected global::System.Web.UI.WebControls.Label confirmPasswordLabel;
        protected global::System.Web.UI.WebControls.TextBox confirmPasswordTextbox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVConfirm;
        protected global::System.Web.UI.WebControls.CompareValidator CVConfirmPassword;
        protected global::System.Web.UI.WebControls.Button changePasswordSubmitButton;
        protected global::System.Web.UI.WebControls.Label changePasswordFailedLabel;
        protected global::System.Web.UI.WebControls.Label changePasswordSuccessLabel;
    }
}
