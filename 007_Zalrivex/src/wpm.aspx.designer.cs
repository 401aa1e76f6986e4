// Designer part of the WPM payment page (wpm.aspx.cs declares its controls itself; markup web/wpm.aspx).
public partial class wpm {

    public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master {
        get {
            return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
        }
    }
}
