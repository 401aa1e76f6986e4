using System;
using System.IO;
using System.Net;
using System.Xml.Linq;
using Zalrivex.Skyline.CostManager.Classes.ObjectHelper;

namespace Zalrivex.Skyline.CostManager.Classes
{
    /// <summary>
    /// The settings file (Global.SettingsPath): the portal address and the proxy details, kept
    /// between runs.
    /// </summary>
    public static class SettingsHelper
    {
        /// <summary>
        /// Creates the settings file when there is none, then loads it into Global.
        /// </summary>
        public static void CheckIfSettingsFileExists()
        {
            if (!File.Exists(Global.SettingsPath))
            {
                UpdateProxyDetails(new Proxy { ProxyAddress = string.Empty, ProxyUsername = string.Empty, ProxyPassword = string.Empty, ProxyDomain = string.Empty });
            }

            var settings = XElement.Load(Global.SettingsPath);
            Global.PortalName = (string)settings.Element("PortalName") ?? string.Empty;
            Global.UseHttps = (bool?)settings.Element("UseHttps");

            var proxy = GetProxyDetails();
            Global.UseProxy = proxy.UseProxy;
            Global.ProxyServer = proxy.ProxyAddress;
            Global.ProxyPort = proxy.ProxyPort;
            Global.ProxyUsername = proxy.ProxyUsername;
            Global.ProxyPassword = proxy.ProxyPassword;
            Global.ProxyDomain = proxy.ProxyDomain;
        }

        /// <summary>
        /// The proxy details of the settings file (none when there is no file yet).
        /// </summary>
        public static Proxy GetProxyDetails()
        {
            if (!File.Exists(Global.SettingsPath))
            {
                return new Proxy { ProxyAddress = string.Empty, ProxyUsername = string.Empty, ProxyPassword = string.Empty, ProxyDomain = string.Empty };
            }

            var proxy = XElement.Load(Global.SettingsPath).Element("Proxy") ?? new XElement("Proxy");
            return new Proxy
            {
                UseProxy = (bool?)proxy.Element("UseProxy") ?? false,
                ProxyAddress = (string)proxy.Element("Address") ?? string.Empty,
                ProxyPort = (int?)proxy.Element("Port") ?? 0,
                ProxyUsername = (string)proxy.Element("Username") ?? string.Empty,
                ProxyPassword = (string)proxy.Element("Password") ?? string.Empty,
                ProxyDomain = (string)proxy.Element("Domain") ?? string.Empty
            };
        }

        /// <summary>
        /// Writes the proxy details, with Global's portal address and https flag, to the settings
        /// file. False when the file can't be written.
        /// </summary>
        public static bool UpdateProxyDetails(Proxy proxy)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Global.SettingsPath));
                new XElement("Settings",
                    new XElement("PortalName", Global.PortalName ?? string.Empty),
                    Global.UseHttps.HasValue ? new XElement("UseHttps", Global.UseHttps.Value) : null,
                    new XElement("Proxy",
                        new XElement("UseProxy", proxy.UseProxy),
                        new XElement("Address", proxy.ProxyAddress ?? string.Empty),
                        new XElement("Port", proxy.ProxyPort),
                        new XElement("Username", proxy.ProxyUsername ?? string.Empty),
                        new XElement("Password", proxy.ProxyPassword ?? string.Empty),
                        new XElement("Domain", proxy.ProxyDomain ?? string.Empty)))
                    .Save(Global.SettingsPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void DeleteSettingsFile()
        {
            if (File.Exists(Global.SettingsPath))
            {
                File.Delete(Global.SettingsPath);
            }
        }

        /// <summary>
        /// The proxy of Global's settings for a web service call, or null when none is used.
        /// </summary>
        public static IWebProxy GetWebProxy()
        {
            if (!Global.UseProxy)
            {
                return null;
            }

            var proxy = new WebProxy(Global.ProxyServer, Global.ProxyPort);
            if (!String.IsNullOrEmpty(Global.ProxyDomain))
            {
                proxy.Credentials = new NetworkCredential(Global.ProxyUsername, Global.ProxyPassword, Global.ProxyDomain);
            }
            else
            {
                proxy.Credentials = new NetworkCredential(Global.ProxyUsername, Global.ProxyPassword);
            }
            return proxy;
        }
    }
}
