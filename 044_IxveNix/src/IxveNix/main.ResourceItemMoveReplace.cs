namespace IxveNix {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event ResourceItemGetByIdOrPathCompletedEventHandler ResourceItemGetByIdOrPathCompleted;
        
        /// <remarks/>
        public event ResourceItemGetByNameCompletedEventHandler ResourceItemGetByNameCompleted;
        
        /// <remarks/>
        public event ResourceItemGetByPathCompletedEventHandler ResourceItemGetByPathCompleted;
        
        /// <remarks/>
        public event ResourceItemGetCacheInfoCompletedEventHandler ResourceItemGetCacheInfoCompleted;
        
        /// <remarks/>
        public event ResourceItemGetCustomMetaDataCompletedEventHandler ResourceItemGetCustomMetaDataCompleted;
        
        /// <remarks/>
        public event ResourceItemGetDefinitionXMLCompletedEventHandler ResourceItemGetDefinitionXMLCompleted;
        
        /// <remarks/>
        public event ResourceItemGetHistoryCompletedEventHandler ResourceItemGetHistoryCompleted;
        
        /// <remarks/>
        public event ResourceItemGetPrivateInfoCompletedEventHandler ResourceItemGetPrivateInfoCompleted;
        
        /// <remarks/>
        public event ResourceItemGetTransformedURLCompletedEventHandler ResourceItemGetTransformedURLCompleted;
        
        /// <remarks/>
        public event ResourceItemGetTransformedURLWithDebugInfoCompletedEventHandler ResourceItemGetTransformedURLWithDebugInfoCompleted;
        
        /// <remarks/>
        public event ResourceItemGetURLCompletedEventHandler ResourceItemGetURLCompleted;
        
        /// <remarks/>
        public event ResourceItemGetURLForAnonymousUserCompletedEventHandler ResourceItemGetURLForAnonymousUserCompleted;
        
        /// <remarks/>
        public event ResourceItemGetURLWithDebugInfoCompletedEventHandler ResourceItemGetURLWithDebugInfoCompleted;
        
        /// <remarks/>
        public event ResourceItemGetXMLCompletedEventHandler ResourceItemGetXMLCompleted;
        
        /// <remarks/>
        public event AdsGetFromURLCompletedEventHandler AdsGetFromURLCompleted;
        
        /// <remarks/>
        public event ApiKeyClearHeaderFieldsForServerDownloadsCompletedEventHandler ApiKeyClearHeaderFieldsForServerDownloadsCompleted;
        
        /// <remarks/>
        public event ApiKeyGetCurrentSettingsCompletedEventHandler ApiKeyGetCurrentSettingsCompleted;
        
        /// <remarks/>
        public event ApiKeyKeepAliveCompletedEventHandler ApiKeyKeepAliveCompleted;
        
        /// <remarks/>
        public event ApiKeySetHeaderFieldForServerDownloadsCompletedEventHandler ApiKeySetHeaderFieldForServerDownloadsCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemMove", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemMove(string apiKey, string resourceName, string itemID, string newName, string newFolderPath) {
            // The name passed to Invoke must match this method's name, because the base class
            // finds the SOAP attribute above by that name. Renaming the method alone breaks the
            // call. The array order must follow the signature, since the serializer maps values by
            // position.
            object[] results = this.Invoke("ResourceItemMove", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        newName,
                        newFolderPath});
            // With the wrapped literal style the response holds one element, which becomes
            // results[0]. A SOAP fault never reaches this line, because Invoke throws it as an
            // exception. A missing return value casts to null rather than failing.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemMove(string apiKey, string resourceName, string itemID, string newName, string newFolderPath, System.AsyncCallback callback, object asyncState) {
            // Unlike the Async pattern below, the callback here is not posted to a synchronization
            // context and may run on a worker thread.
            return this.BeginInvoke("ResourceItemMove", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        newName,
                        newFolderPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemMove(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows any exception from the call. It must receive the IAsyncResult
            // from the matching BeginResourceItemMove.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemMoveAsync(string apiKey, string resourceName, string itemID, string newName, string newFolderPath) {
            // A null userState gives the completion event no token to tell this call apart from
            // others in flight.
            this.ResourceItemMoveAsync(apiKey, resourceName, itemID, newName, newFolderPath, null);
        }
        
        /// <remarks/>
        public void ResourceItemMoveAsync(string apiKey, string resourceName, string itemID, string newName, string newFolderPath, object userState) {
            // The callback is created once and reused by every later call. InvokeAsync posts it to
            // the context current when the call starts, so handlers run on the caller's thread
            // when one exists, such as a UI thread.
            if ((this.ResourceItemMoveOperationCompleted == null)) {
                this.ResourceItemMoveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemMoveOperationCompleted);
            }
            this.InvokeAsync("ResourceItemMove", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        newName,
                        newFolderPath}, this.ResourceItemMoveOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per InvokeAsync with the outcome of that call.
        /// </summary>
        private void OnResourceItemMoveOperationCompleted(object arg) {
            // With no subscriber, the result and any error are dropped silently. Nothing is thrown
            // and nothing is logged.
            if ((this.ResourceItemMoveCompleted != null)) {
                // InvokeAsync always hands this callback an InvokeCompletedEventArgs, so the cast
                // holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Errors and cancellation are carried in the event args. Reading Result on a
                // failed call rethrows the stored error.
                this.ResourceItemMoveCompleted(this, new ResourceItemMoveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemRemovePreviewOverride", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemRemovePreviewOverride(string apiKey, string resourceName, string itemID) {
            // The operation name must match the method name and the SOAP attribute. Argument order
            // must match the signature.
            object[] results = this.Invoke("ResourceItemRemovePreviewOverride", new object[] {
                        apiKey,
                        resourceName,
                        itemID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemRemovePreviewOverride(string apiKey, string resourceName, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemRemovePreviewOverride", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemRemovePreviewOverride(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemRemovePreviewOverrideAsync(string apiKey, string resourceName, string itemID) {
            // A null userState gives no token to tell concurrent calls apart in the event.
            this.ResourceItemRemovePreviewOverrideAsync(apiKey, resourceName, itemID, null);
        }
        
        /// <remarks/>
        public void ResourceItemRemovePreviewOverrideAsync(string apiKey, string resourceName, string itemID, object userState) {
            // The callback is created lazily once and shared by all calls to this operation.
            if ((this.ResourceItemRemovePreviewOverrideOperationCompleted == null)) {
                this.ResourceItemRemovePreviewOverrideOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemRemovePreviewOverrideOperationCompleted);
            }
            this.InvokeAsync("ResourceItemRemovePreviewOverride", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, this.ResourceItemRemovePreviewOverrideOperationCompleted, userState);
        }
        
        private void OnResourceItemRemovePreviewOverrideOperationCompleted(object arg) {
            // With no subscriber, the outcome, including any error, is discarded.
            if ((this.ResourceItemRemovePreviewOverrideCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResourceItemRemovePreviewOverrideCompleted(this, new ResourceItemRemovePreviewOverrideCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemReplaceFile", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemReplaceFile(string apiKey, string resourceName, string itemID, string fileData) {
            // The operation name must match the method and attribute. fileData is sent as given,
            // as a plain string element.
            object[] results = this.Invoke("ResourceItemReplaceFile", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        fileData});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemReplaceFile(string apiKey, string resourceName, string itemID, string fileData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemReplaceFile", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        fileData}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemReplaceFile(System.IAsyncResult asyncResult) {
            // Rethrows any error captured during the asynchronous call.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemReplaceFileAsync(string apiKey, string resourceName, string itemID, string fileData) {
            // Forwards with a null userState, so overlapping calls cannot be told apart on
            // completion.
            this.ResourceItemReplaceFileAsync(apiKey, resourceName, itemID, fileData, null);
        }
    }
}
