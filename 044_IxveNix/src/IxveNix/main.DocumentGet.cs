namespace IxveNix {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Passes a null userState. Such a call can't be told apart from other null-state calls in
        /// the completed event, and can't be cancelled on its own by state.
        /// </summary>
        public void DocumentGetDocumentEventActionsAsync(string apiKey, string itemID) {
            this.DocumentGetDocumentEventActionsAsync(apiKey, itemID, null);
        }
        
        /// <summary>
        /// Starts the request without blocking. The result arrives through the completion handler
        /// below, not as a return value.
        /// </summary>
        public void DocumentGetDocumentEventActionsAsync(string apiKey, string itemID, object userState) {
            // The callback delegate is created on first use and then reused, so every asynchronous
            // call of this operation shares one instance instead of allocating a new one per call.
            if ((this.DocumentGetDocumentEventActionsOperationCompleted == null)) {
                this.DocumentGetDocumentEventActionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetDocumentEventActionsOperationCompleted);
            }
            // The operation name must match the name of a method on this class carrying the SOAP
            // method attribute, because the base class looks up the request metadata by that name.
            // The array order must match that method's parameter order.
            this.InvokeAsync("DocumentGetDocumentEventActions", new object[] {
                        apiKey,
                        itemID}, this.DocumentGetDocumentEventActionsOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when InvokeAsync finishes. It is posted through the operation's synchronization
        /// context, so on a UI thread the handler runs on that thread.
        /// </summary>
        private void OnDocumentGetDocumentEventActionsOperationCompleted(object arg) {
            // When this.cz is null the finished result, including any error, is silently dropped.
            if ((this.cz != null)) {
                // InvokeAsync always hands its callback an InvokeCompletedEventArgs, so this cast
                // holds for every call started by the method above.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are forwarded unchanged, so a failed or cancelled call still
                // raises the event rather than throwing on the worker thread.
                this.cz(this, new DocumentGetDocumentEventActionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Literal use with the Wrapped style sends the parameters inside one element named after
        /// the operation. The action URI here must stay in step with the service's contract, or the
        /// server will reject the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetEditorURL", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetEditorURL(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, bool viewerOnly, bool forAnonymousUser) {
            // Synchronous call that blocks until the response arrives. A SOAP fault is raised as
            // SoapException and a transport failure as WebException. The array order must match
            // the parameter order declared on this method.
            object[] results = this.Invoke("DocumentGetEditorURL", new object[] {
                        apiKey,
                        itemID,
                        workSpaceID,
                        viewPrefsID,
                        constraintsID,
                        viewerOnly,
                        forAnonymousUser});
            // With the wrapped style the single return value is the first element of the results
            // array. It is null if the server sends no value.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begins the call and returns at once. The caller must pass the returned IAsyncResult to
        /// EndDocumentGetEditorURL to collect the result and any exception.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetEditorURL(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, bool viewerOnly, bool forAnonymousUser, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetEditorURL", new object[] {
                        apiKey,
                        itemID,
                        workSpaceID,
                        viewPrefsID,
                        constraintsID,
                        viewerOnly,
                        forAnonymousUser}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching Begin call finishes. Exceptions from the call are rethrown
        /// here, not in the callback passed to Begin.
        /// </summary>
        public string EndDocumentGetEditorURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Shorthand for the overload below with a null userState.
        /// </summary>
        public void DocumentGetEditorURLAsync(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, bool viewerOnly, bool forAnonymousUser) {
            this.DocumentGetEditorURLAsync(apiKey, itemID, workSpaceID, viewPrefsID, constraintsID, viewerOnly, forAnonymousUser, null);
        }
        
        /// <summary>
        /// The userState comes back in the completed event args. A non-null value can also be
        /// handed to CancelAsync to cancel just this call.
        /// </summary>
        public void DocumentGetEditorURLAsync(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, bool viewerOnly, bool forAnonymousUser, object userState) {
            // The delegate is created lazily and kept for later calls, the same as for every other
            // operation in this class.
            if ((this.DocumentGetEditorURLOperationCompleted == null)) {
                this.DocumentGetEditorURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetEditorURLOperationCompleted);
            }
            // The operation name and argument order must match the synchronous
            // DocumentGetEditorURL method, because its attribute supplies the request metadata.
            this.InvokeAsync("DocumentGetEditorURL", new object[] {
                        apiKey,
                        itemID,
                        workSpaceID,
                        viewPrefsID,
                        constraintsID,
                        viewerOnly,
                        forAnonymousUser}, this.DocumentGetEditorURLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for DocumentGetEditorURLAsync. It is posted through the
        /// synchronization context captured when the call started.
        /// </summary>
        private void OnDocumentGetEditorURLOperationCompleted(object arg) {
            // When this.da is null the result of the asynchronous call is discarded.
            if ((this.da != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.da(this, new DocumentGetEditorURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wrapped literal binding as the other operations. Only the action URI and the
        /// element name differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetFoldingViewerURL", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetFoldingViewerURL(string apiKey, string itemID, string foldingSettingsID, string modXML) {
            object[] results = this.Invoke("DocumentGetFoldingViewerURL", new object[] {
                        apiKey,
                        itemID,
                        foldingSettingsID,
                        modXML});
            // The single string return value is at index 0 of the wrapped response.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Must be paired with EndDocumentGetFoldingViewerURL on the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetFoldingViewerURL(string apiKey, string itemID, string foldingSettingsID, string modXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetFoldingViewerURL", new object[] {
                        apiKey,
                        itemID,
                        foldingSettingsID,
                        modXML}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault raised by the call started in BeginDocumentGetFoldingViewerURL.
        /// </summary>
        public string EndDocumentGetFoldingViewerURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentGetFoldingViewerURLAsync(string apiKey, string itemID, string foldingSettingsID, string modXML) {
            this.DocumentGetFoldingViewerURLAsync(apiKey, itemID, foldingSettingsID, modXML, null);
        }
        
        /// <summary>
        /// Argument order here must match the synchronous DocumentGetFoldingViewerURL method, whose
        /// attribute the base class reads by name.
        /// </summary>
        public void DocumentGetFoldingViewerURLAsync(string apiKey, string itemID, string foldingSettingsID, string modXML, object userState) {
            if ((this.DocumentGetFoldingViewerURLOperationCompleted == null)) {
                this.DocumentGetFoldingViewerURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetFoldingViewerURLOperationCompleted);
            }
            this.InvokeAsync("DocumentGetFoldingViewerURL", new object[] {
                        apiKey,
                        itemID,
                        foldingSettingsID,
                        modXML}, this.DocumentGetFoldingViewerURLOperationCompleted, userState);
        }
        
        private void OnDocumentGetFoldingViewerURLOperationCompleted(object arg) {
            // When this.db is null the result is dropped.
            if ((this.db != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.db(this, new DocumentGetFoldingViewerURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same seven parameters as DocumentGetEditorURL but is bound to a different
        /// action and element name. Swapping the two names changes which server operation is
        /// called.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetHTMLEditorURL", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetHTMLEditorURL(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, bool viewerOnly, bool forAnonymousUser) {
            // The two booleans are boxed into the argument array and serialized as XML boolean
            // values.
            object[] results = this.Invoke("DocumentGetHTMLEditorURL", new object[] {
                        apiKey,
                        itemID,
                        workSpaceID,
                        viewPrefsID,
                        constraintsID,
                        viewerOnly,
                        forAnonymousUser});
            // The single return value sits at index 0.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Pair with EndDocumentGetHTMLEditorURL on the same IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetHTMLEditorURL(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, bool viewerOnly, bool forAnonymousUser, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetHTMLEditorURL", new object[] {
                        apiKey,
                        itemID,
                        workSpaceID,
                        viewPrefsID,
                        constraintsID,
                        viewerOnly,
                        forAnonymousUser}, callback, asyncState);
        }
        
        public string EndDocumentGetHTMLEditorURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentGetHTMLEditorURLAsync(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, bool viewerOnly, bool forAnonymousUser) {
            this.DocumentGetHTMLEditorURLAsync(apiKey, itemID, workSpaceID, viewPrefsID, constraintsID, viewerOnly, forAnonymousUser, null);
        }
        
        /// <summary>
        /// The argument order must match the synchronous DocumentGetHTMLEditorURL method.
        /// </summary>
        public void DocumentGetHTMLEditorURLAsync(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, bool viewerOnly, bool forAnonymousUser, object userState) {
            if ((this.DocumentGetHTMLEditorURLOperationCompleted == null)) {
                this.DocumentGetHTMLEditorURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetHTMLEditorURLOperationCompleted);
            }
            this.InvokeAsync("DocumentGetHTMLEditorURL", new object[] {
                        apiKey,
                        itemID,
                        workSpaceID,
                        viewPrefsID,
                        constraintsID,
                        viewerOnly,
                        forAnonymousUser}, this.DocumentGetHTMLEditorURLOperationCompleted, userState);
        }
        
        private void OnDocumentGetHTMLEditorURLOperationCompleted(object arg) {
            // When this.dc is null the result is dropped.
            if ((this.dc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dc(this, new DocumentGetHTMLEditorURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetHTMLFoldingViewerURL", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetHTMLFoldingViewerURL(string apiKey, string itemID, string foldingSettingsID, string modXML) {
            object[] results = this.Invoke("DocumentGetHTMLFoldingViewerURL", new object[] {
                        apiKey,
                        itemID,
                        foldingSettingsID,
                        modXML});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Pair with EndDocumentGetHTMLFoldingViewerURL.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetHTMLFoldingViewerURL(string apiKey, string itemID, string foldingSettingsID, string modXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetHTMLFoldingViewerURL", new object[] {
                        apiKey,
                        itemID,
                        foldingSettingsID,
                        modXML}, callback, asyncState);
        }
        
        public string EndDocumentGetHTMLFoldingViewerURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentGetHTMLFoldingViewerURLAsync(string apiKey, string itemID, string foldingSettingsID, string modXML) {
            this.DocumentGetHTMLFoldingViewerURLAsync(apiKey, itemID, foldingSettingsID, modXML, null);
        }
        
        /// <summary>
        /// The argument order must match the synchronous method of the same name.
        /// </summary>
        public void DocumentGetHTMLFoldingViewerURLAsync(string apiKey, string itemID, string foldingSettingsID, string modXML, object userState) {
            if ((this.DocumentGetHTMLFoldingViewerURLOperationCompleted == null)) {
                this.DocumentGetHTMLFoldingViewerURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetHTMLFoldingViewerURLOperationCompleted);
            }
            this.InvokeAsync("DocumentGetHTMLFoldingViewerURL", new object[] {
                        apiKey,
                        itemID,
                        foldingSettingsID,
                        modXML}, this.DocumentGetHTMLFoldingViewerURLOperationCompleted, userState);
        }
        
        private void OnDocumentGetHTMLFoldingViewerURLOperationCompleted(object arg) {
            // When this.dd is null the result is dropped.
            if ((this.dd != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dd(this, new DocumentGetHTMLFoldingViewerURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the editor URL parameters without the two boolean flags. Passing the flags here
        /// would misalign the argument array against the declared parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetHTMLPreload", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetHTMLPreload(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID) {
            object[] results = this.Invoke("DocumentGetHTMLPreload", new object[] {
                        apiKey,
                        itemID,
                        workSpaceID,
                        viewPrefsID,
                        constraintsID});
            // The response's single value is at index 0.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Pair with EndDocumentGetHTMLPreload.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetHTMLPreload(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetHTMLPreload", new object[] {
                        apiKey,
                        itemID,
                        workSpaceID,
                        viewPrefsID,
                        constraintsID}, callback, asyncState);
        }
        
        public string EndDocumentGetHTMLPreload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentGetHTMLPreloadAsync(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID) {
            this.DocumentGetHTMLPreloadAsync(apiKey, itemID, workSpaceID, viewPrefsID, constraintsID, null);
        }
        
        /// <summary>
        /// The argument order must match the synchronous DocumentGetHTMLPreload method.
        /// </summary>
        public void DocumentGetHTMLPreloadAsync(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, object userState) {
            if ((this.DocumentGetHTMLPreloadOperationCompleted == null)) {
                this.DocumentGetHTMLPreloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetHTMLPreloadOperationCompleted);
            }
            this.InvokeAsync("DocumentGetHTMLPreload", new object[] {
                        apiKey,
                        itemID,
                        workSpaceID,
                        viewPrefsID,
                        constraintsID}, this.DocumentGetHTMLPreloadOperationCompleted, userState);
        }
        
        private void OnDocumentGetHTMLPreloadOperationCompleted(object arg) {
            // When this.de is null the result is dropped.
            if ((this.de != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.de(this, new DocumentGetHTMLPreloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same parameters as DocumentGetHTMLPreload but bound to a separate action, so the two
        /// names must not be swapped.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetHTMLPreloadURL", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetHTMLPreloadURL(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID) {
            object[] results = this.Invoke("DocumentGetHTMLPreloadURL", new object[] {
                        apiKey,
                        itemID,
                        workSpaceID,
                        viewPrefsID,
                        constraintsID});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Pair with EndDocumentGetHTMLPreloadURL.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetHTMLPreloadURL(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetHTMLPreloadURL", new object[] {
                        apiKey,
                        itemID,
                        workSpaceID,
                        viewPrefsID,
                        constraintsID}, callback, asyncState);
        }
        
        public string EndDocumentGetHTMLPreloadURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentGetHTMLPreloadURLAsync(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID) {
            this.DocumentGetHTMLPreloadURLAsync(apiKey, itemID, workSpaceID, viewPrefsID, constraintsID, null);
        }
        
        /// <summary>
        /// The argument order must match the synchronous DocumentGetHTMLPreloadURL method.
        /// </summary>
        public void DocumentGetHTMLPreloadURLAsync(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, object userState) {
            if ((this.DocumentGetHTMLPreloadURLOperationCompleted == null)) {
                this.DocumentGetHTMLPreloadURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetHTMLPreloadURLOperationCompleted);
            }
            this.InvokeAsync("DocumentGetHTMLPreloadURL", new object[] {
                        apiKey,
                        itemID,
                        workSpaceID,
                        viewPrefsID,
                        constraintsID}, this.DocumentGetHTMLPreloadURLOperationCompleted, userState);
        }
        
        private void OnDocumentGetHTMLPreloadURLOperationCompleted(object arg) {
            // When this.df is null the result is dropped.
            if ((this.df != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.df(this, new DocumentGetHTMLPreloadURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// threeDModelID takes the slot that foldingSettingsID holds in the folding viewer calls.
        /// The order is item, model, then modXML.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetHTMLThreeDModelViewerURL", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetHTMLThreeDModelViewerURL(string apiKey, string itemID, string threeDModelID, string modXML) {
            object[] results = this.Invoke("DocumentGetHTMLThreeDModelViewerURL", new object[] {
                        apiKey,
                        itemID,
                        threeDModelID,
                        modXML});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Pair with EndDocumentGetHTMLThreeDModelViewerURL.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetHTMLThreeDModelViewerURL(string apiKey, string itemID, string threeDModelID, string modXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetHTMLThreeDModelViewerURL", new object[] {
                        apiKey,
                        itemID,
                        threeDModelID,
                        modXML}, callback, asyncState);
        }
        
        public string EndDocumentGetHTMLThreeDModelViewerURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentGetHTMLThreeDModelViewerURLAsync(string apiKey, string itemID, string threeDModelID, string modXML) {
            this.DocumentGetHTMLThreeDModelViewerURLAsync(apiKey, itemID, threeDModelID, modXML, null);
        }
        
        /// <summary>
        /// The argument order must match the synchronous method of the same name.
        /// </summary>
        public void DocumentGetHTMLThreeDModelViewerURLAsync(string apiKey, string itemID, string threeDModelID, string modXML, object userState) {
            if ((this.DocumentGetHTMLThreeDModelViewerURLOperationCompleted == null)) {
                this.DocumentGetHTMLThreeDModelViewerURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetHTMLThreeDModelViewerURLOperationCompleted);
            }
            this.InvokeAsync("DocumentGetHTMLThreeDModelViewerURL", new object[] {
                        apiKey,
                        itemID,
                        threeDModelID,
                        modXML}, this.DocumentGetHTMLThreeDModelViewerURLOperationCompleted, userState);
        }
        
        private void OnDocumentGetHTMLThreeDModelViewerURLOperationCompleted(object arg) {
            // When this.dg is null the result is dropped.
            if ((this.dg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dg(this, new DocumentGetHTMLThreeDModelViewerURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The extended flag is sent as an XML boolean in the wrapped request element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetInfo", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetInfo(string apiKey, string itemID, bool extended) {
            object[] results = this.Invoke("DocumentGetInfo", new object[] {
                        apiKey,
                        itemID,
                        extended});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Pair with EndDocumentGetInfo.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetInfo(string apiKey, string itemID, bool extended, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetInfo", new object[] {
                        apiKey,
                        itemID,
                        extended}, callback, asyncState);
        }
        
        public string EndDocumentGetInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentGetInfoAsync(string apiKey, string itemID, bool extended) {
            this.DocumentGetInfoAsync(apiKey, itemID, extended, null);
        }
        
        /// <summary>
        /// The argument order must match the synchronous DocumentGetInfo method.
        /// </summary>
        public void DocumentGetInfoAsync(string apiKey, string itemID, bool extended, object userState) {
            if ((this.DocumentGetInfoOperationCompleted == null)) {
                this.DocumentGetInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetInfoOperationCompleted);
            }
            this.InvokeAsync("DocumentGetInfo", new object[] {
                        apiKey,
                        itemID,
                        extended}, this.DocumentGetInfoOperationCompleted, userState);
        }
        
        private void OnDocumentGetInfoOperationCompleted(object arg) {
            // When this.dh is null the result is dropped.
            if ((this.dh != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dh(this, new DocumentGetInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the key and item id. The result comes back as a single string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetIpadXML", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetIpadXML(string apiKey, string itemID) {
            object[] results = this.Invoke("DocumentGetIpadXML", new object[] {
                        apiKey,
                        itemID});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Pair with EndDocumentGetIpadXML.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetIpadXML(string apiKey, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetIpadXML", new object[] {
                        apiKey,
                        itemID}, callback, asyncState);
        }
        
        public string EndDocumentGetIpadXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentGetIpadXMLAsync(string apiKey, string itemID) {
            this.DocumentGetIpadXMLAsync(apiKey, itemID, null);
        }
        
        /// <summary>
        /// The argument order must match the synchronous DocumentGetIpadXML method.
        /// </summary>
        public void DocumentGetIpadXMLAsync(string apiKey, string itemID, object userState) {
            if ((this.DocumentGetIpadXMLOperationCompleted == null)) {
                this.DocumentGetIpadXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetIpadXMLOperationCompleted);
            }
            this.InvokeAsync("DocumentGetIpadXML", new object[] {
                        apiKey,
                        itemID}, this.DocumentGetIpadXMLOperationCompleted, userState);
        }
        
        private void OnDocumentGetIpadXMLOperationCompleted(object arg) {
            // When this.di is null the result is dropped.
            if ((this.di != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.di(this, new DocumentGetIpadXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the key and item id. The single string result is at index 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetPlacedAdsAndEdit", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetPlacedAdsAndEdit(string apiKey, string itemID) {
            object[] results = this.Invoke("DocumentGetPlacedAdsAndEdit", new object[] {
                        apiKey,
                        itemID});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Pair with EndDocumentGetPlacedAdsAndEdit.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetPlacedAdsAndEdit(string apiKey, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetPlacedAdsAndEdit", new object[] {
                        apiKey,
                        itemID}, callback, asyncState);
        }
        
        public string EndDocumentGetPlacedAdsAndEdit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentGetPlacedAdsAndEditAsync(string apiKey, string itemID) {
            this.DocumentGetPlacedAdsAndEditAsync(apiKey, itemID, null);
        }
        
        /// <summary>
        /// The argument order must match the synchronous DocumentGetPlacedAdsAndEdit method.
        /// </summary>
        public void DocumentGetPlacedAdsAndEditAsync(string apiKey, string itemID, object userState) {
            if ((this.DocumentGetPlacedAdsAndEditOperationCompleted == null)) {
                this.DocumentGetPlacedAdsAndEditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetPlacedAdsAndEditOperationCompleted);
            }
            this.InvokeAsync("DocumentGetPlacedAdsAndEdit", new object[] {
                        apiKey,
                        itemID}, this.DocumentGetPlacedAdsAndEditOperationCompleted, userState);
        }
        
        private void OnDocumentGetPlacedAdsAndEditOperationCompleted(object arg) {
            // When this.dj is null the result is dropped.
            if ((this.dj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dj(this, new DocumentGetPlacedAdsAndEditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the key and item id. A SOAP fault surfaces as SoapException from Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetPreflightResults", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetPreflightResults(string apiKey, string itemID) {
            object[] results = this.Invoke("DocumentGetPreflightResults", new object[] {
                        apiKey,
                        itemID});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Pair with EndDocumentGetPreflightResults.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetPreflightResults(string apiKey, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetPreflightResults", new object[] {
                        apiKey,
                        itemID}, callback, asyncState);
        }
        
        public string EndDocumentGetPreflightResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentGetPreflightResultsAsync(string apiKey, string itemID) {
            this.DocumentGetPreflightResultsAsync(apiKey, itemID, null);
        }
        
        /// <summary>
        /// The operation name must match the synchronous DocumentGetPreflightResults method so its
        /// attribute supplies the request metadata.
        /// </summary>
        public void DocumentGetPreflightResultsAsync(string apiKey, string itemID, object userState) {
            if ((this.DocumentGetPreflightResultsOperationCompleted == null)) {
                this.DocumentGetPreflightResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetPreflightResultsOperationCompleted);
            }
            this.InvokeAsync("DocumentGetPreflightResults", new object[] {
                        apiKey,
                        itemID}, this.DocumentGetPreflightResultsOperationCompleted, userState);
        }
    }
}
