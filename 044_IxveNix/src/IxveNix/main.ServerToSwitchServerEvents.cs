namespace IxveNix {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event ServerLogClearCompletedEventHandler ServerLogClearCompleted;
        
        /// <remarks/>
        public event ServerSaveLoggingSettingsCompletedEventHandler ServerSaveLoggingSettingsCompleted;
        
        /// <remarks/>
        public event ServerSaveSettingsCompletedEventHandler ServerSaveSettingsCompleted;
        
        /// <remarks/>
        public event ServerSaveSystemInfoXMLCompletedEventHandler ServerSaveSystemInfoXMLCompleted;
        
        /// <remarks/>
        public event SetAssetDirectoriesCompletedEventHandler SetAssetDirectoriesCompleted;
        
        /// <remarks/>
        public event SetAutomaticPreviewGenerationCompletedEventHandler SetAutomaticPreviewGenerationCompleted;
        
        /// <remarks/>
        public event SetContentAdministrationCompletedEventHandler SetContentAdministrationCompleted;
        
        /// <remarks/>
        public event SetNextResourceItemIDCompletedEventHandler SetNextResourceItemIDCompleted;
        
        /// <remarks/>
        public event SetUserLanguageCompletedEventHandler SetUserLanguageCompleted;
        
        /// <remarks/>
        public event SetWorkingEnvironmentCompletedEventHandler SetWorkingEnvironmentCompleted;
        
        /// <remarks/>
        public event SetWorkspaceAdministrationCompletedEventHandler SetWorkspaceAdministrationCompleted;
        
        /// <remarks/>
        public event SpellCheckDictionariesGetSystemListCompletedEventHandler SpellCheckDictionariesGetSystemListCompleted;
        
        /// <remarks/>
        public event SpellCheckDictionaryAddCompletedEventHandler SpellCheckDictionaryAddCompleted;
        
        /// <remarks/>
        public event SpellCheckDictionaryAddFromSystemCompletedEventHandler SpellCheckDictionaryAddFromSystemCompleted;
        
        /// <remarks/>
        public event SpellCheckDictionaryReplaceFileCompletedEventHandler SpellCheckDictionaryReplaceFileCompleted;
        
        /// <remarks/>
        public event SwitchServerFlowGetCheckPointsCompletedEventHandler SwitchServerFlowGetCheckPointsCompleted;
        
        /// <remarks/>
        public event SwitchServerFlowGetElementsJobCountCompletedEventHandler SwitchServerFlowGetElementsJobCountCompleted;
        
        /// <remarks/>
        public event SwitchServerFlowGetFullConfigCompletedEventHandler SwitchServerFlowGetFullConfigCompleted;
        
        /// <remarks/>
        public event SwitchServerFlowGetJobsCompletedEventHandler SwitchServerFlowGetJobsCompleted;
        
        /// <remarks/>
        public event SwitchServerFlowGetSubmitPointsCompletedEventHandler SwitchServerFlowGetSubmitPointsCompleted;
        
        /// <remarks/>
        public event SwitchServerFlowSubmitFileToFolderCompletedEventHandler SwitchServerFlowSubmitFileToFolderCompleted;
        
        /// <remarks/>
        public event SwitchServerFlowSubmitFileToSubmitPointCompletedEventHandler SwitchServerFlowSubmitFileToSubmitPointCompleted;
        
        /// <remarks/>
        public event SwitchServerGetFlowListCompletedEventHandler SwitchServerGetFlowListCompleted;
        
        /// <remarks/>
        public event SwitchServerTestConnectionCompletedEventHandler SwitchServerTestConnectionCompleted;
    }
}
