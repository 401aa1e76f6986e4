namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Default
    {
        public new MasterPage Master => (MasterPage)base.Master;
    }
}
