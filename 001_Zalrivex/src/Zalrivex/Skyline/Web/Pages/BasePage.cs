/*
 * Base class for the portal's web forms pages. OnPreInit enforces the licence, sends anonymous
 * Azure users to sign-in and provisions or renames Azure accounts, adds one script manager chosen
 * by page class name, registers the page's namespace id and picks the theme. Page_Load then caches
 * a SkylineUser in session and checks password expiry, HTTPS, portal expiry and admin/manager base
 * registration before LoadLanguage translates the form's controls. Translation tables and
 * namespace ids live as Hashtables in the application-wide ASP.NET Cache, keyed by portal id and
 * culture, so all requests share them. Script name, membership provider, theme and page id are
 * computed on first read and held in fields for the rest of the request.
 */
namespace Zalrivex.Skyline.Web.Pages
{
    using System;
    using System.Data;
    using System.Configuration;
    using System.Xml.Linq;
    using System.Collections;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.IO;
    using System.Web.Services;
    using eWorld.UI;
    using System.Globalization;
    using eProduct.Schema;
    using System.Threading;
    using System.Security.Claims;
    using Zalrivex.Skyline.Library.Debugging;
    using Zalrivex.Skyline.Library.Types;
    using Zalrivex.Skyline.Library.Configuration;
    using Zalrivex.Skyline.Library.CommonHelper;
    using Zalrivex.Skyline.Licence;
    using Zalrivex.Skyline.HelperClasses;
    using Zalrivex.Skyline.EntityLayer.Configuration;
    using Zalrivex.Skyline.CollectionClasses;
    using Zalrivex.Skyline.EntityClasses;
    using Zalrivex.Skyline.EntityFramework;

    using Zalrivex.Skyline.Setup.Database;
    using Zalrivex.Skyline.DatabaseLayer.Helpers;
    using App_Code;
    using BusinessLayer = Zalrivex.Skyline.BusinessLayer;
    using System.Linq;
 using Telerik.Web.UI;
using SD.LLBLGen.Pro.ORMSupportClasses;
 using System.Web.Configuration;
 using Zalrivex.Skyline.Library;
using AjaxControlToolkit;
using Zalrivex.Skyline.Objects;

    public partial class BasePage : System.Web.UI.Page
    {
        /// <summary>
        /// Lower-cased SCRIPT_NAME server variable, filled on the first read of ScriptName and
        /// reused after that.
        /// </summary>
        private string scriptName;

        /// <summary>
        /// Set by derived admin pages through adminBaseRegistered; if it is still false, Page_Load
        /// stops any first-load request whose path contains "/admin/".
        /// </summary>
        private bool adminbaseregistered;
        /// <summary>
        /// The manager counterpart of adminbaseregistered, checked against paths containing
        /// "/manager/".
        /// </summary>
        private bool managerbaseregistered;
        /// <summary>
        /// Theme name looked up on first read of CurrentTheme; an empty result is looked up again
        /// on the next read.
        /// </summary>
        private string currentTheme;
        /// <summary>
        /// -1 means not looked up yet and 0 means the page's class name has no namespace row;
        /// PageID retries the lookup in both cases.
        /// </summary>
        private int pageId = -1;

        /// <summary>
        /// Provider resolved for this portal on the first read of CurrentMembershipProvider and
        /// reused for the rest of the request.
        /// </summary>
        private MembershipProvider currentMembershipProvider;
        /// <summary>
        /// Holds the table most recently fetched by GetLanguagesHashTable(); the Languages getter
        /// overwrites it from the cache on every read.
        /// </summary>
        private Hashtable languages;
        private Hashtable xpaths;
        private bool portalAwaitingUpdate;
        private bool portalAwaitingUpdateSet;
        private bool ishost;
        private bool isHostSet;
        private bool isportaladmin;
        private bool isPortalAdminSet;
        private bool isManagerSet;
        private bool ismanager;
        private bool isStaffSet;
        private bool isEditorSet;
        private bool iseditor;
        private bool isstaff;

        /// <summary>
        /// When true, LoadLanguage emits CSS that hides the left bar and widens the centre bar;
        /// Page_Load sets it on the first load of admin and manager pages.
        /// </summary>
        public bool HideLeftColumnByDefault
        {
            get;
            set;
        }
        /// <summary>
        /// Right-bar counterpart of HideLeftColumnByDefault, combined with it to pick the centre
        /// bar width.
        /// </summary>
        public bool HideRightColumnByDefault
        {
            get;
            set;
        }

        /// <summary>
        /// Provides the ef context as a nice wrapper for passing
        /// everything with dependency injection in the future
        /// </summary>
        public SkylineEntities GetEfContext()
        {
            // Returns whatever ContextFactory hands out for the current request; callers in this
            // class use it without a using block, unlike PortalId, which creates and disposes its
            // own SkylineEntities.
            return ContextFactory.GetEfContextPerRequest();
        }

        /// <summary>
        /// Provides the ef membership context as a nice wrapper for passing
        /// everything with dependency injection in the future
        /// </summary>
        public SkylineMembershipEntities GetDbMembershipContext()
        {
            // Membership counterpart of GetEfContext, also obtained from ContextFactory rather
            // than created here.
            return ContextFactory.GetMembershipContextPerRequest();
        }

        /// <summary>
        /// We can access the languages hashtable from within this basepage class.
        /// </summary>
        public Hashtable Languages
        {
            get
            {
                // Each read rebuilds the cache key from the user's current language and fetches
                // the shared table again, so a value given to the setter only lasts until the next
                // read.
                return GetLanguagesHashTable();
            }
            set { languages = value; }
        }

        /// <summary>
        /// Write-only; a derived admin page must set it before Page_Load runs its "/admin/" check,
        /// or the response ends with an error text.
        /// </summary>
        protected bool adminBaseRegistered
        {
            set { adminbaseregistered = value; }
        }
        protected bool managerBaseRegistered
        {
            // Write-only; must be set before Page_Load runs its "/manager/" path check.
            set
            {
                managerbaseregistered = value;
            }
        }

        /// <summary>
        /// Gets the requested script name
        /// </summary>
        protected string ScriptName
        {
            get
            {
                // Null means the server variable has not been read yet in this request.
                if (scriptName != null)
                    return scriptName;

                // Lower-casing once lets callers compare against lower-case paths without
                // repeating ToLower.
                scriptName = Request.ServerVariables.Get("SCRIPT_NAME").ToLower();
                return scriptName;
            }
        }

        public string ApplicationName
        {
            get
            {
                // Recomputed on every read from Global.GlobalWebsites; nothing is cached here.
                return BusinessLayer.ApplicationManager.ApplicationName(Global.GlobalWebsites);
            }
        }


        /// <summary>
        /// Gets current users default library as a url
        /// </summary>
        protected string DefaultLibraryUrl
        {
            get
            {
                // Built from the ASP.NET profile, for example LibraryView "Library" with
                // DefaultLibrary 5 gives "/Library.aspx?lid=5".
                return "/" + Profile.LibraryView + ".aspx?lid=" + Profile.DefaultLibrary;
            }
        }

        /// <summary>
        /// Redirects the browser to the users default library
        /// </summary>
        protected void RedirectToDefaultLibrary()
        {
            // Response.Redirect(string) ends the response, so code after a call to this method
            // does not run.
            Response.Redirect(DefaultLibraryUrl);
        }

