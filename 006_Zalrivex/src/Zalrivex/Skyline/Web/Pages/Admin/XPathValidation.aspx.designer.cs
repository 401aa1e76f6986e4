namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_xPaths
    {
        protected global::Telerik.Web.UI.RadComboBox numRecordsDropDown;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
