namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_EditThemeAdv
    {
        protected System.Web.UI.WebControls.HiddenField hidThemeID;
        protected Telerik.Web.UI.RadTextBox CSSTextBox;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
    }
}
