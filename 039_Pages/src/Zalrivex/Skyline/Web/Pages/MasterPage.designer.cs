namespace Zalrivex.Skyline.Web.Pages
{
    public partial class MasterPage
    {
        /// <summary>
        /// The visitor's profile, as the site compiler gives every page and master.
        /// </summary>
        protected global::ProfileCommon Profile
        {
            get { return (global::ProfileCommon)Context.Profile; }
        }
    }
}
