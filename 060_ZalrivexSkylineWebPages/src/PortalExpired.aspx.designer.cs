#pragma warning disable 1591

namespace Zalrivex.Skyline.Web.Pages {
    
    
    public partial class PortalExpired {
        
        /// <summary>
        /// PortalExpiredLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label PortalExpiredLabel;
    }
}
