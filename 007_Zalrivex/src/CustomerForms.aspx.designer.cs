//------------------------------------------------------------------------------
// <自動產生>
//     這段程式碼是由工具產生的。
//
//     變更這個檔案可能會導致不正確的行為，而且如果已重新產生
//     程式碼，則會遺失變更。 
// </自動產生>
//------------------------------------------------------------------------------

public partial class CustomerForms {
    
    /// <summary>
    /// Master 屬性。
    /// </summary>
    public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
        get {
            return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
        }
    }
}
