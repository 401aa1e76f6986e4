namespace Zalrivex.Skyline.EntityLayer.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Web.Hosting;
    using SD.LLBLGen.Pro.ORMSupportClasses;
    using Zalrivex.Skyline.EntityClasses;
    using Zalrivex.Skyline.FactoryClasses;
    using Zalrivex.Skyline.HelperClasses;
    using Zalrivex.Skyline.Library.Debugging;
    using Zalrivex.Skyline.SqlServerDataLayer;

    /// <summary>
    /// The settings of one portal, grouped as the Configuration table keys are: the setting
    /// "Document.Directory" is Document.Directory here. A portal row overrides the global row
    /// (PortalId null) of the same key; a key with no row keeps the default below.
    /// </summary>
    public class ConfigManager
    {
        private readonly Guid portalId;

        public ConfigManager(Guid portalId)
        {
            this.portalId = portalId;

            Document = new DocumentSettings();
            Upload = new UploadSettings();
            LookAndFeel = new LookAndFeelSettings();
            PrintStation = new PrintStationSettings();
            FormsCreator = new FormsCreatorSettings();
            CheckOut = new CheckOutSettings();
            Accounts = new AccountsSettings();

            updateproperties();
        }

        public DocumentSettings Document { get; private set; }

        public UploadSettings Upload { get; private set; }

        public LookAndFeelSettings LookAndFeel { get; private set; }

        public PrintStationSettings PrintStation { get; private set; }

        public FormsCreatorSettings FormsCreator { get; private set; }

        public CheckOutSettings CheckOut { get; private set; }

        public AccountsSettings Accounts { get; private set; }

        /// <summary>
        /// Reads the portal's settings from the database again and sets every group property
        /// whose key has a row.
        /// </summary>
        public void updateproperties()
        {
            Dictionary<string, string> values = ReadSettings();

            foreach (PropertyInfo group in GetType().GetProperties())
            {
                object settings = group.GetValue(this, null);

                foreach (PropertyInfo setting in group.PropertyType.GetProperties())
                {
                    string value;
                    if (!values.TryGetValue(group.Name + "." + setting.Name, out value) || value == null)
                    {
                        continue;
                    }

                    if (setting.PropertyType == typeof(bool))
                    {
                        bool flag;
                        if (bool.TryParse(value.Trim(), out flag))
                        {
                            setting.SetValue(settings, flag, null);
                        }
                    }
                    else if (setting.Name == "Directory")
                    {
                        setting.SetValue(settings, MapDirectory(value), null);
                    }
                    else
                    {
                        setting.SetValue(settings, value, null);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the settings that this object holds in memory from the database again (after a
        /// settings page saved them); the object keeps no other copy than its properties.
        /// </summary>
        public void refreshmemoryblockfromdatabase()
        {
            updateproperties();
        }

        /// <summary>
        /// Global rows first, then the portal's rows over them; keys compare without case.
        /// </summary>
        private Dictionary<string, string> ReadSettings()
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var configurations = new EntityCollection(new ConfigurationEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ConfigurationFields.PortalId == DBNull.Value);
            bucket.PredicateExpression.AddWithOr(ConfigurationFields.PortalId == portalId);

            try
            {
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    adapter.FetchEntityCollection(configurations, bucket);
                }
            }
            catch (Exception ex)
            {
                Logging.ErrorLog("ConfigManager", "ReadSettings", "portalId = " + portalId + ": " + ex.Message);
                return values;
            }

            foreach (ConfigurationEntity configuration in configurations)
            {
                if (configuration.PortalId == null && !values.ContainsKey(configuration.Key))
                {
                    values[configuration.Key] = configuration.Value;
                }
            }

            foreach (ConfigurationEntity configuration in configurations)
            {
                if (configuration.PortalId != null)
                {
                    values[configuration.Key] = configuration.Value;
                }
            }

            return values;
        }

        /// <summary>
        /// The DataType of the Configuration rows whose value is a folder: the settings pages check
        /// that such a folder exists before they save it.
        /// </summary>
        public enum DataType
        {
            Directory,
            DirectoryPath,
            folder
        }

        /// <summary>
        /// The physical folder a directory setting names: a virtual path ("~/Documents") is
        /// mapped into the site, any other path is kept as it is.
        /// </summary>
        public static string SetVirtualPath(string directory)
        {
            return MapDirectory(directory);
        }

        /// <summary>
        /// A directory may be stored as a virtual path ("~/Documents"); it is turned into the
        /// physical folder of the site.
        /// </summary>
        private static string MapDirectory(string directory)
        {
            if (directory.StartsWith("~") && HostingEnvironment.IsHosted)
            {
                return HostingEnvironment.MapPath(directory);
            }

            return directory;
        }

        public class DocumentSettings
        {
            public DocumentSettings()
            {
                Directory = MapDirectory("~/Documents");
            }

            /// <summary>The folder that holds one subfolder per document id.</summary>
            public string Directory { get; set; }
        }

        public class UploadSettings
        {
            public UploadSettings()
            {
                Directory = MapDirectory("~/Upload");
            }

            /// <summary>The folder uploads land in before conversion.</summary>
            public string Directory { get; set; }

            public bool DisplayGrid { get; set; }
        }

        public class LookAndFeelSettings
        {
            public LookAndFeelSettings()
            {
                Language = "en-GB";
            }

            /// <summary>The portal's culture name, such as "en-GB".</summary>
            public string Language { get; set; }
        }

        public class PrintStationSettings
        {
            public bool ShowAllPortalsByDefault { get; set; }

            public bool AutomaticallyAssignToPortal { get; set; }

            public bool AllPsSeeEachOther { get; set; }
        }

        public class FormsCreatorSettings
        {
            public bool UseDefault { get; set; }
        }

        public class CheckOutSettings
        {
            public bool ShowDeliveryTypePage { get; set; }
        }

        public class AccountsSettings
        {
            public bool showAccountsScreen { get; set; }
        }
    }
}
