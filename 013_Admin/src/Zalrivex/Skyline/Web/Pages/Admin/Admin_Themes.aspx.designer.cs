namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_Themes
    {
        protected global::System.Web.UI.WebControls.Label ExistingThemesLabel;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label ThemeIsUse;
        protected global::System.Web.UI.WebControls.Label uploadThemeLabel;
        protected global::Telerik.Web.UI.RadAsyncUpload ThemeUpload;
        protected global::System.Web.UI.WebControls.Button UploadThemeSubmitButton;
        protected global::System.Web.UI.WebControls.Label ThemeAlreadyExistsMessage;
        protected global::System.Web.UI.WebControls.Label CloneThemeLabel;
        protected global::System.Web.UI.WebControls.DropDownList ThemesDropDown;
        protected global::System.Web.UI.WebControls.Label NewThemeNameLabel;
        protected global::System.Web.UI.WebControls.TextBox NewThemeNameTextbox;
        protected global::System.Web.UI.WebControls.Label MustEnterAThemeNameLabel;
        protected global::System.Web.UI.WebControls.Button CloneButton;
    }
}
