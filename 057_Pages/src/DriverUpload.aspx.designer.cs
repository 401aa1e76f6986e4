public partial class UserAdmin_DriverUpload
{
    public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master => (global::Zalrivex.Skyline.Web.Pages.MasterPage)base.Master;
    protected global::System.Web.UI.WebControls.Label DriverUploadLibraryHeader;
    protected global::System.Web.UI.WebControls.Label CurrentLibLabel;
    protected global::System.Web.UI.WebControls.Label CurrentLibrary;
    protected global::System.Web.UI.WebControls.Label DefaultUploadLibraryDropDownLabel;
    protected global::System.Web.UI.WebControls.DropDownList DefaultLibDropDown;
    protected global::System.Web.UI.WebControls.Button submitbutton;
}
