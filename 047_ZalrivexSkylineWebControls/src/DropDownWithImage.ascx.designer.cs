namespace Zalrivex.Skyline.Web.Controls
{
    public partial class WebControls_DropDownWithImage
    {
        protected global::Telerik.Web.UI.RadComboBox itemsDropDown;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddenImageFolder;

        protected global::System.Web.UI.HtmlControls.HtmlImage itemImage;
    }
}
