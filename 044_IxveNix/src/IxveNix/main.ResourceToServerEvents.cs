/*
 * Declares completion events for operations on resource items, the resource library, resource
 * searches and the server, on the class main, which derives from the .NET SOAP HTTP client
 * protocol. There is one event per operation, and each is typed by its own handler delegate.
 * Callers attach handlers with += and detach them with -=.
 */
namespace IxveNix {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// As a field-like event, this keeps its subscribers in a private delegate field of main.
        /// That field is null until the first handler is attached, and code outside the class can
        /// only add or remove handlers, not raise or clear the event.
        /// </summary>
        public event ResourceItemMoveCompletedEventHandler ResourceItemMoveCompleted;
        
        public event ResourceItemRemovePreviewOverrideCompletedEventHandler ResourceItemRemovePreviewOverrideCompleted;
        
        public event ResourceItemReplaceFileCompletedEventHandler ResourceItemReplaceFileCompleted;
        
        public event ResourceItemReplaceFileWithPreviewOverrideCompletedEventHandler ResourceItemReplaceFileWithPreviewOverrideCompleted;
        
        public event ResourceItemResetPreviewsCompletedEventHandler ResourceItemResetPreviewsCompleted;
        
        public event ResourceItemsAddFromZipCompletedEventHandler ResourceItemsAddFromZipCompleted;
        
        public event ResourceItemSaveCompletedEventHandler ResourceItemSaveCompleted;
        
        public event ResourceItemSaveCustomMetaDataCompletedEventHandler ResourceItemSaveCustomMetaDataCompleted;
        
        public event ResourceLibraryGetSettingsCompletedEventHandler ResourceLibraryGetSettingsCompleted;
        
        public event ResourceLibrarySaveSettingsCompletedEventHandler ResourceLibrarySaveSettingsCompleted;
        
        public event ResourceListCompletedEventHandler ResourceListCompleted;
        
        /// <summary>
        /// Each search variant has its own event, so a handler attached here hears nothing from the
        /// by-IDs, in-folder or paged searches.
        /// </summary>
        public event ResourceSearchCompletedEventHandler ResourceSearchCompleted;
        
        public event ResourceSearchByIDsCompletedEventHandler ResourceSearchByIDsCompleted;
        
        public event ResourceSearchInFolderCompletedEventHandler ResourceSearchInFolderCompleted;
        
        public event ResourceSearchPagedCompletedEventHandler ResourceSearchPagedCompleted;
        
        /// <summary>
        /// This is separate from the plain paged event above, so the sorted and unsorted paged
        /// searches need separate subscriptions.
        /// </summary>
        public event ResourceSearchPagedWithSortingCompletedEventHandler ResourceSearchPagedWithSortingCompleted;
        
        public event ServerDeleteAllSaveSystemFileInfosCompletedEventHandler ServerDeleteAllSaveSystemFileInfosCompleted;
        
        public event ServerDeleteSavedSystemInfoXMLCompletedEventHandler ServerDeleteSavedSystemInfoXMLCompleted;
        
        public event ServerGetLicenseInfoCompletedEventHandler ServerGetLicenseInfoCompleted;
        
        public event ServerGetLoggingSettingsCompletedEventHandler ServerGetLoggingSettingsCompleted;
        
        public event ServerGetSavedSystemInfoListCompletedEventHandler ServerGetSavedSystemInfoListCompleted;
        
        public event ServerGetSavedSystemInfoXMLCompletedEventHandler ServerGetSavedSystemInfoXMLCompleted;
        
        public event ServerGetSettingsCompletedEventHandler ServerGetSettingsCompleted;
        
        public event ServerGetSystemInfoCompletedEventHandler ServerGetSystemInfoCompleted;
        
        /// <summary>
        /// This is distinct from ServerGetLicenseInfoCompleted, and each needs its own handler.
        /// </summary>
        public event ServerLicenseRequestCompletedEventHandler ServerLicenseRequestCompleted;
    }
}