        /// <summary>
        /// Gets the current membership provider which is used to authenticate the user
        /// </summary>
        public MembershipProvider CurrentMembershipProvider
        {
            get
            {
                // A provider already resolved in this request is reused, but still gets the
                // application-name check below.
                if (currentMembershipProvider != null)
                {
                    // no changes needed for Active Directory
                    if (Zalrivex.Skyline.BusinessLayer.MembershipManager.UsingActiveDirectoryAuthentication(currentMembershipProvider))
                        return currentMembershipProvider;

                    // A provider still on the root name "/" is pointed at this portal's
                    // application name so its lookups use this portal's membership data.
                    if (currentMembershipProvider.ApplicationName == "/")
                        currentMembershipProvider.ApplicationName = this.ApplicationName;

                    return currentMembershipProvider;
                }

                // First read in the request: the provider is chosen by portal id; if none is
                // configured the request is redirected to a static error page and the lines below
                // are not reached.
                currentMembershipProvider = Zalrivex.Skyline.BusinessLayer.MembershipManager.GetPortalMembershipProvider(this.PortalId);
                if (currentMembershipProvider == null)
                    HttpContext.Current.Response.Redirect("/error2.htm");

                // no changes needed for Active Directory
                if (Zalrivex.Skyline.BusinessLayer.MembershipManager.UsingActiveDirectoryAuthentication(currentMembershipProvider))
                    return currentMembershipProvider;

                if (currentMembershipProvider.ApplicationName == "/")
                    currentMembershipProvider.ApplicationName = this.ApplicationName;

                return currentMembershipProvider;
            }
        }

        /// <summary>
        /// Runs before controls are created, so the page and thread cultures reflect the user's
        /// preference from the start of the request.
        /// </summary>
        protected override void InitializeCulture()
        {
            var UserLanguage = PreferenceHelper.GetUserLanguage();
            UICulture = UserLanguage;
            Culture = UserLanguage;
            // CreateSpecificCulture turns a neutral name such as "fr" into a specific one such as
            // "fr-FR", which formatting of numbers and dates needs; the UI culture may stay
            // neutral.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(UserLanguage);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(UserLanguage);

            base.InitializeCulture();
        }

        /// <summary>
        /// CurrentUserName in an application
        /// </summary>
        public static string CurrentUserName
        {
            get
            {
                // Static so it can be used without a page instance, as GetCurrentUserGuid does in
                // its error message.
                return Zalrivex.Skyline.BusinessLayer.ApplicationManager.GetUserName();
            }
        }

        /// <summary>
        /// Get the current user's guid, skyline user id.
        /// Get the guid of the current user. This is the user that has successfully been authenticated.
        /// </summary>
        public Guid CurrentUserGuid
        {
            get
            {
                // Page_Load stores a SkylineUser in session once the user is authenticated; before
                // that, or after sessionexpire abandons the session, the id is looked up through
                // ApplicationManager instead.
                if (Session["SkylineUser"] != null)
                {
                    SkylineUser user = ((SkylineUser)Session["SkylineUser"]);
                    return user.UserId;
                }

                Guid mySkylineUserId = BusinessLayer.ApplicationManager.CurrentUserGuid(Global.GlobalWebsites);
                return mySkylineUserId;
            }
        }

        /// <summary>
        /// Get the current user's guid, given the application name
        /// </summary>
        public static Guid GetCurrentUserGuid(string applicationName)
        {
            // applicationName is only used in the error text; the lookup itself always uses
            // Global.GlobalWebsites.
            try
            {
                Guid mySkylineUserId = BusinessLayer.ApplicationManager.CurrentUserGuid(Global.GlobalWebsites);
                return mySkylineUserId;
            }
            catch (Exception e)
            {
                // The message is separated by HTML line breaks for display on an error page, and
                // the original exception is kept as the inner exception.
                throw new Exception("Error getting current user guid:<br>" +
                    "Error Message =" + e.Message + "<br>" +
                    "UserName = " + CurrentUserName + "<br>" +
                    "ApplicationName = " + applicationName, e);
            }
        }


        /// <summary>
        /// Gets a value indicating whether the site is configured for windows authentication.
        /// </summary>
        public bool UsingWindowsAuthentication
        {
            get
            {
                // Reading CurrentMembershipProvider here can trigger its first-use lookup,
                // including the redirect when no provider exists.
                return Zalrivex.Skyline.BusinessLayer.MembershipManager.UsingActiveDirectoryAuthentication(CurrentMembershipProvider);
            }
        }

        /// <summary>
        /// Gets the current portals guid.
        /// </summary>
        public Guid PortalId
        {
            get
            {
                // Every read opens and disposes a new SkylineEntities; the result is not cached,
                // so frequent callers such as cache-key builders repeat the lookup each time.
                using (var context = new SkylineEntities())
                {
                    return Zalrivex.Skyline.BusinessLayer.ApplicationManager.PortalId(context);
                }
            }
        }

        /// <summary>
        /// Gets the title of the current portal.
        /// </summary>
        public string PortalName
        {
            get
            {
                return BusinessLayer.ApplicationManager.PortalName(Global.GlobalWebsites);
            }
        }

        /// <summary>
        /// Gets the name of the currently selected theme, where themes group together visual stylesheets.
        /// </summary>
        public string CurrentTheme
        {
            get
            {
                // Both null and empty trigger a lookup, so a portal with no selected theme asks
                // ThemeManager again on every read.
                if (string.IsNullOrEmpty(currentTheme))
                    currentTheme = BusinessLayer.ThemeManager.Selected(this.PortalId);

                return currentTheme;
            }
        }

        protected string Host
        {
            get
            {
                // Host name only, without scheme, port or path.
                return Request.Url.Host;
            }
        }

        public int PageID
        {
            get
            {
                // Retrying on 0 as well as -1 lets a page registered later in the same request by
                // OnPreInit pick up its new id.
                if (pageId == -1 || pageId == 0)
                {
                    // At run time the page is an ASP.NET-generated subclass of the code-behind
                    // class, so BaseType gives the code-behind's full name, which is the key in
                    // the namespace table.
                    var baseControl = GetType().BaseType.FullName;

                    //The UserAdmin_CustomUser have the same namespaces of the skyline. The id in url is a unique identifier for this type of page.
                    if (baseControl.Contains("CustomUserPage"))
                    {
                        // For example, a custom user page requested with ?id=42 is keyed as its
                        // class name followed by ".42", giving each custom page its own id.
                        baseControl = baseControl + "." + Request.QueryString["id"];
                    }

                    // getNamespaceId returns 0 when the name is not registered, which leaves
                    // PageID at 0 for OnPreInit to detect.
                    pageId = this.getNamespaceId(baseControl);
                }
                return pageId;
            }
        }

        protected string FullName
        {
            get
            {
                // Code-behind class name, used as the page name for translations; see PageID for
                // why BaseType is taken.
                return this.GetType().BaseType.FullName;
            }
        }

        /// <summary>
        /// Goes through GetSingle, so decimals are accepted and Convert.ToInt32 rounds half to
        /// even: "2.5" gives 2, "3.7" gives 4 and "" gives 0.
        /// </summary>
        protected static int GetInt(string value)
        {
            return Convert.ToInt32(GetSingle(value));
        }

        protected static float GetSingle(string value)
        {
            // An empty string maps to 0; null is not caught here and float.Parse throws on it.
            if (value == "") { return 0; }
            // NumberStyles.Number with the current culture allows a sign and group separators, so
            // "1,234.5" parses to 1234.5 under an English culture.
            float parm1 = float.Parse(value, NumberStyles.Number);
            return Convert.ToSingle(parm1);
        }

        /// <summary>
        /// Gets the given string as a DateTime value
        /// </summary>
        protected static DateTime GetDateTime(string value)
        {
            // Parsed with the current thread culture set by InitializeCulture; text that does not
            // parse throws FormatException.
            return DateTime.Parse(value);
        }

        /// <summary>
        /// Gets the current date, in the other local timezone
        /// </summary>
        protected static DateTime GetLocalDateTime(Guid portalId)
        {
            using (var Context = new SkylineEntities())
            {
                // temporary hack for webservices
                if (portalId == Guid.Empty)
                    return DateTime.Now;

                // Missing Portal.Timezone settings fall back to "GMT Standard Time", a Windows
                // time zone id; an id the system does not know makes the conversion throw.
                var identifier = Context.Configurations.Where(c => c.PortalId == (Guid?)portalId && c.Key == "Portal.Timezone").Select(c => c.Value).FirstOrDefault() ?? "GMT Standard Time";
                var localtime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.Now, TimeZoneInfo.Local.Id, identifier);
                return localtime;
            }
        }

       
        protected string GetParm(string parm)
        {
            // Empty string default, so a missing parameter comes back as "".
            return GetParm(parm, "");
        }

