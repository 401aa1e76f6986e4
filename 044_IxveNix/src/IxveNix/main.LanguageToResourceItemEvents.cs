namespace IxveNix {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public event LanguageGetUnicodeTextURLCompletedEventHandler LanguageGetUnicodeTextURLCompleted;
        /// <remarks/>
        public event LanguageImportCsvCompletedEventHandler LanguageImportCsvCompleted;
        /// <remarks/>
        public event LanguageImportUnicodeTextCompletedEventHandler LanguageImportUnicodeTextCompleted;
        /// <remarks/>
        public event LanguageSaveStringsCompletedEventHandler LanguageSaveStringsCompleted;
        /// <remarks/>
        public event LanguagesGetListCompletedEventHandler LanguagesGetListCompleted;
        /// <remarks/>
        public event LockApiKeyCompletedEventHandler LockApiKeyCompleted;
        /// <remarks/>
        public event MobileFeedGetDocumentListCompletedEventHandler MobileFeedGetDocumentListCompleted;
        /// <remarks/>
        public event MobileFeedGetDocumentXMLCompletedEventHandler MobileFeedGetDocumentXMLCompleted;
        /// <remarks/>
        public event ODTGetStylesCompletedEventHandler ODTGetStylesCompleted;
        /// <remarks/>
        public event ODTGetTextFlowCompletedEventHandler ODTGetTextFlowCompleted;
        /// <remarks/>
        public event ProfilingClearSnapshotCompletedEventHandler ProfilingClearSnapshotCompleted;
        /// <remarks/>
        public event ProfilingSaveSnapshotCompletedEventHandler ProfilingSaveSnapshotCompleted;
        /// <remarks/>
        public event ResourceFolderAddCompletedEventHandler ResourceFolderAddCompleted;
        /// <remarks/>
        public event ResourceFolderCopyCompletedEventHandler ResourceFolderCopyCompleted;
        /// <remarks/>
        public event ResourceFolderDeleteCompletedEventHandler ResourceFolderDeleteCompleted;
        /// <remarks/>
        public event ResourceFolderMoveCompletedEventHandler ResourceFolderMoveCompleted;
        /// <remarks/>
        public event ResourceGetHistoryCompletedEventHandler ResourceGetHistoryCompleted;
        /// <remarks/>
        public event ResourceGetTreeCompletedEventHandler ResourceGetTreeCompleted;
        /// <remarks/>
        public event ResourceGetTreeLevelCompletedEventHandler ResourceGetTreeLevelCompleted;
        /// <remarks/>
        public event ResourceItemAddCompletedEventHandler ResourceItemAddCompleted;
        /// <remarks/>
        public event ResourceItemAddFromURLCompletedEventHandler ResourceItemAddFromURLCompleted;
        /// <remarks/>
        public event ResourceItemAddFromURLWithModificationDateCompletedEventHandler ResourceItemAddFromURLWithModificationDateCompleted;
        /// <remarks/>
        public event ResourceItemAddPreviewOverrideCompletedEventHandler ResourceItemAddPreviewOverrideCompleted;
        /// <remarks/>
        public event ResourceItemAddWithPreviewCompletedEventHandler ResourceItemAddWithPreviewCompleted;
        /// <remarks/>
        public event ResourceItemCopyCompletedEventHandler ResourceItemCopyCompleted;
        /// <remarks/>
        public event ResourceItemDeleteCompletedEventHandler ResourceItemDeleteCompleted;
    }
}
