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
        /// The names of the themes the site has: the folders of ~/App_Themes, by name.
        /// </summary>
        public static string[] GetThemes()
        {
            string folder = System.Web.Hosting.HostingEnvironment.MapPath("~/App_Themes");
            if (folder == null || !System.IO.Directory.Exists(folder))
                return new string[0];

            string[] themes = Array.ConvertAll(System.IO.Directory.GetDirectories(folder), d => System.IO.Path.GetFileName(d));
            Array.Sort(themes, StringComparer.OrdinalIgnoreCase);
            return themes;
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
