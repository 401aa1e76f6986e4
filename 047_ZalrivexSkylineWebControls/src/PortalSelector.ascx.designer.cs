namespace Zalrivex.Skyline.Web.Controls
{
    public partial class WebControls_PortalSelector
    {
        protected global::System.Web.UI.WebControls.Panel pnlShow;

        protected global::System.Web.UI.WebControls.Label PortalSelectorTitle;

        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;

        protected global::Telerik.Web.UI.RadComboBox DropDownList1;

        protected global::System.Web.UI.WebControls.HiddenField hidId;
    }
}
