namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Forgotpassword
    {
        protected global::System.Web.UI.WebControls.Label forgottenPasswordTitle;

        protected global::Telerik.Web.UI.RadTextBox usernameTextBox;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator TextBoxRequiredFieldValidator;

        protected global::System.Web.UI.WebControls.Label PasswordErrorLabel;

        protected global::System.Web.UI.WebControls.Label ForgotPasswordLabel;

        protected global::System.Web.UI.WebControls.Label EmailSentLabel;

        protected global::System.Web.UI.WebControls.Label ForgottenPasswordEmailNotSent;

        protected global::System.Web.UI.WebControls.Button ForgotPasswordButton;

        protected global::System.Web.UI.WebControls.Button FinishButton;

        public new MasterPage Master
        {
            get
            {
                return (MasterPage)base.Master;
            }
        }
    }
}
