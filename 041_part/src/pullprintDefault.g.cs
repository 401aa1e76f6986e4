#pragma warning disable 1591

/// <summary>
///pullprint_Default 的 ASP.pullprint_Default 屬性
/// </summary>
public partial class pullprint_Default : global::System.Web.SessionState.IRequiresSessionState {
    protected global::ProfileCommon Profile {
        get {
            return ((global::ProfileCommon)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Master 屬性。
    /// </summary>
    /// <remarks>
    /// 自動產生的屬性。
    /// </remarks>
    public new Zalrivex.Skyline.Web.Pages.MasterPage Master {
        get {
            return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
        }
    }
}

#pragma warning restore 1591
