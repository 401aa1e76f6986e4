namespace IxveNix {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="mainSoap", Namespace="http://www.chili-publisher.com/")]
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ResourceItemMoveOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemRemovePreviewOverrideOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemReplaceFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemReplaceFileWithPreviewOverrideOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemResetPreviewsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemsAddFromZipOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemSaveOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemSaveCustomMetaDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceLibraryGetSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceLibrarySaveSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceListOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceSearchOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceSearchByIDsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceSearchInFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceSearchPagedOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceSearchPagedWithSortingOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerDeleteAllSaveSystemFileInfosOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerDeleteSavedSystemInfoXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerGetLicenseInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerGetLoggingSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerGetSavedSystemInfoListOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerGetSavedSystemInfoXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerGetSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerGetSystemInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerLicenseRequestOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerLogClearOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerSaveLoggingSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerSaveSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServerSaveSystemInfoXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetAssetDirectoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetAutomaticPreviewGenerationOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetContentAdministrationOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetNextResourceItemIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetUserLanguageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetWorkingEnvironmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetWorkspaceAdministrationOperationCompleted;
        
        private System.Threading.SendOrPostCallback SpellCheckDictionariesGetSystemListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SpellCheckDictionaryAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback SpellCheckDictionaryAddFromSystemOperationCompleted;
        
        private System.Threading.SendOrPostCallback SpellCheckDictionaryReplaceFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SwitchServerFlowGetCheckPointsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SwitchServerFlowGetElementsJobCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SwitchServerFlowGetFullConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback SwitchServerFlowGetJobsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SwitchServerFlowGetSubmitPointsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SwitchServerFlowSubmitFileToFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback SwitchServerFlowSubmitFileToSubmitPointOperationCompleted;
        
        private System.Threading.SendOrPostCallback SwitchServerGetFlowListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SwitchServerTestConnectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback TaskGetEditorCliLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback TaskGetStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback TaskGetStatusAndRemoveIfCompletedOperationCompleted;
        
        private System.Threading.SendOrPostCallback TaskRemoveFromLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback TasksGetListOperationCompleted;
        
        private System.Threading.SendOrPostCallback TasksGetQueueOverviewOperationCompleted;
        
        private System.Threading.SendOrPostCallback TasksGetStatussesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ThreeDModelCreatePackageOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadExternalAssetOperationCompleted;
        
        private System.Threading.SendOrPostCallback XinetExecutePortalDICallOperationCompleted;
        
        private System.Threading.SendOrPostCallback XinetSetCurrentCredentialsOperationCompleted;
        
        private System.Threading.SendOrPostCallback XinetTestConnectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApiKeySetRequestHeaderForDomainOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApiKeySetRequestWithCredentialsForDomainOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssetGetImageInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback BarcodeCreateOperationCompleted;
        
        private System.Threading.SendOrPostCallback BarcodeCreateColoredOperationCompleted;
        
        private System.Threading.SendOrPostCallback CsvFileCreateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataSourceAddSampleFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataSourceDeleteSampleFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataSourceDownloadSpreadsheetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataSourceDownloadURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataSourceFileGetXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataSourceListSampleFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataSourceSalesForceGetXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataSourceSpreadsheetGetXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCopyAnnotationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCopyDocumentEventActionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCopyVariableDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateFromBlankDocTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateFromChiliPackageOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateFromODTOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateFromPDFOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateHTMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateIDMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateImagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateImagesAndPDFOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateODFOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreatePackageOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreatePDFOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateTempFoldingOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateTempHTMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateTempIDMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateTempImagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateTempImagesAndPDFOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateTempODFOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateTempPackageOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentCreateTempPDFOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetAnnotationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetDefaultSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetDocumentEventActionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetEditorURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetFoldingViewerURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetHTMLEditorURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetHTMLFoldingViewerURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetHTMLPreloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetHTMLPreloadURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetHTMLThreeDModelViewerURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetIpadXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetPlacedAdsAndEditOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetPreflightResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetThreeDModelViewerURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetUsedAssetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetVariableDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentGetVariableValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentSetAnnotationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentSetAssetDirectoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentSetConstraintsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentSetDataSourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentSetDocumentEventActionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentSetVariableDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DocumentSetVariableValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DynamicAssetProviderGetTempAssetOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditsGetFromURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvironmentAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvironmentCopyOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvironmentDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvironmentGetColorProfilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvironmentGetCurrentOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvironmentGetDiskUsageOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvironmentGetLoginSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvironmentGetReflectionMapsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvironmentGetSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvironmentListOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvironmentSaveSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback FoldingSettingCreatePackageOperationCompleted;
        
        private System.Threading.SendOrPostCallback FontGetIncludedGlyphsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenerateApiKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenerateApiKeyWithSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServerDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GoogleCreateAuthorizationUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback HealthCheckExecuteOperationCompleted;
        
        private System.Threading.SendOrPostCallback IconSetAddIconOperationCompleted;
        
        private System.Threading.SendOrPostCallback IconSetDeleteIconOperationCompleted;
        
        private System.Threading.SendOrPostCallback IconSetGetIconsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InterfaceGetInitialSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback LanguageGetCombinedStringsOperationCompleted;
        
        private System.Threading.SendOrPostCallback LanguageGetCsvURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback LanguageGetUnicodeTextURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback LanguageImportCsvOperationCompleted;
        
        private System.Threading.SendOrPostCallback LanguageImportUnicodeTextOperationCompleted;
        
        private System.Threading.SendOrPostCallback LanguageSaveStringsOperationCompleted;
        
        private System.Threading.SendOrPostCallback LanguagesGetListOperationCompleted;
        
        private System.Threading.SendOrPostCallback LockApiKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback MobileFeedGetDocumentListOperationCompleted;
        
        private System.Threading.SendOrPostCallback MobileFeedGetDocumentXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback ODTGetStylesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ODTGetTextFlowOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProfilingClearSnapshotOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProfilingSaveSnapshotOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceFolderAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceFolderCopyOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceFolderDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceFolderMoveOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceGetHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceGetTreeOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceGetTreeLevelOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemAddFromURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemAddFromURLWithModificationDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemAddPreviewOverrideOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemAddWithPreviewOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemCopyOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetByIdOrPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetByPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetCacheInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetCustomMetaDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetDefinitionXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetPrivateInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetTransformedURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetTransformedURLWithDebugInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetURLForAnonymousUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetURLWithDebugInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResourceItemGetXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback AdsGetFromURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApiKeyClearHeaderFieldsForServerDownloadsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApiKeyGetCurrentSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApiKeyKeepAliveOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApiKeySetHeaderFieldForServerDownloadsOperationCompleted;
        
        private ResourceItemMoveCompletedEventHandler ResourceItemMoveCompletedEvent;
        
        private ResourceItemRemovePreviewOverrideCompletedEventHandler ResourceItemRemovePreviewOverrideCompletedEvent;
        
        private ResourceItemReplaceFileCompletedEventHandler ResourceItemReplaceFileCompletedEvent;
        
        private ResourceItemReplaceFileWithPreviewOverrideCompletedEventHandler ResourceItemReplaceFileWithPreviewOverrideCompletedEvent;
        
        private ResourceItemResetPreviewsCompletedEventHandler ResourceItemResetPreviewsCompletedEvent;
        
        private ResourceItemsAddFromZipCompletedEventHandler ResourceItemsAddFromZipCompletedEvent;
        
        private ResourceItemSaveCompletedEventHandler ResourceItemSaveCompletedEvent;
        
        private ResourceItemSaveCustomMetaDataCompletedEventHandler ResourceItemSaveCustomMetaDataCompletedEvent;
        
        private ResourceLibraryGetSettingsCompletedEventHandler ResourceLibraryGetSettingsCompletedEvent;
        
        private ResourceLibrarySaveSettingsCompletedEventHandler ResourceLibrarySaveSettingsCompletedEvent;
        
        private ResourceListCompletedEventHandler ResourceListCompletedEvent;
        
        private ResourceSearchCompletedEventHandler ResourceSearchCompletedEvent;
        
        private ResourceSearchByIDsCompletedEventHandler ResourceSearchByIDsCompletedEvent;
        
        private ResourceSearchInFolderCompletedEventHandler ResourceSearchInFolderCompletedEvent;
        
        private ResourceSearchPagedCompletedEventHandler ResourceSearchPagedCompletedEvent;
        
        private ResourceSearchPagedWithSortingCompletedEventHandler ResourceSearchPagedWithSortingCompletedEvent;
        
        private ServerDeleteAllSaveSystemFileInfosCompletedEventHandler ServerDeleteAllSaveSystemFileInfosCompletedEvent;
        
        private ServerDeleteSavedSystemInfoXMLCompletedEventHandler ServerDeleteSavedSystemInfoXMLCompletedEvent;
        
        private ServerGetLicenseInfoCompletedEventHandler ServerGetLicenseInfoCompletedEvent;
        
        private ServerGetLoggingSettingsCompletedEventHandler ServerGetLoggingSettingsCompletedEvent;
        
        private ServerGetSavedSystemInfoListCompletedEventHandler ServerGetSavedSystemInfoListCompletedEvent;
        
        private ServerGetSavedSystemInfoXMLCompletedEventHandler ServerGetSavedSystemInfoXMLCompletedEvent;
        
        private ServerGetSettingsCompletedEventHandler ServerGetSettingsCompletedEvent;
        
        private ServerGetSystemInfoCompletedEventHandler ServerGetSystemInfoCompletedEvent;
        
        private ServerLicenseRequestCompletedEventHandler ServerLicenseRequestCompletedEvent;
        
        private ServerLogClearCompletedEventHandler ServerLogClearCompletedEvent;
        
        private ServerSaveLoggingSettingsCompletedEventHandler ServerSaveLoggingSettingsCompletedEvent;
        
        private ServerSaveSettingsCompletedEventHandler ServerSaveSettingsCompletedEvent;
        
        private ServerSaveSystemInfoXMLCompletedEventHandler ServerSaveSystemInfoXMLCompletedEvent;
        
        private SetAssetDirectoriesCompletedEventHandler SetAssetDirectoriesCompletedEvent;
        
        private SetAutomaticPreviewGenerationCompletedEventHandler SetAutomaticPreviewGenerationCompletedEvent;
        
        private SetContentAdministrationCompletedEventHandler SetContentAdministrationCompletedEvent;
        
        private SetNextResourceItemIDCompletedEventHandler SetNextResourceItemIDCompletedEvent;
        
        private SetUserLanguageCompletedEventHandler SetUserLanguageCompletedEvent;
        
        private SetWorkingEnvironmentCompletedEventHandler SetWorkingEnvironmentCompletedEvent;
        
        private SetWorkspaceAdministrationCompletedEventHandler SetWorkspaceAdministrationCompletedEvent;
        
        private SpellCheckDictionariesGetSystemListCompletedEventHandler SpellCheckDictionariesGetSystemListCompletedEvent;
        
        private SpellCheckDictionaryAddCompletedEventHandler SpellCheckDictionaryAddCompletedEvent;
        
        private SpellCheckDictionaryAddFromSystemCompletedEventHandler SpellCheckDictionaryAddFromSystemCompletedEvent;
        
        private SpellCheckDictionaryReplaceFileCompletedEventHandler SpellCheckDictionaryReplaceFileCompletedEvent;
        
        private SwitchServerFlowGetCheckPointsCompletedEventHandler SwitchServerFlowGetCheckPointsCompletedEvent;
        
        private SwitchServerFlowGetElementsJobCountCompletedEventHandler SwitchServerFlowGetElementsJobCountCompletedEvent;
        
        private SwitchServerFlowGetFullConfigCompletedEventHandler SwitchServerFlowGetFullConfigCompletedEvent;
        
        private SwitchServerFlowGetJobsCompletedEventHandler SwitchServerFlowGetJobsCompletedEvent;
        
        private SwitchServerFlowGetSubmitPointsCompletedEventHandler SwitchServerFlowGetSubmitPointsCompletedEvent;
        
        private SwitchServerFlowSubmitFileToFolderCompletedEventHandler SwitchServerFlowSubmitFileToFolderCompletedEvent;
        
        private SwitchServerFlowSubmitFileToSubmitPointCompletedEventHandler SwitchServerFlowSubmitFileToSubmitPointCompletedEvent;
        
        private SwitchServerGetFlowListCompletedEventHandler SwitchServerGetFlowListCompletedEvent;
        
        private SwitchServerTestConnectionCompletedEventHandler SwitchServerTestConnectionCompletedEvent;
        
        private TaskGetEditorCliLogCompletedEventHandler TaskGetEditorCliLogCompletedEvent;
        
        private TaskGetStatusCompletedEventHandler TaskGetStatusCompletedEvent;
        
        private TaskGetStatusAndRemoveIfCompletedCompletedEventHandler TaskGetStatusAndRemoveIfCompletedCompletedEvent;
        
        private TaskRemoveFromLogCompletedEventHandler TaskRemoveFromLogCompletedEvent;
        
        private TasksGetListCompletedEventHandler TasksGetListCompletedEvent;
        
        private TasksGetQueueOverviewCompletedEventHandler TasksGetQueueOverviewCompletedEvent;
        
        private TasksGetStatussesCompletedEventHandler TasksGetStatussesCompletedEvent;
        
        private ThreeDModelCreatePackageCompletedEventHandler ThreeDModelCreatePackageCompletedEvent;
        
        private UploadExternalAssetCompletedEventHandler UploadExternalAssetCompletedEvent;
        
        private XinetExecutePortalDICallCompletedEventHandler XinetExecutePortalDICallCompletedEvent;
        
        private XinetSetCurrentCredentialsCompletedEventHandler XinetSetCurrentCredentialsCompletedEvent;
        
        private XinetTestConnectionCompletedEventHandler XinetTestConnectionCompletedEvent;
        
        private ApiKeySetRequestHeaderForDomainCompletedEventHandler ApiKeySetRequestHeaderForDomainCompletedEvent;
        
        private ApiKeySetRequestWithCredentialsForDomainCompletedEventHandler ApiKeySetRequestWithCredentialsForDomainCompletedEvent;
        
        private AssetGetImageInfoCompletedEventHandler AssetGetImageInfoCompletedEvent;
        
        private BarcodeCreateCompletedEventHandler BarcodeCreateCompletedEvent;
        
        private BarcodeCreateColoredCompletedEventHandler BarcodeCreateColoredCompletedEvent;
        
        private CsvFileCreateCompletedEventHandler CsvFileCreateCompletedEvent;
        
        private DataSourceAddSampleFileCompletedEventHandler DataSourceAddSampleFileCompletedEvent;
        
        private DataSourceDeleteSampleFileCompletedEventHandler DataSourceDeleteSampleFileCompletedEvent;
        
        private DataSourceDownloadSpreadsheetsCompletedEventHandler DataSourceDownloadSpreadsheetsCompletedEvent;
        
        private DataSourceDownloadURLCompletedEventHandler DataSourceDownloadURLCompletedEvent;
        
        private DataSourceFileGetXMLCompletedEventHandler DataSourceFileGetXMLCompletedEvent;
        
        private DataSourceListSampleFilesCompletedEventHandler DataSourceListSampleFilesCompletedEvent;
        
        private DataSourceSalesForceGetXMLCompletedEventHandler DataSourceSalesForceGetXMLCompletedEvent;

        private DataSourceSpreadsheetGetXMLCompletedEventHandler DataSourceSpreadsheetGetXMLCompletedEvent;

        private DocumentCopyAnnotationsCompletedEventHandler DocumentCopyAnnotationsCompletedEvent;
        
        private DocumentCopyDocumentEventActionsCompletedEventHandler DocumentCopyDocumentEventActionsCompletedEvent;
        
        private DocumentCopyVariableDefinitionsCompletedEventHandler DocumentCopyVariableDefinitionsCompletedEvent;
        
        private DocumentCreateFromBlankDocTemplateCompletedEventHandler DocumentCreateFromBlankDocTemplateCompletedEvent;
        
        private DocumentCreateFromChiliPackageCompletedEventHandler DocumentCreateFromChiliPackageCompletedEvent;
        
        private DocumentCreateFromODTCompletedEventHandler DocumentCreateFromODTCompletedEvent;
        
        private DocumentCreateFromPDFCompletedEventHandler DocumentCreateFromPDFCompletedEvent;
        
        private DocumentCreateHTMLCompletedEventHandler DocumentCreateHTMLCompletedEvent;
        
        private DocumentCreateIDMLCompletedEventHandler DocumentCreateIDMLCompletedEvent;
        
        private DocumentCreateImagesCompletedEventHandler DocumentCreateImagesCompletedEvent;
        
        private DocumentCreateImagesAndPDFCompletedEventHandler DocumentCreateImagesAndPDFCompletedEvent;
        
        private DocumentCreateODFCompletedEventHandler DocumentCreateODFCompletedEvent;
        
        private DocumentCreatePackageCompletedEventHandler DocumentCreatePackageCompletedEvent;
        
        private DocumentCreatePDFCompletedEventHandler DocumentCreatePDFCompletedEvent;
        
        private DocumentCreateTempFoldingCompletedEventHandler DocumentCreateTempFoldingCompletedEvent;
        
        private DocumentCreateTempHTMLCompletedEventHandler DocumentCreateTempHTMLCompletedEvent;
        
        private DocumentCreateTempIDMLCompletedEventHandler DocumentCreateTempIDMLCompletedEvent;
        
        private DocumentCreateTempImagesCompletedEventHandler DocumentCreateTempImagesCompletedEvent;
        
        private DocumentCreateTempImagesAndPDFCompletedEventHandler DocumentCreateTempImagesAndPDFCompletedEvent;
        
        private DocumentCreateTempODFCompletedEventHandler DocumentCreateTempODFCompletedEvent;
        
        private DocumentCreateTempPackageCompletedEventHandler DocumentCreateTempPackageCompletedEvent;
        
        private DocumentCreateTempPDFCompletedEventHandler DocumentCreateTempPDFCompletedEvent;
        
        private DocumentGetAnnotationsCompletedEventHandler DocumentGetAnnotationsCompletedEvent;
        
        private DocumentGetDefaultSettingsCompletedEventHandler DocumentGetDefaultSettingsCompletedEvent;
        
        private DocumentGetDocumentEventActionsCompletedEventHandler DocumentGetDocumentEventActionsCompletedEvent;
        
        private DocumentGetEditorURLCompletedEventHandler DocumentGetEditorURLCompletedEvent;
        
        private DocumentGetFoldingViewerURLCompletedEventHandler DocumentGetFoldingViewerURLCompletedEvent;
        
        private DocumentGetHTMLEditorURLCompletedEventHandler DocumentGetHTMLEditorURLCompletedEvent;
        
        private DocumentGetHTMLFoldingViewerURLCompletedEventHandler DocumentGetHTMLFoldingViewerURLCompletedEvent;

        private DocumentGetHTMLPreloadCompletedEventHandler DocumentGetHTMLPreloadCompletedEvent;

        private DocumentGetHTMLPreloadURLCompletedEventHandler DocumentGetHTMLPreloadURLCompletedEvent;

        private DocumentGetHTMLThreeDModelViewerURLCompletedEventHandler DocumentGetHTMLThreeDModelViewerURLCompletedEvent;

        private DocumentGetInfoCompletedEventHandler DocumentGetInfoCompletedEvent;

        private DocumentGetIpadXMLCompletedEventHandler DocumentGetIpadXMLCompletedEvent;

        private DocumentGetPlacedAdsAndEditCompletedEventHandler DocumentGetPlacedAdsAndEditCompletedEvent;

        private DocumentGetPreflightResultsCompletedEventHandler DocumentGetPreflightResultsCompletedEvent;

        private DocumentGetThreeDModelViewerURLCompletedEventHandler DocumentGetThreeDModelViewerURLCompletedEvent;

        private DocumentGetUsedAssetsCompletedEventHandler DocumentGetUsedAssetsCompletedEvent;

        private DocumentGetVariableDefinitionsCompletedEventHandler DocumentGetVariableDefinitionsCompletedEvent;

        private DocumentGetVariableValuesCompletedEventHandler DocumentGetVariableValuesCompletedEvent;

        private DocumentSetAnnotationsCompletedEventHandler DocumentSetAnnotationsCompletedEvent;

        private DocumentSetAssetDirectoriesCompletedEventHandler DocumentSetAssetDirectoriesCompletedEvent;

        private DocumentSetConstraintsCompletedEventHandler DocumentSetConstraintsCompletedEvent;

        private DocumentSetDataSourceCompletedEventHandler DocumentSetDataSourceCompletedEvent;

        private DocumentSetDocumentEventActionsCompletedEventHandler DocumentSetDocumentEventActionsCompletedEvent;

        private DocumentSetVariableDefinitionsCompletedEventHandler DocumentSetVariableDefinitionsCompletedEvent;

        private DocumentSetVariableValuesCompletedEventHandler DocumentSetVariableValuesCompletedEvent;
        
        private DownloadURLCompletedEventHandler DownloadURLCompletedEvent;
        
        private DynamicAssetProviderGetTempAssetCompletedEventHandler DynamicAssetProviderGetTempAssetCompletedEvent;
        
        private EditsGetFromURLCompletedEventHandler EditsGetFromURLCompletedEvent;
        
        private EnvironmentAddCompletedEventHandler EnvironmentAddCompletedEvent;
        
        private EnvironmentCopyCompletedEventHandler EnvironmentCopyCompletedEvent;
        
        private EnvironmentDeleteCompletedEventHandler EnvironmentDeleteCompletedEvent;
        
        private EnvironmentGetColorProfilesCompletedEventHandler EnvironmentGetColorProfilesCompletedEvent;
        
        private EnvironmentGetCurrentCompletedEventHandler EnvironmentGetCurrentCompletedEvent;
        
        private EnvironmentGetDiskUsageCompletedEventHandler EnvironmentGetDiskUsageCompletedEvent;
        
        private EnvironmentGetLoginSettingsCompletedEventHandler EnvironmentGetLoginSettingsCompletedEvent;
        
        private EnvironmentGetReflectionMapsCompletedEventHandler EnvironmentGetReflectionMapsCompletedEvent;
        
        private EnvironmentGetSettingsCompletedEventHandler EnvironmentGetSettingsCompletedEvent;
        
        private EnvironmentListCompletedEventHandler EnvironmentListCompletedEvent;
        
        private EnvironmentSaveSettingsCompletedEventHandler EnvironmentSaveSettingsCompletedEvent;
        
        private FoldingSettingCreatePackageCompletedEventHandler FoldingSettingCreatePackageCompletedEvent;
        
        private FontGetIncludedGlyphsCompletedEventHandler FontGetIncludedGlyphsCompletedEvent;
        
        private GenerateApiKeyCompletedEventHandler GenerateApiKeyCompletedEvent;
        
        private GenerateApiKeyWithSettingsCompletedEventHandler GenerateApiKeyWithSettingsCompletedEvent;
        
        private GetServerDateCompletedEventHandler GetServerDateCompletedEvent;
        
        private GoogleCreateAuthorizationUrlCompletedEventHandler GoogleCreateAuthorizationUrlCompletedEvent;
        
        private HealthCheckExecuteCompletedEventHandler HealthCheckExecuteCompletedEvent;
        
        private IconSetAddIconCompletedEventHandler IconSetAddIconCompletedEvent;
        
        private IconSetDeleteIconCompletedEventHandler IconSetDeleteIconCompletedEvent;
        
        private IconSetGetIconsCompletedEventHandler IconSetGetIconsCompletedEvent;
        
        private InterfaceGetInitialSettingsCompletedEventHandler InterfaceGetInitialSettingsCompletedEvent;
        
        private LanguageGetCombinedStringsCompletedEventHandler LanguageGetCombinedStringsCompletedEvent;
        
        private LanguageGetCsvURLCompletedEventHandler LanguageGetCsvURLCompletedEvent;
        
        private LanguageGetUnicodeTextURLCompletedEventHandler LanguageGetUnicodeTextURLCompletedEvent;
        
        private LanguageImportCsvCompletedEventHandler LanguageImportCsvCompletedEvent;
        
        private LanguageImportUnicodeTextCompletedEventHandler LanguageImportUnicodeTextCompletedEvent;
        
        private LanguageSaveStringsCompletedEventHandler LanguageSaveStringsCompletedEvent;
        
        private LanguagesGetListCompletedEventHandler LanguagesGetListCompletedEvent;
        
        private LockApiKeyCompletedEventHandler LockApiKeyCompletedEvent;
        
        private MobileFeedGetDocumentListCompletedEventHandler MobileFeedGetDocumentListCompletedEvent;
        
        private MobileFeedGetDocumentXMLCompletedEventHandler MobileFeedGetDocumentXMLCompletedEvent;
        
        private ODTGetStylesCompletedEventHandler ODTGetStylesCompletedEvent;
        
        private ODTGetTextFlowCompletedEventHandler ODTGetTextFlowCompletedEvent;
        
        private ProfilingClearSnapshotCompletedEventHandler ProfilingClearSnapshotCompletedEvent;
        
        private ProfilingSaveSnapshotCompletedEventHandler ProfilingSaveSnapshotCompletedEvent;
        
        private ResourceFolderAddCompletedEventHandler ResourceFolderAddCompletedEvent;
        
        private ResourceFolderCopyCompletedEventHandler ResourceFolderCopyCompletedEvent;
        
        private ResourceFolderDeleteCompletedEventHandler ResourceFolderDeleteCompletedEvent;
        
        private ResourceFolderMoveCompletedEventHandler ResourceFolderMoveCompletedEvent;
        
        private ResourceGetHistoryCompletedEventHandler ResourceGetHistoryCompletedEvent;
        
        private ResourceGetTreeCompletedEventHandler ResourceGetTreeCompletedEvent;
        
        private ResourceGetTreeLevelCompletedEventHandler ResourceGetTreeLevelCompletedEvent;
        
        private ResourceItemAddCompletedEventHandler ResourceItemAddCompletedEvent;
        
        private ResourceItemAddFromURLCompletedEventHandler ResourceItemAddFromURLCompletedEvent;
        
        private ResourceItemAddFromURLWithModificationDateCompletedEventHandler ResourceItemAddFromURLWithModificationDateCompletedEvent;
        
        private ResourceItemAddPreviewOverrideCompletedEventHandler ResourceItemAddPreviewOverrideCompletedEvent;
        
        private ResourceItemAddWithPreviewCompletedEventHandler ResourceItemAddWithPreviewCompletedEvent;
        
        private ResourceItemCopyCompletedEventHandler ResourceItemCopyCompletedEvent;
        
        private ResourceItemDeleteCompletedEventHandler ResourceItemDeleteCompletedEvent;
        
        private ResourceItemGetByIdOrPathCompletedEventHandler ResourceItemGetByIdOrPathCompletedEvent;
        
        private ResourceItemGetByNameCompletedEventHandler ResourceItemGetByNameCompletedEvent;
        
        private ResourceItemGetByPathCompletedEventHandler ResourceItemGetByPathCompletedEvent;
        
        private ResourceItemGetCacheInfoCompletedEventHandler ResourceItemGetCacheInfoCompletedEvent;
        
        private ResourceItemGetCustomMetaDataCompletedEventHandler ResourceItemGetCustomMetaDataCompletedEvent;
        
        private ResourceItemGetDefinitionXMLCompletedEventHandler ResourceItemGetDefinitionXMLCompletedEvent;
        
        private ResourceItemGetHistoryCompletedEventHandler ResourceItemGetHistoryCompletedEvent;
        
        private ResourceItemGetPrivateInfoCompletedEventHandler ResourceItemGetPrivateInfoCompletedEvent;
        
        private ResourceItemGetTransformedURLCompletedEventHandler ResourceItemGetTransformedURLCompletedEvent;
        
        private ResourceItemGetTransformedURLWithDebugInfoCompletedEventHandler ResourceItemGetTransformedURLWithDebugInfoCompletedEvent;
        
        private ResourceItemGetURLCompletedEventHandler ResourceItemGetURLCompletedEvent;
        
        private ResourceItemGetURLForAnonymousUserCompletedEventHandler ResourceItemGetURLForAnonymousUserCompletedEvent;
        
        private ResourceItemGetURLWithDebugInfoCompletedEventHandler ResourceItemGetURLWithDebugInfoCompletedEvent;
        
        private ResourceItemGetXMLCompletedEventHandler ResourceItemGetXMLCompletedEvent;
        
        private AdsGetFromURLCompletedEventHandler AdsGetFromURLCompletedEvent;
        
        private ApiKeyClearHeaderFieldsForServerDownloadsCompletedEventHandler ApiKeyClearHeaderFieldsForServerDownloadsCompletedEvent;
        
        private ApiKeyGetCurrentSettingsCompletedEventHandler ApiKeyGetCurrentSettingsCompletedEvent;
        
        private ApiKeyKeepAliveCompletedEventHandler ApiKeyKeepAliveCompletedEvent;
        
        private ApiKeySetHeaderFieldForServerDownloadsCompletedEventHandler ApiKeySetHeaderFieldForServerDownloadsCompletedEvent;
        
        public main() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["IxveNix.main"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://dev1.chili-publish.com/CHILI/main.asmx";
            }
        }
    }
}
