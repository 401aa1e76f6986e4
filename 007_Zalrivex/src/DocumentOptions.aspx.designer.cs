//------------------------------------------------------------------------------
// Designer partial: the controls of the markup beside it.
//------------------------------------------------------------------------------

public partial class DocumentOptions
{

    public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return (global::Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
    }
}
