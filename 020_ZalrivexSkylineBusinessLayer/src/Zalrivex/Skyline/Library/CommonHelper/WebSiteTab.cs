namespace Zalrivex.Skyline.Library.CommonHelper
{
    /// <summary>
    /// A menu tab of the web site, as the Tabs control lists it.
    /// </summary>
    public class WebSiteTab
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public int Order { get; set; }
    }
}
