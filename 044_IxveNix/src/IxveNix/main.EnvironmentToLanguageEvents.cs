namespace IxveNix {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each private field below holds the whole invocation list for one public event further
        /// down. A field stays null until a first handler is added, and it goes back to null once
        /// the last one is removed. Code that raises an event must therefore read the field once
        /// into a local and test that local for null before invoking it.
        /// </summary>
        private DynamicAssetProviderGetTempAssetCompletedEventHandler dynamicAssetProviderGetTempAssetCompletedEvent;
        
        /// <summary>
        /// Each field is named after its event with a lower-case first letter and an Event suffix.
        /// Only the accessor bodies tie a field to its event, so keep the pair matched when adding
        /// or renaming one.
        /// </summary>
        private EditsGetFromURLCompletedEventHandler editsGetFromURLCompletedEvent;
        
        private EnvironmentAddCompletedEventHandler environmentAddCompletedEvent;
        
        private EnvironmentCopyCompletedEventHandler environmentCopyCompletedEvent;
        
        private EnvironmentDeleteCompletedEventHandler environmentDeleteCompletedEvent;

        private EnvironmentGetColorProfilesCompletedEventHandler environmentGetColorProfilesCompletedEvent;

        private EnvironmentGetCurrentCompletedEventHandler environmentGetCurrentCompletedEvent;

        private EnvironmentGetDiskUsageCompletedEventHandler environmentGetDiskUsageCompletedEvent;

        private EnvironmentGetLoginSettingsCompletedEventHandler environmentGetLoginSettingsCompletedEvent;

        private EnvironmentGetReflectionMapsCompletedEventHandler environmentGetReflectionMapsCompletedEvent;

        private EnvironmentGetSettingsCompletedEventHandler environmentGetSettingsCompletedEvent;

        private EnvironmentListCompletedEventHandler environmentListCompletedEvent;

        private EnvironmentSaveSettingsCompletedEventHandler environmentSaveSettingsCompletedEvent;
        
        private FoldingSettingCreatePackageCompletedEventHandler foldingSettingCreatePackageCompletedEvent;

        private FontGetIncludedGlyphsCompletedEventHandler fontGetIncludedGlyphsCompletedEvent;

        private GenerateApiKeyCompletedEventHandler generateApiKeyCompletedEvent;
        
        private GenerateApiKeyWithSettingsCompletedEventHandler generateApiKeyWithSettingsCompletedEvent;
        
        private GetServerDateCompletedEventHandler getServerDateCompletedEvent;
        
        private GoogleCreateAuthorizationUrlCompletedEventHandler googleCreateAuthorizationUrlCompletedEvent;

        private HealthCheckExecuteCompletedEventHandler healthCheckExecuteCompletedEvent;

        private IconSetAddIconCompletedEventHandler iconSetAddIconCompletedEvent;

        private IconSetDeleteIconCompletedEventHandler iconSetDeleteIconCompletedEvent;

        private IconSetGetIconsCompletedEventHandler iconSetGetIconsCompletedEvent;

        private InterfaceGetInitialSettingsCompletedEventHandler interfaceGetInitialSettingsCompletedEvent;
        
        private LanguageGetCombinedStringsCompletedEventHandler languageGetCombinedStringsCompletedEvent;
        
        private LanguageGetCsvURLCompletedEventHandler languageGetCsvURLCompletedEvent;

        /// <remarks/>
        public event DynamicAssetProviderGetTempAssetCompletedEventHandler DynamicAssetProviderGetTempAssetCompleted {
            // Because these accessors are written out, code inside this class can use the event
            // name only with += or -=. Raising the event has to go through the backing field.
            // Delegates are immutable, so each += or -= stores a new combined delegate, and a copy
            // taken earlier keeps the old list.
            add { this.dynamicAssetProviderGetTempAssetCompletedEvent += value; }
            // Removing a handler that was never added leaves the field unchanged and throws
            // nothing. If the same handler was added twice, one -= drops only its last occurrence,
            // so it still runs once.
            remove { this.dynamicAssetProviderGetTempAssetCompletedEvent -= value; }
        }

        /// <remarks/>
        public event EditsGetFromURLCompletedEventHandler EditsGetFromURLCompleted {
            // The same handler may be added more than once. It is then called once per addition,
            // in the order the handlers were added.
            add { this.editsGetFromURLCompletedEvent += value; }
            remove { this.editsGetFromURLCompletedEvent -= value; }
        }

        /// <remarks/>
        public event EnvironmentAddCompletedEventHandler EnvironmentAddCompleted {
            // When the combined delegate is invoked and one handler throws, the handlers after it
            // in the list do not run, and the exception reaches the code that raised the event.
            add { this.environmentAddCompletedEvent += value; }
            remove { this.environmentAddCompletedEvent -= value; }
        }

        /// <remarks/>
        public event EnvironmentCopyCompletedEventHandler EnvironmentCopyCompleted {
            add { this.environmentCopyCompletedEvent += value; }
            remove { this.environmentCopyCompletedEvent -= value; }
        }

        /// <remarks/>
        public event EnvironmentDeleteCompletedEventHandler EnvironmentDeleteCompleted {
            add { this.environmentDeleteCompletedEvent += value; }
            remove { this.environmentDeleteCompletedEvent -= value; }
        }

        /// <remarks/>
        public event EnvironmentGetColorProfilesCompletedEventHandler EnvironmentGetColorProfilesCompleted {
            add { this.environmentGetColorProfilesCompletedEvent += value; }
            remove { this.environmentGetColorProfilesCompletedEvent -= value; }
        }

        /// <remarks/>
        public event EnvironmentGetCurrentCompletedEventHandler EnvironmentGetCurrentCompleted {
            add { this.environmentGetCurrentCompletedEvent += value; }
            remove { this.environmentGetCurrentCompletedEvent -= value; }
        }

        /// <remarks/>
        public event EnvironmentGetDiskUsageCompletedEventHandler EnvironmentGetDiskUsageCompleted {
            add { this.environmentGetDiskUsageCompletedEvent += value; }
            remove { this.environmentGetDiskUsageCompletedEvent -= value; }
        }

        /// <remarks/>
        public event EnvironmentGetLoginSettingsCompletedEventHandler EnvironmentGetLoginSettingsCompleted {
            add { this.environmentGetLoginSettingsCompletedEvent += value; }
            remove { this.environmentGetLoginSettingsCompletedEvent -= value; }
        }

        /// <remarks/>
        public event EnvironmentGetReflectionMapsCompletedEventHandler EnvironmentGetReflectionMapsCompleted {
            add { this.environmentGetReflectionMapsCompletedEvent += value; }
            remove { this.environmentGetReflectionMapsCompletedEvent -= value; }
        }

        /// <remarks/>
        public event EnvironmentGetSettingsCompletedEventHandler EnvironmentGetSettingsCompleted {
            add { this.environmentGetSettingsCompletedEvent += value; }
            remove { this.environmentGetSettingsCompletedEvent -= value; }
        }

        /// <remarks/>
        public event EnvironmentListCompletedEventHandler EnvironmentListCompleted {
            add { this.environmentListCompletedEvent += value; }
            remove { this.environmentListCompletedEvent -= value; }
        }

        /// <remarks/>
        public event EnvironmentSaveSettingsCompletedEventHandler EnvironmentSaveSettingsCompleted {
            add { this.environmentSaveSettingsCompletedEvent += value; }
            remove { this.environmentSaveSettingsCompletedEvent -= value; }
        }

        /// <remarks/>
        public event FoldingSettingCreatePackageCompletedEventHandler FoldingSettingCreatePackageCompleted {
            add { this.foldingSettingCreatePackageCompletedEvent += value; }
            remove { this.foldingSettingCreatePackageCompletedEvent -= value; }
        }

        /// <remarks/>
        public event FontGetIncludedGlyphsCompletedEventHandler FontGetIncludedGlyphsCompleted {
            add { this.fontGetIncludedGlyphsCompletedEvent += value; }
            remove { this.fontGetIncludedGlyphsCompletedEvent -= value; }
        }

        /// <remarks/>
        public event GenerateApiKeyCompletedEventHandler GenerateApiKeyCompleted {
            add { this.generateApiKeyCompletedEvent += value; }
            remove { this.generateApiKeyCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event GenerateApiKeyWithSettingsCompletedEventHandler GenerateApiKeyWithSettingsCompleted {
            add { this.generateApiKeyWithSettingsCompletedEvent += value; }
            remove { this.generateApiKeyWithSettingsCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event GetServerDateCompletedEventHandler GetServerDateCompleted {
            add { this.getServerDateCompletedEvent += value; }
            remove { this.getServerDateCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event GoogleCreateAuthorizationUrlCompletedEventHandler GoogleCreateAuthorizationUrlCompleted {
            add { this.googleCreateAuthorizationUrlCompletedEvent += value; }
            remove { this.googleCreateAuthorizationUrlCompletedEvent -= value; }
        }

        /// <remarks/>
        public event HealthCheckExecuteCompletedEventHandler HealthCheckExecuteCompleted {
            add { this.healthCheckExecuteCompletedEvent += value; }
            remove { this.healthCheckExecuteCompletedEvent -= value; }
        }

        /// <remarks/>
        public event IconSetAddIconCompletedEventHandler IconSetAddIconCompleted {
            add { this.iconSetAddIconCompletedEvent += value; }
            remove { this.iconSetAddIconCompletedEvent -= value; }
        }

        /// <remarks/>
        public event IconSetDeleteIconCompletedEventHandler IconSetDeleteIconCompleted {
            add { this.iconSetDeleteIconCompletedEvent += value; }
            remove { this.iconSetDeleteIconCompletedEvent -= value; }
        }

        /// <remarks/>
        public event IconSetGetIconsCompletedEventHandler IconSetGetIconsCompleted {
            add { this.iconSetGetIconsCompletedEvent += value; }
            remove { this.iconSetGetIconsCompletedEvent -= value; }
        }

        /// <remarks/>
        public event InterfaceGetInitialSettingsCompletedEventHandler InterfaceGetInitialSettingsCompleted {
            add { this.interfaceGetInitialSettingsCompletedEvent += value; }
            remove { this.interfaceGetInitialSettingsCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event LanguageGetCombinedStringsCompletedEventHandler LanguageGetCombinedStringsCompleted {
            add { this.languageGetCombinedStringsCompletedEvent += value; }
            remove { this.languageGetCombinedStringsCompletedEvent -= value; }
        }
        
        /// <remarks/>
        public event LanguageGetCsvURLCompletedEventHandler LanguageGetCsvURLCompleted {
            add { this.languageGetCsvURLCompletedEvent += value; }
            remove { this.languageGetCsvURLCompletedEvent -= value; }
        }
    }
}
