namespace Zalrivex.Skyline.Web.Pages.Admin {
    
    
    public partial class Admin_PrintStationGroups {
        
        /// <summary>
        /// adminheader control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        
        /// <summary>
        /// PrintStationCurrentOptionLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label PrintStationCurrentOptionLabel;

        /// <summary>
        /// AdminFooter1 control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
    }
}