        protected bool GetParmBool(string parm)
        {
            return GetParmBool(parm, false);
        }

        protected bool GetParmBool(string parm, bool defaultvalue)
        {
            // The default is turned into "True" or "False" so Convert.ToBoolean can read it back;
            // a supplied value such as "1" or "yes" throws FormatException.
            string output = GetParm(parm, Convert.ToString(defaultvalue));
            return Convert.ToBoolean(output);
        }

        protected int GetParmInt(string parm)
        {
            return GetParmInt(parm, 0);
        }
        protected int GetParmInt(string parm, int defaultvalue)
        {
            // Goes through GetInt, so ?page=3.6 gives 4 and a missing parameter gives the default.
            string output = GetParm(parm, Convert.ToString(defaultvalue));
            return GetInt(output);
        }

        protected float GetParmSingle(string parm)
        {
            return GetParmSingle(parm, 0);
        }

        protected float GetParmSingle(string parm, double defaultvalue)
        {
            // The double default is written as text in the current culture and then parsed back
            // with that same culture.
            string value = GetParm(parm, Convert.ToString(defaultvalue));
            return GetSingle(value);
        }

        protected DateTime GetParmDateTime(string parm)
        {
            return GetParmDateTime(parm, DateTime.Now);
        }

        protected DateTime GetParmDateTime(string parm, DateTime defaultvalue)
        {
            // The default is formatted with the current culture so GetDateTime can parse it back;
            // that default text format drops fractions of a second.
            string output = GetParm(parm, defaultvalue.ToString(DateTimeFormatInfo.CurrentInfo));
            return GetDateTime(output);
        }

