//------------------------------------------------------------------------------
// Designer partial: the controls of the markup beside it.
//------------------------------------------------------------------------------

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class UserAdmin_ChangeAddress
    {
        protected global::System.Web.UI.WebControls.HyperLink BackButton;
        protected global::System.Web.UI.WebControls.Label NoAddress;
        protected global::Zalrivex.Skyline.Jdf.WebControls.Parts userAddress;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.HiddenField hidId;

        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get { return (global::Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
        }
    }
}
