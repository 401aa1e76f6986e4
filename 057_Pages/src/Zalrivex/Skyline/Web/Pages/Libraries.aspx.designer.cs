namespace Zalrivex.Skyline.Web.Pages
{
    public partial class UserAdmin_Libraries
    {
        protected global::System.Web.UI.WebControls.Label LibrariesHeader;
        protected global::System.Web.UI.WebControls.Label PersonalLibrariesHeaderLabel;
        protected global::System.Web.UI.WebControls.Label AddLibraryInfo;
        protected global::System.Web.UI.WebControls.Label LibraryNameLabel;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::Telerik.Web.UI.RadGrid grdLibraries;
        protected global::System.Web.UI.WebControls.Label DefaultLibraryError;
        protected global::System.Web.UI.WebControls.Label CannotDeleteDefaultLibraryError;
        protected global::System.Web.UI.WebControls.Label mustHaveLibraryLabel;
        protected global::System.Web.UI.WebControls.Label CataloguesHeaderLabel;
        protected global::Telerik.Web.UI.RadGrid SharedLibraries;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OtherSharedLibraries;
        protected global::Telerik.Web.UI.RadGrid OtherLibraries;
        protected global::Telerik.Web.UI.RadGrid RoleLibraries;
    }
}
