namespace Zalrivex.Skyline.CostManager.Classes.ObjectHelper
{
    /// <summary>
    /// The proxy details of the settings file.
    /// </summary>
    public class Proxy
    {
        public bool UseProxy { get; set; }
        public string ProxyAddress { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUsername { get; set; }
        public string ProxyPassword { get; set; }
        public string ProxyDomain { get; set; }
    }
}
