using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class ConfigHelper
    {
        /// <summary>
        /// Gets a comma separated setting (for instance LookAndFeel.AvailableLanguages) as GetConfig
        /// finds it, split into its trimmed, non-empty items. Empty when the setting is not set.
        /// </summary>
        public static string[] GetConfigArray(List<Configuration> globalConfigs, string key, Guid portalId)
        {
            string value = GetConfig(globalConfigs, key, portalId);
            if (string.IsNullOrEmpty(value))
                return new string[0];

            return value.Split(',').Select(v => v.Trim()).Where(v => v.Length > 0).ToArray();
        }
    }
}
