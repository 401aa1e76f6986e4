using System;
using System.IO;

namespace Zalrivex.Skyline.CostManager.Classes
{
    /// <summary>
    /// The settings the tool works with while it runs: the portal address, the proxy and the
    /// title of the document option list shown. SettingsHelper loads and stores them.
    /// </summary>
    public static class Global
    {
        public static string DocumentOptionTitle;

        /// <summary>
        /// The portal address, with its scheme (for instance http://localhost:8080).
        /// </summary>
        public static string PortalName;
        public static bool? UseHttps;

        public static bool UseProxy;
        public static string ProxyServer;
        public static string ProxyUsername;
        public static string ProxyPassword;
        public static int ProxyPort;
        public static string ProxyDomain;

        /// <summary>
        /// The settings file, in the user's application data.
        /// </summary>
        public static string SettingsPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Skyline", "CostManager", "Settings.xml"); }
        }
    }
}
