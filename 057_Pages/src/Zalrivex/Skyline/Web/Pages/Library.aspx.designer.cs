namespace Zalrivex.Skyline.Web.Pages
{
    public partial class UserAdmin_Library
    {
        protected global::System.Web.UI.WebControls.HiddenField hidLibraryID;
        protected global::System.Web.UI.WebControls.Label LibraryPermissionHeader;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Label UxLabelLibrary;
        protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxFullControl;
        protected global::System.Web.UI.WebControls.RadioButton UxOptionDate;
        protected global::System.Web.UI.WebControls.RadioButton UxOptionName;
        protected global::Zalrivex.Skyline.Web.Controls.UserSearch UserSearch1;
        protected global::Telerik.Web.UI.RadGrid grdUsers;
        protected global::Telerik.Web.UI.RadGrid grdRoles;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::System.Web.UI.WebControls.Panel TransferOwner;
        protected global::Telerik.Web.UI.RadComboBox UxListUsers;
        protected global::System.Web.UI.WebControls.HyperLink BackButton;
    }
}
