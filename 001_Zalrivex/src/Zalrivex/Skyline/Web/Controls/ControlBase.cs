/*
 * Base class for user controls that gives them the current user, portal, membership provider and
 * role checks, plus stylesheet injection and translation of their child controls. On Page_Load a
 * control identifies itself by the full name of its runtime type's base type. If that name has no
 * namespace id yet, it is saved, the namespace table is rebuilt and the id is reread, and then the
 * controls are translated. Translation tables and the namespace table live in the ASP.NET Cache,
 * keyed by portal and culture, so controls and requests share the same Hashtable instances.
 */
using LicenseHelper;
using System;
using System.Web.UI;
using System.Web;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Syline.Translations;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

using System.Collections;

using System.Globalization;
using System.Linq;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.EntityClasses.CollectionClasses;
using Zalrivex.Skyline.Web.Pages;
using App_Code;

namespace Zalrivex.Skyline.Web.Controls
{
    public abstract class ControlBase : UserControl
    {
        #region ViewType enum
        public enum ViewType
        {
            DetailsView,
            ThumbsView,
            ListView,
            BookView,
            CatalogView,
            Tile, Tile2, TileWide, TileWide2, Thumbnail, TwoUp, ThreeUp, ModernThreeUp,
            List, Details, Thumbs, Catalog, Silverlight, Grid, UploadList, NoThumbnail,
        }


        #endregion
        #region Layout

        /// <summary>
        /// Uses the stylesheet path as the control ID, so a second call with the same path finds
        /// the existing link and adds nothing. The page must have a server-side head, because
        /// Page.Header is used directly.
        /// </summary>
        public void AddStylesheet(string stylesheet)
        {

            HtmlLink link = new HtmlLink();
            link.Attributes.Add("href", stylesheet);
            link.Attributes.Add("rel", "stylesheet");
            link.Attributes.Add("type", "text/css");
            link.ID = stylesheet;
            if (this.Page.Header.FindControl(link.ID) == null)
            {
                this.Page.Header.Controls.Add(link);
            }
        }

        #endregion

        #region authentication

