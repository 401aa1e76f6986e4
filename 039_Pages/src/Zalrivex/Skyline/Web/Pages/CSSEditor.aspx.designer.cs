namespace Zalrivex.Skyline.Web.Pages
{
    public partial class CSSEditor
    {
        protected global::System.Web.UI.WebControls.Label StyleHeaderLabel;
        protected global::System.Web.UI.WebControls.Label SelectColourLabel;
        protected global::System.Web.UI.WebControls.Label SelectColourDropDownLabel;
        protected global::UNLV.IAP.WebControls.HtmlColorDropDown bgColourDropDown;
        protected global::System.Web.UI.WebControls.Label CustomColourLabel;
        protected global::Telerik.Web.UI.RadTextBox customBGColour;
        protected global::System.Web.UI.WebControls.Label applyToAllPagesLabel;
        protected global::System.Web.UI.WebControls.CheckBox checkApplyToAllPages;
        protected global::System.Web.UI.WebControls.Button cancelStyleButton;
        protected global::System.Web.UI.WebControls.Button ApplyStyleButton;
        protected global::System.Web.UI.WebControls.Label injectScriptLabel;
    }
}
