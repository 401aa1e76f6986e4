namespace Zalrivex.Skyline.Web.Controls
{
    public partial class LibraryView
    {
        protected global::System.Web.UI.WebControls.HiddenField hidId;

        protected global::System.Web.UI.WebControls.Literal MoveText;

        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

        protected global::Telerik.Web.UI.RadComboBox SharedLibrariesDropDown;

        protected global::Telerik.Web.UI.RadButton UxHomeButton;

        protected global::Telerik.Web.UI.RadToolBar toolbar;

        protected global::System.Web.UI.WebControls.HiddenField hdnPreviewed;
    }
}
