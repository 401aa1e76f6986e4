/*
 * Wraps operations of a remote SOAP service as methods of the partial client class main, which
 * inherits its HTTP and SOAP transport from SoapHttpClientProtocol. Each operation appears in up
 * to four forms: a blocking call through Invoke, a Begin/End pair over BeginInvoke and EndInvoke,
 * and event-based Async overloads that go through InvokeAsync and report back by raising a
 * matching Completed event from a private handler. Every form passes the operation name plus an
 * object array of the arguments in declared order, and every reply is read from slot 0 of the
 * result array as a string. The event-based path uses one SendOrPostCallback field per operation,
 * created on the first async call and reused afterwards.
 */
namespace IxveNix {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Returns at once without waiting for the server; the outcome arrives later through the
        /// ResourceItemReplaceFileCompleted event. userState comes back unchanged in the event
        /// args, and it is also the token the base class matches in CancelAsync, so calls that may
        /// need to be cancelled separately should each get their own state object.
        /// </summary>
        public void ResourceItemReplaceFileAsync(string apiKey, string resourceName, string itemID, string fileData, object userState) {
            // The completion delegate is built only when the field is still null and then cached,
            // so later calls reuse the same instance instead of allocating a new delegate per
            // request.
            if ((this.ResourceItemReplaceFileOperationCompleted == null)) {
                this.ResourceItemReplaceFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemReplaceFileOperationCompleted);
            }
            // The operation name must equal the name of the attributed synchronous method, because
            // the base class looks up that method's SOAP action and parameter layout by this
            // string. The array must follow that method's parameter order, or values are
            // serialized under the wrong element names.
            this.InvokeAsync("ResourceItemReplaceFile", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        fileData}, this.ResourceItemReplaceFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called by the base class when the InvokeAsync request finishes; it is posted through the
        /// async operation created for the call, so handlers run on the synchronization context
        /// that was current when the call started, such as a UI thread.
        /// </summary>
        private void OnResourceItemReplaceFileOperationCompleted(object arg) {
            // With no subscriber, the reply, any error and the cancellation flag are all dropped
            // without notice, so a handler has to be attached before the call is started.
            if ((this.ResourceItemReplaceFileCompleted != null)) {
                // The base class passes its completion data as a plain object; the cast unwraps it
                // to reach the results array, the error, the cancelled flag and the caller's
                // state.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The four values are copied into the operation-specific args type; when Error is
                // set or Cancelled is true the results array carries no usable reply, so handlers
                // should check those two first.
                this.ResourceItemReplaceFileCompleted(this, new ResourceItemReplaceFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The attribute supplies the SOAPAction header and the request and response XML
        /// namespaces; Literal use with Wrapped style places all arguments inside a single element
        /// named after the operation and reads the reply from the matching response element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemReplaceFileWithPreviewOverride", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemReplaceFileWithPreviewOverride(string apiKey, string resourceName, string itemID, string fileData, string previewFileData, string previewExtension, bool isPermanentPreview) {
            // Invoke blocks the calling thread until the HTTP reply arrives; a SOAP fault from the
            // server is thrown as a SoapException and a transport failure as a WebException, so on
            // failure this method returns nothing.
            object[] results = this.Invoke("ResourceItemReplaceFileWithPreviewOverride", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        fileData,
                        previewFileData,
                        previewExtension,
                        isPermanentPreview});
            // Slot 0 holds the operation's return value; out or ref parameters would follow it,
            // and this operation declares none. A null entry casts to a null string without an
            // exception.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The returned IAsyncResult must later be passed to
        /// EndResourceItemReplaceFileWithPreviewOverride to get the reply; callback fires when the
        /// reply is ready, and asyncState is available to it through IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginResourceItemReplaceFileWithPreviewOverride(string apiKey, string resourceName, string itemID, string fileData, string previewFileData, string previewExtension, bool isPermanentPreview, System.AsyncCallback callback, object asyncState) {
            // Uses the same operation name and argument order as the synchronous method, so a
            // change to its parameter list has to be repeated here and in the Async overload.
            return this.BeginInvoke("ResourceItemReplaceFileWithPreviewOverride", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        fileData,
                        previewFileData,
                        previewExtension,
                        isPermanentPreview}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if the request begun earlier has not finished yet; a fault or transport error
        /// raised during the request is rethrown here rather than from the Begin call.
        /// </summary>
        public string EndResourceItemReplaceFileWithPreviewOverride(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Reads the reply from the first slot exactly as the synchronous method does, so both
            // forms return the same string for the same request.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, so the Completed handler receives no caller-supplied state and
        /// the call cannot be told apart from other pending calls by that state.
        /// </summary>
        public void ResourceItemReplaceFileWithPreviewOverrideAsync(string apiKey, string resourceName, string itemID, string fileData, string previewFileData, string previewExtension, bool isPermanentPreview) {
            this.ResourceItemReplaceFileWithPreviewOverrideAsync(apiKey, resourceName, itemID, fileData, previewFileData, previewExtension, isPermanentPreview, null);
        }
        
        /// <summary>
        /// Returns immediately; the string reply is delivered later through
        /// ResourceItemReplaceFileWithPreviewOverrideCompleted by way of the cached completion
        /// delegate.
        /// </summary>
        public void ResourceItemReplaceFileWithPreviewOverrideAsync(string apiKey, string resourceName, string itemID, string fileData, string previewFileData, string previewExtension, bool isPermanentPreview, object userState) {
            if ((this.ResourceItemReplaceFileWithPreviewOverrideOperationCompleted == null)) {
                this.ResourceItemReplaceFileWithPreviewOverrideOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemReplaceFileWithPreviewOverrideOperationCompleted);
            }
            // isPermanentPreview is boxed into the array and serialized as a boolean element; the
            // preview data and extension are sent as given, with no check here that they are
            // present or match each other.
            this.InvokeAsync("ResourceItemReplaceFileWithPreviewOverride", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        fileData,
                        previewFileData,
                        previewExtension,
                        isPermanentPreview}, this.ResourceItemReplaceFileWithPreviewOverrideOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the base class's generic completion data to the typed event for this operation;
        /// only callers that subscribed to ResourceItemReplaceFileWithPreviewOverrideCompleted
        /// learn the outcome.
        /// </summary>
        private void OnResourceItemReplaceFileWithPreviewOverrideOperationCompleted(object arg) {
            if ((this.ResourceItemReplaceFileWithPreviewOverrideCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event is raised with this client as the sender, so one handler shared by
                // several client instances can tell which instance finished.
                this.ResourceItemReplaceFileWithPreviewOverrideCompleted(this, new ResourceItemReplaceFileWithPreviewOverrideCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Three string arguments make up the whole request; the attribute's SOAPAction differs
        /// from the other operations only in its final segment, which must stay in step with the
        /// method name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemResetPreviews", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemResetPreviews(string apiKey, string resourceName, string itemID) {
            // Blocks until the reply arrives; resourceName and itemID are sent unchanged, and an
            // empty or null value is not rejected here but passed on to the server.
            object[] results = this.Invoke("ResourceItemResetPreviews", new object[] {
                        apiKey,
                        resourceName,
                        itemID});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the reset without blocking; the reply is obtained only by passing the returned
        /// IAsyncResult to EndResourceItemResetPreviews.
        /// </summary>
        public System.IAsyncResult BeginResourceItemResetPreviews(string apiKey, string resourceName, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemResetPreviews", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, callback, asyncState);
        }
        
        public string EndResourceItemResetPreviews(System.IAsyncResult asyncResult) {
            // EndInvoke needs the same IAsyncResult that BeginResourceItemResetPreviews returned;
            // a result from another call does not belong to this request.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ResourceItemResetPreviewsAsync(string apiKey, string resourceName, string itemID) {
            this.ResourceItemResetPreviewsAsync(apiKey, resourceName, itemID, null);
        }
        
        /// <summary>
        /// The cached ResourceItemResetPreviewsOperationCompleted delegate is shared by every async
        /// reset on this client; each call is still told apart by its userState.
        /// </summary>
        public void ResourceItemResetPreviewsAsync(string apiKey, string resourceName, string itemID, object userState) {
            if ((this.ResourceItemResetPreviewsOperationCompleted == null)) {
                this.ResourceItemResetPreviewsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemResetPreviewsOperationCompleted);
            }
            this.InvokeAsync("ResourceItemResetPreviews", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, this.ResourceItemResetPreviewsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ResourceItemResetPreviewsCompleted only when at least one handler is attached;
        /// otherwise the outcome, including an error, is discarded.
        /// </summary>
        private void OnResourceItemResetPreviewsOperationCompleted(object arg) {
            if ((this.ResourceItemResetPreviewsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResourceItemResetPreviewsCompleted(this, new ResourceItemResetPreviewsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The archive travels in fileData as a string, so any binary content has to be encoded to
        /// text by the caller before this call; no encoding or size check happens here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemsAddFromZip", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemsAddFromZip(string apiKey, string resourceName, string folderPath, string fileData) {
            // folderPath is sent exactly as given, with no normalization of separators or trailing
            // slashes on the client side.
            object[] results = this.Invoke("ResourceItemsAddFromZip", new object[] {
                        apiKey,
                        resourceName,
                        folderPath,
                        fileData});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Large fileData strings are serialized into the request body before any network activity,
        /// so memory use grows with the archive size even in this non-blocking form.
        /// </summary>
        public System.IAsyncResult BeginResourceItemsAddFromZip(string apiKey, string resourceName, string folderPath, string fileData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemsAddFromZip", new object[] {
                        apiKey,
                        resourceName,
                        folderPath,
                        fileData}, callback, asyncState);
        }
        
        public string EndResourceItemsAddFromZip(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ResourceItemsAddFromZipAsync(string apiKey, string resourceName, string folderPath, string fileData) {
            this.ResourceItemsAddFromZipAsync(apiKey, resourceName, folderPath, fileData, null);
        }
        
        /// <summary>
        /// The cached ResourceItemsAddFromZipOperationCompleted delegate routes the reply to
        /// OnResourceItemsAddFromZipOperationCompleted, which is the only place the typed Completed
        /// event is raised.
        /// </summary>
        public void ResourceItemsAddFromZipAsync(string apiKey, string resourceName, string folderPath, string fileData, object userState) {
            if ((this.ResourceItemsAddFromZipOperationCompleted == null)) {
                this.ResourceItemsAddFromZipOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemsAddFromZipOperationCompleted);
            }
            this.InvokeAsync("ResourceItemsAddFromZip", new object[] {
                        apiKey,
                        resourceName,
                        folderPath,
                        fileData}, this.ResourceItemsAddFromZipOperationCompleted, userState);
        }
        
        private void OnResourceItemsAddFromZipOperationCompleted(object arg) {
            if ((this.ResourceItemsAddFromZipCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResourceItemsAddFromZipCompleted(this, new ResourceItemsAddFromZipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The xml argument is an ordinary string element, so the serializer escapes its markup;
        /// for example "&lt;a/&gt;" is sent as "&amp;lt;a/&amp;gt;" and read back as the original
        /// text by the server's XML parser.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemSave", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemSave(string apiKey, string resourceName, string itemID, string xml) {
            // Sends the key, resource name, item ID and xml text in that order; the server's reply
            // string is returned without any parsing on this side.
            object[] results = this.Invoke("ResourceItemSave", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        xml});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginResourceItemSave(string apiKey, string resourceName, string itemID, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemSave", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        xml}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the reply of the request started by BeginResourceItemSave; calling it twice for
        /// the same IAsyncResult is not part of the pattern.
        /// </summary>
        public string EndResourceItemSave(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ResourceItemSaveAsync(string apiKey, string resourceName, string itemID, string xml) {
            this.ResourceItemSaveAsync(apiKey, resourceName, itemID, xml, null);
        }
        
        /// <summary>
        /// Returns at once; the reply reaches ResourceItemSaveCompleted handlers, with userState
        /// handed back so a caller can match the reply to the item it saved.
        /// </summary>
        public void ResourceItemSaveAsync(string apiKey, string resourceName, string itemID, string xml, object userState) {
            if ((this.ResourceItemSaveOperationCompleted == null)) {
                this.ResourceItemSaveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemSaveOperationCompleted);
            }
            this.InvokeAsync("ResourceItemSave", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        xml}, this.ResourceItemSaveOperationCompleted, userState);
        }
        
        private void OnResourceItemSaveOperationCompleted(object arg) {
            if ((this.ResourceItemSaveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the results array in ResourceItemSaveCompletedEventArgs, which exposes the
                // reply to the handler alongside the error and cancellation state.
                this.ResourceItemSaveCompleted(this, new ResourceItemSaveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the other item operations, the item is named by id here, and setName selects the
        /// metadata set; both are passed through untouched, as is the xml text.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemSaveCustomMetaData", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemSaveCustomMetaData(string apiKey, string resourceName, string id, string setName, string xml) {
            // Five arguments are sent, and their array order has to match the five parameters of
            // this method exactly, since the wrapped request is built from that order.
            object[] results = this.Invoke("ResourceItemSaveCustomMetaData", new object[] {
                        apiKey,
                        resourceName,
                        id,
                        setName,
                        xml});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginResourceItemSaveCustomMetaData(string apiKey, string resourceName, string id, string setName, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemSaveCustomMetaData", new object[] {
                        apiKey,
                        resourceName,
                        id,
                        setName,
                        xml}, callback, asyncState);
        }
        
        public string EndResourceItemSaveCustomMetaData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ResourceItemSaveCustomMetaDataAsync(string apiKey, string resourceName, string id, string setName, string xml) {
            this.ResourceItemSaveCustomMetaDataAsync(apiKey, resourceName, id, setName, xml, null);
        }
        
        /// <summary>
        /// Shares the lazy delegate set-up with the other Async methods; only the field, the
        /// handler and the operation name differ.
        /// </summary>
        public void ResourceItemSaveCustomMetaDataAsync(string apiKey, string resourceName, string id, string setName, string xml, object userState) {
            if ((this.ResourceItemSaveCustomMetaDataOperationCompleted == null)) {
                this.ResourceItemSaveCustomMetaDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemSaveCustomMetaDataOperationCompleted);
            }
            this.InvokeAsync("ResourceItemSaveCustomMetaData", new object[] {
                        apiKey,
                        resourceName,
                        id,
                        setName,
                        xml}, this.ResourceItemSaveCustomMetaDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion of the metadata save to ResourceItemSaveCustomMetaDataCompleted,
        /// creating the typed args only when a subscriber exists.
        /// </summary>
        private void OnResourceItemSaveCustomMetaDataOperationCompleted(object arg) {
            if ((this.ResourceItemSaveCustomMetaDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResourceItemSaveCustomMetaDataCompleted(this, new ResourceItemSaveCustomMetaDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A read request: the settings come back as the returned string, and the client does not
        /// parse or cache them, so each call goes to the server again.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceLibraryGetSettings", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceLibraryGetSettings(string apiKey, string resourceName, string libraryName) {
            object[] results = this.Invoke("ResourceLibraryGetSettings", new object[] {
                        apiKey,
                        resourceName,
                        libraryName});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginResourceLibraryGetSettings(string apiKey, string resourceName, string libraryName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceLibraryGetSettings", new object[] {
                        apiKey,
                        resourceName,
                        libraryName}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the settings string from slot 0 of the completed request's results, or rethrows
        /// the error that ended that request.
        /// </summary>
        public string EndResourceLibraryGetSettings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ResourceLibraryGetSettingsAsync(string apiKey, string resourceName, string libraryName) {
            this.ResourceLibraryGetSettingsAsync(apiKey, resourceName, libraryName, null);
        }
        
        public void ResourceLibraryGetSettingsAsync(string apiKey, string resourceName, string libraryName, object userState) {
            if ((this.ResourceLibraryGetSettingsOperationCompleted == null)) {
                this.ResourceLibraryGetSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceLibraryGetSettingsOperationCompleted);
            }
            this.InvokeAsync("ResourceLibraryGetSettings", new object[] {
                        apiKey,
                        resourceName,
                        libraryName}, this.ResourceLibraryGetSettingsOperationCompleted, userState);
        }
        
        private void OnResourceLibraryGetSettingsOperationCompleted(object arg) {
            if ((this.ResourceLibraryGetSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResourceLibraryGetSettingsCompleted(this, new ResourceLibraryGetSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends settings text for one library of a resource; xml is escaped as element text, just
        /// as in ResourceItemSave.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceLibrarySaveSettings", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceLibrarySaveSettings(string apiKey, string resourceName, string libraryName, string xml) {
            object[] results = this.Invoke("ResourceLibrarySaveSettings", new object[] {
                        apiKey,
                        resourceName,
                        libraryName,
                        xml});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginResourceLibrarySaveSettings(string apiKey, string resourceName, string libraryName, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceLibrarySaveSettings", new object[] {
                        apiKey,
                        resourceName,
                        libraryName,
                        xml}, callback, asyncState);
        }
        
        public string EndResourceLibrarySaveSettings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ResourceLibrarySaveSettingsAsync(string apiKey, string resourceName, string libraryName, string xml) {
            this.ResourceLibrarySaveSettingsAsync(apiKey, resourceName, libraryName, xml, null);
        }
        
        /// <summary>
        /// The completion delegate field is filled on first use; later calls skip the construction
        /// and go straight to InvokeAsync.
        /// </summary>
        public void ResourceLibrarySaveSettingsAsync(string apiKey, string resourceName, string libraryName, string xml, object userState) {
            if ((this.ResourceLibrarySaveSettingsOperationCompleted == null)) {
                this.ResourceLibrarySaveSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceLibrarySaveSettingsOperationCompleted);
            }
            this.InvokeAsync("ResourceLibrarySaveSettings", new object[] {
                        apiKey,
                        resourceName,
                        libraryName,
                        xml}, this.ResourceLibrarySaveSettingsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the outcome of the settings save to ResourceLibrarySaveSettingsCompleted
        /// handlers on the context captured when the call began.
        /// </summary>
        private void OnResourceLibrarySaveSettingsOperationCompleted(object arg) {
            if ((this.ResourceLibrarySaveSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResourceLibrarySaveSettingsCompleted(this, new ResourceLibrarySaveSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the API key, so the request wraps a single element; the listing is returned
        /// as one string for the caller to parse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceList", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceList(string apiKey) {
            // A one-element array is still required, because the base class always expects the
            // arguments as an array even when there is only one.
            object[] results = this.Invoke("ResourceList", new object[] {
                        apiKey});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginResourceList(string apiKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceList", new object[] {
                        apiKey}, callback, asyncState);
        }
        
        public string EndResourceList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ResourceListAsync(string apiKey) {
            this.ResourceListAsync(apiKey, null);
        }
        
        /// <summary>
        /// Starts the listing without blocking; the string reply appears later in
        /// ResourceListCompletedEventArgs.
        /// </summary>
        public void ResourceListAsync(string apiKey, object userState) {
            if ((this.ResourceListOperationCompleted == null)) {
                this.ResourceListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceListOperationCompleted);
            }
            this.InvokeAsync("ResourceList", new object[] {
                        apiKey}, this.ResourceListOperationCompleted, userState);
        }
        
        private void OnResourceListOperationCompleted(object arg) {
            if ((this.ResourceListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResourceListCompleted(this, new ResourceListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// name is sent as the search text without trimming or escaping beyond normal XML
        /// serialization; any matching rules are applied by the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceSearch", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceSearch(string apiKey, string resourceName, string name) {
            object[] results = this.Invoke("ResourceSearch", new object[] {
                        apiKey,
                        resourceName,
                        name});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginResourceSearch(string apiKey, string resourceName, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceSearch", new object[] {
                        apiKey,
                        resourceName,
                        name}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a search started by BeginResourceSearch and returns its result string, or
        /// rethrows the failure of that request.
        /// </summary>
        public string EndResourceSearch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ResourceSearchAsync(string apiKey, string resourceName, string name) {
            this.ResourceSearchAsync(apiKey, resourceName, name, null);
        }
        
        public void ResourceSearchAsync(string apiKey, string resourceName, string name, object userState) {
            if ((this.ResourceSearchOperationCompleted == null)) {
                this.ResourceSearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceSearchOperationCompleted);
            }
            this.InvokeAsync("ResourceSearch", new object[] {
                        apiKey,
                        resourceName,
                        name}, this.ResourceSearchOperationCompleted, userState);
        }
        
        private void OnResourceSearchOperationCompleted(object arg) {
            if ((this.ResourceSearchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResourceSearchCompleted(this, new ResourceSearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// All IDs travel in one string parameter, so whatever list format the server expects, such
        /// as a separator between IDs, has to be built by the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceSearchByIDs", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceSearchByIDs(string apiKey, string resourceName, string IDs) {
            object[] results = this.Invoke("ResourceSearchByIDs", new object[] {
                        apiKey,
                        resourceName,
                        IDs});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginResourceSearchByIDs(string apiKey, string resourceName, string IDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceSearchByIDs", new object[] {
                        apiKey,
                        resourceName,
                        IDs}, callback, asyncState);
        }
        
        public string EndResourceSearchByIDs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ResourceSearchByIDsAsync(string apiKey, string resourceName, string IDs) {
            this.ResourceSearchByIDsAsync(apiKey, resourceName, IDs, null);
        }
        
        /// <summary>
        /// Starts the ID lookup without blocking; the reply is raised through
        /// ResourceSearchByIDsCompleted together with the userState passed here.
        /// </summary>
        public void ResourceSearchByIDsAsync(string apiKey, string resourceName, string IDs, object userState) {
            if ((this.ResourceSearchByIDsOperationCompleted == null)) {
                this.ResourceSearchByIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceSearchByIDsOperationCompleted);
            }
            this.InvokeAsync("ResourceSearchByIDs", new object[] {
                        apiKey,
                        resourceName,
                        IDs}, this.ResourceSearchByIDsOperationCompleted, userState);
        }
        
        private void OnResourceSearchByIDsOperationCompleted(object arg) {
            if ((this.ResourceSearchByIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResourceSearchByIDsCompleted(this, new ResourceSearchByIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// includeSubDirectories is boxed and serialized as a boolean element, and parentFolderPath
        /// is sent unchanged, so false limits the request to the given folder only as far as the
        /// server honors it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceSearchInFolder", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceSearchInFolder(string apiKey, string resourceName, string parentFolderPath, bool includeSubDirectories, string name) {
            object[] results = this.Invoke("ResourceSearchInFolder", new object[] {
                        apiKey,
                        resourceName,
                        parentFolderPath,
                        includeSubDirectories,
                        name});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The argument order here, with the boolean between the folder path and the name, has to
        /// match the synchronous method's parameter order.
        /// </summary>
        public System.IAsyncResult BeginResourceSearchInFolder(string apiKey, string resourceName, string parentFolderPath, bool includeSubDirectories, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceSearchInFolder", new object[] {
                        apiKey,
                        resourceName,
                        parentFolderPath,
                        includeSubDirectories,
                        name}, callback, asyncState);
        }
        
        public string EndResourceSearchInFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ResourceSearchInFolderAsync(string apiKey, string resourceName, string parentFolderPath, bool includeSubDirectories, string name) {
            this.ResourceSearchInFolderAsync(apiKey, resourceName, parentFolderPath, includeSubDirectories, name, null);
        }
        
        public void ResourceSearchInFolderAsync(string apiKey, string resourceName, string parentFolderPath, bool includeSubDirectories, string name, object userState) {
            if ((this.ResourceSearchInFolderOperationCompleted == null)) {
                this.ResourceSearchInFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceSearchInFolderOperationCompleted);
            }
            this.InvokeAsync("ResourceSearchInFolder", new object[] {
                        apiKey,
                        resourceName,
                        parentFolderPath,
                        includeSubDirectories,
                        name}, this.ResourceSearchInFolderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ResourceSearchInFolderCompleted when a handler is attached; otherwise the folder
        /// search result and any error are discarded.
        /// </summary>
        private void OnResourceSearchInFolderOperationCompleted(object arg) {
            if ((this.ResourceSearchInFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResourceSearchInFolderCompleted(this, new ResourceSearchInFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// pageSize and pageNum are sent as plain integers with no range check on this side; for
        /// example pageSize 20 and pageNum 3 reach the server as 20 and 3, and zero or negative
        /// values are passed through unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceSearchPaged", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceSearchPaged(string apiKey, string resourceName, string name, int pageSize, int pageNum) {
            // The paged search sends five arguments in declared order; whether page numbers start
            // at zero or one is decided by the server, not by this client.
            object[] results = this.Invoke("ResourceSearchPaged", new object[] {
                        apiKey,
                        resourceName,
                        name,
                        pageSize,
                        pageNum});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begins the paged search without blocking; pass the returned IAsyncResult to
        /// EndResourceSearchPaged to get that page's reply string.
        /// </summary>
        public System.IAsyncResult BeginResourceSearchPaged(string apiKey, string resourceName, string name, int pageSize, int pageNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceSearchPaged", new object[] {
                        apiKey,
                        resourceName,
                        name,
                        pageSize,
                        pageNum}, callback, asyncState);
        }
        
        public string EndResourceSearchPaged(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, so handlers of the paged search get no caller state to tell
        /// several pending page requests apart.
        /// </summary>
        public void ResourceSearchPagedAsync(string apiKey, string resourceName, string name, int pageSize, int pageNum) {
            this.ResourceSearchPagedAsync(apiKey, resourceName, name, pageSize, pageNum, null);
        }
        
        /// <summary>
        /// Each page request started here is independent; to load several pages at once, give each
        /// call its own userState so replies can be matched to their page numbers.
        /// </summary>
        public void ResourceSearchPagedAsync(string apiKey, string resourceName, string name, int pageSize, int pageNum, object userState) {
            if ((this.ResourceSearchPagedOperationCompleted == null)) {
                this.ResourceSearchPagedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceSearchPagedOperationCompleted);
            }
            // The cached ResourceSearchPagedOperationCompleted delegate receives the completion
            // and hands it to the handler bound to that field on first use.
            this.InvokeAsync("ResourceSearchPaged", new object[] {
                        apiKey,
                        resourceName,
                        name,
                        pageSize,
                        pageNum}, this.ResourceSearchPagedOperationCompleted, userState);
        }
    }
}
