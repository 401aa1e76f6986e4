/*
 * Supplies the shared English interface texts as static read-only properties, each returning a
 * fixed literal. The proxy and About dialogs read their captions and button labels from here.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Common texts of the Windows tools (English).
    /// </summary>
    public class Common
    {
        /// <summary>
        /// These are getters rather than constants, so other assemblies read the text at run time,
        /// and changing one literal changes every caption that reads it.
        /// </summary>
        public static string About { get { return "About"; } }
        public static string AreYouSureClose { get { return "Are you sure you want to close?"; } }
        public static string Binding { get { return "Binding"; } }
        public static string Cancel { get { return "Cancel"; } }
        public static string Connect { get { return "Connect"; } }
        public static string ConnectToPortal { get { return "Connect to portal"; } }
        public static string Delivery { get { return "Delivery"; } }
        /// <summary>
        /// The proxy dialog uses this as the caption of the message box it shows when saving fails.
        /// </summary>
        public static string Error { get { return "Error"; } }
        public static string Exit { get { return "Exit"; } }
        public static string File { get { return "File"; } }
        public static string Folding { get { return "Folding"; } }
        public static string Help { get { return "Help"; } }
        public static string HolePunching { get { return "Hole punching"; } }
        public static string Login { get { return "Login"; } }
        /// <summary>
        /// The property is named Ok, but its text is upper-case "OK".
        /// </summary>
        public static string Ok { get { return "OK"; } }
        public static string Password { get { return "Password"; } }
        public static string PortalAddress { get { return "Portal address"; } }
        public static string Priority { get { return "Priority"; } }
        public static string ProxyAddress { get { return "Proxy address"; } }
        public static string ProxyDetails { get { return "Proxy details"; } }
        /// <summary>
        /// The key is ProxyDomain, but the text is just "Domain", which the proxy dialog uses as
        /// the label of its domain field.
        /// </summary>
        public static string ProxyDomain { get { return "Domain"; } }
        public static string ProxyPort { get { return "Proxy port"; } }
        public static string Refresh { get { return "Refresh"; } }
        public static string Save { get { return "Save"; } }
        public static string Scaling { get { return "Scaling"; } }
        public static string Stapling { get { return "Stapling"; } }
        public static string Username { get { return "Username"; } }
        public static string UseProxyServer { get { return "Use Proxy Server"; } }
    }
}
