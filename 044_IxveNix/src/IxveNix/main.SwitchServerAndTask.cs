/*
 * Exposes remote SOAP operations on switch servers, their flows and tasks as methods of the
 * partial main client proxy. Each one packs its string arguments into an object array in parameter
 * order and returns the single string the service sends back. Operations come in up to four forms:
 * a blocking call through Invoke, a Begin/End pair over IAsyncResult, and two event-based Async
 * overloads. The event-based forms finish in a private On...OperationCompleted method that raises
 * the public event. Each operation caches its own SendOrPostCallback field, created on first use,
 * and a Begin call must be finished by the matching End call with the same IAsyncResult.
 */
namespace IxveNix {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public string EndSwitchServerFlowGetCheckPoints(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the request started by the matching Begin call and throws if
            // that call failed, including a SOAP fault from the service; results holds the
            // deserialized response parts with the return value at index 0.
            object[] results = this.EndInvoke(asyncResult);
            // The cast throws InvalidCastException if the first response part is not a string,
            // while a null part comes back as null rather than as an empty string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SwitchServerFlowGetCheckPointsAsync(string apiKey, string switchServerID, string flowID) {
            // Passing null as userState means the Completed handler sees UserState as null, so two
            // calls started through this overload at the same time cannot be told apart in the
            // event.
            this.SwitchServerFlowGetCheckPointsAsync(apiKey, switchServerID, flowID, null);
        }
        
