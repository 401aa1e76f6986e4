using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library.CommonHelper;
using Zalrivex.Skyline.Licence.Enums;
using Zalrivex.Skyline.Setup.Database;

namespace Zalrivex.Skyline.Web.Pages
{
    /// <summary>
    /// The application class (Global.asax): loads the websites, the global configuration and the
    /// licence at start, and answers the static questions that pages ask about the current request.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        public static List<Website> GlobalWebsites;
        public static List<EntityFramework.Configuration> GlobalConfigs;
        public static List<WebSiteTab> Tabs = new List<WebSiteTab>();

        public static LicenseHelper.LicenseDetails License = new LicenseHelper.LicenseDetails();
        public static bool isLicensed;
        public static bool LicenseActivated;
        public static int PortalLicences;
        public static int PrintStationLicences;
        public static bool TemplateManagerLicensed;
        public static bool PriceManagerLicensed;
        public static bool ChiliPublisherLicensed;
        public static bool PullPrintLicensed;
        public static bool AzureAuthentication;
        public static bool PharosUniprintLicensed;
        public static bool ColourAnalysisLicensed;
        /// <summary>
        /// Set when the documents are converted by a converter cluster that watches the upload
        /// folder: the site then only stores the upload and starts no conversion itself.
        /// </summary>
        public static bool NeeviaCluster;
        /// <summary>Set by the users page when a portal is picked in its portal selector.</summary>
        public static bool fromPortaluser;
        /// <summary>Documents queued for ordering, of every user; each entry names its user.</summary>
        public static List<Zalrivex.Skyline.Objects.Order> QueuedOrders = new List<Zalrivex.Skyline.Objects.Order>();
        /// <summary>
        /// The job ticket option lists of a portal (product elements by type, papers), filled by the
        /// approval and live orders pages for the portal they show (PopulateMediaOptions) and read back on
        /// their postbacks: kept in the user's session, so that each user sees the lists of their own portal.
        /// </summary>
        public static List<ProductElement> BindingOptions { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> CustomDocumentOptions1 { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> CustomDocumentOptions2 { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> CustomDocumentOptions3 { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> CustomDocumentOptions4 { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> CustomDocumentOptions5 { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> CustomDocumentOptions6 { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> DeliveryMethods { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> Scaling { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> FoldingOptions { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> HolePunchOptions { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> LaminatingOptions { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> PrintedSides { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> PrinterTypes { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> PriorityOptions { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductElement> StaplingOptions { get { return InSession<ProductElement>(); } set { InSession(value); } }
        public static List<ProductControlItem> PaperList { get { return InSession<ProductControlItem>(); } set { InSession(value); } }
        static List<T> InSession<T>([System.Runtime.CompilerServices.CallerMemberName] string name = null) { return HttpContext.Current.Session["MediaOptions." + name] as List<T> ?? new List<T>(); }
        static void InSession<T>(List<T> value, [System.Runtime.CompilerServices.CallerMemberName] string name = null) { HttpContext.Current.Session["MediaOptions." + name] = value; }
        /// <summary>The address of the Chili document last opened in an editor page.</summary>
        public static string LastEditedUrl;

        static IxveNix.main ws;
        static string chiliApiKey;

        /// <summary>
        /// The Chili publisher client, made from the server details (ChiliConfigs, Admin / Chili Server):
        /// their main.asmx address, or else the setting IxveNix.main, and their proxy.
        /// </summary>
        public static IxveNix.main Ws
        {
            get
            {
                if (ws != null) return ws;
                var client = new IxveNix.main();
                using (var context = new SkylineEntities())
                {
                    var config = context.ChiliConfigs.FirstOrDefault();
                    if (config != null && !string.IsNullOrEmpty(config.WsUrl)) client.Url = config.WsUrl;
                    if (config != null && config.UseProxy == true)
                    {
                        var proxy = new System.Net.WebProxy(config.ProxyUrl + ":" + config.ProxyPort, config.ProxyBypass ?? false);
                        if (!string.IsNullOrEmpty(config.ProxyUsername)) proxy.Credentials = new System.Net.NetworkCredential(config.ProxyUsername, config.ProxyPassword);
                        client.Proxy = proxy;
                    }
                }
                return ws = client;
            }
        }

        /// <summary>
        /// The API key of the server details' user in their environment; null when the server can't be
        /// reached or refuses them (the pages then say they can't connect).
        /// </summary>
        public static string ChiliApiKey
        {
            get
            {
                if (chiliApiKey != null) return chiliApiKey;
                ChiliConfig config;
                using (var context = new SkylineEntities())
                    config = context.ChiliConfigs.FirstOrDefault();
                if (config == null || string.IsNullOrEmpty(config.WsUrl)) return null;
                try
                {
                    var reply = System.Xml.Linq.XElement.Parse(Ws.GenerateApiKey(config.WsEnvironment, config.WsUser, config.WsPassword));
                    if ((string)reply.Attribute("succeeded") == "true") chiliApiKey = (string)reply.Attribute("key");
                }
                catch (Exception ex)
                {
                    LogError(ex, "Global.ChiliApiKey", config.WsUrl);
                }
                return chiliApiKey;
            }
        }

        /// <summary>Forgets the Chili client and its key, so that changed server details are used.</summary>
        public static void ClearSessionVariables()
        {
            ws = null;
            chiliApiKey = null;
        }

        protected void Application_Start(object sender, EventArgs e)
        {
            using (var context = new SkylineEntities())
            {
                GlobalWebsites = context.Websites.ToList();
                GlobalConfigs = ConfigHelper.GetGlobalConfigs(context);

                var licence = Zalrivex.Skyline.DatabaseLayer.Helpers.LicenseHelper.GetPortalLicense(context, Environment.MachineName);
                if (licence != null)
                {
                    License = LicenseHelper.License.GetLicense(licence);
                    isLicensed = LicenseHelper.License.ValidateLicense(License);
                    LicenseActivated = License.Activated;
                    PortalLicences = License.Portals;
                    PrintStationLicences = License.PrintStations;
                    TemplateManagerLicensed = License.TemplateManager;
                    PriceManagerLicensed = License.Pricing;
                    ChiliPublisherLicensed = License.ChiliPublisher;
                    PullPrintLicensed = License.PullPrint;
                    PharosUniprintLicensed = License.PharosUniprint;
                    ColourAnalysisLicensed = License.ColourAnalysis;
                    Application[ApplicationVariables.SerialNumbers.ToString()] = new[] { License.SerialNumber };
                    Application[ApplicationVariables.TemplateManager.ToString()] = License.TemplateManager;
                    Application[ApplicationVariables.PriceManager.ToString()] = License.Pricing;
                }
            }
        }

        /// <summary>
        /// A request for a file that doesn't exist goes to the file of the same path in another case
        /// (the code writes its addresses in either case).
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            string root = HttpRuntime.AppDomainAppPath, path = root;
            if (File.Exists(Request.PhysicalPath) || Directory.Exists(Request.PhysicalPath)) return;
            foreach (string part in Request.FilePath.Substring(Request.ApplicationPath.TrimEnd('/').Length + 1).Split('/'))
            {
                path = Directory.Exists(path) ? Directory.EnumerateFileSystemEntries(path).FirstOrDefault(f => string.Equals(Path.GetFileName(f), part, StringComparison.OrdinalIgnoreCase)) : null;
                if (path == null) return;
            }
            Context.RewritePath("~/" + path.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/') + Request.Url.Query);
        }

        public static Guid GetPortalId()
        {
            return ApplicationManager.PortalId(ContextFactory.GetEfContextPerRequest());
        }

        /// <summary>
        /// Creates the cache of the web services (Application["cache"]) if it doesn't exist.
        /// </summary>
        public static void FillCache(Guid portalId)
        {
            var application = HttpContext.Current.Application;
            if (application["cache"] == null)
                application["cache"] = new Zalrivex.Skyline.SkylineCache.SkyCache(portalId);
        }

        /// <summary>
        /// The Skyline user id of the signed-in user (Guid.Empty when nobody is signed in).
        /// </summary>
        public static Guid UserId()
        {
            return ApplicationManager.CurrentUserGuid(GlobalWebsites);
        }

        /// <summary>
        /// Whether QueuedOrders holds an order of the user.
        /// </summary>
        public static bool UserHasQueuedOrders(Guid userId)
        {
            lock (QueuedOrders)
            {
                return QueuedOrders.Any(o => o.UserId == userId);
            }
        }

        /// <summary>
        /// Takes every queued order of the user out of QueuedOrders.
        /// </summary>
        public static void RemoveUserFromOrderQueue(Guid userId)
        {
            lock (QueuedOrders)
            {
                QueuedOrders.RemoveAll(o => o.UserId == userId);
            }
        }

        /// <summary>
        /// Logs an exception caught by a page, with where it was caught and the request URL.
        /// </summary>
        public static void LogError(Exception ex, string location, string url)
        {
            Zalrivex.Skyline.Library.Debugging.Logging.ErrorLog(location, url, ex.ToString());
        }

        static string UserName => ApplicationManager.GetUserName();

        static string ApplicationName => ApplicationManager.ApplicationName(GlobalWebsites);

        public static bool IsHost()
        {
            return UserManager.IsHost(UserName, ApplicationName);
        }

        public static bool IsAdmin()
        {
            return UserManager.IsAdministrator(UserName, ApplicationName);
        }

        public static bool IsManager()
        {
            return UserManager.IsManager(UserName, ApplicationName);
        }

        public static bool IsStaff()
        {
            return UserManager.IsStaff(UserName, ApplicationName);
        }

        public static bool IsEditor()
        {
            return UserManager.IsEditor(UserName, ApplicationName);
        }

        public static bool IsApprover()
        {
            return UserManager.IsApprover(UserName, ApplicationName);
        }

        public static bool IsUser()
        {
            return UserManager.IsUser(UserName, ApplicationName);
        }
    }
}
