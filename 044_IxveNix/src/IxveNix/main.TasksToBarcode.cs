/*
 * Client-side proxy methods that send SOAP document/literal requests over HTTP, one remote
 * operation per group, each taking apiKey first and returning the server's reply as a single
 * string. An operation is offered up to four ways: a blocking call through Invoke, a Begin/End
 * pair where the caller hands Begin's IAsyncResult to End, and two Async overloads that report
 * completion through a lazily created SendOrPostCallback. The Async path ends in a private
 * On...Completed handler, which wraps the framework's InvokeCompletedEventArgs in an
 * operation-specific args object and passes it to a per-operation member such as bd, only when
 * that member is non-null. Every variant of one operation passes the same operation name string,
 * and SoapHttpClientProtocol uses it to find the method in this class whose SOAP attribute
 * describes the request.
 */
namespace IxveNix {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginTaskRemoveFromLog(string apiKey, string taskID, System.AsyncCallback callback, object asyncState) {
            // SoapHttpClientProtocol looks up the method of this class named by the first string
            // and reads its SOAP attribute to build the request, so the string must match that
            // method name exactly. The arguments are matched by position, so apiKey then taskID
            // must stay in this order. BeginInvoke returns at once, and callback, if not null,
            // runs when the reply arrives, usually on a thread-pool thread.
            return this.BeginInvoke("TaskRemoveFromLog", new object[] {
                        apiKey,
                        taskID}, callback, asyncState);
        }

        /// <remarks/>
        public string EndTaskRemoveFromLog(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult returned by BeginTaskRemoveFromLog; EndInvoke waits if
            // the request is still running and rethrows any transport error or SOAP fault here,
            // not in the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            // results[0] carries the decoded return value; if the reply held no value it is null,
            // and the cast passes null through without throwing.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void TaskRemoveFromLogAsync(string apiKey, string taskID) {
            // Same as the overload below with userState null, so the completion args carry no
            // caller tag to tell overlapping calls apart.
            this.TaskRemoveFromLogAsync(apiKey, taskID, null);
        }

