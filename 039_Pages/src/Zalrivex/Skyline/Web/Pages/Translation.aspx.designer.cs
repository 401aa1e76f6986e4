namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Translation
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlApplyTo;
        protected global::Telerik.Web.UI.RadComboBox ddlLanguageSelector;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
