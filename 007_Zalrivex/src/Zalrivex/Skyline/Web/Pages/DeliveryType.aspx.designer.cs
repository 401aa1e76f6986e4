//------------------------------------------------------------------------------
// <自動產生>
//     這段程式碼是由工具產生的。
//
//     變更這個檔案可能會導致不正確的行為，而且如果已重新產生
//     程式碼，則會遺失變更。 
// </自動產生>
//------------------------------------------------------------------------------

namespace Zalrivex.Skyline.Web.Pages {
    
    
    public partial class DeliveryType {
        
        /// <summary>
        /// pnl 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
        /// </remarks>
        protected global::Telerik.Web.UI.RadAjaxPanel pnl;
        
        /// <summary>
        /// checkoutHeader 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
        /// </remarks>
        protected global::Zalrivex.Skyline.Web.Controls.CheckoutHeader checkoutHeader;
        
        /// <summary>
        /// Parts 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
        /// </remarks>
        protected global::Zalrivex.Skyline.Jdf.WebControls.Parts Parts;
        
        /// <summary>
        /// nextButton 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
        /// </remarks>
        protected global::Telerik.Web.UI.RadButton nextButton;
        
        /// <summary>
        /// nextHyperLink 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel nextHyperLink;
        
        /// <summary>
        /// txtdate 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtdate;
        
        /// <summary>
        /// validator 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
        /// </remarks>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator validator;
        
        /// <summary>
        /// Master 屬性。
        /// </summary>
        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
            get {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
    }
}
