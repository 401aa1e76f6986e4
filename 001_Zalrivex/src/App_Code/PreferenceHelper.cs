using System;
using System.Linq;
using System.Web;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Setup.Database;

namespace App_Code
{
    /// <summary>
    /// The current visitor's preferences, kept in the CulturePref cookie.
    /// </summary>
    public class PreferenceHelper
    {
        private const string CookieName = "CulturePref";
        private const string DefaultLanguage = "en-GB";
        private const string PortalLanguageKey = "PreferenceHelper.PortalLanguage";

        /// <summary>
        /// Gets the culture name (for example "en-GB") to show the current request in: the language
        /// chosen with the language picker (cookie, else this session), else the signed-in user's
        /// profile culture, else the portal's LookAndFeel.Language setting, else en-GB.
        /// </summary>
        public static string GetUserLanguage()
        {
            HttpContext http = HttpContext.Current;
            if (http == null)
                return DefaultLanguage;

            string language = ReadPreferencesFromCookie().Language;

            if (string.IsNullOrEmpty(language) && http.Session != null)
                language = http.Session["UserLanguage"] as string;

            if (string.IsNullOrEmpty(language) && http.Request.IsAuthenticated)
            {
                try
                {
                    ProfileCommon profile = http.Profile as ProfileCommon;
                    if (profile != null)
                        language = profile.UserCulture;
                }
                catch (Exception)
                {
                    // an unreadable profile falls back to the portal setting
                }
            }

            if (string.IsNullOrEmpty(language))
                language = GetPortalLanguage(http);

            return string.IsNullOrEmpty(language) ? DefaultLanguage : language;
        }

        /// <summary>
        /// Reads the preferences cookie; without one the preferences are empty.
        /// </summary>
        public static Preference ReadPreferencesFromCookie()
        {
            Preference preference = new Preference();

            HttpContext http = HttpContext.Current;
            if (http != null)
            {
                HttpCookie cookie = http.Request.Cookies[CookieName];
                if (cookie != null)
                    preference.Language = cookie.Value;
            }

            return preference;
        }

        /// <summary>
        /// Stores the preferences in the cookie for a year. The current request sees them too.
        /// </summary>
        public static void SavePreferencesToCook(Preference preference)
        {
            HttpContext http = HttpContext.Current;
            if (http == null)
                return;

            HttpCookie cookie = new HttpCookie(CookieName, preference.Language);
            cookie.Expires = DateTime.Now.AddYears(1);
            http.Response.Cookies.Set(cookie);
            http.Request.Cookies.Set(new HttpCookie(CookieName, preference.Language));
        }

        /// <summary>
        /// The LookAndFeel.Language setting of the portal the request's host belongs to, read once
        /// per request.
        /// </summary>
        private static string GetPortalLanguage(HttpContext http)
        {
            if (http.Items.Contains(PortalLanguageKey))
                return (string)http.Items[PortalLanguageKey];

            string language = null;
            try
            {
                SkylineEntities context = ContextFactory.GetEfContextPerRequest();
                string host = http.Request.Url.Host;
                Guid portalId = context.Websites.Where(w => w.Url == host).Select(w => w.PortalId).FirstOrDefault();
                language = ConfigHelper.GetConfigString("LookAndFeel.Language", portalId, context);
            }
            catch (Exception)
            {
                // no database: the default language is used
            }

            http.Items[PortalLanguageKey] = language;
            return language;
        }
    }
}
