//------------------------------------------------------------------------------
// <自動產生>
//     這段程式碼是由工具產生的。
//
//     變更此檔案可能會導致不正確的行為，而且如果已重新產生
//     程式碼，則會遺失變更。 
// </自動產生>
//------------------------------------------------------------------------------

public partial class Recolour {
    
    /// <summary>
    /// Configs 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager Configs;
    
    /// <summary>
    /// RadAjaxManager1 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    
    /// <summary>
    /// pnlLoading 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel pnlLoading;
    
    /// <summary>
    /// imgLeft 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Image imgLeft;
    
    /// <summary>
    /// imgRight 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Image imgRight;
    
    /// <summary>
    /// UxColourPicker 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected global::Telerik.Web.UI.RadComboBox UxColourPicker;
    
    /// <summary>
    /// XmlDataSource1 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected global::System.Web.UI.WebControls.XmlDataSource XmlDataSource1;
    
    /// <summary>
    /// btnBack 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnBack;
    
    /// <summary>
    /// btnNext 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnNext;
    
    /// <summary>
    /// hfDocId 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hfDocId;
    
    /// <summary>
    /// hfDocPath 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hfDocPath;
    
    /// <summary>
    /// hfPages 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hfPages;
    
    /// <summary>
    /// hfCurrentPage 控制項。
    /// </summary>
    /// <remarks>
    /// 自動產生的欄位。
    /// 若要進行修改，請將欄位宣告從 .designer 檔案移到程式碼後置檔案。
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hfCurrentPage;
    
    /// <summary>
    /// Profile 屬性。
    /// </summary>
    protected new global::ProfileCommon Profile {
        get {
            return ((global::ProfileCommon)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance 屬性。
    /// </summary>
    protected new global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
