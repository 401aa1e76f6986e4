namespace Zalrivex.Skyline.Web.Pages
{
    public partial class ResetPassword
    {
        protected global::System.Web.UI.WebControls.Label PasswordCouldNotBeChanged;
        protected global::System.Web.UI.WebControls.Label UxLabelError;
        protected global::System.Web.UI.WebControls.Panel UxPanelPassword;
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
        protected global::Telerik.Web.UI.RadTextBox UxTextBoxPassword1;
        protected global::System.Web.UI.WebControls.Label changePasswordFailedLabel;

        /// <summary>
        /// The page's master page.
        /// </summary>
        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }
    }
}
