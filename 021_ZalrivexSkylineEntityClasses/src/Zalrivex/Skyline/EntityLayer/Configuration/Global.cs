/*
 * Saves configuration settings as ConfigurationEntity rows through LLBLGen's DataAccessAdapter,
 * adding a key only when a matching row is not already stored. The Add overloads that take no
 * portal id first check for a host row (null PortalId) with the same key and return early if one
 * is found. Add with a portal id instead checks that portal's rows and, when it inserts, copies
 * data type, available values and visibility flags from the host row of the same key. UpdateType
 * flattens an object's public properties into keys and feeds each one to that portal Add. Each
 * call opens and disposes its own adapter.
 */
#region Includes

using Zalrivex.Skyline.Library.Debugging;
using System;
using System.Configuration;
using System.Data;
using System.Reflection;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using SD.LLBLGen.Pro.ORMSupportClasses;

#endregion

namespace Zalrivex.Skyline.EntityLayer.Configuration
{
    /// <summary>
    /// Static helpers only; no state is kept between calls, so every method reads the database
    /// afresh.
    /// </summary>
    public class Global
    {
        #region Public Methods

        /// <summary>
        /// Builds one key per public property as TypeName.PropertyName and passes it with the
        /// property's text value to the portal Add. For example, a type named Settings with Colors
        /// = {"red","blue"} gives key "Settings.Colors" and value "red,blue". Keys that already
        /// exist for the portal are left unchanged, because Add skips them.
        /// </summary>
        public static void UpdateType(object obj, Guid portalid)
        {
            Type type = obj.GetType();

            PropertyInfo[] properties = type.GetProperties();

            foreach (PropertyInfo propertyInfo in properties)
            {
                string key = type.Name + '.' + propertyInfo.Name;
                string value = string.Empty;

                if (propertyInfo.PropertyType.IsArray)
                {
                    Array array = (Array)propertyInfo.GetValue(obj, null);
                    // A null array leaves value as the empty string instead of throwing.
                    for (int i = 0; array != null && i < array.Length; i++)
                    {
                        // A null element adds only the comma, so {1,null,3} becomes "1,,3".
                        value += array.GetValue(i) + ",";
                    }

                    if (value.Length > 0)
                    {
                        // Drops the trailing comma, turning "1,2," into "1,2"; an empty array
                        // gives "" and skips this step.
                        value = value.Substring(0, value.Length - 1);
                    }
                }
                else
                {
                    // Convert.ToString turns a null property value into an empty string.
                    value = Convert.ToString(propertyInfo.GetValue(obj, null));
                }

                Add(key, value, portalid);
            }
        }

        /// <summary>
        /// Adds a host-level setting whose data type is fixed to "text", with no available values
        /// or visibility flags set.
        /// </summary>
        public static void Add(string key, string value)
        {
            Logging.DebugLog("ConfigManager/Global", "Add", "key = " + key + ", value = " + value);

            // The null portal id makes the check look at host rows only.
            if (ConfigSettingExists(key, null))
            {
                return;
            }

            ConfigurationEntity configurationEntity = new ConfigurationEntity();
            configurationEntity.Key = key;
            configurationEntity.Value = value;
            configurationEntity.DataType = "text";

            using (DataAccessAdapter adapater = new DataAccessAdapter())
            {
                // With no connection string configured, nothing is saved and no error is raised.
                if (!string.IsNullOrEmpty(adapater.ConnectionString))
                {
                    adapater.SaveEntity(configurationEntity);
                }
            }
        }

        /// <summary>
        /// Same as the two-argument Add, but the caller supplies the data type and the list of
        /// available values.
        /// </summary>
        internal static void Add(string key, string value, string dataType, string availableValues)
        {
            Logging.DebugLog("ConfigManager/Global", "Add", "key = " + key + ", value = " + value + ", datatype = " + dataType + ", availableValues = " + availableValues);

            if (ConfigSettingExists(key, null))
            {
                return;
            }

            ConfigurationEntity configurationEntity = new ConfigurationEntity();
            configurationEntity.Key = key;
            configurationEntity.Value = value;
            configurationEntity.DataType = dataType;
            configurationEntity.AvailableValues = availableValues;

            using (DataAccessAdapter adapater = new DataAccessAdapter())
            {
                if (!string.IsNullOrEmpty(adapater.ConnectionString))
                {
                    adapater.SaveEntity(configurationEntity);
                }
            }
        }

        /// <summary>
        /// Also records whether host and portal administrators may view the setting.
        /// </summary>
        internal static void Add(string key, string value, string dataType, string availableValues, bool HostCanView, bool PortalCanView)
        {
            Logging.DebugLog("ConfigManager/Global", "Add", "key = " + key + ", value = " + value + ", datatype = " + dataType + ", availableValues = " + availableValues + ", HostCanView = " + HostCanView + ", PortalCanView = " + PortalCanView);

            if (ConfigSettingExists(key, null))
            {
                return;
            }

            ConfigurationEntity configurationEntity = new ConfigurationEntity();
            configurationEntity.Key = key;
            configurationEntity.Value = value;
            configurationEntity.DataType = dataType;
            configurationEntity.AvailableValues = availableValues;
            configurationEntity.PortalCanView = PortalCanView;
            configurationEntity.HostCanView = HostCanView;

            using (DataAccessAdapter adapater = new DataAccessAdapter())
            {
                if (!string.IsNullOrEmpty(adapater.ConnectionString))
                {
                    adapater.SaveEntity(configurationEntity);
                }
            }
        }

