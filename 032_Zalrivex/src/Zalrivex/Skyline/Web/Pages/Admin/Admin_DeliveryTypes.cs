namespace Zalrivex.Skyline.Web.Pages.Admin {
    
    
    /// <summary>
    /// Admin_DeliveryTypes class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class Admin_DeliveryTypes : AdminBasePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// adminheader control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        
        /// <summary>
        /// AddDeliveryTemplate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HyperLink AddDeliveryTemplate;
        
        /// <summary>
        /// PortalSelector1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        
        /// <summary>
        /// GridView1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.GridView GridView1;
        
        /// <summary>
        /// AdminFooter1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
        
        /// <summary>
        /// Gets the strongly typed page 'Profile' property for the context of user.
        /// </summary>
        protected global::ProfileCommon Profile {
            get {
                // The cast relies on the profile system producing ProfileCommon, so the profile
                // must stay enabled in configuration for this property to work.
                return ((global::ProfileCommon)(Context.Profile));
            }
        }
        
        /// <summary>
        /// Gets the strongly typed page 'ApplicationInstance' property.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                // Casting to ASP.global_asax ties this page to the application class generated
                // from Global.asax.
                return ((global::ASP.global_asax)(Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Gets the strongly typed 'Master' property.
        /// </summary>
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
    }
}