        /// <summary>
        /// Looks in the form, then the query string, then session, then cookies, and returns the
        /// first non-empty value; for example ?lid=5 with a session lid of 7 returns "5".
        /// </summary>
        protected string GetParm(string parm, string defaultvalue)
        {
            try
            {
                //Form  QueryString  Sessions   Cookie
                if (!string.IsNullOrEmpty(Request.Form[parm]))
                {
                    return Request.Form[parm];
                }

                if (!string.IsNullOrEmpty(Request.QueryString[parm]))
                {
                    return Request.QueryString[parm];
                }

                // A session entry that converts to an empty string is skipped like a missing one,
                // so the search moves on to cookies.
                if (Session[parm] != null)
                {
                    if (Convert.ToString(Session[parm]).Length > 0)
                    {
                        return Convert.ToString(Session[parm]);
                    }
                }

                if ((Request != null) && (Request.Cookies[parm] != null)
                && (Request.Cookies[parm].Value.Length > 0) && (Request.Cookies != null))
                {
                    return Request.Cookies[parm].Value;
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading the sources is logged and the default is returned
                // instead of failing the page.
                Logging.ErrorLog("Error in BasePage", "GetParm", "exception = " + ex.Message);
            }

            return defaultvalue;

        }

        [WebMethod]
        public static void sessionexpire()
        {
            HttpContext.Current.Session.Abandon();
        }

        /// <summary>
        /// Gets the application version number.
        /// </summary>
        public static string ApplicationVersion
        {
            get
            {
                var currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                return currentAssembly.GetName().Version.Major + "." + currentAssembly.GetName().Version.Minor + "." + currentAssembly.GetName().Version.Build;
            }
        }

        /// <summary>
        /// Gets the revision number
        /// </summary>
        public static string Revision
        {
            get
            {
                // The fourth part of the same version, "300" in the example above.
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString();
            }
        }

        public bool DoesUserHaveEmailAddress(string currentUserName)
        {
            try
            {
                
                // Looks up CurrentUserName through the default Membership provider; passing true
                // for userIsOnline also updates that user's last-activity time.
                var user = Membership.Provider.GetUser(CurrentUserName, true);
                if (user == null)
                    return false;
                var email = user.Email;
                if (!string.IsNullOrEmpty(email))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                var test = ex.Message;
                // Any lookup failure is reported as having no email address rather than thrown.
                return false;
            }
            return false;
        }


        
        /// <summary>
        /// Gets the portal defined profile
        /// </summary>
        protected ProfileCommon Profile
        {
            get
            {
                // Casts the request's profile to the generated ProfileCommon type, which carries
                // LibraryView and DefaultLibrary.
                return (ProfileCommon)HttpContext.Current.Profile;
            }
        }


        #region Language

        /// <summary>
        /// Chooses the language, translates the form's controls for this page, writes the
        /// translation table back to the cache and may emit column-hiding CSS; Page_Load and
        /// MasterPage_LanguageChanged both end with this call.
        /// </summary>
        protected virtual void LoadLanguage()
        {
            string UserLanguage = string.Empty;
            UserLanguage = PreferenceHelper.GetUserLanguage();

            if (this.Page.User.Identity.IsAuthenticated)
            {
                // Authenticated users keep their stored preference; only anonymous users can
                // switch language with the CulturePref cookie.
                UserLanguage = PreferenceHelper.GetUserLanguage();
            }
            else
            {
                if (Request.Cookies["CulturePref"] != null)
                {
                    UserLanguage = Request.Cookies["CulturePref"].Value;
                }
            }

            if (UserLanguage == string.Empty)
            {
                // When neither preference nor cookie gives a language, the portal's
                // LookAndFeel.Language setting is used.
                UserLanguage = ConfigHelper.GetConfig(Global.GlobalConfigs, "LookAndFeel.Language", this.PortalId);
            }

            // For example "de-DE" gives subCulture "de-DE" and a two-letter code "de", both passed
            // to the translator.
            CultureInfo language = new CultureInfo(UserLanguage);
            string subCulture = language.Name;
            string twoLetterCultureCode = language.TwoLetterISOLanguageName;

            string pageName = this.FullName;

            //The UserAdmin_CustomUser have the same namespaces of the skyline. The id in url is a unique identifier for this type of page.
            if (this.FullName.Contains("CustomUserPage"))
            {
                // Same naming rule as PageID, so each custom user page keeps separate
                // translations.
                pageName = pageName + "." + this.Request.QueryString["id"];
            }
            try
            {
                // Any translation error is swallowed, leaving controls untranslated while the page
                // still renders.
                BusinessLayer.ResourceStrings.TranslateControls(this.PortalId, Form.Controls, pageName, twoLetterCultureCode, subCulture, this.Languages);
            }
            catch (Exception)
            {
            }
            // Writes the shared table back under the portal and culture key so later requests see
            // entries added during this one.
            cacheLanguagesHashtable();

            if (HideLeftColumnByDefault || HideRightColumnByDefault)
            {
                // Only pages with a Literal named ColumnCSS on the form take part; others skip
                // this block.
                var ColumnCSS = (Form.FindControl("ColumnCSS") as Literal);
                if (ColumnCSS != null)
                {
                    if (ColumnCSS.Text == string.Empty)
                    {
                        // "#NONE-SET#" is what getLanguageValueFromHashTable returns for a missing
                        // key, so both it and an empty string mean no stylesheet is stored yet.
                        string ColumnCssStringHM = getLanguageValueFromHashTable(pageName, "ColumnCSS");

                        CultureInfo _ci = CultureInfo.GetCultureInfo(UserLanguage);

                        if (ColumnCssStringHM == string.Empty || ColumnCssStringHM == "#NONE-SET#")
                        {
                            string stylesheet = string.Empty;

                            // Both flags give
                            // "#rightbar{display:none;}#leftbar{display:none;}#centerbar{width:980px;}";
                            // only one flag hides that bar and sets the centre bar to 780px.
                            if (HideRightColumnByDefault)
                            {
                                stylesheet += HideRightString();
                            }
                            if (HideLeftColumnByDefault)
                            {
                                stylesheet += HideLeftString();
                            }
                            if (HideRightColumnByDefault && HideLeftColumnByDefault)
                            {
                                stylesheet += BodyWithNoColumns();
                            }
                            else if (HideRightColumnByDefault || HideLeftColumnByDefault)
                            {
                                stylesheet += BodyWithOneColumn();
                            }


                            stylesheet = "<style  type='text/css'>" + stylesheet + "</style>";
                            // Stored both through LocalisationManager and in the cached table, so
                            // later requests find a value and skip rebuilding it.
                            BusinessLayer.LocalisationManager.SavePortalTranslation(PortalId, pageName, "ColumnCSS", stylesheet, "CSS", UserLanguage);
                            updateLanguageHashTableValue(pageName, "ColumnCSS", stylesheet);
                            ColumnCSS.Text = stylesheet;
                        }

                    }

                }

            }
        }

        /// <summary>
        /// Fixed CSS fragments joined by LoadLanguage; 780px is the centre width with one bar
        /// hidden and 980px with both hidden.
        /// </summary>
        private string HideLeftString()
        {
            return "#leftbar{display:none;}";
        }
        private string HideRightString()
        {
            return "#rightbar{display:none;}";
        }
        private string BodyWithOneColumn()
        {
            return "#centerbar{width:780px;}";
        }
        private string BodyWithNoColumns()
        {
            return "#centerbar{width:980px;}";
        }
        public Hashtable GetLanguagesHashTable(Guid PortalID, string subculture)
        {
            // Key form is "{PortalID}:{subculture}", such as "{PortalID}:en-GB"; the parameterless
            // overload and cacheLanguagesHashtable build the same form, so they share entries.
            string cacheName = PortalID + ":" + subculture;
            Hashtable tempLanguages = new Hashtable();
            if (Cache[cacheName] != null)
            {
                tempLanguages = Cache[cacheName] as Hashtable;
            }
            else
            {
                tempLanguages = new Hashtable();
                // An empty table is stored on a miss so every later request for the key gets this
                // same instance and sees what is added to it.
                Cache[cacheName] = tempLanguages;//Cache Nothing so globals pick up the event the languages don't exist
            }

            return tempLanguages;
        }

        public Hashtable GetLanguagesHashTable()
        {
            // The culture is created from the preference first and replaced below when the
            // preference is empty.
            CultureInfo language = new CultureInfo(PreferenceHelper.GetUserLanguage());
            if (PreferenceHelper.GetUserLanguage() == "")
            {
                    var ConfigManager = new ConfigManager(PortalId);
                    ConfigManager.updateproperties();
                    // ConfigManager must load its properties before LookAndFeel.Language is read.
                    language = new CultureInfo(ConfigManager.LookAndFeel.Language);
            }
            string subCulture = language.Name;

            // Same key form as the overload taking a portal and culture, so both reach the same
            // shared table.
            string cacheName = PortalId + ":" + subCulture;

            if (Cache[cacheName] != null)
            {
                // The cached instance is shared with other requests, so changes made through
                // Languages are seen by all of them at once.
                languages = Cache[cacheName] as Hashtable;
            }
            else
            {
                languages = new Hashtable();
                Cache[cacheName] = languages;//Cache Nothing so globals pick up the event the languages don't exist
            }

            return languages;

        }

        public void cacheLanguagesHashtable()
        {
            // Works out the key the same way as GetLanguagesHashTable().
            CultureInfo language = new CultureInfo(PreferenceHelper.GetUserLanguage());
            if (PreferenceHelper.GetUserLanguage() == "")
            {
                    var ConfigManager = new ConfigManager(PortalId);
                    ConfigManager.updateproperties();
                    language = new CultureInfo(ConfigManager.LookAndFeel.Language);
            }
            string subCulture = language.Name;
            string cacheName = PortalId + ":" + subCulture;
            // Languages reads the table under this same key, so this inserts that instance back
            // into the cache.
            Cache[cacheName] = Languages;
        }

        public void cacheLanguagesHashtable(Guid PortalID, string subculture, Hashtable newLanguagesHashTable)
        {
            string cacheName = PortalID + ":" + subculture;
            // Replaces whatever was stored for this portal and culture with the given table.
            Cache[cacheName] = newLanguagesHashTable;
        }

        public string getLanguageValueFromHashTable(string pageName, string controlName)
        {
            // Keys join page name and control name with a colon, for example
            // "{pageName}:ColumnCSS".
            string hashTableKey = pageName + ":" + controlName;

            // Reading Languages refreshes the languages field, so the field indexed next holds
            // that same table; a missing key yields "#NONE-SET#".
            var value = (Languages[hashTableKey] != null) ? languages[hashTableKey].ToString() : "#NONE-SET#";
            return value;
        }
        public string getLanguageValueFromHashTable(string pageName, string controlName, string subCulture, Guid PortalID)
        {
            string hashTableKey = pageName + ":" + controlName;
            // Uses the table for the given portal and culture rather than the current user's
            // language.
            Hashtable tempLangHashtable = GetLanguagesHashTable(PortalID, subCulture);
            var value = (tempLangHashtable[hashTableKey] != null) ? tempLangHashtable[hashTableKey].ToString() : "#NONE-SET#";
            return value;
        }
        /// <summary>
        /// Updates the language hash table based on supplied parameters.
        /// </summary>
        /// <param name="pageName">Name of the page.</param>
        /// <param name="controlName">Name of the control.</param>
        public void updateLanguageHashTableValue(string pageName, string controlName, string newValue)
        {
            // Changes the shared cached table in place, then recaches it, so other requests in the
            // same culture see the new value right away.
            if (Languages[pageName + ":" + controlName] != null)
            {
                Languages[pageName + ":" + controlName] = newValue;
            }
            else
            {
                Languages.Add(pageName + ":" + controlName, newValue);
            }

            cacheLanguagesHashtable();
        }
        public void updateLanguageHashTableValue(string pageName, string controlName, string subCulture, Guid PortalID, string newValue)
        {
            // Same as the other overload but for an explicit portal and culture, storing the table
            // back under that key.
            Hashtable tempLangHashtable = GetLanguagesHashTable(PortalID, subCulture);

            if (tempLangHashtable[pageName + ":" + controlName] != null)
            {
                tempLangHashtable[pageName + ":" + controlName] = newValue;
            }
            else
            {
                tempLangHashtable.Add(pageName + ":" + controlName, newValue);
            }

            cacheLanguagesHashtable(PortalID, subCulture, tempLangHashtable);
        }
        #endregion

        #region Namespaces

        /// <summary>
        /// Maps namespace name to NamespaceId, cached under "namespaces:{PortalId}"; on a miss the
        /// table is built from all namespace entities and cached.
        /// </summary>
        public Hashtable GetNameSpaces()
        {
            Hashtable nameSpaces;
            string cacheName = "namespaces:" + PortalId;
            if (Cache[cacheName] != null)
            {
                nameSpaces = Cache[cacheName] as Hashtable;
            }
            else
            {
                EntityCollection namespaceEntities = BusinessLayer.NamespaceManager.GetNamespaces();
                nameSpaces = new Hashtable();
                foreach (NamespaceEntity namespaceEntity in namespaceEntities)
                {
                    // When two entities share a name, the first one in the collection keeps its id
                    // and later ones are skipped.
                    if (nameSpaces[namespaceEntity.Name] == null)
                    {
                        nameSpaces.Add(namespaceEntity.Name, namespaceEntity.NamespaceId);
                    }
                }
                Cache[cacheName] = nameSpaces;
            }
            return nameSpaces;
        }

        /// <summary>
        /// Rebuilds the table without looking at the cache and replaces the entry; OnPreInit calls
        /// it after saving a new namespace so the new id is found.
        /// </summary>
        public void ResetNameSpacesHashTable()
        {
            string cacheName = "namespaces:" + PortalId;
            EntityCollection namespaceEntities = BusinessLayer.NamespaceManager.GetNamespaces();
            Hashtable nameSpaces = new Hashtable();
            foreach (NamespaceEntity namespaceEntity in namespaceEntities)
            {
                if (nameSpaces[namespaceEntity.Name] == null)
                {
                    nameSpaces.Add(namespaceEntity.Name, namespaceEntity.NamespaceId);
                }
            }
            Cache[cacheName] = nameSpaces;
        }

        public int getNamespaceId(string PageName)
        {
            Hashtable nameSpaces = GetNameSpaces();
            // A name missing from the table gives 0, which PageID and OnPreInit treat as not
            // registered.
            if (nameSpaces[PageName] != null)
            {
                return (int)nameSpaces[PageName];
            }
            return 0;
        }

        #endregion
		
        protected void RefreshSettings()
        {
        }

        //Event handler used to refresh the language based on 
        //the value for control on the ascx
        protected virtual void MasterPage_LanguageChanged(object sender, string language)
        {
            // The culture comes from the stored preference, not from the language argument, so the
            // preference must already hold the new language when this event fires.
            string UserLanguage = PreferenceHelper.GetUserLanguage();
            CultureInfo _ci = new CultureInfo(UserLanguage);

            UICulture = UserLanguage;
            Culture = UserLanguage;
            // Both thread cultures end up as the same culture object, built from the preference's
            // name.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(_ci.ToString());
            Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Re-runs translation so controls already on the page switch to the new language in
            // this same request.
            LoadLanguage();
        }

        public bool UsingDatabaseAuthentication
        {
            // Reading CurrentMembershipProvider may trigger its first-use lookup and redirect.
            get { return BusinessLayer.MembershipManager.UsingDatabaseAuthentication(CurrentMembershipProvider); }
        }

        public int PortalLicences
        {
            get
            {
                // Licence figures are held on Global; these properties only expose them to pages.
                return Global.PortalLicences;
            }
        }

        public bool TemplateManagerLicensed
        {
            get
            {
                return Global.TemplateManagerLicensed;
            }
        }
        public bool PriceManagerLicensed
        {
            get
            {
                return Global.PriceManagerLicensed;
            }
        }

        public bool ReportingLicenced
        {
            get
            {
                // Application state is shared by all users; the stored value is read back through
                // its text, so a stored true becomes "True" and parses, while a missing or
                // unparsable value gives false.
                var v = Application[Zalrivex.Skyline.Licence.Enums.ApplicationVariables.Reporting.ToString()];
                bool result = false;
                if (v != null)
                {
                    bool.TryParse(v.ToString(), out result);
                }
                return result;
            }
            set
            {
                // Writing here changes the flag for every session in the application.
                Application[Zalrivex.Skyline.Licence.Enums.ApplicationVariables.Reporting.ToString()] = value;
            }
        }

        public int PrintStationLicences
        {
            get
            {
                return Global.PrintStationLicences;
            }
        }

        public string[] SerialNumbers
        {
            get
            {
                // Null when the application variable was never set.
                return (string[])Application[Zalrivex.Skyline.Licence.Enums.ApplicationVariables.SerialNumbers.ToString()];
            }
        }

        /// <summary>
        /// Gets a value indicating whether Azure authentication is in use.
        /// </summary>
        public bool UsingAzureAuthentication
        {
            get
            {
                // Azure sign-in is only reported as in use when Global.AzureAuthentication is on
                // and the request runs in the IIS integrated pipeline.
                Boolean testingNewAuth = HttpRuntime.UsingIntegratedPipeline;

                if (Global.AzureAuthentication)
                {
                    if (testingNewAuth)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        public string GetAzureEmail(string azureUserName)
        {
            // The email comes from the current User's claims; a non-claims identity, a missing
            // email-address claim or an empty claim value all give an empty string.
            var claimsIdentity = User.Identity as ClaimsIdentity;
            if (claimsIdentity != null)
            {
                var emailClaim = claimsIdentity.FindFirst("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/emailaddress");
                if (emailClaim != null)
                {
                    string email = emailClaim.Value;
                    if (string.IsNullOrEmpty(email))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return email;
                    }
                }
            }

            return string.Empty;
        }

        public static string GetRawUrl(string url)
        {
            string RawUrlVar = url.Replace("http://", "");
            RawUrlVar = RawUrlVar.Replace("https://", "");

            int subDirStarted = RawUrlVar.IndexOf('/');
            // A slash at index 0, as in a bare path, is not treated as the end of a host, so
            // nothing is cut.
            if (subDirStarted > 0)
            {
                RawUrlVar = RawUrlVar.Substring(0, subDirStarted);
            }
            return RawUrlVar;
        }

        /// <summary>
        /// Order matters: licence, Azure redirects and provisioning come first, then the script
        /// manager, then base.OnPreInit, provider name, namespace registration and finally the
        /// theme, which ASP.NET only accepts during PreInit.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            // The licensing page itself is excluded so an unlicensed site does not redirect to it
            // forever.
            if (!Global.isLicensed && !HttpContext.Current.Request.Url.ToString().Contains("Licensing/License"))
                Response.Redirect("~/Licensing/License.aspx");

            //updated for skyline session state server needs to go through login page
            if (UsingAzureAuthentication)
            {
                if (!this.Page.User.Identity.IsAuthenticated)
                {
                    // Uses the last dot-separated part of the code-behind class name, lower-cased,
                    // so a class ending in ".ResetPassword" becomes "resetpassword" and can be
                    // viewed without signing in.
                    var PageExclusion = this.Page.GetType().BaseType.FullName.Substring(this.Page.GetType().BaseType.FullName.LastIndexOf(".") + 1).ToLower();
                    switch (PageExclusion.ToLower())
                    {
                        case ("terms"):
                            break;
                        case ("resetpassword"):
                            break;
                        case ("printstation_jobticket"):
                            break;
                        case ("licensing_license"):
                            break;

                        default:
                            // Every other page sends anonymous users to sign in when Azure
                            // authentication is on.
                            Response.Redirect("~/SignIn.aspx");
                            break;
                    }
                }
            }

            if (UsingAzureAuthentication)
            {
                if (this.Page.User.Identity.IsAuthenticated)
                {
                    // Signed-in Azure users who are not yet members of this application are
                    // matched by email or provisioned below.
                    string azureUserName = this.Page.User.Identity.Name;
                    string azureEmailAddress = GetAzureEmail(azureUserName);

                    if (string.IsNullOrEmpty(azureEmailAddress))
                    {
                        string setAzureUsernameAsEmailAddress = System.Configuration.ConfigurationManager.AppSettings["SetAzureUsernameAsEmailAddress"];
                        // With no email claim, the appSetting SetAzureUsernameAsEmailAddress set
                        // to "true" in any letter case lets the Azure user name stand in as the
                        // email address; otherwise only an error is logged.
                        if (!string.IsNullOrEmpty(setAzureUsernameAsEmailAddress) && setAzureUsernameAsEmailAddress.ToLower() == "true")
                        {
                            Logging.DebugLog("BasePage", "OnPreInit", "Using username as email address");
                            azureEmailAddress = azureUserName;
                        }
                        else
                        {
                            Logging.ErrorLog("BasePage", "OnPreInit", "Could not find Azure email address.");
                        }
                    }

                    // Existing members by Azure name are left alone; otherwise one email match
                    // means renaming that account, several mean asking the user, and none means
                    // creating a new account.
                    if (!BusinessLayer.UserManager.IsUser(azureUserName, this.ApplicationName))
                    {
                        //Does this UserName exist with a different guid?
                        Guid existingUserId = System.Guid.Empty;

                        if (!string.IsNullOrEmpty(azureEmailAddress))
                        {
                            using (SkylineMembershipEntities DataContext1 = new SkylineMembershipEntities())
                            {
                                // The email comparison uses LoweredEmail against the lower-cased
                                // address, so matching ignores letter case and is limited to this
                                // application.
                                var applicationId = DataContext1.aspnet_Applications.Where(a => a.ApplicationName == this.ApplicationName).Select(a => a.ApplicationId).FirstOrDefault();
                                var users = (from m in DataContext1.aspnet_Membership
                                         join u in DataContext1.aspnet_Users on m.UserId equals u.UserId
                                         where (m.ApplicationId == applicationId) && (m.LoweredEmail == azureEmailAddress.ToLower())
                                         select new { m.UserId, u.UserName, m.LastLoginDate }).ToList();

                                int userCount = users.Count;

                                // A single match is adopted and renamed further down instead of
                                // creating a duplicate account.
                                if (userCount == 1)
                                {
                                    existingUserId = users[0].UserId;
                                    Logging.DebugLog("BasePage", "OnPreInit", "Found single existing user by email: " + azureEmailAddress + ", UserId: " + existingUserId);
                                }
                                else if (userCount > 1)
                                {
                                    Logging.DebugLog("BasePage", "OnPreInit", "Found " + userCount + " users with email: " + azureEmailAddress);

                                    // Store email matches in session for user selection page
                                    var emailMatches = users.Select(u => new
                                    {
                                        UserId = u.UserId.ToString(),
                                        u.UserName,
                                        LastLoginDate = u.LastLoginDate.ToString("yyyy-MM-dd HH:mm")
                                    }).ToList();

                                    Session["AzureEmailMatches"] = emailMatches;
                                    Session["AzureUserName"] = azureUserName;
                                    Session["AzureEmailAddress"] = azureEmailAddress;

                                    // Redirect to user selection page
                                    Response.Redirect("~/AzureUserSelection.aspx");
                                    return; // Exit since we're redirecting
                                }
                            }
                        }

                        // Renames the matched account in the membership tables and in Skyline's
                        // Users table so later lookups by the Azure name find it.
                        if (existingUserId != System.Guid.Empty)
                        {
                            using (var context = new SkylineMembershipEntities())
                            {
                                var applicationId = context.aspnet_Applications.Where(a => a.ApplicationName == this.ApplicationName).Select(a => a.ApplicationId).FirstOrDefault();
                                var aspnetUser = context.aspnet_Users.Where(u => u.ApplicationId == applicationId && u.UserId == existingUserId).FirstOrDefault();
                                if (aspnetUser != null)
                                {
                                    Logging.DebugLog("BasePage", "OnPreInit", "Updating UserName from '" + aspnetUser.UserName + "' to '" + azureUserName + "'");
                                    aspnetUser.UserName = azureUserName;
                                    // LoweredUserName is kept in step with UserName, since lookups
                                    // compare the lowered copy.
                                    aspnetUser.LoweredUserName = azureUserName.ToLower();
                                    aspnetUser.LastActivityDate = DateTime.Now;
                                    context.SaveChanges();
                                }
                            }

                            using (var context = new SkylineEntities())
                            {
                                var user = context.Users.Where(u => u.UserId == existingUserId).FirstOrDefault();
                                if (user != null)
                                {
                                    Logging.DebugLog("BasePage", "OnPreInit", "Updating Skyline UserName from '" + user.UserName + "' to '" + azureUserName + "'");
                                    user.UserName = azureUserName;
                                    context.SaveChanges();
                                }
                            }
                        }
                        else
                        {
                            // The id is generated here so it can be compared with the id read back
                            // after creation.
                            Guid newUserId = Guid.NewGuid();
                            // Each failed step below logs, then redirects to sign-in with the
                            // message in the query string; the redirect ends the response, so
                            // later steps do not run.
                            if (!Zalrivex.Skyline.BusinessLayer.UserManager.SetupNewAzureMembershipUser(azureUserName, newUserId, this.ApplicationName))
                            {
                                string errorMsg = "Unable to create user " + azureUserName;
                                Logging.ErrorLog("BasePage", "OnPreInit", errorMsg);
                                Response.Redirect("~/SignIn.aspx?errormessage=" + errorMsg);
                            }

                            Guid fetchUserId = Guid.Empty;
                            using (var context = new SkylineMembershipEntities())
                            {
                                var applicationId = context.aspnet_Applications.Where(a => a.ApplicationName == this.ApplicationName).Select(a => a.ApplicationId).FirstOrDefault();
                                // Reads back the id stored for the Azure name in this application;
                                // Guid.Empty means no row was found.
                                fetchUserId = context.aspnet_Users.Where(u => u.ApplicationId == applicationId && u.UserName == azureUserName).Select(u => u.UserId).FirstOrDefault();
                            }
                            if (fetchUserId == System.Guid.Empty)
                            {
                                string errorMsg = "Unable to create user " + azureUserName + "||UserGuid = " + fetchUserId;
                                Logging.ErrorLog("BasePage", "OnPreInit", errorMsg);
                                Response.Redirect("~/SignIn.aspx?errormessage=" + errorMsg);
                            }
                            // A different id means the name belongs to another row than the one
                            // just created.
                            if (fetchUserId != newUserId)
                            {
                                string errorMsg = "Unable to create user " + azureUserName;
                                Logging.ErrorLog("BasePage", "OnPreInit", errorMsg);
                                Response.Redirect("~/SignIn.aspx?errormessage=" + errorMsg);
                            }

                            bool isUserCreated = BusinessLayer.UserManager.CreateMembershipUser(fetchUserId, azureUserName, azureEmailAddress, this.ApplicationName, this.PortalId);
                            if (!isUserCreated)
                            {
                                string errorMsg = "Unable to create user " + azureUserName;
                                Logging.ErrorLog("BasePage", "OnPreInit", errorMsg);
                                Response.Redirect("~/SignIn.aspx?errormessage=" + errorMsg);
                            }

                            // The returned library id feeds the next two setup calls, which link
                            // it to the user and make it the user's default.
                            Guid userLibraryGuid = BusinessLayer.LibraryManager.SetupLibrary(fetchUserId, azureUserName, this.ApplicationName, this.PortalId, this.GetEfContext());
                            if (userLibraryGuid == System.Guid.Empty)
                            {
                                string errorMsg = "Unable to create library for " + azureUserName;
                                Logging.ErrorLog("BasePage", "OnPreInit", errorMsg);
                                Response.Redirect("~/SignIn.aspx?errormessage=" + errorMsg);
                            }

                            //setup the user library manager
                            bool v = BusinessLayer.LibraryManager.SetupUserLibrary(fetchUserId, userLibraryGuid, this.GetEfContext());//libraryManager
                            if (!v)
                            {
                                string errorMsg = "Unable to create user library for " + azureUserName;
                                Logging.ErrorLog("BasePage", "OnPreInit", errorMsg);
                                Response.Redirect("~/SignIn.aspx?errormessage=" + errorMsg);
                            }

                            bool v2 = BusinessLayer.LibraryManager.SetupDefaultLibrary(fetchUserId, userLibraryGuid, this.GetEfContext());
                            if (!v2)
                            {
                                string errorMsg = "Unable to create default library for user " + azureUserName;
                                Logging.ErrorLog("BasePage", "OnPreInit", errorMsg);
                                Response.Redirect("~/SignIn.aspx?errormessage=" + errorMsg);
                            }
                        }
                    }
                }
            }

            //Add scriptManager for Ajax
            if (Master != null)
            {
                var plSm = (PlaceHolder)Master.FindControl("plSm");
                var lower = this.Page.GetType().BaseType.FullName.ToLower();
                var PageExclusion = this.Page.GetType().BaseType.FullName.Substring(this.Page.GetType().BaseType.FullName.LastIndexOf(".") + 1).ToLower();
                switch (PageExclusion)
                {
                    // These pages get no script manager from this method.
                    case ("test"):
                    case ("licensinglicense"):
                        break;
                    case ("ChiliEditor"):
                    case ("concatenate"):
                    case ("admin_chili_environments"):
                    case ("admin_usergroups"):
                    case ("manager_reports"):
                    case ("manager_viewreport"):
                    case ("manager_newreport"):
                    case ("admin_tabs"):
                    case ("producteditor"):
                        // Telerik RadScriptManager loading Telerik's core and jQuery scripts from
                        // the Telerik.Web.UI assembly, with the ID "RadScriptManager1".
                        RadScriptManager RadManager = new RadScriptManager();
                        RadManager.EnablePageMethods = true;
                        System.Web.UI.ScriptReference tc = new System.Web.UI.ScriptReference();
                        tc.Assembly = "Telerik.Web.UI";
                        tc.Name = "Telerik.Web.UI.Common.Core.js";
                        RadManager.Scripts.Add(tc);
                        System.Web.UI.ScriptReference jq = new System.Web.UI.ScriptReference();
                        jq.Assembly = "Telerik.Web.UI";
                        jq.Name = "Telerik.Web.UI.Common.jQuery.js";
                        RadManager.Scripts.Add(jq);
                        System.Web.UI.ScriptReference jq2 = new System.Web.UI.ScriptReference();
                        jq2.Assembly = "Telerik.Web.UI";
                        jq2.Name = "Telerik.Web.UI.Common.jQueryInclude.js";
                        RadManager.Scripts.Add(jq2);
                        RadManager.ID = "RadScriptManager1";
                        plSm.Controls.Add(RadManager);
                        break;
                    case ("upload"):
                    case ("admin_themes"):
                    case ("admin_portals"):
                    case ("default2"):
                        // RadScriptManager whose Microsoft Ajax script references point at copies
                        // under ~/Scripts, with the ID "ScriptManager".
                        RadScriptManager ScriptManager3 = new RadScriptManager();
                        ScriptManager3.EnablePageMethods = true;
                        ScriptManager3.EnablePageMethods = true;
                        System.Web.UI.ScriptReference x3 = new System.Web.UI.ScriptReference();
                        x3.Assembly = "System.Web.Extensions, Version=3.5.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35";
                        x3.Name = "MicrosoftAjax.js";
                        x3.Path = "~/Scripts/MicrosoftAjax.js";
                        ScriptManager3.Scripts.Add(x3);
                        System.Web.UI.ScriptReference x4 = new System.Web.UI.ScriptReference();
                        x4.Assembly = "System.Web.Extensions, Version=3.5.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35";
                        x4.Name = "MicrosoftAjaxWebForms.js";
                        x4.Path = "~/Scripts/MicrosoftAjaxWebForms.js";
                        ScriptManager3.Scripts.Add(x4);
                        ScriptManager3.ID = "ScriptManager";
                        plSm.Controls.Add(ScriptManager3);
                        break;
                    case ("admin_orderstatuses"):
                    case ("admin_printstation"):
                    case ("basket"):
                    case ("orders"):
                    case ("portaladmin_products"):
                    case ("lytroditem"):
                    case ("user"):
                        // AjaxControlToolkit's script manager for the pages listed above, which
                        // rely on its controls.
                        AjaxControlToolkit.ToolkitScriptManager scriptManager5 = new AjaxControlToolkit.ToolkitScriptManager();
                        scriptManager5.ID = "ScriptManager";
                        scriptManager5.EnablePageMethods = true;

                        plSm.Controls.Add(scriptManager5);
                        break;
                    default:

                        // Plain ASP.NET ScriptManager for all other pages; like the others it
                        // enables page methods so static WebMethods such as sessionexpire can be
                        // called from script.
                        ScriptManager ScriptManager6 = new ScriptManager();
                        ScriptManager6.EnablePageMethods = true;

                        ScriptManager6.ID = "ScriptManager";
                        plSm.Controls.Add(ScriptManager6);
                        break;

                }
            }

            // A static, process-wide setting on the LLBLGen serialization helper, assigned again
            // on every request.
            SerializationHelper.Optimization = SerializationOptimization.Fast;

            base.OnPreInit(e);

            // Database-auth providers are pointed at this portal's application name on every
            // request.
            if (Zalrivex.Skyline.BusinessLayer.MembershipManager.UsingDatabaseAuthentication(CurrentMembershipProvider))
            {
                CurrentMembershipProvider.ApplicationName = this.ApplicationName;
            }
            // 0 means the code-behind name has no namespace row yet: it is saved, the cached table
            // is rebuilt and PageID looks the id up again.
            if (PageID == 0)
            {
                var baseControl = GetType().BaseType.FullName;

                //The UserAdmin_CustomUser have the same namespaces of the skyline. The id in url is a unique identifier for this type of page.
                if (baseControl.Contains("CustomUserPage"))
                {
                    baseControl = baseControl + "." + Request.QueryString["id"];
                }

                BusinessLayer.NamespaceManager.SaveNamespace(baseControl);
                this.ResetNameSpacesHashTable();
                // The PageID getter stores the new id in pageId itself; the assignment writes the
                // same value.
                pageId = this.PageID;
            }


            //set skyline user theme
            HttpCookie cookie_UserTheme = Request.Cookies["UserTheme"];
            if (cookie_UserTheme != null)
            {
                string UserTheme = cookie_UserTheme.Value;
                // The "High Contrast" cookie picks a theme folder named after the current theme
                // plus " - High Contrast", such as "~/App_Themes/Blue - High Contrast", and falls
                // back to the normal theme if that folder does not exist.
                if (!string.IsNullOrEmpty(UserTheme) && UserTheme == "High Contrast")
                {
                        var themeHMTest1 = "~/App_Themes/" + this.CurrentTheme;
                        var themeHMTest = themeHMTest1 + " - High Contrast";

                        string currentHostContrastTheme = Server.MapPath(themeHMTest);

                        if (System.IO.Directory.Exists(currentHostContrastTheme))
                        {
                            this.Page.Theme = this.CurrentTheme + " - High Contrast";
                        }
                        else
                        {
                            this.Page.Theme = this.CurrentTheme;
                        }
                }
                else
                {
                    this.Page.Theme = this.CurrentTheme;
                }
            }
            else
            {
                this.Page.Theme = this.CurrentTheme;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }


        /// <summary>
        /// Derived pages that override this must call it for the session user, security redirects
        /// and translation to run.
        /// </summary>
        protected virtual void Page_Load(object sender, EventArgs e)
        {
            // Portal id from Global, used further down for the HTTPS check.
            var GLOBpp = Global.GetPortalId();

            var currentPage = System.Web.HttpContext.Current.Request.Url.AbsoluteUri;

            if (this.Page.User.Identity.IsAuthenticated)
            {
                // Get Persons UserId, for BaseLibrary.ApplicationId from usernames:
                MembershipUser user = Membership.GetUser(CurrentUserName);

                Guid personApplicationOwnerId = Guid.Empty;
                if (user != null)
                {
                    if (user.ProviderUserKey != null)
                    {
                        personApplicationOwnerId = (Guid)user.ProviderUserKey;
                    }
                }

                // Changes the application name on the default role provider, which is shared by
                // all requests, before reading this user's roles.
                Roles.ApplicationName = this.ApplicationName;
                string[] roleNames = Roles.GetRolesForUser(CurrentUserName);
                foreach (string roleName in roleNames)
                {
                }

                // The SkylineUser is built once per session, so role flags and the default library
                // stay as first read until the session ends or is abandoned.
                if (Session["SkylineUser"] == null)
                {
                    SkylineUser MhUser = new SkylineUser()
                    {
                        UserId = BusinessLayer.UserManager.GetUserId(CurrentUserName, this.ApplicationName)
                    };

                    // Guid.Empty means no default library could be set up, and the user is sent
                    // back to sign-in.
                    Guid defaultLibraryGuid = BusinessLayer.UserManager.InitDefaultLibrary(CurrentUserName, MhUser.UserId, this.GetEfContext());

                    if (defaultLibraryGuid == System.Guid.Empty)
                    {
                        string errorMsg = "Unable to create library for " + CurrentUserName;
                        Logging.ErrorLog("BasePage", "OnPreInit", errorMsg);
                        Response.Redirect("~/SignIn.aspx?errormessage=" + errorMsg);
                    }

                    // Unique user roles
                    MhUser.Host = BusinessLayer.UserManager.IsHost(CurrentUserName, this.ApplicationName);
                    MhUser.Administrator = BusinessLayer.UserManager.IsAdministrator(CurrentUserName, this.ApplicationName);
                    MhUser.Approver = BusinessLayer.UserManager.IsApprover(CurrentUserName, this.ApplicationName);
                    MhUser.Editor = BusinessLayer.UserManager.IsEditor(CurrentUserName, this.ApplicationName);
                    MhUser.Manager = BusinessLayer.UserManager.IsManager(CurrentUserName, this.ApplicationName);
                    MhUser.Staff = BusinessLayer.UserManager.IsStaff(CurrentUserName, this.ApplicationName);
                    MhUser.User = BusinessLayer.UserManager.IsUser(CurrentUserName, this.ApplicationName);

                    // Extra stuff...
                    MhUser.DefaultLibrary = defaultLibraryGuid.ToString();
                    MhUser.Authenticated = true;

                    Session["SkylineUser"] = MhUser;
                }

                {

                    // Password expiry applies only to database-auth users who are neither host nor
                    // admin; the change-password page is excluded so the redirect cannot loop.
                    if (UsingDatabaseAuthentication && !Global.IsHost() && !Global.IsAdmin())
                        {

                        var PageExclusion = this.Page.GetType().BaseType.FullName.Substring(this.Page.GetType().BaseType.FullName.LastIndexOf(".") + 1);
                        if (PageExclusion != "UserAdmin_ChangePassword")
                        {
                            try
                            {
                                var context2 = GetEfContext();

                                var passwordExpiryDaysString = context2.Configurations.Where(c => c.Key == "password_expiry_days" && c.PortalId == (Guid?)this.PortalId).Select(c => c.Value).FirstOrDefault();

                                int passwordExpiryDays = 0;
                                // A missing setting or 0 turns expiry off; a non-numeric value
                                // throws and the catch below skips the check.
                                if (!string.IsNullOrEmpty(passwordExpiryDaysString))
                                {
                                    passwordExpiryDays = Convert.ToInt32(passwordExpiryDaysString);
                                }

                                if (passwordExpiryDays != 0)
                                {
                                    var membershipUser = Membership.GetUser(CurrentUserName);
                                    DateTime lastPasswordChangedDate = membershipUser.LastPasswordChangedDate;
                                    // With a 90-day limit, a password last changed 91 days ago is
                                    // expired and the user is sent to change it.
                                    if (lastPasswordChangedDate.AddDays(passwordExpiryDays) < DateTime.Now)
                                    {
                                        Response.Redirect("/UserAdmin/changePassword.aspx?reason=" + Zalrivex.Skyline.Translations.Website.PasswordExpired);
                                    }
                                }

                            }
                            catch (Exception)
                            {
                            }

                        }


                    }
                }
            }
 {
                // Runs for anonymous and signed-in users alike; only the scheme text is swapped,
                // so host, path and query string are kept.
                bool requireSsl = Zalrivex.Skyline.DatabaseLayer.Helpers.PortalHelper.PortalUsesHttps(GetEfContext(), GLOBpp);
                if ((requireSsl) && !Request.IsSecureConnection)
                {
                    string sslUrl = Request.Url.ToString().Replace("http://", "https://");
                    Response.Redirect(sslUrl.ToString());
                }

                string UserLanguage = PreferenceHelper.GetUserLanguage();

                // Same choice as LoadLanguage, except there is no fallback to the portal language
                // setting.
                if (this.Page.User.Identity.IsAuthenticated)
                {
                    if (PreferenceHelper.GetUserLanguage().Length > 1)
                    {
                        UserLanguage = PreferenceHelper.GetUserLanguage();
                    }
                }
                else
                {
                    if (Request.Cookies["CulturePref"] != null)
                    {
                        UserLanguage = Request.Cookies["CulturePref"].Value;
                    }
                }


                CultureInfo _ci = new CultureInfo(UserLanguage);
                UICulture = UserLanguage;
                Culture = UserLanguage;
                Thread.CurrentThread.CurrentCulture = new CultureInfo(_ci.ToString());
                // Both thread cultures use the same specific culture built from the chosen name.
                Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;



                // These checks only run on the first load of a page, not on postbacks.
                if (!Page.IsPostBack)
                {
                    // The expired page is excluded so its own request does not redirect back to
                    // it.
                    if (!Request.Url.AbsolutePath.ToLower().Contains("/portalexpired.aspx"))
                    {
                        DateTime? portalExpiryDate = BusinessLayer.PortalManager.GetPortalExpiryDate(this.PortalId);
                        if (portalExpiryDate != null)
                        {
                            //redirect to portal not licensed warning page
                            DateTime portalDate = DateTime.Parse(portalExpiryDate.ToString());
                            // The expiry day counts in full up to 23:59, so a request at 23:30
                            // that day passes and one just after midnight redirects.
                            DateTime portalDateShortNow = DateTime.Parse(portalDate.ToShortDateString() + " 23:59");
                            if (portalDateShortNow < DateTime.Now)
                            {
                                Response.Redirect("/PortalExpired.aspx?Date=" + portalExpiryDate.Value.ToShortDateString());
                            }
                        }
                    }
                    // A page under "/admin/" must come from an admin base class that sets
                    // adminBaseRegistered; otherwise the response ends with a short text.
                    if (Request.Url.AbsolutePath.ToLower().Contains("/admin/") && !adminbaseregistered)
                    {
                        Response.Write("Admin Base page must be used");
                        Response.End();
                    }
                    else if (Request.Url.AbsolutePath.ToLower().Contains("/admin/") && adminbaseregistered)
                    {
                        // Admin pages hide both side bars except pages whose path contains
                        // "portalproducts".
                        if (!Request.Url.AbsolutePath.ToLower().Contains("portalproducts"))
                        {
                            HideLeftColumnByDefault = true;
                            HideRightColumnByDefault = true;
                        }
                    }

                    if (Request.Url.AbsolutePath.ToLower().Contains("/manager/") && !managerbaseregistered)
                    {
                        Response.Write("Manager Base page must be used");
                        Response.End();
                    }
                    else if (Request.Url.AbsolutePath.ToLower().Contains("/manager/") && managerbaseregistered)
                    {
                        // Manager pages always hide both side bars once the base registration
                        // check passes.
                        HideLeftColumnByDefault = true;
                        HideRightColumnByDefault = true;
                    }
                }
                // Runs on every request, postbacks included; on postbacks the Hide flags are only
                // set if a derived page set them.
                LoadLanguage();
            }

        }
        
        /// <summary>
        /// Get the time in the local time zone
        /// </summary>
        /// <returns></returns>
        public DateTime LocalDateTime()
        {
            // Uses the context from GetEfContext and ConfigHelper, unlike the static
            // GetLocalDateTime, which opens its own context.
            var varEFC =  GetEfContext();

            // Missing Portal.Timezone falls back to "GMT Standard Time", and server local time is
            // converted into that zone.
            var identifier = ConfigHelper.GetConfigString("Portal.Timezone", this.PortalId, varEFC) ?? "GMT Standard Time";
            var localtime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.Now, TimeZoneInfo.Local.Id, identifier);

            return localtime;
        }
    }
}