        /// <summary>
        /// The existence check below looks for a host row with this key, so the new row is skipped
        /// whenever such a row exists, whatever portalid is passed.
        /// </summary>
        internal static void Add(string key, string value, string dataType, string availableValues, bool HostCanView, bool PortalCanView, Guid portalid)
        {
            Logging.DebugLog("ConfigManager/Global", "Add", "key = " + key + ", value = " + value + ", datatype = " + dataType + ", availableValues = " + availableValues + ", HostCanView = " + HostCanView + ", PortalCanView = " + PortalCanView);

            if (ConfigSettingExists(key, null))
            {
                return;
            }

            ConfigurationEntity configurationEntity = new ConfigurationEntity();
            configurationEntity.Key = key;
            configurationEntity.Value = value;
            configurationEntity.DataType = dataType;
            configurationEntity.AvailableValues = availableValues;
            configurationEntity.PortalCanView = PortalCanView;
            configurationEntity.HostCanView = HostCanView;
            configurationEntity.PortalId = portalid;

            using (DataAccessAdapter adapater = new DataAccessAdapter())
            {
                if (!string.IsNullOrEmpty(adapater.ConnectionString))
                {
                    adapater.SaveEntity(configurationEntity);
                }
            }
        }

        /// <summary>
        /// Loads the row by its primary key, replaces only AvailableValues, and saves it back in
        /// the same adapter; unlike Add, it does not check for a connection string.
        /// </summary>
        public static void UpdateAvailableValues(Guid configId, string availableValues)
        {
            ConfigurationEntity configurationEntity = new ConfigurationEntity(configId);

            using (DataAccessAdapter adapater = new DataAccessAdapter())
            {
                adapater.FetchEntity(configurationEntity);

                configurationEntity.AvailableValues = availableValues;

                adapater.SaveEntity(configurationEntity);
            }
        }

        /// <summary>
        /// Adds a portal-specific setting unless this portal already has a row with the key; an
        /// existing value is never overwritten here.
        /// </summary>
        public static void Add(string key, string value, Guid portalId)
        {
            Logging.DebugLog("ConfigManager/Global", "Add", "key = " + key + ", value = " + value + ", portalId = " + portalId);

            if (!ConfigSettingExists(key, portalId))
            {
                EntityCollection configurationCollection = new EntityCollection(new ConfigurationEntityFactory());
                IRelationPredicateBucket bucket = new RelationPredicateBucket();
                bucket.PredicateExpression.Add(ConfigurationFields.Key == key);
                // Looks for the host template of this key, the row whose PortalId is null.
                bucket.PredicateExpression.Add(ConfigurationFields.PortalId == DBNull.Value);
                using (DataAccessAdapter adapater = new DataAccessAdapter())
                {
                    if (!string.IsNullOrEmpty(adapater.ConnectionString))
                    {
                        // With no connection string, the collection stays empty and the else
                        // branch below applies.
                        adapater.FetchEntityCollection(configurationCollection, bucket);
                    }
                }

                if (configurationCollection.Count > 0)
                {
                    // If several host rows share the key, only the first one returned is used as
                    // the template.
                    ConfigurationEntity hostConfigSetting = (ConfigurationEntity)configurationCollection[0];

                    ConfigurationEntity configurationEntity = new ConfigurationEntity();
                    configurationEntity.PortalId = portalId;
                    configurationEntity.Key = key;
                    configurationEntity.Value = value;
                    // The portal row takes its metadata from the host template, so both present
                    // the setting the same way.
                    configurationEntity.DataType = hostConfigSetting.DataType;
                    configurationEntity.AvailableValues = hostConfigSetting.AvailableValues;
                    configurationEntity.PortalCanView = hostConfigSetting.PortalCanView;
                    configurationEntity.HostCanView = hostConfigSetting.HostCanView;

                    using (DataAccessAdapter adapater = new DataAccessAdapter())
                    {
                        adapater.SaveEntity(configurationEntity);
                    }
                }
                else
                {
                    // With no host template, the row is stored as plain text with no available
                    // values or visibility flags.
                    ConfigurationEntity configurationEntity = new ConfigurationEntity();
                    configurationEntity.PortalId = portalId;
                    configurationEntity.Key = key;
                    configurationEntity.Value = value;
                    configurationEntity.DataType = "text";

                    using (DataAccessAdapter adapater = new DataAccessAdapter())
                    {
                        adapater.SaveEntity(configurationEntity);
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true when at least one row matches both the key and the portal id; the Add
        /// overloads pass null to test host rows.
        /// </summary>
        private static bool ConfigSettingExists(string key, Guid? portalId)
        {
            EntityCollection configurationCollection = new EntityCollection(new ConfigurationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ConfigurationFields.Key == key);
            bucket.PredicateExpression.Add(ConfigurationFields.PortalId == portalId);

            using (DataAccessAdapter adapater = new DataAccessAdapter())
            {
                if (!string.IsNullOrEmpty(adapater.ConnectionString))
                {
                    // With no connection string, nothing is fetched, so the method reports false.
                    adapater.FetchEntityCollection(configurationCollection, bucket);
                }
            }

            // Any count above zero counts as existing, so duplicate rows still give true.
            if (configurationCollection.Count != 0)
            {  
                Logging.DebugLog("ConfigManager/Global", "ConfigSettingExists", "key = " + key + ", portalId = " + portalId + ". This setting DOES already exist!");
                return true;
            }
            else
            {
                Logging.DebugLog("ConfigManager/Global", "ConfigSettingExists", "key = " + key + ", portalId = " + portalId + ". This setting doesn't already exist!");
                return false;
            }
        }

        #endregion
    }
}
