/*
 * Exposes a set of remote document operations as methods on a SOAP client, each sending one
 * request and returning the reply's first value as a string. The file opens with the completion
 * handler of a preflight-results operation; every operation after it comes in four shapes. A
 * blocking call goes through Invoke. A Begin/End pair goes through BeginInvoke and EndInvoke. Two
 * ...Async overloads go through InvokeAsync with a SendOrPostCallback cached on first use. When an
 * async call finishes, the matching On...OperationCompleted method wraps the base class's results,
 * error, cancellation flag and user state in a typed args object, and passes it on only if a
 * two-letter member is non-null. All four shapes name their operation by the same string, and the
 * base class uses that string to find the attributed method whose parameters and namespaces drive
 * serialization.
 */
namespace IxveNix {
    using System.Xml.Serialization;


    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Runs after an InvokeAsync for the preflight-results operation completes. The base class
        /// supplies arg, which carries the raw results array, any exception, the cancellation flag
        /// and the caller's userState. When dk is null the outcome is discarded unread and the
        /// error is not rethrown anywhere in this method.
        /// </summary>
        private void OnDocumentGetPreflightResultsOperationCompleted(object arg) {
            if ((this.dk != null)) {
                // The cast holds because InvokeAsync hands its completion callback an
                // InvokeCompletedEventArgs; passing any other object here would throw
                // InvalidCastException.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on unread. Error and Cancelled travel with it so the receiver
                // can check them before touching a result.
                this.dk(this, new DocumentGetPreflightResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The first argument is sent as the SOAPAction header. Literal use with Wrapped style
        /// serializes the four parameters as child elements of one wrapper element named after the
        /// operation, in the request namespace. The reply is read from a wrapper in the response
        /// namespace, so changing either namespace string would stop the elements being matched.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetThreeDModelViewerURL", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetThreeDModelViewerURL(string apiKey, string itemID, string threeDModelID, string modXML) {
            // Invoke blocks until the response arrives and finds this operation's metadata by the
            // string name. It serializes the array by position against this method's parameters
            // and returns the reply's values, so the array order must match the signature. A SOAP
            // fault from the server is thrown from this call as a SoapException.
            object[] results = this.Invoke("DocumentGetThreeDModelViewerURL", new object[] {
                        apiKey,
                        itemID,
                        threeDModelID,
                        modXML});
            // Index 0 holds the operation's return value. A missing or nil value comes back as
            // null, and casting null to string yields null rather than an exception.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends the same request without blocking and returns an IAsyncResult that must later go
        /// to EndDocumentGetThreeDModelViewerURL. The callback, if given, may run on another thread
        /// once the reply is in. asyncState is exposed as the result's AsyncState.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetThreeDModelViewerURL(string apiKey, string itemID, string threeDModelID, string modXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetThreeDModelViewerURL", new object[] {
                        apiKey,
                        itemID,
                        threeDModelID,
                        modXML}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the request started by the Begin method and rethrows any error it hit. Without
        /// a matching End call, a failed request is never observed by the caller.
        /// </summary>
        public string EndDocumentGetThreeDModelViewerURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, which leaves the caller no distinct token for matching this
        /// call's completion or cancelling it.
        /// </summary>
        public void DocumentGetThreeDModelViewerURLAsync(string apiKey, string itemID, string threeDModelID, string modXML) {
            this.DocumentGetThreeDModelViewerURLAsync(apiKey, itemID, threeDModelID, modXML, null);
        }
        
        public void DocumentGetThreeDModelViewerURLAsync(string apiKey, string itemID, string threeDModelID, string modXML, object userState) {
            // The callback delegate is built on first use and stored in the field, so later calls
            // reuse that one instance instead of allocating again.
            if ((this.DocumentGetThreeDModelViewerURLOperationCompleted == null)) {
                this.DocumentGetThreeDModelViewerURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetThreeDModelViewerURLOperationCompleted);
            }
            // InvokeAsync returns at once. The completion is posted through the synchronization
            // context current at this call, so in a UI application the handler runs on the thread
            // that started the request. userState comes back unchanged in the completion args.
            this.InvokeAsync("DocumentGetThreeDModelViewerURL", new object[] {
                        apiKey,
                        itemID,
                        threeDModelID,
                        modXML}, this.DocumentGetThreeDModelViewerURLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unwraps the completion of a viewer-URL request. It passes a typed args object to dl only
        /// when dl is non-null, so nothing happens when dl is unset.
        /// </summary>
        private void OnDocumentGetThreeDModelViewerURLOperationCompleted(object arg) {
            if ((this.dl != null)) {
                // arg comes from InvokeAsync as an InvokeCompletedEventArgs, which is why the
                // direct cast is used.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // When Error is set, Results may hold nothing usable, so the receiver has to test
                // Error and Cancelled before reading a value.
                this.dl(this, new DocumentGetThreeDModelViewerURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The same Literal, Wrapped binding as the other operations, with only two parameters in
        /// the wrapper element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetUsedAssets", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetUsedAssets(string apiKey, string itemID) {
            // The two values go out in signature order. For example, a call with key K and item 42
            // sends {K, 42}; swapping them in the array would send 42 as the key element.
            object[] results = this.Invoke("DocumentGetUsedAssets", new object[] {
                        apiKey,
                        itemID});
            // A blocking call, so this thread waits for the full reply before the string is taken
            // from index 0.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of the used-assets request. The returned IAsyncResult is the only
        /// handle for collecting its result.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetUsedAssets(string apiKey, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetUsedAssets", new object[] {
                        apiKey,
                        itemID}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke requires the IAsyncResult from BeginDocumentGetUsedAssets and throws any
        /// stored exception here rather than in the callback.
        /// </summary>
        public string EndDocumentGetUsedAssets(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Delegates with a null userState to the overload below.
        /// </summary>
        public void DocumentGetUsedAssetsAsync(string apiKey, string itemID) {
            this.DocumentGetUsedAssetsAsync(apiKey, itemID, null);
        }
        
        public void DocumentGetUsedAssetsAsync(string apiKey, string itemID, object userState) {
            // The SendOrPostCallback is created lazily, so the first call pays for the allocation
            // and later calls reuse the stored delegate.
            if ((this.DocumentGetUsedAssetsOperationCompleted == null)) {
                this.DocumentGetUsedAssetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetUsedAssetsOperationCompleted);
            }
            // The operation name must match the attributed DocumentGetUsedAssets method, because
            // the base class looks up serialization details by this string.
            this.InvokeAsync("DocumentGetUsedAssets", new object[] {
                        apiKey,
                        itemID}, this.DocumentGetUsedAssetsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for used-assets requests. Nothing is passed on unless dm is non-null.
        /// </summary>
        private void OnDocumentGetUsedAssetsOperationCompleted(object arg) {
            if ((this.dm != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args object receives the raw results array. A fault arrives in Error
                // rather than being thrown.
                this.dm(this, new DocumentGetUsedAssetsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The action header and wrapper element are named for the variable-definitions read, with
        /// apiKey and itemID as its two children.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetVariableDefinitions", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetVariableDefinitions(string apiKey, string itemID) {
            // The request sends apiKey then itemID. Invoke blocks, and a server fault surfaces as
            // a SoapException thrown from this line.
            object[] results = this.Invoke("DocumentGetVariableDefinitions", new object[] {
                        apiKey,
                        itemID});
            // Returns the single string value the reply carries, or null if the element is nil.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the request without blocking. callback and asyncState are handed to BeginInvoke
        /// unchanged.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetVariableDefinitions(string apiKey, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetVariableDefinitions", new object[] {
                        apiKey,
                        itemID}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from the matching Begin call; it blocks if the reply has
        /// not arrived yet.
        /// </summary>
        public string EndDocumentGetVariableDefinitions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Shorthand that supplies null as the userState.
        /// </summary>
        public void DocumentGetVariableDefinitionsAsync(string apiKey, string itemID) {
            this.DocumentGetVariableDefinitionsAsync(apiKey, itemID, null);
        }
        
        public void DocumentGetVariableDefinitionsAsync(string apiKey, string itemID, object userState) {
            // Lazy creation keeps one cached SendOrPostCallback per operation, shared by every
            // later call to this overload.
            if ((this.DocumentGetVariableDefinitionsOperationCompleted == null)) {
                this.DocumentGetVariableDefinitionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetVariableDefinitionsOperationCompleted);
            }
            // The completion is delivered through the captured synchronization context to
            // OnDocumentGetVariableDefinitionsOperationCompleted.
            this.InvokeAsync("DocumentGetVariableDefinitions", new object[] {
                        apiKey,
                        itemID}, this.DocumentGetVariableDefinitionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome to dn when dn is set. Otherwise the results and any error are
        /// dropped.
        /// </summary>
        private void OnDocumentGetVariableDefinitionsOperationCompleted(object arg) {
            if ((this.dn != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are copied from the base args so the receiver
                // sees the same flags the base class recorded.
                this.dn(this, new DocumentGetVariableDefinitionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binding for the variable-values read. Its shape matches the definitions read but it uses
        /// its own action and element name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetVariableValues", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetVariableValues(string apiKey, string itemID) {
            // The two arguments are serialized in order, and the call blocks until the response or
            // a fault.
            object[] results = this.Invoke("DocumentGetVariableValues", new object[] {
                        apiKey,
                        itemID});
            // The first and only returned value, cast to string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The IAsyncResult returned here is what EndDocumentGetVariableValues expects.
        /// </summary>
        public System.IAsyncResult BeginDocumentGetVariableValues(string apiKey, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetVariableValues", new object[] {
                        apiKey,
                        itemID}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until completion and rethrows a stored failure, so errors from the asynchronous
        /// send appear here.
        /// </summary>
        public string EndDocumentGetVariableValues(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Calls the full overload with null userState.
        /// </summary>
        public void DocumentGetVariableValuesAsync(string apiKey, string itemID) {
            this.DocumentGetVariableValuesAsync(apiKey, itemID, null);
        }
        
        public void DocumentGetVariableValuesAsync(string apiKey, string itemID, object userState) {
            // The delegate field is filled only when empty, so calls after the first skip the
            // allocation.
            if ((this.DocumentGetVariableValuesOperationCompleted == null)) {
                this.DocumentGetVariableValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetVariableValuesOperationCompleted);
            }
            // The request is queued with this operation's cached callback and the caller's
            // userState.
            this.InvokeAsync("DocumentGetVariableValues", new object[] {
                        apiKey,
                        itemID}, this.DocumentGetVariableValuesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for variable-values requests. dp receives the typed args only when it is
        /// non-null.
        /// </summary>
        private void OnDocumentGetVariableValuesOperationCompleted(object arg) {
            if ((this.dp != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array is passed to the typed args without being inspected.
                this.dp(this, new DocumentGetVariableValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Four-parameter binding in which the bool is serialized as an XML boolean element
        /// alongside the three strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentSetAnnotations", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentSetAnnotations(string apiKey, string itemID, string annotationXML, bool replaceExistingAnnotations) {
            // replaceExistingAnnotations travels as the fourth element. Reordering the array would
            // misalign it with the signature-based serialization.
            object[] results = this.Invoke("DocumentSetAnnotations", new object[] {
                        apiKey,
                        itemID,
                        annotationXML,
                        replaceExistingAnnotations});
            // The reply's first value is returned as the string result of the annotation update.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form that takes the same four arguments plus callback and state.
        /// </summary>
        public System.IAsyncResult BeginDocumentSetAnnotations(string apiKey, string itemID, string annotationXML, bool replaceExistingAnnotations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentSetAnnotations", new object[] {
                        apiKey,
                        itemID,
                        annotationXML,
                        replaceExistingAnnotations}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the reply for the Begin call and throws any error it stored.
        /// </summary>
        public string EndDocumentSetAnnotations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Supplies null for userState and keeps the other four arguments in order.
        /// </summary>
        public void DocumentSetAnnotationsAsync(string apiKey, string itemID, string annotationXML, bool replaceExistingAnnotations) {
            this.DocumentSetAnnotationsAsync(apiKey, itemID, annotationXML, replaceExistingAnnotations, null);
        }
        
        public void DocumentSetAnnotationsAsync(string apiKey, string itemID, string annotationXML, bool replaceExistingAnnotations, object userState) {
            // The cached callback is created on first use of this overload.
            if ((this.DocumentSetAnnotationsOperationCompleted == null)) {
                this.DocumentSetAnnotationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentSetAnnotationsOperationCompleted);
            }
            // The four arguments and the cached callback go to InvokeAsync, which returns before
            // any response arrives.
            this.InvokeAsync("DocumentSetAnnotations", new object[] {
                        apiKey,
                        itemID,
                        annotationXML,
                        replaceExistingAnnotations}, this.DocumentSetAnnotationsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for annotation updates. dq is called only when set.
        /// </summary>
        private void OnDocumentSetAnnotationsOperationCompleted(object arg) {
            if ((this.dq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the results array along with the error, cancellation flag
                // and state.
                this.dq(this, new DocumentSetAnnotationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The five parameters are serialized as children of one wrapper element for the
        /// asset-directories update.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentSetAssetDirectories", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentSetAssetDirectories(string apiKey, string documentID, string userAssetDirectory, string userGroupAssetDirectory, string documentAssetDirectory) {
            // Here the second parameter is named documentID rather than itemID, but it still
            // travels in the second slot, followed by the three directory strings in signature
            // order.
            object[] results = this.Invoke("DocumentSetAssetDirectories", new object[] {
                        apiKey,
                        documentID,
                        userAssetDirectory,
                        userGroupAssetDirectory,
                        documentAssetDirectory});
            // The string at index 0 is the whole result of this call.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begins the five-argument request. The three directory strings keep their positions
        /// relative to the sync signature.
        /// </summary>
        public System.IAsyncResult BeginDocumentSetAssetDirectories(string apiKey, string documentID, string userAssetDirectory, string userGroupAssetDirectory, string documentAssetDirectory, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentSetAssetDirectories", new object[] {
                        apiKey,
                        documentID,
                        userAssetDirectory,
                        userGroupAssetDirectory,
                        documentAssetDirectory}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BeginDocumentSetAssetDirectories and rethrows any failure.
        /// </summary>
        public string EndDocumentSetAssetDirectories(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes null userState to the six-parameter overload.
        /// </summary>
        public void DocumentSetAssetDirectoriesAsync(string apiKey, string documentID, string userAssetDirectory, string userGroupAssetDirectory, string documentAssetDirectory) {
            this.DocumentSetAssetDirectoriesAsync(apiKey, documentID, userAssetDirectory, userGroupAssetDirectory, documentAssetDirectory, null);
        }
        
        public void DocumentSetAssetDirectoriesAsync(string apiKey, string documentID, string userAssetDirectory, string userGroupAssetDirectory, string documentAssetDirectory, object userState) {
            // The delegate field is created lazily and then reused for every later call.
            if ((this.DocumentSetAssetDirectoriesOperationCompleted == null)) {
                this.DocumentSetAssetDirectoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentSetAssetDirectoriesOperationCompleted);
            }
            // Sends the five values with the cached callback. The completion carries userState
            // back unchanged.
            this.InvokeAsync("DocumentSetAssetDirectories", new object[] {
                        apiKey,
                        documentID,
                        userAssetDirectory,
                        userGroupAssetDirectory,
                        documentAssetDirectory}, this.DocumentSetAssetDirectoriesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for asset-directory updates. dr receives the args only when non-null.
        /// </summary>
        private void OnDocumentSetAssetDirectoriesOperationCompleted(object arg) {
            if ((this.dr != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed args in that
                // order.
                this.dr(this, new DocumentSetAssetDirectoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binding for the constraints assignment, with three string children in the wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentSetConstraints", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentSetConstraints(string apiKey, string documentID, string constraintsID) {
            // documentID and constraintsID go second and third, after apiKey.
            object[] results = this.Invoke("DocumentSetConstraints", new object[] {
                        apiKey,
                        documentID,
                        constraintsID});
            // Returns the first reply value as a string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form whose IAsyncResult must go to EndDocumentSetConstraints.
        /// </summary>
        public System.IAsyncResult BeginDocumentSetConstraints(string apiKey, string documentID, string constraintsID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentSetConstraints", new object[] {
                        apiKey,
                        documentID,
                        constraintsID}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the reply and throws if the request failed.
        /// </summary>
        public string EndDocumentSetConstraints(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Uses null as userState.
        /// </summary>
        public void DocumentSetConstraintsAsync(string apiKey, string documentID, string constraintsID) {
            this.DocumentSetConstraintsAsync(apiKey, documentID, constraintsID, null);
        }
        
        public void DocumentSetConstraintsAsync(string apiKey, string documentID, string constraintsID, object userState) {
            // One SendOrPostCallback per operation is built on first use.
            if ((this.DocumentSetConstraintsOperationCompleted == null)) {
                this.DocumentSetConstraintsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentSetConstraintsOperationCompleted);
            }
            // InvokeAsync returns immediately. The handler below runs when the reply arrives,
            // posted through the captured context.
            this.InvokeAsync("DocumentSetConstraints", new object[] {
                        apiKey,
                        documentID,
                        constraintsID}, this.DocumentSetConstraintsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for constraint assignments. ds is called only when set.
        /// </summary>
        private void OnDocumentSetConstraintsOperationCompleted(object arg) {
            if ((this.ds != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A fault is reported through Error in these args rather than thrown.
                this.ds(this, new DocumentSetConstraintsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binding for the data-source update. datasourceXML is sent as a string element, and its
        /// markup is escaped by the serializer rather than embedded as XML.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentSetDataSource", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentSetDataSource(string apiKey, string itemID, string datasourceXML) {
            // The three strings are sent in signature order, and the call blocks until a reply or
            // a SoapException.
            object[] results = this.Invoke("DocumentSetDataSource", new object[] {
                        apiKey,
                        itemID,
                        datasourceXML});
            // The reply's first value is returned as a string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the data-source request without blocking.
        /// </summary>
        public System.IAsyncResult BeginDocumentSetDataSource(string apiKey, string itemID, string datasourceXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentSetDataSource", new object[] {
                        apiKey,
                        itemID,
                        datasourceXML}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the request and rethrows any stored error.
        /// </summary>
        public string EndDocumentSetDataSource(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Shorthand with a null userState.
        /// </summary>
        public void DocumentSetDataSourceAsync(string apiKey, string itemID, string datasourceXML) {
            this.DocumentSetDataSourceAsync(apiKey, itemID, datasourceXML, null);
        }
        
        public void DocumentSetDataSourceAsync(string apiKey, string itemID, string datasourceXML, object userState) {
            // The callback is cached in its field after the first call.
            if ((this.DocumentSetDataSourceOperationCompleted == null)) {
                this.DocumentSetDataSourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentSetDataSourceOperationCompleted);
            }
            // The request is queued with the cached callback, and userState is kept for the
            // completion args.
            this.InvokeAsync("DocumentSetDataSource", new object[] {
                        apiKey,
                        itemID,
                        datasourceXML}, this.DocumentSetDataSourceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for data-source updates. dt receives the args only when non-null.
        /// </summary>
        private void OnDocumentSetDataSourceOperationCompleted(object arg) {
            if ((this.dt != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results are wrapped without inspection.
                this.dt(this, new DocumentSetDataSourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A four-part wrapper: three strings and a boolean, in signature order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentSetDocumentEventActions", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentSetDocumentEventActions(string apiKey, string itemID, string definitionXML, bool replaceExistingActions) {
            // definitionXML is sent as a string element and replaceExistingActions as an XML
            // boolean, third and fourth in the array.
            object[] results = this.Invoke("DocumentSetDocumentEventActions", new object[] {
                        apiKey,
                        itemID,
                        definitionXML,
                        replaceExistingActions});
            // Returns index 0 cast to string. A nil reply gives null.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form taking the same four arguments.
        /// </summary>
        public System.IAsyncResult BeginDocumentSetDocumentEventActions(string apiKey, string itemID, string definitionXML, bool replaceExistingActions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentSetDocumentEventActions", new object[] {
                        apiKey,
                        itemID,
                        definitionXML,
                        replaceExistingActions}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult from the matching Begin call and throws any error it
        /// recorded.
        /// </summary>
        public string EndDocumentSetDocumentEventActions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with null userState.
        /// </summary>
        public void DocumentSetDocumentEventActionsAsync(string apiKey, string itemID, string definitionXML, bool replaceExistingActions) {
            this.DocumentSetDocumentEventActionsAsync(apiKey, itemID, definitionXML, replaceExistingActions, null);
        }
        
        public void DocumentSetDocumentEventActionsAsync(string apiKey, string itemID, string definitionXML, bool replaceExistingActions, object userState) {
            // The SendOrPostCallback is built once and reused.
            if ((this.DocumentSetDocumentEventActionsOperationCompleted == null)) {
                this.DocumentSetDocumentEventActionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentSetDocumentEventActionsOperationCompleted);
            }
            // The four values and the cached callback go to InvokeAsync, which returns before the
            // reply arrives.
            this.InvokeAsync("DocumentSetDocumentEventActions", new object[] {
                        apiKey,
                        itemID,
                        definitionXML,
                        replaceExistingActions}, this.DocumentSetDocumentEventActionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for event-action updates. du is invoked only when set.
        /// </summary>
        private void OnDocumentSetDocumentEventActionsOperationCompleted(object arg) {
            if ((this.du != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled travel with the results so the receiver can tell failure
                // from success.
                this.du(this, new DocumentSetDocumentEventActionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binding for the variable-definitions update, with a boolean as the last wrapper child.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentSetVariableDefinitions", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentSetVariableDefinitions(string apiKey, string itemID, string definitionXML, bool replaceExistingVariables) {
            // The order apiKey, itemID, definitionXML, replaceExistingVariables must match the
            // signature, because serialization is positional.
            object[] results = this.Invoke("DocumentSetVariableDefinitions", new object[] {
                        apiKey,
                        itemID,
                        definitionXML,
                        replaceExistingVariables});
            // The string result is taken from index 0.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begins the same four-argument request without blocking.
        /// </summary>
        public System.IAsyncResult BeginDocumentSetVariableDefinitions(string apiKey, string itemID, string definitionXML, bool replaceExistingVariables, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentSetVariableDefinitions", new object[] {
                        apiKey,
                        itemID,
                        definitionXML,
                        replaceExistingVariables}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the Begin call, blocking if needed, and rethrows any failure.
        /// </summary>
        public string EndDocumentSetVariableDefinitions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes null userState.
        /// </summary>
        public void DocumentSetVariableDefinitionsAsync(string apiKey, string itemID, string definitionXML, bool replaceExistingVariables) {
            this.DocumentSetVariableDefinitionsAsync(apiKey, itemID, definitionXML, replaceExistingVariables, null);
        }
        
        public void DocumentSetVariableDefinitionsAsync(string apiKey, string itemID, string definitionXML, bool replaceExistingVariables, object userState) {
            // The delegate is created on first use and then reused.
            if ((this.DocumentSetVariableDefinitionsOperationCompleted == null)) {
                this.DocumentSetVariableDefinitionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentSetVariableDefinitionsOperationCompleted);
            }
            // Queues the request. The completion returns through the synchronization context
            // captured here.
            this.InvokeAsync("DocumentSetVariableDefinitions", new object[] {
                        apiKey,
                        itemID,
                        definitionXML,
                        replaceExistingVariables}, this.DocumentSetVariableDefinitionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for variable-definition updates. dv receives args only when non-null.
        /// </summary>
        private void OnDocumentSetVariableDefinitionsOperationCompleted(object arg) {
            if ((this.dv != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args copy the four fields from the base completion object.
                this.dv(this, new DocumentSetVariableDefinitionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binding for the variable-values update. varXML is sent as an escaped string element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentSetVariableValues", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentSetVariableValues(string apiKey, string itemID, string varXML) {
            // Three strings in signature order; the call blocks and throws a SoapException on a
            // fault.
            object[] results = this.Invoke("DocumentSetVariableValues", new object[] {
                        apiKey,
                        itemID,
                        varXML});
            // Returns the first reply value as a string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the request without blocking. The IAsyncResult is needed for
        /// EndDocumentSetVariableValues.
        /// </summary>
        public System.IAsyncResult BeginDocumentSetVariableValues(string apiKey, string itemID, string varXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentSetVariableValues", new object[] {
                        apiKey,
                        itemID,
                        varXML}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the result and rethrows any stored error.
        /// </summary>
        public string EndDocumentSetVariableValues(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Shorthand with null userState.
        /// </summary>
        public void DocumentSetVariableValuesAsync(string apiKey, string itemID, string varXML) {
            this.DocumentSetVariableValuesAsync(apiKey, itemID, varXML, null);
        }
        
        public void DocumentSetVariableValuesAsync(string apiKey, string itemID, string varXML, object userState) {
            // The callback field is filled once, on the first call.
            if ((this.DocumentSetVariableValuesOperationCompleted == null)) {
                this.DocumentSetVariableValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentSetVariableValuesOperationCompleted);
            }
            // Queues the request with the cached callback and the caller's userState.
            this.InvokeAsync("DocumentSetVariableValues", new object[] {
                        apiKey,
                        itemID,
                        varXML}, this.DocumentSetVariableValuesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for variable-value updates. dw is called only when set.
        /// </summary>
        private void OnDocumentSetVariableValuesOperationCompleted(object arg) {
            if ((this.dw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are passed unread, with error and cancellation state beside them.
                this.dw(this, new DocumentSetVariableValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binding for the URL operation. The URL is sent to the server as a plain string element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DownloadURL", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadURL(string apiKey, string url) {
            // apiKey then url are serialized. This client only forwards the url text and does not
            // fetch it.
            object[] results = this.Invoke("DownloadURL", new object[] {
                        apiKey,
                        url});
            // Index 0 holds the string the server returns.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of the URL request.
        /// </summary>
        public System.IAsyncResult BeginDownloadURL(string apiKey, string url, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DownloadURL", new object[] {
                        apiKey,
                        url}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the URL request and throws if it failed.
        /// </summary>
        public string EndDownloadURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes null userState.
        /// </summary>
        public void DownloadURLAsync(string apiKey, string url) {
            this.DownloadURLAsync(apiKey, url, null);
        }
        
        public void DownloadURLAsync(string apiKey, string url, object userState) {
            // The delegate is cached after first use.
            if ((this.DownloadURLOperationCompleted == null)) {
                this.DownloadURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadURLOperationCompleted);
            }
            // The request is queued, and the completion is later posted through the captured
            // context.
            this.InvokeAsync("DownloadURL", new object[] {
                        apiKey,
                        url}, this.DownloadURLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for URL requests. dx receives the typed args only when it is non-null.
        /// </summary>
        private void OnDownloadURLOperationCompleted(object arg) {
            if ((this.dx != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // DownloadURLCompletedEventArgs receives the same four values as the other
                // operations' args types.
                this.dx(this, new DownloadURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