        /// <remarks/>
        public void SwitchServerFlowGetCheckPointsAsync(string apiKey, string switchServerID, string flowID, object userState) {
            // Lazy creation means the delegate is built at most once per proxy instance and
            // reused, so every event-based call for this operation completes through the same
            // private handler.
            if ((this.SwitchServerFlowGetCheckPointsOperationCompleted == null)) {
                this.SwitchServerFlowGetCheckPointsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSwitchServerFlowGetCheckPointsOperationCompleted);
            }
            // InvokeAsync returns at once; when the response arrives it calls the cached callback
            // with an InvokeCompletedEventArgs that carries the results, any error, the cancelled
            // flag and the userState passed here.
            this.InvokeAsync("SwitchServerFlowGetCheckPoints", new object[] {
                        apiKey,
                        switchServerID,
                        flowID}, this.SwitchServerFlowGetCheckPointsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the synchronization context that was current when the Async call began (for
        /// example a UI thread), which lets handlers of the public event touch that context's
        /// objects directly.
        /// </summary>
        private void OnSwitchServerFlowGetCheckPointsOperationCompleted(object arg) {
            // With no subscribers attached the outcome is dropped, and that includes any error, so
            // a failed call started this way fails silently.
            if ((this.SwitchServerFlowGetCheckPointsCompleted != null)) {
                // InvokeAsync hands its completion callback an InvokeCompletedEventArgs, which is
                // why the untyped argument can be cast directly.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Errors and cancellation are passed along as fields of the args, not thrown, so a
                // subscriber has to check Error and Cancelled itself.
                this.SwitchServerFlowGetCheckPointsCompleted(this, new SwitchServerFlowGetCheckPointsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/SwitchServerFlowGetElementsJobCount", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SwitchServerFlowGetElementsJobCount(string apiKey, string switchServerID, string flowID) {
            // Invoke looks up the proxy method with this exact name to read its SOAP metadata,
            // then serializes the array against that method's parameters by position, so the
            // string and the element order must both match the method declaration.
            object[] results = this.Invoke("SwitchServerFlowGetElementsJobCount", new object[] {
                        apiKey,
                        switchServerID,
                        flowID});
            // For this operation the count comes back as a string, not a number, so callers must
            // parse it themselves and handle any text that does not parse.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSwitchServerFlowGetElementsJobCount(string apiKey, string switchServerID, string flowID, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke returns without waiting; callback runs once the response arrives and may
            // be null, in which case the caller waits on or polls the returned IAsyncResult before
            // calling End.
            return this.BeginInvoke("SwitchServerFlowGetElementsJobCount", new object[] {
                        apiKey,
                        switchServerID,
                        flowID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSwitchServerFlowGetElementsJobCount(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginSwitchServerFlowGetElementsJobCount; an
            // IAsyncResult from another proxy call is not valid here.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SwitchServerFlowGetElementsJobCountAsync(string apiKey, string switchServerID, string flowID) {
            // Delegates to the four-argument overload with a null userState, so only one call of
            // this kind should be pending if the handler needs to know which one completed.
            this.SwitchServerFlowGetElementsJobCountAsync(apiKey, switchServerID, flowID, null);
        }
        
        /// <remarks/>
        public void SwitchServerFlowGetElementsJobCountAsync(string apiKey, string switchServerID, string flowID, object userState) {
            // Same lazy, once-per-instance delegate creation as the other Async methods, so
            // repeated calls allocate no new callback.
            if ((this.SwitchServerFlowGetElementsJobCountOperationCompleted == null)) {
                this.SwitchServerFlowGetElementsJobCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSwitchServerFlowGetElementsJobCountOperationCompleted);
            }
            // The three arguments follow the same order as the synchronous form, which keeps the
            // positional serialization the same in both forms.
            this.InvokeAsync("SwitchServerFlowGetElementsJobCount", new object[] {
                        apiKey,
                        switchServerID,
                        flowID}, this.SwitchServerFlowGetElementsJobCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the untyped completion argument into
        /// SwitchServerFlowGetElementsJobCountCompletedEventArgs for subscribers, carrying the
        /// results array along untouched.
        /// </summary>
        private void OnSwitchServerFlowGetElementsJobCountOperationCompleted(object arg) {
            if ((this.SwitchServerFlowGetElementsJobCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied across in the order the
                // CompletedEventArgs constructor expects.
                this.SwitchServerFlowGetElementsJobCountCompleted(this, new SwitchServerFlowGetElementsJobCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/SwitchServerFlowGetFullConfig", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SwitchServerFlowGetFullConfig(string apiKey, string switchServerID, string flowID) {
            // Blocks the calling thread until the full response has been received and
            // deserialized, or until the proxy's timeout ends the request with an exception.
            object[] results = this.Invoke("SwitchServerFlowGetFullConfig", new object[] {
                        apiKey,
                        switchServerID,
                        flowID});
            // Index 0 is the operation's return value, since none of the methods in this class
            // declare out or ref parameters that would add further entries.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSwitchServerFlowGetFullConfig(string apiKey, string switchServerID, string flowID, System.AsyncCallback callback, object asyncState) {
            // asyncState is stored on the returned IAsyncResult as AsyncState, so a callback can
            // recover caller data without extra fields on the proxy.
            return this.BeginInvoke("SwitchServerFlowGetFullConfig", new object[] {
                        apiKey,
                        switchServerID,
                        flowID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSwitchServerFlowGetFullConfig(System.IAsyncResult asyncResult) {
            // Calling End a second time, or with a result from a different proxy, is not supported
            // by the base class and throws.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SwitchServerFlowGetFullConfigAsync(string apiKey, string switchServerID, string flowID) {
            // Convenience overload for callers that do not need a userState to tell concurrent
            // calls apart.
            this.SwitchServerFlowGetFullConfigAsync(apiKey, switchServerID, flowID, null);
        }
        
        /// <remarks/>
        public void SwitchServerFlowGetFullConfigAsync(string apiKey, string switchServerID, string flowID, object userState) {
            // The field is checked before assignment so that a handler attached to this proxy
            // keeps one stable callback across calls.
            if ((this.SwitchServerFlowGetFullConfigOperationCompleted == null)) {
                this.SwitchServerFlowGetFullConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSwitchServerFlowGetFullConfigOperationCompleted);
            }
            // The userState passed here returns as UserState in the completion args, so callers
            // can match a response to the request that caused it.
            this.InvokeAsync("SwitchServerFlowGetFullConfig", new object[] {
                        apiKey,
                        switchServerID,
                        flowID}, this.SwitchServerFlowGetFullConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Same pattern as the other completion handlers: do nothing without subscribers, otherwise
        /// wrap the results and raise the event once.
        /// </summary>
        private void OnSwitchServerFlowGetFullConfigOperationCompleted(object arg) {
            if ((this.SwitchServerFlowGetFullConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap the results array, and the typed result is read from it when
                // a subscriber asks for it.
                this.SwitchServerFlowGetFullConfigCompleted(this, new SwitchServerFlowGetFullConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/SwitchServerFlowGetJobs", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SwitchServerFlowGetJobs(string apiKey, string switchServerID, string flowID) {
            // Sends apiKey, switchServerID and flowID as three child elements of the request
            // wrapper, in that order, because the binding is literal and wrapped.
            object[] results = this.Invoke("SwitchServerFlowGetJobs", new object[] {
                        apiKey,
                        switchServerID,
                        flowID});
            // The job data arrives as one string, and any structure inside it is left for the
            // caller to parse.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSwitchServerFlowGetJobs(string apiKey, string switchServerID, string flowID, System.AsyncCallback callback, object asyncState) {
            // Pair this with EndSwitchServerFlowGetJobs; the IAsyncResult it returns is the only
            // handle to the pending request.
            return this.BeginInvoke("SwitchServerFlowGetJobs", new object[] {
                        apiKey,
                        switchServerID,
                        flowID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSwitchServerFlowGetJobs(System.IAsyncResult asyncResult) {
            // Waits here if the request has not finished yet, so calling End straight after Begin
            // behaves like the synchronous form.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SwitchServerFlowGetJobsAsync(string apiKey, string switchServerID, string flowID) {
            // Calls the userState overload with null, so the completion args carry no caller data.
            this.SwitchServerFlowGetJobsAsync(apiKey, switchServerID, flowID, null);
        }
        
        /// <remarks/>
        public void SwitchServerFlowGetJobsAsync(string apiKey, string switchServerID, string flowID, object userState) {
            // Lazy creation of the callback: the first call builds it and every later call reuses
            // the cached delegate.
            if ((this.SwitchServerFlowGetJobsOperationCompleted == null)) {
                this.SwitchServerFlowGetJobsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSwitchServerFlowGetJobsOperationCompleted);
            }
            // Several InvokeAsync calls can run at once on one proxy, and userState is what keeps
            // their completions apart.
            this.InvokeAsync("SwitchServerFlowGetJobs", new object[] {
                        apiKey,
                        switchServerID,
                        flowID}, this.SwitchServerFlowGetJobsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without subscribers the finished request leaves no trace, because nothing else reads the
        /// results.
        /// </summary>
        private void OnSwitchServerFlowGetJobsOperationCompleted(object arg) {
            if ((this.SwitchServerFlowGetJobsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A cancelled call arrives with Cancelled set and is delivered through the same
                // event, not a separate one.
                this.SwitchServerFlowGetJobsCompleted(this, new SwitchServerFlowGetJobsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/SwitchServerFlowGetSubmitPoints", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SwitchServerFlowGetSubmitPoints(string apiKey, string switchServerID, string flowID) {
            // Builds and sends the request synchronously; a SOAP fault from the service comes back
            // as a thrown SoapException, not as a returned string.
            object[] results = this.Invoke("SwitchServerFlowGetSubmitPoints", new object[] {
                        apiKey,
                        switchServerID,
                        flowID});
            // Returns the service's string unchanged, including null if the response element was
            // absent or nil.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSwitchServerFlowGetSubmitPoints(string apiKey, string switchServerID, string flowID, System.AsyncCallback callback, object asyncState) {
            // Starts the request and returns; exceptions from the call itself are raised later,
            // when EndSwitchServerFlowGetSubmitPoints is called.
            return this.BeginInvoke("SwitchServerFlowGetSubmitPoints", new object[] {
                        apiKey,
                        switchServerID,
                        flowID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSwitchServerFlowGetSubmitPoints(System.IAsyncResult asyncResult) {
            // This is where a fault raised during the asynchronous request is thrown to the
            // caller.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SwitchServerFlowGetSubmitPointsAsync(string apiKey, string switchServerID, string flowID) {
            // Uses a null userState, like the other short Async overloads in this class.
            this.SwitchServerFlowGetSubmitPointsAsync(apiKey, switchServerID, flowID, null);
        }
        
        /// <remarks/>
        public void SwitchServerFlowGetSubmitPointsAsync(string apiKey, string switchServerID, string flowID, object userState) {
            // Each operation has its own cached delegate, so the completions of different
            // operations never share a handler.
            if ((this.SwitchServerFlowGetSubmitPointsOperationCompleted == null)) {
                this.SwitchServerFlowGetSubmitPointsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSwitchServerFlowGetSubmitPointsOperationCompleted);
            }
            // The callback is passed on every call, even though it is the same delegate each time,
            // because InvokeAsync takes it per request.
            this.InvokeAsync("SwitchServerFlowGetSubmitPoints", new object[] {
                        apiKey,
                        switchServerID,
                        flowID}, this.SwitchServerFlowGetSubmitPointsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the generic completion into the SubmitPoints-specific args before raising the
        /// public event.
        /// </summary>
        private void OnSwitchServerFlowGetSubmitPointsOperationCompleted(object arg) {
            if ((this.SwitchServerFlowGetSubmitPointsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args carry the raw results array; this handler does no parsing of its own.
                this.SwitchServerFlowGetSubmitPointsCompleted(this, new SwitchServerFlowGetSubmitPointsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/SwitchServerFlowSubmitFileToFolder", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SwitchServerFlowSubmitFileToFolder(string apiKey, string switchServerID, string flowID, string elementID, string filePathOrData, string fileName) {
            // Six arguments are serialized positionally, and null values are not rejected here but
            // passed to the serializer as they are.
            object[] results = this.Invoke("SwitchServerFlowSubmitFileToFolder", new object[] {
                        apiKey,
                        switchServerID,
                        flowID,
                        elementID,
                        filePathOrData,
                        fileName});
            // The service's reply to the submission comes back as a single string at index 0 of
            // the results.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSwitchServerFlowSubmitFileToFolder(string apiKey, string switchServerID, string flowID, string elementID, string filePathOrData, string fileName, System.AsyncCallback callback, object asyncState) {
            // The trailing callback and asyncState are not part of the SOAP request; only the six
            // leading strings are serialized.
            return this.BeginInvoke("SwitchServerFlowSubmitFileToFolder", new object[] {
                        apiKey,
                        switchServerID,
                        flowID,
                        elementID,
                        filePathOrData,
                        fileName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSwitchServerFlowSubmitFileToFolder(System.IAsyncResult asyncResult) {
            // Blocks until the submission request started by the Begin call has finished, and
            // throws if it failed.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SwitchServerFlowSubmitFileToFolderAsync(string apiKey, string switchServerID, string flowID, string elementID, string filePathOrData, string fileName) {
            // Passes null as userState while forwarding all six strings in the same order.
            this.SwitchServerFlowSubmitFileToFolderAsync(apiKey, switchServerID, flowID, elementID, filePathOrData, fileName, null);
        }
        
        /// <remarks/>
        public void SwitchServerFlowSubmitFileToFolderAsync(string apiKey, string switchServerID, string flowID, string elementID, string filePathOrData, string fileName, object userState) {
            // Lazy creation of the callback keeps one delegate per proxy for this operation
            // however many submissions are started.
            if ((this.SwitchServerFlowSubmitFileToFolderOperationCompleted == null)) {
                this.SwitchServerFlowSubmitFileToFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSwitchServerFlowSubmitFileToFolderOperationCompleted);
            }
            // The argument order matches SwitchServerFlowSubmitFileToFolder, since Invoke and
            // InvokeAsync both serialize by position against that method.
            this.InvokeAsync("SwitchServerFlowSubmitFileToFolder", new object[] {
                        apiKey,
                        switchServerID,
                        flowID,
                        elementID,
                        filePathOrData,
                        fileName}, this.SwitchServerFlowSubmitFileToFolderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SwitchServerFlowSubmitFileToFolderCompleted only when a handler is attached;
        /// otherwise the reply is discarded.
        /// </summary>
        private void OnSwitchServerFlowSubmitFileToFolderOperationCompleted(object arg) {
            if ((this.SwitchServerFlowSubmitFileToFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Any error in the submission reaches subscribers only through Error on these
                // args.
                this.SwitchServerFlowSubmitFileToFolderCompleted(this, new SwitchServerFlowSubmitFileToFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/SwitchServerFlowSubmitFileToSubmitPoint", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SwitchServerFlowSubmitFileToSubmitPoint(string apiKey, string switchServerID, string flowID, string elementID, string filePathOrData, string fileName, string metaXML) {
            // metaXML is a string parameter, so the serializer escapes any markup in it and sends
            // it as text content, not as nested XML elements.
            object[] results = this.Invoke("SwitchServerFlowSubmitFileToSubmitPoint", new object[] {
                        apiKey,
                        switchServerID,
                        flowID,
                        elementID,
                        filePathOrData,
                        fileName,
                        metaXML});
            // The reply is returned as the raw string the service produced.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSwitchServerFlowSubmitFileToSubmitPoint(string apiKey, string switchServerID, string flowID, string elementID, string filePathOrData, string fileName, string metaXML, System.AsyncCallback callback, object asyncState) {
            // Seven strings make up the request body, and callback and asyncState stay on the
            // client side.
            return this.BeginInvoke("SwitchServerFlowSubmitFileToSubmitPoint", new object[] {
                        apiKey,
                        switchServerID,
                        flowID,
                        elementID,
                        filePathOrData,
                        fileName,
                        metaXML}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSwitchServerFlowSubmitFileToSubmitPoint(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginSwitchServerFlowSubmitFileToSubmitPoint for
            // this operation.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SwitchServerFlowSubmitFileToSubmitPointAsync(string apiKey, string switchServerID, string flowID, string elementID, string filePathOrData, string fileName, string metaXML) {
            // Forwards all seven strings with a null userState.
            this.SwitchServerFlowSubmitFileToSubmitPointAsync(apiKey, switchServerID, flowID, elementID, filePathOrData, fileName, metaXML, null);
        }
        
        /// <remarks/>
        public void SwitchServerFlowSubmitFileToSubmitPointAsync(string apiKey, string switchServerID, string flowID, string elementID, string filePathOrData, string fileName, string metaXML, object userState) {
            // Cached once per proxy, so this check is true only on the first event-based
            // submission.
            if ((this.SwitchServerFlowSubmitFileToSubmitPointOperationCompleted == null)) {
                this.SwitchServerFlowSubmitFileToSubmitPointOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSwitchServerFlowSubmitFileToSubmitPointOperationCompleted);
            }
            // The argument order must match the synchronous method with the same name, which
            // Invoke uses as the serialization template.
            this.InvokeAsync("SwitchServerFlowSubmitFileToSubmitPoint", new object[] {
                        apiKey,
                        switchServerID,
                        flowID,
                        elementID,
                        filePathOrData,
                        fileName,
                        metaXML}, this.SwitchServerFlowSubmitFileToSubmitPointOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the submission's outcome to subscribers on the context captured when the call
        /// began.
        /// </summary>
        private void OnSwitchServerFlowSubmitFileToSubmitPointOperationCompleted(object arg) {
            if ((this.SwitchServerFlowSubmitFileToSubmitPointCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps results, error, cancelled flag and userState into the operation's own args
                // type.
                this.SwitchServerFlowSubmitFileToSubmitPointCompleted(this, new SwitchServerFlowSubmitFileToSubmitPointCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/SwitchServerGetFlowList", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SwitchServerGetFlowList(string apiKey, string switchServerID) {
            // Only the server is identified here, with no flow, so the request carries just two
            // elements.
            object[] results = this.Invoke("SwitchServerGetFlowList", new object[] {
                        apiKey,
                        switchServerID});
            // The flow list comes back as one string; callers can then pass a flow from it as
            // flowID to the flow operations above.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSwitchServerGetFlowList(string apiKey, string switchServerID, System.AsyncCallback callback, object asyncState) {
            // Starts the flow-list request without waiting; the result is fetched with
            // EndSwitchServerGetFlowList.
            return this.BeginInvoke("SwitchServerGetFlowList", new object[] {
                        apiKey,
                        switchServerID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSwitchServerGetFlowList(System.IAsyncResult asyncResult) {
            // Waits for the pending request and returns its deserialized results.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SwitchServerGetFlowListAsync(string apiKey, string switchServerID) {
            // Calls the three-argument overload with a null userState.
            this.SwitchServerGetFlowListAsync(apiKey, switchServerID, null);
        }
        
        /// <remarks/>
        public void SwitchServerGetFlowListAsync(string apiKey, string switchServerID, object userState) {
            // First use builds the cached callback, and later calls reuse it.
            if ((this.SwitchServerGetFlowListOperationCompleted == null)) {
                this.SwitchServerGetFlowListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSwitchServerGetFlowListOperationCompleted);
            }
            // Both arguments are sent in declaration order; the completion goes through
            // OnSwitchServerGetFlowListOperationCompleted.
            this.InvokeAsync("SwitchServerGetFlowList", new object[] {
                        apiKey,
                        switchServerID}, this.SwitchServerGetFlowListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the generic completion into SwitchServerGetFlowListCompletedEventArgs when someone
        /// is listening.
        /// </summary>
        private void OnSwitchServerGetFlowListOperationCompleted(object arg) {
            if ((this.SwitchServerGetFlowListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SwitchServerGetFlowListCompleted(this, new SwitchServerGetFlowListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/SwitchServerTestConnection", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SwitchServerTestConnection(string apiKey, string url, string userName, string userPW, string oemKey) {
            // Unlike the other switch-server calls, this one takes a url and credentials rather
            // than a switchServerID; userPW is serialized like every other argument, as a plain
            // string element in the body.
            object[] results = this.Invoke("SwitchServerTestConnection", new object[] {
                        apiKey,
                        url,
                        userName,
                        userPW,
                        oemKey});
            // The service's answer to the connection test is returned as a string, and a SOAP
            // fault is thrown before this line is reached.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSwitchServerTestConnection(string apiKey, string url, string userName, string userPW, string oemKey, System.AsyncCallback callback, object asyncState) {
            // The credentials are captured in the argument array when this call starts, so
            // changing the caller's variables afterwards has no effect on the request.
            return this.BeginInvoke("SwitchServerTestConnection", new object[] {
                        apiKey,
                        url,
                        userName,
                        userPW,
                        oemKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSwitchServerTestConnection(System.IAsyncResult asyncResult) {
            // Any failure of the connection test surfaces here as an exception from EndInvoke.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SwitchServerTestConnectionAsync(string apiKey, string url, string userName, string userPW, string oemKey) {
            // Short overload with a null userState.
            this.SwitchServerTestConnectionAsync(apiKey, url, userName, userPW, oemKey, null);
        }
        
        /// <remarks/>
        public void SwitchServerTestConnectionAsync(string apiKey, string url, string userName, string userPW, string oemKey, object userState) {
            // Same lazy, per-instance creation of the callback as the other operations.
            if ((this.SwitchServerTestConnectionOperationCompleted == null)) {
                this.SwitchServerTestConnectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSwitchServerTestConnectionOperationCompleted);
            }
            // Five arguments in declaration order, so url, userName and userPW must not be
            // reordered.
            this.InvokeAsync("SwitchServerTestConnection", new object[] {
                        apiKey,
                        url,
                        userName,
                        userPW,
                        oemKey}, this.SwitchServerTestConnectionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Skips building the args entirely when no handler is attached.
        /// </summary>
        private void OnSwitchServerTestConnectionOperationCompleted(object arg) {
            if ((this.SwitchServerTestConnectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SwitchServerTestConnectionCompleted(this, new SwitchServerTestConnectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/TaskGetEditorCliLog", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TaskGetEditorCliLog(string apiKey, string taskID) {
            // Sends the task identifier with the key, and the response string is returned as is.
            object[] results = this.Invoke("TaskGetEditorCliLog", new object[] {
                        apiKey,
                        taskID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTaskGetEditorCliLog(string apiKey, string taskID, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult must later go to EndTaskGetEditorCliLog.
            return this.BeginInvoke("TaskGetEditorCliLog", new object[] {
                        apiKey,
                        taskID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTaskGetEditorCliLog(System.IAsyncResult asyncResult) {
            // Blocks until the request has finished and then reads index 0 of the results.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TaskGetEditorCliLogAsync(string apiKey, string taskID) {
            // Forwards to the overload with a null userState.
            this.TaskGetEditorCliLogAsync(apiKey, taskID, null);
        }
        
        /// <remarks/>
        public void TaskGetEditorCliLogAsync(string apiKey, string taskID, object userState) {
            // Creates the completion delegate once per proxy.
            if ((this.TaskGetEditorCliLogOperationCompleted == null)) {
                this.TaskGetEditorCliLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTaskGetEditorCliLogOperationCompleted);
            }
            // Completion is routed to OnTaskGetEditorCliLogOperationCompleted through the cached
            // delegate.
            this.InvokeAsync("TaskGetEditorCliLog", new object[] {
                        apiKey,
                        taskID}, this.TaskGetEditorCliLogOperationCompleted, userState);
        }
        
        private void OnTaskGetEditorCliLogOperationCompleted(object arg) {
            if ((this.ba != null)) {
                // The cast relies on InvokeAsync passing an InvokeCompletedEventArgs to its
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The four completion fields are wrapped in TaskGetEditorCliLogCompletedEventArgs
                // in the same order the other handlers use.
                this.ba(this, new TaskGetEditorCliLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/TaskGetStatus", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TaskGetStatus(string apiKey, string taskID) {
            // Reads the task's status synchronously and returns it as the raw string from the
            // service.
            object[] results = this.Invoke("TaskGetStatus", new object[] {
                        apiKey,
                        taskID});
            // A status that is missing from the response shows up as null here, not as an
            // exception.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTaskGetStatus(string apiKey, string taskID, System.AsyncCallback callback, object asyncState) {
            // Starts the status request without blocking the caller.
            return this.BeginInvoke("TaskGetStatus", new object[] {
                        apiKey,
                        taskID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTaskGetStatus(System.IAsyncResult asyncResult) {
            // Must be given the IAsyncResult returned by BeginTaskGetStatus.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TaskGetStatusAsync(string apiKey, string taskID) {
            // Forwards with a null userState, so the event cannot tell overlapping status polls
            // apart.
            this.TaskGetStatusAsync(apiKey, taskID, null);
        }
        
        /// <remarks/>
        public void TaskGetStatusAsync(string apiKey, string taskID, object userState) {
            // Lazy creation of the callback so that repeated polling reuses one delegate.
            if ((this.TaskGetStatusOperationCompleted == null)) {
                this.TaskGetStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTaskGetStatusOperationCompleted);
            }
            // Completion arrives through OnTaskGetStatusOperationCompleted on the captured
            // context.
            this.InvokeAsync("TaskGetStatus", new object[] {
                        apiKey,
                        taskID}, this.TaskGetStatusOperationCompleted, userState);
        }
        
        private void OnTaskGetStatusOperationCompleted(object arg) {
            if ((this.bb != null)) {
                // Same cast as in every other completion handler in this class.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome into TaskGetStatusCompletedEventArgs, with Error and Cancelled
                // passed through unchanged.
                this.bb(this, new TaskGetStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/TaskGetStatusAndRemoveIfCompleted", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TaskGetStatusAndRemoveIfCompleted(string apiKey, string taskID) {
            // Invoked by name like the other operations, and the name must match this method
            // exactly for Invoke to find its SOAP metadata.
            object[] results = this.Invoke("TaskGetStatusAndRemoveIfCompleted", new object[] {
                        apiKey,
                        taskID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTaskGetStatusAndRemoveIfCompleted(string apiKey, string taskID, System.AsyncCallback callback, object asyncState) {
            // The callback and asyncState are handled on the client side and are not sent to the
            // service.
            return this.BeginInvoke("TaskGetStatusAndRemoveIfCompleted", new object[] {
                        apiKey,
                        taskID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTaskGetStatusAndRemoveIfCompleted(System.IAsyncResult asyncResult) {
            // Throws here if the asynchronous request failed.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TaskGetStatusAndRemoveIfCompletedAsync(string apiKey, string taskID) {
            // Passes null as userState.
            this.TaskGetStatusAndRemoveIfCompletedAsync(apiKey, taskID, null);
        }
        
        /// <remarks/>
        public void TaskGetStatusAndRemoveIfCompletedAsync(string apiKey, string taskID, object userState) {
            // Creates the cached delegate on first use.
            if ((this.TaskGetStatusAndRemoveIfCompletedOperationCompleted == null)) {
                this.TaskGetStatusAndRemoveIfCompletedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTaskGetStatusAndRemoveIfCompletedOperationCompleted);
            }
            // Both arguments are sent in declaration order, and completion goes through
            // OnTaskGetStatusAndRemoveIfCompletedOperationCompleted.
            this.InvokeAsync("TaskGetStatusAndRemoveIfCompleted", new object[] {
                        apiKey,
                        taskID}, this.TaskGetStatusAndRemoveIfCompletedOperationCompleted, userState);
        }
        
        private void OnTaskGetStatusAndRemoveIfCompletedOperationCompleted(object arg) {
            if ((this.bc != null)) {
                // The cast relies on InvokeAsync handing its callback an InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the four completion fields into
                // TaskGetStatusAndRemoveIfCompletedCompletedEventArgs.
                this.bc(this, new TaskGetStatusAndRemoveIfCompletedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/TaskRemoveFromLog", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TaskRemoveFromLog(string apiKey, string taskID) {
            // A blocking call whose two arguments are serialized in declaration order, with the
            // string reply at index 0 of the results.
            object[] results = this.Invoke("TaskRemoveFromLog", new object[] {
                        apiKey,
                        taskID});
            return ((string)(results[0]));
        }
    }
}