        /// <remarks/>
        public void TaskRemoveFromLogAsync(string apiKey, string taskID, object userState) {
            // The callback delegate is created on the first Async call and stored, so later calls
            // reuse it instead of allocating a new one; InvokeAsync posts it when the request
            // ends.
            if ((this.TaskRemoveFromLogOperationCompleted == null)) {
                this.TaskRemoveFromLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTaskRemoveFromLogOperationCompleted);
            }
            // InvokeAsync returns immediately. The completion callback is later posted through the
            // SynchronizationContext current at this call (for example the UI thread in a forms
            // app), and userState comes back unchanged in the completion args.
            this.InvokeAsync("TaskRemoveFromLog", new object[] {
                        apiKey,
                        taskID}, this.TaskRemoveFromLogOperationCompleted, userState);
        }

        /// <summary>
        /// Runs once for each finished TaskRemoveFromLogAsync call, on the context captured when
        /// that call started.
        /// </summary>
        private void OnTaskRemoveFromLogOperationCompleted(object arg) {
            // When bd is null nothing further happens, so neither the result nor any error from
            // the call reaches the caller.
            if ((this.bd != null)) {
                // InvokeAsync completes with an InvokeCompletedEventArgs, which is why this cast
                // holds; its four parts are copied into the typed args object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bd(this, new TaskRemoveFromLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/TasksGetList", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TasksGetList(string apiKey, bool includeRunningTasks, bool includeWaitingTasks, bool includeFinishedTasks) {
            // Blocking call: Invoke serializes the four arguments in this order inside one wrapper
            // element, sends the request and waits for the reply. The three flags go out as
            // xsd:boolean text, so passing true, false, true sends "true", "false", "true" in that
            // order.
            object[] results = this.Invoke("TasksGetList", new object[] {
                        apiKey,
                        includeRunningTasks,
                        includeWaitingTasks,
                        includeFinishedTasks});
            // A SOAP fault from the server surfaces as a SoapException thrown by Invoke, so this
            // line only runs on a normal reply.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTasksGetList(string apiKey, bool includeRunningTasks, bool includeWaitingTasks, bool includeFinishedTasks, System.AsyncCallback callback, object asyncState) {
            // asyncState is returned to the caller as the AsyncState of the IAsyncResult; it is
            // not sent to the server.
            return this.BeginInvoke("TasksGetList", new object[] {
                        apiKey,
                        includeRunningTasks,
                        includeWaitingTasks,
                        includeFinishedTasks}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTasksGetList(System.IAsyncResult asyncResult) {
            // Pair only with the IAsyncResult from BeginTasksGetList; an IAsyncResult from another
            // Begin method would yield that operation's reply, not this one's.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TasksGetListAsync(string apiKey, bool includeRunningTasks, bool includeWaitingTasks, bool includeFinishedTasks) {
            // Forwards with a null userState to the five-argument overload.
            this.TasksGetListAsync(apiKey, includeRunningTasks, includeWaitingTasks, includeFinishedTasks, null);
        }
        
        /// <remarks/>
        public void TasksGetListAsync(string apiKey, bool includeRunningTasks, bool includeWaitingTasks, bool includeFinishedTasks, object userState) {
            // Built once and reused; every TasksGetListAsync call on this instance shares this one
            // delegate.
            if ((this.TasksGetListOperationCompleted == null)) {
                this.TasksGetListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTasksGetListOperationCompleted);
            }
            // The argument order here must match the blocking TasksGetList signature, because the
            // same method description drives serialization for all three variants.
            this.InvokeAsync("TasksGetList", new object[] {
                        apiKey,
                        includeRunningTasks,
                        includeWaitingTasks,
                        includeFinishedTasks}, this.TasksGetListOperationCompleted, userState);
        }
        
        private void OnTasksGetListOperationCompleted(object arg) {
            // If be is null the finished call is discarded; otherwise be receives this proxy as
            // sender and the typed args.
            if ((this.be != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is non-null when the call failed or the server returned a fault, and
                // Cancelled reports a cancelled call; callers should check both before using the
                // result.
                this.be(this, new TasksGetListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/TasksGetQueueOverview", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TasksGetQueueOverview(string apiKey) {
            // Only apiKey is sent; the server's whole answer comes back as one string in
            // results[0].
            object[] results = this.Invoke("TasksGetQueueOverview", new object[] {
                        apiKey});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTasksGetQueueOverview(string apiKey, System.AsyncCallback callback, object asyncState) {
            // asyncState rides on the returned IAsyncResult only and lets the callback identify
            // this request.
            return this.BeginInvoke("TasksGetQueueOverview", new object[] {
                        apiKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTasksGetQueueOverview(System.IAsyncResult asyncResult) {
            // Blocks until the reply arrives if called before the request completes, and rethrows
            // failures from the background request.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TasksGetQueueOverviewAsync(string apiKey) {
            // Passes null userState on to the two-argument overload.
            this.TasksGetQueueOverviewAsync(apiKey, null);
        }
        
        /// <remarks/>
        public void TasksGetQueueOverviewAsync(string apiKey, object userState) {
            // The delegate stored here is created on first use and then shared by later calls on
            // this instance.
            if ((this.TasksGetQueueOverviewOperationCompleted == null)) {
                this.TasksGetQueueOverviewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTasksGetQueueOverviewOperationCompleted);
            }
            // The single-element array keeps apiKey at position zero, matching the blocking
            // method's only parameter.
            this.InvokeAsync("TasksGetQueueOverview", new object[] {
                        apiKey}, this.TasksGetQueueOverviewOperationCompleted, userState);
        }
        
        private void OnTasksGetQueueOverviewOperationCompleted(object arg) {
            // When bf is null the reply and any error are dropped; otherwise bf is called with the
            // typed completion args.
            if ((this.bf != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bf(this, new TasksGetQueueOverviewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/TasksGetStatusses", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TasksGetStatusses(string apiKey, string taskXML) {
            // taskXML is sent as an ordinary string element, so the serializer escapes any markup
            // in it as text instead of embedding it as XML nodes.
            object[] results = this.Invoke("TasksGetStatusses", new object[] {
                        apiKey,
                        taskXML});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTasksGetStatusses(string apiKey, string taskXML, System.AsyncCallback callback, object asyncState) {
            // Same name and argument order as the blocking call, so the request on the wire is
            // identical; only the waiting differs.
            return this.BeginInvoke("TasksGetStatusses", new object[] {
                        apiKey,
                        taskXML}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTasksGetStatusses(System.IAsyncResult asyncResult) {
            // results[0] is the same value the blocking TasksGetStatusses would have returned.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TasksGetStatussesAsync(string apiKey, string taskXML) {
            // Delegates with userState null.
            this.TasksGetStatussesAsync(apiKey, taskXML, null);
        }
        
        /// <remarks/>
        public void TasksGetStatussesAsync(string apiKey, string taskXML, object userState) {
            // First Async call on this instance creates the shared completion delegate; later
            // calls find it already set.
            if ((this.TasksGetStatussesOperationCompleted == null)) {
                this.TasksGetStatussesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTasksGetStatussesOperationCompleted);
            }
            // Returns before the request is sent; completion comes back through
            // OnTasksGetStatussesOperationCompleted.
            this.InvokeAsync("TasksGetStatusses", new object[] {
                        apiKey,
                        taskXML}, this.TasksGetStatussesOperationCompleted, userState);
        }
        
        private void OnTasksGetStatussesOperationCompleted(object arg) {
            // Only a non-null bg gets the result; with bg null the completion has no effect.
            if ((this.bg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bg(this, new TasksGetStatussesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ThreeDModelCreatePackage", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ThreeDModelCreatePackage(string apiKey, string threeDModelId) {
            // Sends apiKey and threeDModelId by position; renaming the method requires changing
            // the name string in all its variants too, since lookup is by name.
            object[] results = this.Invoke("ThreeDModelCreatePackage", new object[] {
                        apiKey,
                        threeDModelId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginThreeDModelCreatePackage(string apiKey, string threeDModelId, System.AsyncCallback callback, object asyncState) {
            // callback may be null, in which case the caller must call EndThreeDModelCreatePackage
            // itself to get the result.
            return this.BeginInvoke("ThreeDModelCreatePackage", new object[] {
                        apiKey,
                        threeDModelId}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndThreeDModelCreatePackage(System.IAsyncResult asyncResult) {
            // Rethrows here any exception the background request raised, so wrap this call, not
            // BeginThreeDModelCreatePackage, to handle server faults.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ThreeDModelCreatePackageAsync(string apiKey, string threeDModelId) {
            // Forwards with null userState.
            this.ThreeDModelCreatePackageAsync(apiKey, threeDModelId, null);
        }
        
        /// <remarks/>
        public void ThreeDModelCreatePackageAsync(string apiKey, string threeDModelId, object userState) {
            // Lazy creation of the shared completion delegate.
            if ((this.ThreeDModelCreatePackageOperationCompleted == null)) {
                this.ThreeDModelCreatePackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnThreeDModelCreatePackageOperationCompleted);
            }
            // The array order apiKey then threeDModelId must match the blocking method's
            // parameters.
            this.InvokeAsync("ThreeDModelCreatePackage", new object[] {
                        apiKey,
                        threeDModelId}, this.ThreeDModelCreatePackageOperationCompleted, userState);
        }
        
        private void OnThreeDModelCreatePackageOperationCompleted(object arg) {
            // bh receives the wrapped completion only when it is non-null.
            if ((this.bh != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bh(this, new ThreeDModelCreatePackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/UploadExternalAsset", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadExternalAsset(string apiKey, string url, string fileName, string fileData) {
            // fileData goes out as a string element, so any binary content must already be in text
            // form before this call; the whole request is built and sent in one message.
            object[] results = this.Invoke("UploadExternalAsset", new object[] {
                        apiKey,
                        url,
                        fileName,
                        fileData});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadExternalAsset(string apiKey, string url, string fileName, string fileData, System.AsyncCallback callback, object asyncState) {
            // Four arguments in the blocking method's order; callback and asyncState stay on the
            // client.
            return this.BeginInvoke("UploadExternalAsset", new object[] {
                        apiKey,
                        url,
                        fileName,
                        fileData}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndUploadExternalAsset(System.IAsyncResult asyncResult) {
            // Returns the server's reply string from results[0] once the request has finished.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UploadExternalAssetAsync(string apiKey, string url, string fileName, string fileData) {
            // Delegates with userState null.
            this.UploadExternalAssetAsync(apiKey, url, fileName, fileData, null);
        }
        
        /// <remarks/>
        public void UploadExternalAssetAsync(string apiKey, string url, string fileName, string fileData, object userState) {
            // The completion delegate is created once and reused across calls.
            if ((this.UploadExternalAssetOperationCompleted == null)) {
                this.UploadExternalAssetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadExternalAssetOperationCompleted);
            }
            // Posts OnUploadExternalAssetOperationCompleted on the caller's captured context when
            // the upload request ends.
            this.InvokeAsync("UploadExternalAsset", new object[] {
                        apiKey,
                        url,
                        fileName,
                        fileData}, this.UploadExternalAssetOperationCompleted, userState);
        }
        
        private void OnUploadExternalAssetOperationCompleted(object arg) {
            // With bi null, the completion and any error are not passed on.
            if ((this.bi != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bi(this, new UploadExternalAssetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/XinetExecutePortalDICall", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string XinetExecutePortalDICall(string apiKey, string xinetServerID, string callID, string arguments) {
            // xinetServerID, callID and arguments are all plain strings, so whatever structure
            // arguments has is decided by the caller and sent unchanged as text.
            object[] results = this.Invoke("XinetExecutePortalDICall", new object[] {
                        apiKey,
                        xinetServerID,
                        callID,
                        arguments});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginXinetExecutePortalDICall(string apiKey, string xinetServerID, string callID, string arguments, System.AsyncCallback callback, object asyncState) {
            // Same four arguments in the same order as the blocking call, with callback and
            // asyncState appended for the asynchronous pattern.
            return this.BeginInvoke("XinetExecutePortalDICall", new object[] {
                        apiKey,
                        xinetServerID,
                        callID,
                        arguments}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndXinetExecutePortalDICall(System.IAsyncResult asyncResult) {
            // Waits for and returns the reply of the request started by
            // BeginXinetExecutePortalDICall.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void XinetExecutePortalDICallAsync(string apiKey, string xinetServerID, string callID, string arguments) {
            // Delegates with userState null.
            this.XinetExecutePortalDICallAsync(apiKey, xinetServerID, callID, arguments, null);
        }
        
        /// <remarks/>
        public void XinetExecutePortalDICallAsync(string apiKey, string xinetServerID, string callID, string arguments, object userState) {
            // Creates the shared completion delegate on first use.
            if ((this.XinetExecutePortalDICallOperationCompleted == null)) {
                this.XinetExecutePortalDICallOperationCompleted = new System.Threading.SendOrPostCallback(this.OnXinetExecutePortalDICallOperationCompleted);
            }
            // Returns immediately; the reply arrives through
            // OnXinetExecutePortalDICallOperationCompleted.
            this.InvokeAsync("XinetExecutePortalDICall", new object[] {
                        apiKey,
                        xinetServerID,
                        callID,
                        arguments}, this.XinetExecutePortalDICallOperationCompleted, userState);
        }
        
        private void OnXinetExecutePortalDICallOperationCompleted(object arg) {
            // bj is called only when non-null, with this proxy as sender.
            if ((this.bj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bj(this, new XinetExecutePortalDICallCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/XinetSetCurrentCredentials", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string XinetSetCurrentCredentials(string apiKey, string userName, string userPW) {
            // userName and userPW travel in the SOAP body like the other arguments, in the order
            // apiKey, userName, userPW.
            object[] results = this.Invoke("XinetSetCurrentCredentials", new object[] {
                        apiKey,
                        userName,
                        userPW});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginXinetSetCurrentCredentials(string apiKey, string userName, string userPW, System.AsyncCallback callback, object asyncState) {
            // Returns without waiting; pair with EndXinetSetCurrentCredentials.
            return this.BeginInvoke("XinetSetCurrentCredentials", new object[] {
                        apiKey,
                        userName,
                        userPW}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndXinetSetCurrentCredentials(System.IAsyncResult asyncResult) {
            // Reply string from results[0], or a rethrown exception if the request failed.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void XinetSetCurrentCredentialsAsync(string apiKey, string userName, string userPW) {
            // Delegates with userState null.
            this.XinetSetCurrentCredentialsAsync(apiKey, userName, userPW, null);
        }
        
        /// <remarks/>
        public void XinetSetCurrentCredentialsAsync(string apiKey, string userName, string userPW, object userState) {
            // Lazy creation of the shared completion delegate.
            if ((this.XinetSetCurrentCredentialsOperationCompleted == null)) {
                this.XinetSetCurrentCredentialsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnXinetSetCurrentCredentialsOperationCompleted);
            }
            // Argument order must stay apiKey, userName, userPW to line up with the blocking
            // method.
            this.InvokeAsync("XinetSetCurrentCredentials", new object[] {
                        apiKey,
                        userName,
                        userPW}, this.XinetSetCurrentCredentialsOperationCompleted, userState);
        }
        
        private void OnXinetSetCurrentCredentialsOperationCompleted(object arg) {
            // Only a non-null bk receives the completion args.
            if ((this.bk != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bk(this, new XinetSetCurrentCredentialsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/XinetTestConnection", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string XinetTestConnection(string apiKey, string url, string userName, string userPW) {
            // Sends url along with the credentials; the reply string is returned as is, with no
            // parsing on the client side.
            object[] results = this.Invoke("XinetTestConnection", new object[] {
                        apiKey,
                        url,
                        userName,
                        userPW});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginXinetTestConnection(string apiKey, string url, string userName, string userPW, System.AsyncCallback callback, object asyncState) {
            // Four arguments in blocking-call order, plus callback and asyncState for the client.
            return this.BeginInvoke("XinetTestConnection", new object[] {
                        apiKey,
                        url,
                        userName,
                        userPW}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndXinetTestConnection(System.IAsyncResult asyncResult) {
            // Completes the call started by BeginXinetTestConnection and returns its reply or
            // rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void XinetTestConnectionAsync(string apiKey, string url, string userName, string userPW) {
            // Delegates with userState null.
            this.XinetTestConnectionAsync(apiKey, url, userName, userPW, null);
        }
        
        /// <remarks/>
        public void XinetTestConnectionAsync(string apiKey, string url, string userName, string userPW, object userState) {
            // Completion delegate created once, then reused.
            if ((this.XinetTestConnectionOperationCompleted == null)) {
                this.XinetTestConnectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnXinetTestConnectionOperationCompleted);
            }
            // The result is delivered later through OnXinetTestConnectionOperationCompleted.
            this.InvokeAsync("XinetTestConnection", new object[] {
                        apiKey,
                        url,
                        userName,
                        userPW}, this.XinetTestConnectionOperationCompleted, userState);
        }
        
        private void OnXinetTestConnectionOperationCompleted(object arg) {
            // A null bl means the finished call, including any error, is not passed on.
            if ((this.bl != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bl(this, new XinetTestConnectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ApiKeySetRequestHeaderForDomain", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ApiKeySetRequestHeaderForDomain(string apiKey, string domain, string headerFieldKey, string headerFieldValue) {
            // domain, headerFieldKey and headerFieldValue are sent as three separate strings in
            // this order after apiKey.
            object[] results = this.Invoke("ApiKeySetRequestHeaderForDomain", new object[] {
                        apiKey,
                        domain,
                        headerFieldKey,
                        headerFieldValue});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginApiKeySetRequestHeaderForDomain(string apiKey, string domain, string headerFieldKey, string headerFieldValue, System.AsyncCallback callback, object asyncState) {
            // Same request as the blocking variant; only the waiting moves to
            // EndApiKeySetRequestHeaderForDomain.
            return this.BeginInvoke("ApiKeySetRequestHeaderForDomain", new object[] {
                        apiKey,
                        domain,
                        headerFieldKey,
                        headerFieldValue}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndApiKeySetRequestHeaderForDomain(System.IAsyncResult asyncResult) {
            // Waits if needed, then returns results[0] as a string.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ApiKeySetRequestHeaderForDomainAsync(string apiKey, string domain, string headerFieldKey, string headerFieldValue) {
            // Delegates with userState null.
            this.ApiKeySetRequestHeaderForDomainAsync(apiKey, domain, headerFieldKey, headerFieldValue, null);
        }
        
        /// <remarks/>
        public void ApiKeySetRequestHeaderForDomainAsync(string apiKey, string domain, string headerFieldKey, string headerFieldValue, object userState) {
            // Shared completion delegate, created on the first Async call.
            if ((this.ApiKeySetRequestHeaderForDomainOperationCompleted == null)) {
                this.ApiKeySetRequestHeaderForDomainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApiKeySetRequestHeaderForDomainOperationCompleted);
            }
            // Argument positions must match the blocking method's parameters.
            this.InvokeAsync("ApiKeySetRequestHeaderForDomain", new object[] {
                        apiKey,
                        domain,
                        headerFieldKey,
                        headerFieldValue}, this.ApiKeySetRequestHeaderForDomainOperationCompleted, userState);
        }
        
        private void OnApiKeySetRequestHeaderForDomainOperationCompleted(object arg) {
            // bm receives the typed args only when it is non-null.
            if ((this.bm != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bm(this, new ApiKeySetRequestHeaderForDomainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ApiKeySetRequestWithCredentialsForDomain", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ApiKeySetRequestWithCredentialsForDomain(string apiKey, string domain, string requestWithCredentials) {
            // requestWithCredentials is a string rather than a bool, so the caller chooses its
            // exact text and it is sent unchanged.
            object[] results = this.Invoke("ApiKeySetRequestWithCredentialsForDomain", new object[] {
                        apiKey,
                        domain,
                        requestWithCredentials});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginApiKeySetRequestWithCredentialsForDomain(string apiKey, string domain, string requestWithCredentials, System.AsyncCallback callback, object asyncState) {
            // Returns at once; End must later receive this same IAsyncResult.
            return this.BeginInvoke("ApiKeySetRequestWithCredentialsForDomain", new object[] {
                        apiKey,
                        domain,
                        requestWithCredentials}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndApiKeySetRequestWithCredentialsForDomain(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the background request; otherwise returns the reply
            // string.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ApiKeySetRequestWithCredentialsForDomainAsync(string apiKey, string domain, string requestWithCredentials) {
            // Delegates with userState null.
            this.ApiKeySetRequestWithCredentialsForDomainAsync(apiKey, domain, requestWithCredentials, null);
        }
        
        /// <remarks/>
        public void ApiKeySetRequestWithCredentialsForDomainAsync(string apiKey, string domain, string requestWithCredentials, object userState) {
            // Completion delegate created lazily and reused.
            if ((this.ApiKeySetRequestWithCredentialsForDomainOperationCompleted == null)) {
                this.ApiKeySetRequestWithCredentialsForDomainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApiKeySetRequestWithCredentialsForDomainOperationCompleted);
            }
            // Posts OnApiKeySetRequestWithCredentialsForDomainOperationCompleted when the request
            // ends.
            this.InvokeAsync("ApiKeySetRequestWithCredentialsForDomain", new object[] {
                        apiKey,
                        domain,
                        requestWithCredentials}, this.ApiKeySetRequestWithCredentialsForDomainOperationCompleted, userState);
        }
        
        private void OnApiKeySetRequestWithCredentialsForDomainOperationCompleted(object arg) {
            // With bn null the completion is ignored.
            if ((this.bn != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bn(this, new ApiKeySetRequestWithCredentialsForDomainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/AssetGetImageInfo", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AssetGetImageInfo(string apiKey, string assetID) {
            // Two-argument request; the reply comes back as a string that the caller has to
            // interpret.
            object[] results = this.Invoke("AssetGetImageInfo", new object[] {
                        apiKey,
                        assetID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAssetGetImageInfo(string apiKey, string assetID, System.AsyncCallback callback, object asyncState) {
            // Starts the request in the background and returns the IAsyncResult to hand to
            // EndAssetGetImageInfo.
            return this.BeginInvoke("AssetGetImageInfo", new object[] {
                        apiKey,
                        assetID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAssetGetImageInfo(System.IAsyncResult asyncResult) {
            // Waits for the request if needed and returns its reply from results[0].
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AssetGetImageInfoAsync(string apiKey, string assetID) {
            // Delegates with userState null.
            this.AssetGetImageInfoAsync(apiKey, assetID, null);
        }
        
        /// <remarks/>
        public void AssetGetImageInfoAsync(string apiKey, string assetID, object userState) {
            // Lazy creation of the shared completion delegate.
            if ((this.AssetGetImageInfoOperationCompleted == null)) {
                this.AssetGetImageInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssetGetImageInfoOperationCompleted);
            }
            // Returns immediately; completion is posted on the context captured here.
            this.InvokeAsync("AssetGetImageInfo", new object[] {
                        apiKey,
                        assetID}, this.AssetGetImageInfoOperationCompleted, userState);
        }
        
        private void OnAssetGetImageInfoOperationCompleted(object arg) {
            // bo is called only when non-null.
            if ((this.bo != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bo(this, new AssetGetImageInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/BarcodeCreate", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string BarcodeCreate(string apiKey, string barcodeTypeID, string barcodeText) {
            // barcodeTypeID and barcodeText are sent in that order after apiKey; the reply string
            // is returned unchanged.
            object[] results = this.Invoke("BarcodeCreate", new object[] {
                        apiKey,
                        barcodeTypeID,
                        barcodeText});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBarcodeCreate(string apiKey, string barcodeTypeID, string barcodeText, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the blocking call, with callback and asyncState appended.
            return this.BeginInvoke("BarcodeCreate", new object[] {
                        apiKey,
                        barcodeTypeID,
                        barcodeText}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndBarcodeCreate(System.IAsyncResult asyncResult) {
            // Completes the BeginBarcodeCreate request and returns its string result or rethrows
            // its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void BarcodeCreateAsync(string apiKey, string barcodeTypeID, string barcodeText) {
            // Delegates with userState null.
            this.BarcodeCreateAsync(apiKey, barcodeTypeID, barcodeText, null);
        }
        
        /// <remarks/>
        public void BarcodeCreateAsync(string apiKey, string barcodeTypeID, string barcodeText, object userState) {
            // Completion delegate created on the first Async call and reused.
            if ((this.BarcodeCreateOperationCompleted == null)) {
                this.BarcodeCreateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBarcodeCreateOperationCompleted);
            }
            // The request runs in the background; OnBarcodeCreateOperationCompleted handles the
            // end.
            this.InvokeAsync("BarcodeCreate", new object[] {
                        apiKey,
                        barcodeTypeID,
                        barcodeText}, this.BarcodeCreateOperationCompleted, userState);
        }
        
        private void OnBarcodeCreateOperationCompleted(object arg) {
            // If bp is null the result and any error go nowhere; otherwise bp gets this proxy and
            // the typed args.
            if ((this.bp != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bp(this, new BarcodeCreateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
