namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Register
    {
        protected global::System.Web.UI.WebControls.Label signUpLabel;
        protected global::System.Web.UI.WebControls.Label UxLabelMessage;
        protected global::System.Web.UI.WebControls.Panel UxPanelNewUserInfo;
        protected global::System.Web.UI.WebControls.Label UxLabelNewUserInfo;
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
        protected global::System.Web.UI.WebControls.CreateUserWizard CreateUserWizard1;
        protected global::System.Web.UI.WebControls.CreateUserWizardStep step1;
    }
}
