namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_OrderNumber
    {
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected global::System.Web.UI.WebControls.Label LastOrderNumberLabel;
        protected global::Telerik.Web.UI.RadTextBox LastOrderNumberTextbox;
        protected global::System.Web.UI.WebControls.Label MustEnterOrderNumberLabel;
        protected global::System.Web.UI.WebControls.Label AllSavedLabel;
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
    }
}
