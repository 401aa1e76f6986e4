namespace Zalrivex.Skyline.Web.Pages.Admin {
    
    
    public partial class Admin_Watermarks {
        
        /// <summary>
        /// AdminHeader1 control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader AdminHeader1;
        
        /// <summary>
        /// AddWatermark control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink AddWatermark;
        
        /// <summary>
        /// PortalSelector1 control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        
        /// <summary>
        /// ErrorInUser control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label ErrorInUser;
        
        /// <summary>
        /// GridView1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView GridView1;

        /// <summary>
        /// AdminFooter1 control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
    }
}
