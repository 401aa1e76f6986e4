using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class ConfigHelper
    {
        /// <summary>
        /// Stores the portal's own value of a setting (payment setup's account options): the row
        /// with this key for exactly this portal takes the value and data type, or a new row is
        /// added; the global row stays as it is.
        /// </summary>
        public static void Update(Guid portalId, string value, string key, string dataType, SkylineEntities context)
        {
            var row = context.Configurations
                .Where(c => c.Key != null && c.Key.ToLower() == key.ToLower() && c.PortalId == portalId)
                .FirstOrDefault();
            if (row == null)
            {
                row = new Configuration { ConfigurationId = Guid.NewGuid(), Key = key, PortalId = portalId };
                context.Configurations.Add(row);
            }

            row.Value = value;
            row.DataType = dataType;
            context.SaveChanges();
        }

        /// <summary>
        /// Stores a true/false setting as the portal's own value ("True"/"False", as
        /// Convert.ToBoolean reads it back).
        /// </summary>
        public static void UpdateBoolenConfig(SkylineEntities context, Guid portalId, string key, bool value)
        {
            Update(portalId, value.ToString(), key, "boolean", context);
        }
    }
}