        public string CurrentUserName
        {
            get
            {
                // The called code should only use this property if it's using Windows Authentication

                try
                {
                    string username = HttpContext.Current.User.Identity.Name;
                    // Keeps only the part after the last backslash, so "DOMAIN\jsmith" becomes
                    // "jsmith"; a name with no backslash gives LastIndexOf -1, start 0, and is
                    // returned whole. Any exception, such as a missing user, yields an empty
                    // string.
                    username = username.Substring(username.LastIndexOf('\\') + 1);
                    return username;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        public Guid CurrentUserGuid
        {
            get
            {
                 return ApplicationManager.CurrentUserGuid(Global.GlobalWebsites);
            }
        }

        public bool UsingWindowsAuthentication
        {
            get
            {
                // Called code can use this property to detect whether Windows Authentication is being used

                return (MembershipManager.UsingActiveDirectoryAuthentication(CurrentMembershipProvider));
            }
        }

        #endregion
        #region application specific
        public string PortalName
        {
            get
            {
                return ApplicationManager.PortalName(Global.GlobalWebsites);
            }
        }
        /// <summary>
        /// Resolves the portal's membership provider once per control and keeps it in
        /// currentMembershipProvider. Active Directory providers are returned untouched. Any other
        /// provider still on the default application name "/" gets a name derived from PortalName,
        /// so later calls through it use this portal's application name. The cached branch and the
        /// first-time branch apply the same rule.
        /// </summary>
        public MembershipProvider CurrentMembershipProvider {
            get
            {

                if (currentMembershipProvider != null)
                {
                    if (MembershipManager.UsingActiveDirectoryAuthentication(currentMembershipProvider))
                    {
                        return currentMembershipProvider;
                    }

                    if (currentMembershipProvider.ApplicationName == "/")
                    {
                        currentMembershipProvider.ApplicationName = PortalEntity.ConvertPortalNameToMembershipApplicationName(PortalName);
                    }
                    return currentMembershipProvider;
                }

                currentMembershipProvider = MembershipManager.GetPortalMembershipProvider(PortalId);

                if (MembershipManager.UsingActiveDirectoryAuthentication(currentMembershipProvider))
                {
                    return currentMembershipProvider;
                }

                if (currentMembershipProvider.ApplicationName =="/")
                {
                    currentMembershipProvider.ApplicationName = PortalEntity.ConvertPortalNameToMembershipApplicationName(PortalName);
                }
                return currentMembershipProvider;
            }
        }

        private MembershipProvider currentMembershipProvider;

        /// <summary>
        /// The getter always asks ApplicationManager, using the per-request Entity Framework
        /// context. The setter only writes the private portalId field. The getter never reads that
        /// field, but the language config lookups and the namespace cache keys do.
        /// </summary>
        public virtual Guid PortalId
        {
            get
            {
                return ApplicationManager.PortalId(ContextFactory.GetEfContextPerRequest());
            }
            set
            {
                portalId = value;
            }
        }
        /// <summary>
        /// -1 marks an id not yet looked up; 0 is what getNamespaceId returns for an unregistered
        /// name.
        /// </summary>
        private int controlId = -1;
        private bool dolocalise = true;

        private Guid portalId;
        protected ControlBase()
        {
        }
        /// <summary>
        /// Sets the application name on the default ProfileManager provider, which is static and
        /// process-wide, before casting the current request's profile.
        /// </summary>
        public ProfileCommon Profile
        {
            get
            {
                ProfileManager.Provider.ApplicationName = this.ApplicationName;
                return (ProfileCommon)HttpContext.Current.Profile;
            }
        }
        public string ApplicationName
        {
            get
            {
                return ApplicationManager.ApplicationName(Global.GlobalWebsites);
            }
        }
        /// <summary>
        /// Looks the id up again while it is -1 or 0, so a control whose name is not registered
        /// queries the cached table on each access. BaseType is used because a user control built
        /// from markup runs as a generated subclass of its code-behind class.
        /// </summary>
        private int ControlId
        {
            get
            {
                if (controlId == -1 || controlId == 0)
                {
                    controlId = getNamespaceId(GetType().BaseType.FullName);
                }
                return controlId;
            }
        }
        #endregion

        #region localisation

        public bool DoLocalise
        {
            get
            {
                return dolocalise;
            }
            set
            {
                dolocalise = value;
            }
        }


        protected virtual void Page_Load(object sender, EventArgs e)
        {
            // Registers this control's name when it has no id, then rebuilds the cached namespace
            // table before rereading. Without the rebuild, GetNameSpaces would return the cached
            // table that lacks the new entry.
            if (ControlId == 0)
            {
                NamespaceManager.SaveNamespace(GetType().BaseType.FullName);
                ResetNameSpacesHashTable();
                controlId = getNamespaceId(GetType().BaseType.FullName);
            }
            LoadLocalisation();
        }

        protected virtual void LoadLocalisation()
        {
            // When the user has no language preference, the culture comes from the portal's
            // LookAndFeel.Language setting. For example, "fr-FR" gives languageKey "fr-FR" and
            // subCulture "fr", and both forms are passed to TranslateControls.
            CultureInfo ci = new CultureInfo(PreferenceHelper.GetUserLanguage());
            if (PreferenceHelper.GetUserLanguage() == "")
            {
                ci = new CultureInfo(ConfigHelper.GetConfig(Global.GlobalConfigs, "LookAndFeel.Language", portalId));
            }

            var languageKey = ci.Name;
            var subCulture = ci.TwoLetterISOLanguageName;
            var controlName = GetType().BaseType.FullName;
            if (GetType().BaseType.FullName.Contains("CustomUserPage")) {//match the text_ variable for each specific user based on the url
                // Appending the query-string id, e.g. "...CustomUserPage.42" for ?id=42, gives
                // each such page a distinct control name for translation.
                controlName = controlName + "." + Request.QueryString["id"];
            }
            if (DoLocalise)
            {
                ResourceStrings.TranslateControls(PortalId, Controls, controlName, subCulture, languageKey, Languages);
            }

            // Writes the current culture's table back into the Cache after translation, under the
            // same portal-and-culture key that Languages reads.
            cacheLanguagesHashtable();
        }

        /// <summary>
        /// The getter rereads the table from the Cache on every access, replacing whatever the
        /// setter stored in the languages field.
        /// </summary>
        public Hashtable Languages
        {
            get
            {
                return GetLanguagesHashTable();
            }
            set
            {
                languages = value;
            }
        }


        #endregion

        #region helper methods

        protected string Host
        {
            get
            {
                return Request.Url.Host;
            }
        }
        #region security roles

        /// <summary>
        /// Each role check calls UserManager at most once per control instance; the companion Set
        /// flag tells a cached false apart from a value not yet fetched.
        /// </summary>
        protected bool isHost
        {
            get
            {

                if (!isHostSet)
                {
                    ishost = UserManager.IsHost(CurrentUserGuid, this.ApplicationName);
                    isHostSet = true;
                    return ishost;
                }
                else
                {
                    return ishost;
                }
            }
        }

        protected bool isManager
        {
            get
            {

                if (!isManagerSet)
                {
                    ismanager = UserManager.IsManager(CurrentUserGuid, this.ApplicationName);
                    isManagerSet = true;
                    return ismanager;
                }
                else
                {
                    return ismanager;
                }
            }
        }

        protected bool isPortalAdmin
        {
            get
            {

                if (!isPortalAdminSet)
                {
                    isportaladmin = UserManager.IsAdministrator(CurrentUserGuid, ApplicationName);
                    isPortalAdminSet = true;
                    return isportaladmin;
                }
                else
                {
                    return isportaladmin;
                }
            }
        }
        #endregion
        #region hashtables
        /// <summary>
        /// Returns the shared cached table for a portal and culture string, with a key such as
        /// "&lt;portal guid&gt;:fr". A missing entry is created empty and cached, so callers can
        /// add to it and later readers see the additions.
        /// </summary>
        public Hashtable GetLanguagesHashTable(Guid PortalID, String subculture)
        {
            var hashtablekey = PortalID + ":" + subculture;

            Hashtable CachedLanguages;
            if (Cache[hashtablekey] != null)
            {
                CachedLanguages = Cache[hashtablekey] as Hashtable;
            }
            else
            {
                CachedLanguages = new Hashtable();
                Cache[hashtablekey] = CachedLanguages;
            }
            return CachedLanguages;
        }
        /// <summary>
        /// Same lookup for the current user, but keyed by the full culture name (e.g. "fr-FR")
        /// rather than the two-letter code, and the result is also stored in the languages field.
        /// Tables under "guid:fr" and "guid:fr-FR" are separate entries.
        /// </summary>
        public Hashtable GetLanguagesHashTable()
        {
            CultureInfo ci = new CultureInfo(PreferenceHelper.GetUserLanguage());
            if (PreferenceHelper.GetUserLanguage() == "")
            {
                ci = new CultureInfo(ConfigHelper.GetConfig(Global.GlobalConfigs, "LookAndFeel.Language", portalId));
            }
            var languageKey = ci.Name;
            var hashtablekey = PortalId + ":" + languageKey;


            if (Cache[hashtablekey] != null)
            {

                languages = Cache[hashtablekey] as Hashtable;
            }
            else
            {
                languages = new Hashtable();
                Cache[hashtablekey] = languages;
            }

          
            return languages;
        }

        /// <summary>
        /// Because Languages resolves the entry under this same key, the table written back is the
        /// one already cached, or a newly created empty one.
        /// </summary>
        public void cacheLanguagesHashtable()
        {
            CultureInfo ci = new CultureInfo(PreferenceHelper.GetUserLanguage());
            if (PreferenceHelper.GetUserLanguage() == "")
            {
                ci = new CultureInfo(ConfigHelper.GetConfig(Global.GlobalConfigs, "LookAndFeel.Language", portalId));
            }
            var languageKey = ci.Name;
            var hashtablekey = PortalId + ":" + languageKey;
            Cache[hashtablekey] = Languages;

        }

        public void cacheLanguagesHashtable(Guid PortalID, String subculture, Hashtable newLanguagesHashTable)
        {
            var hashtablekey = PortalID + ":" + subculture;
            Cache[hashtablekey] = newLanguagesHashTable;
        }

        /// <summary>
        /// Entries are keyed "page:control", e.g. "Home:lblTitle". A missing entry yields the
        /// marker "#NONE-SET#" rather than null. Each Languages access repeats the culture lookup
        /// and the Cache lookup.
        /// </summary>
        public string getLanguageValueFromHashTable(String pageName, String controlName)
        {
            String hashTableKey = pageName + ":" + controlName;//combine the page name and control name to create a unique name to store in the hashtable

            string val = Languages[hashTableKey]!=null? Languages[hashTableKey].ToString():"#NONE-SET#";

            return val;

        }

        /// <summary>
        /// Same lookup, but against the table chosen by the given portal and culture string instead
        /// of the current user's culture.
        /// </summary>
        public string getLanguageValueFromHashTable(String pageName, String controlName, String subCulture, Guid PortalID)
        {
            String hashTableKey = pageName + ":" + controlName;//combine the page name and control name to create a unique name to store in the hashtable
            Hashtable ht = GetLanguagesHashTable(PortalID, subCulture);
            string val = ht[hashTableKey] != null ?ht[hashTableKey].ToString() : "#NONE-SET#";


            return val;

        }

        /// <summary>
        /// Overwrites an existing entry or adds a new one in the current user's table, which is the
        /// cached instance itself, then writes it back to the Cache.
        /// </summary>
        public void updateLanguageHashTableValue(String pageName, String controlName, String newValue)
        {
            String hashTableKey = pageName + ":" + controlName;//combine the page name and control name to create a unique name to store in the hashtable

            if (Languages[hashTableKey] != null)
            {
                Languages[hashTableKey] = newValue;
            }
            else
            {
                Languages.Add(hashTableKey, newValue);
            }
            cacheLanguagesHashtable();
        }

        /// <summary>
        /// Same update, applied to the table for the given portal and culture string.
        /// </summary>
        public void updateLanguageHashTableValue(String pageName, String controlName, String subCulture, Guid PortalID, String newValue)
        {
            String hashTableKey = pageName + ":" + controlName;//combine the page name and control name to create a unique name to store in the hashtable
            Hashtable ht = GetLanguagesHashTable(PortalID, subCulture);

            if (ht[hashTableKey] != null)
            {
                ht[hashTableKey] = newValue;
            }
            else
            {
                ht.Add(hashTableKey, newValue);
            }
            cacheLanguagesHashtable(PortalID, subCulture, ht);
        }
        /// <summary>
        /// On a Cache miss, builds the name-to-id table from NamespaceManager and keeps it under
        /// "namespaces:" plus the portalId field. When names repeat, the first NamespaceId seen
        /// wins, because later duplicates are skipped.
        /// </summary>
        public Hashtable GetNameSpaces()
        {
            Hashtable namespaces;
            var hashtablekey = "namespaces:" + portalId;

            if (Cache[hashtablekey] != null)
            {
                namespaces = Cache[hashtablekey] as Hashtable;
            }
            else
            {
                var dt = NamespaceManager.GetNamespaces();

                namespaces = new Hashtable();
                foreach (NamespaceEntity helper in dt)
                {
                    if (namespaces[helper.Name] == null)
                    {
                        namespaces.Add(helper.Name, helper.NamespaceId);
                    }
                }
                Cache[hashtablekey] = namespaces;


            }
            return namespaces;
        }
        /// <summary>
        /// Unlike GetNameSpaces, this always reloads from NamespaceManager and replaces the cached
        /// table, so a name saved just before becomes visible.
        /// </summary>
        public void ResetNameSpacesHashTable()
        {
            var hashtablekey = "namespaces:" + portalId;
            var dt = NamespaceManager.GetNamespaces();

            var namespaces = new Hashtable();
            foreach (NamespaceEntity helper in dt)
            {
                if (namespaces[helper.Name] == null)
                {
                    namespaces.Add(helper.Name, helper.NamespaceId);
                }
            }

            Cache[hashtablekey] = namespaces;

        }


        /// <summary>
        /// Returns 0 for a name with no entry, which ControlId and Page_Load treat as unregistered.
        /// </summary>
        public int getNamespaceId(string PageName)
        {
            var namespaces = GetNameSpaces();
            if (namespaces[PageName] != null) {
                return (int)namespaces[PageName];
            }
            return 0;
        }
        #endregion
        /// <summary>
        /// Per-instance caches for the language table and the three role checks; a new control
        /// instance starts with none of them fetched.
        /// </summary>
        private Hashtable languages;
        private bool ishost;
        private bool isHostSet;
        private bool isportaladmin;
        private bool isPortalAdminSet;
        private bool isManagerSet;
        private bool ismanager;
        #endregion
        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
