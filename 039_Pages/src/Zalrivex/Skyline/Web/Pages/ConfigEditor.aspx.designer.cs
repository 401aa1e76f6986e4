namespace Zalrivex.Skyline.Web.Pages
{
    public partial class ConfigEditor
    {
        protected global::Telerik.Web.UI.RadGrid grdSettings;
    }
}
