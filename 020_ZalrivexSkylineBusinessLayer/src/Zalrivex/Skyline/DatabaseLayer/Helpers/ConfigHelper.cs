using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// Reads configuration settings (the Configuration table). A setting is a Key/Value row that is
    /// either global (PortalId null) or a portal's own override of the global row. Keys are compared
    /// without regard to case.
    /// </summary>
    public partial class ConfigHelper
    {
        /// <summary>
        /// Loads every configuration row, global and per portal, for the application to hold in
        /// memory (Global.GlobalConfigs).
        /// </summary>
        public static List<Configuration> GetGlobalConfigs(SkylineEntities context)
        {
            return context.Configurations.ToList();
        }

        /// <summary>
        /// Gets a setting from the rows loaded by GetGlobalConfigs: the portal's own value when it
        /// has one, otherwise the global value, otherwise null. When no rows were loaded yet, the
        /// database is read instead.
        /// </summary>
        public static string GetConfig(List<Configuration> globalConfigs, string key, Guid portalId)
        {
            if (globalConfigs == null)
            {
                using (var context = new SkylineEntities())
                {
                    return GetConfigString(key, portalId, context);
                }
            }

            return FindValue(globalConfigs, key, portalId);
        }

        /// <summary>
        /// Gets a setting from the database: the portal's own value when it has one, otherwise the
        /// global value, otherwise null. A null portalId reads the global value only.
        /// </summary>
        public static string GetConfigString(string key, Guid? portalId)
        {
            using (var context = new SkylineEntities())
            {
                return GetConfigString(key, portalId, context);
            }
        }

        /// <summary>
        /// Gets a setting through the given context: the portal's own value when it has one,
        /// otherwise the global value, otherwise null.
        /// </summary>
        public static string GetConfigString(string key, Guid? portalId, SkylineEntities context)
        {
            var rows = context.Configurations
                .Where(c => c.Key != null && c.Key.ToLower() == key.ToLower() && (c.PortalId == null || c.PortalId == portalId))
                .ToList();

            return FindValue(rows, key, portalId);
        }

        /// <summary>
        /// Gets a global setting (no portal) through the given context, or null.
        /// </summary>
        public static string GetConfigString(string key, SkylineEntities context)
        {
            return GetConfigString(key, null, context);
        }

        /// <summary>
        /// Gets a setting of the portal through the given context: its own value, otherwise the
        /// global value, otherwise null.
        /// </summary>
        public static string GetPortalConfig(SkylineEntities context, string key, Guid portalId)
        {
            return GetConfigString(key, portalId, context);
        }

        /// <summary>
        /// Gets the culture names the portal offers in its language picker: the comma separated
        /// LookAndFeel.AvailableLanguages setting. Empty when none are set.
        /// </summary>
        public static string[] GetLanguages(Guid portalId, SkylineEntities context)
        {
            string languages = GetConfigString("LookAndFeel.AvailableLanguages", portalId, context);
            if (string.IsNullOrEmpty(languages))
                return new string[0];

            return languages.Split(',').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
        }

        /// <summary>
        /// Stores a setting: the row with this key for exactly this portal (null: the global row)
        /// takes the value, or a new row is added. Without a context one is opened for the call.
        /// </summary>
        public static void SaveConfigString(string key, string value, Guid? portalId = null, SkylineEntities context = null)
        {
            if (context == null)
            {
                using (var own = new SkylineEntities())
                {
                    SaveConfigString(key, value, portalId, own);
                }

                return;
            }

            var row = context.Configurations
                .Where(c => c.Key != null && c.Key.ToLower() == key.ToLower() && c.PortalId == portalId)
                .FirstOrDefault();
            if (row == null)
            {
                row = new Configuration { ConfigurationId = Guid.NewGuid(), Key = key, PortalId = portalId };
                context.Configurations.Add(row);
            }

            row.Value = value;
            context.SaveChanges();
        }

        private static string FindValue(IEnumerable<Configuration> configs, string key, Guid? portalId)
        {
            Configuration global = null;

            foreach (Configuration config in configs)
            {
                if (!string.Equals(config.Key, key, StringComparison.OrdinalIgnoreCase))
                    continue;

                if (portalId.HasValue && config.PortalId == portalId)
                    return config.Value;

                if (config.PortalId == null && global == null)
                    global = config;
            }

            return global != null ? global.Value : null;
        }
    }
}
