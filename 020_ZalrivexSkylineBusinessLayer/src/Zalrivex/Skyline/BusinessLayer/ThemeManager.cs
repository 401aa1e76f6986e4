using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The theme (a folder of ~/App_Themes) each portal is shown in (PortalTheme rows).
    /// </summary>
    public class ThemeManager
    {
        /// <summary>
        /// Gets the name of the portal's theme, or an empty string when it has none, so the pages
        /// are shown without a theme.
        /// </summary>
        public static string Selected(Guid portalId)
        {
            PortalThemeEntity theme = GetPortalTheme(portalId);
            return theme == null || theme.Theme == null ? string.Empty : theme.Theme;
        }

        /// <summary>
        /// Sets the portal's theme.
        /// </summary>
        public static void Selected(Guid portalId, string theme)
        {
            PortalThemeEntity portalTheme = GetPortalTheme(portalId);
            if (portalTheme == null)
            {
                portalTheme = new PortalThemeEntity();
                portalTheme.PortalThemeId = Guid.NewGuid();
                portalTheme.PortalId = portalId;
            }
            portalTheme.Theme = theme;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(portalTheme);
            }
        }

        /// <summary>
        /// Sets the portal's theme (the choice of the portal themes page).
        /// </summary>
        public static void Select(Guid portalId, string theme)
        {
            Selected(portalId, theme);
        }

        /// <summary>
        /// The folder of the site's themes (~/App_Themes), a sub-folder per theme.
        /// </summary>
        public static string ThemesDirectory
        {
            get { return System.Web.Hosting.HostingEnvironment.MapPath("~/App_Themes"); }
        }

        /// <summary>
        /// The themes the site has: a list item (text and value the folder name) per folder of
        /// ~/App_Themes, by name.
        /// </summary>
        public static System.Collections.ArrayList GetThemes()
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            string folder = System.Web.Hosting.HostingEnvironment.MapPath("~/App_Themes");
            if (folder == null || !System.IO.Directory.Exists(folder))
                return list;

            string[] themes = Array.ConvertAll(System.IO.Directory.GetDirectories(folder), d => System.IO.Path.GetFileName(d));
            Array.Sort(themes, StringComparer.OrdinalIgnoreCase);
            foreach (string theme in themes)
                list.Add(new System.Web.UI.WebControls.ListItem(theme, theme));
            return list;
        }

        /// <summary>
        /// Deletes the theme's folder, unless a portal is shown in the theme: then nothing is
        /// deleted and false is returned.
        /// </summary>
        public static bool Delete(string theme)
        {
            EntityCollection themes = new EntityCollection(new PortalThemeEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalThemeFields.Theme == theme);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(themes, bucket);
            }
            if (themes.Count > 0)
                return false;

            string folder = System.IO.Path.Combine(ThemesDirectory, theme);
            if (System.IO.Directory.Exists(folder))
                System.IO.Directory.Delete(folder, true);
            return true;
        }

        private static PortalThemeEntity GetPortalTheme(Guid portalId)
        {
            EntityCollection themes = new EntityCollection(new PortalThemeEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalThemeFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(themes, bucket);
            }

            return themes.Count > 0 ? (PortalThemeEntity)themes[0] : null;
        }

        /// <summary>
        /// Deletes the portal's theme setting.
        /// </summary>
        public static void DeletePortalTheme(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalThemeFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("PortalThemeEntity", bucket);
            }
        }
    }
}
