using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The menu tabs of the portals (Tab rows: one per portal, language and tab name, with the
    /// title shown, the url and the place in the menu).
    /// </summary>
    public class TabHelper
    {
        /// <summary>
        /// Sets the title and the place in the menu of a portal's tab in a language (the tabs page);
        /// a tab the portal does not have in that language is left alone.
        /// </summary>
        public static void UpdateTab(SkylineEntities context, Guid portalId, string language, string name, string title, int order)
        {
            string loweredLanguage = (language ?? string.Empty).ToLower();

            Tab tab = context.Tabs
                .Where(t => t.PortalId == portalId && t.Name == name && t.Language != null && t.Language.ToLower() == loweredLanguage)
                .FirstOrDefault();
            if (tab == null)
                return;

            tab.Title = title;
            tab.Order = order;
            context.SaveChanges();
        }

        /// <summary>
        /// Gets the portal's tabs in a language (a culture name), in menu order.
        /// </summary>
        public static List<Tab> GetPortalTabs(SkylineEntities context, Guid portalId, string language)
        {
            string loweredLanguage = (language ?? string.Empty).ToLower();

            return context.Tabs
                .Where(t => t.PortalId == portalId && t.Language != null && t.Language.ToLower() == loweredLanguage)
                .OrderBy(t => t.Order)
                .ToList();
        }

        /// <summary>
        /// Whether the right column shows on the pages of a namespace, in a portal language: the
        /// column chooser (and BasePage's column defaults) hide it by saving the "ColumnCSS"
        /// localisation of the namespace with "#rightbar{display:none;}".
        /// </summary>
        public static bool IsRightColVisible(SkylineEntities context, Guid portalId, int languageId, string nameSpace)
        {
            return !ColumnCss(context, portalId, languageId, nameSpace).Contains("#rightbar{display:none;}");
        }

        /// <summary>
        /// Whether the left column shows ("#leftbar{display:none;}" in the "ColumnCSS" localisation
        /// hides it); see IsRightColVisible.
        /// </summary>
        public static bool IsLeftColVisible(SkylineEntities context, Guid portalId, int languageId, string nameSpace)
        {
            return !ColumnCss(context, portalId, languageId, nameSpace).Contains("#leftbar{display:none;}");
        }

        static string ColumnCss(SkylineEntities context, Guid portalId, int languageId, string nameSpace)
        {
            return context.Localisations
                .Where(l => l.PortalId == portalId && l.LanguageId == languageId && l.Namespace == nameSpace && l.Key == "ColumnCSS")
                .Select(l => l.Value)
                .FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// The tabs every portal has in each of its languages (name, title shown, url, place): the
        /// tabs the menu control renders, each at its page.
        /// </summary>
        static readonly string[,] DefaultTabs =
        {
            { "Home", "Home", "/Default.aspx" },
            { "Upload", "Upload", "/Upload.aspx" },
            { "PaperOriginals", "Paper Originals", "/PaperCopies.aspx" },
            { "Libraries", "Libraries", "/Libraries.aspx" },
            { "Orders", "Orders", "/Orders.aspx" },
            { "Quotes", "Quotes", "/MyQuotes.aspx" },
            { "Approval", "Approval", "/Approval.aspx" },
            { "UserForms", "Forms", "/UserForms.aspx" },
            { "Chili", "Products", "/Chili.aspx" }
        };

        /// <summary>
        /// Makes sure the portal has the default tabs in each of the languages (culture names):
        /// a tab missing for a language is added; existing tabs keep their titles and order.
        /// </summary>
        public static void CheckDefaultTabs(Guid portalId, string[] languages)
        {
            using (var context = new SkylineEntities())
            {
                var tabs = context.Tabs.Where(t => t.PortalId == portalId).ToList();
                foreach (string language in languages)
                {
                    for (int i = 0; i < DefaultTabs.GetLength(0); i++)
                    {
                        string name = DefaultTabs[i, 0];
                        if (tabs.Any(t => t.Name == name && string.Equals(t.Language, language, StringComparison.OrdinalIgnoreCase)))
                            continue;

                        context.Tabs.Add(new Tab
                        {
                            TabId = Guid.NewGuid(),
                            PortalId = portalId,
                            Language = language,
                            Name = name,
                            Title = DefaultTabs[i, 1],
                            Url = DefaultTabs[i, 2],
                            Order = i
                        });
                    }
                }
                context.SaveChanges();
            }
        }
    }
}
