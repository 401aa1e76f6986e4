namespace Zalrivex.Skyline.Web.Pages
{
    public partial class UserPage
    {
        /// <summary>
        /// The page's master page.
        /// </summary>
        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }
    }
}
