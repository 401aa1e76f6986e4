#pragma warning disable 1591

namespace Zalrivex.Skyline.Web.Pages.Admin {
    
    
    /// <summary>
    /// Admin_PortalExternalAccounts class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class Admin_PortalExternalAccounts : global::Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage {

        /// <summary>
        /// Both host users and portal administrators may open this page; the flags are set after
        /// the base initialisation.
        /// </summary>
        protected override void OnInit(global::System.EventArgs e) {
            base.OnInit(e);
            this.AllowHosts = true;
            this.AllowPortalAdmins = true;
        }
        
        /// <summary>
        /// AdminHeader1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader AdminHeader1;
        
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
        /// Profile property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::ProfileCommon Profile {
            // Casts the context profile to the generated profile type.
            get {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected new global::ASP.global_asax ApplicationInstance {
            // Narrows the application instance to the type generated from global.asax.
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Master property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
            // Hides the base Master property with the site's master page type; a page hosted in a
            // different master would throw an invalid cast here.
            get {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
    }
}
