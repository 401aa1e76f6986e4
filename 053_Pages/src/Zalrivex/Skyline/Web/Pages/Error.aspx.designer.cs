namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Error
    {
        protected global::System.Web.UI.WebControls.Label ErrorMsgLabel;

        public new MasterPage Master => (MasterPage)base.Master;
    }
}
