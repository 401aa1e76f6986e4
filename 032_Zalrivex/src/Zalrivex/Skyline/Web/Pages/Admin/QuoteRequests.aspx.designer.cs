namespace Zalrivex.Skyline.Web.Pages.Admin {
    
    
    public partial class Admin_QuoteRequests {
        
        /// <summary>
        /// adminheader control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        
        /// <summary>
        /// PortalSelector1 control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        
        /// <summary>
        /// RadGrid1 control.
        /// </summary>
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        
        /// <summary>
        /// AdminFooter1 control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
    }
}
