/*
 * Wraps a set of remote SOAP operations as methods of a partial client proxy. Each operation gets
 * three calling styles: a blocking call through Invoke, a Begin/End pair through BeginInvoke and
 * EndInvoke, and two event-based overloads through InvokeAsync. Each style sends the operation
 * name and an object array of the arguments in declaration order, and each reads element 0 of the
 * result array as a string. The event-based path keeps one SendOrPostCallback field per operation,
 * built on first use. Its private handler wraps the base class's InvokeCompletedEventArgs in an
 * operation-specific args type and forwards it to a two-letter member only when that member is
 * non-null.
 */
#pragma warning disable 1591

namespace IxveNix {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/LanguageImportCsv", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string LanguageImportCsv(string apiKey, string languageID, string filePathOrData) {
            // Invoke finds the operation's SOAP metadata by looking up the method with this exact
            // name on the proxy type, so the string must stay equal to the C# method name that
            // carries the SoapDocumentMethod attribute. The array elements are serialized by
            // position against that method's parameters, so their order must match the signature.
            // An error the server returns as a SOAP fault surfaces here as a SoapException, not as
            // a return value.
            object[] results = this.Invoke("LanguageImportCsv", new object[] {
                        apiKey,
                        languageID,
                        filePathOrData});
            // The returned array holds the return value first, followed by any out or ref values;
            // none are declared here, so element 0 is the only one read. A null element passes the
            // cast and reaches the caller as null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLanguageImportCsv(string apiKey, string languageID, string filePathOrData, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that must
            // later be handed to EndLanguageImportCsv. The name string again selects the metadata
            // of the synchronous method, because this method has no SOAP attribute of its own.
            // callback, if given, runs when the response arrives, and asyncState is only carried
            // on the IAsyncResult, never sent to the server.
            return this.BeginInvoke("LanguageImportCsv", new object[] {
                        apiKey,
                        languageID,
                        filePathOrData}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndLanguageImportCsv(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the request started by BeginLanguageImportCsv completes, then
            // yields the same result array the blocking path gets; a failed request throws here
            // rather than in the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void LanguageImportCsvAsync(string apiKey, string languageID, string filePathOrData) {
            // Forwards with a null userState, so a completion raised for this call carries null in
            // its UserState and cannot be told apart from other calls made through this overload.
            this.LanguageImportCsvAsync(apiKey, languageID, filePathOrData, null);
        }
        
        /// <remarks/>
        public void LanguageImportCsvAsync(string apiKey, string languageID, string filePathOrData, object userState) {
            // The completion delegate is created only on the first event-based call for this
            // operation and is reused afterwards, so every later call posts to the same handler
            // instance.
            if ((this.LanguageImportCsvOperationCompleted == null)) {
                this.LanguageImportCsvOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLanguageImportCsvOperationCompleted);
            }
            // InvokeAsync returns at once. When the request finishes, the base class posts the
            // stored delegate through the synchronization context captured at this call, so the
            // handler below runs on the caller's context, for example a UI thread, rather than on
            // a network thread. userState travels unchanged to that handler.
            this.InvokeAsync("LanguageImportCsv", new object[] {
                        apiKey,
                        languageID,
                        filePathOrData}, this.LanguageImportCsvOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once for each finished LanguageImportCsvAsync call, whether the request succeeded
        /// or failed, on the context chosen when the call was started.
        /// </summary>
        private void OnLanguageImportCsvOperationCompleted(object arg) {
            // When ez is null the completion is dropped: no args object is built, and neither the
            // result nor any error is passed on.
            if ((this.ez != null)) {
                // The cast relies on the base class always handing this callback an
                // InvokeCompletedEventArgs; any other object would throw InvalidCastException
                // here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the operation-specific
                // args, so the receiver gets the raw result array together with any exception, the
                // cancel flag and the userState given to LanguageImportCsvAsync.
                this.ez(this, new LanguageImportCsvCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/LanguageImportUnicodeText", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string LanguageImportUnicodeText(string apiKey, string languageID, string filePathOrData) {
            // Same argument layout as LanguageImportCsv: three strings in the order apiKey,
            // languageID, filePathOrData. Only the operation name differs, and that name alone
            // decides which SOAP action and request element are sent.
            object[] results = this.Invoke("LanguageImportUnicodeText", new object[] {
                        apiKey,
                        languageID,
                        filePathOrData});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLanguageImportUnicodeText(string apiKey, string languageID, string filePathOrData, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult belongs with EndLanguageImportUnicodeText; asyncState
            // stays on the client and is never part of the request.
            return this.BeginInvoke("LanguageImportUnicodeText", new object[] {
                        apiKey,
                        languageID,
                        filePathOrData}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndLanguageImportUnicodeText(System.IAsyncResult asyncResult) {
            // Calling this before the request has finished blocks the calling thread until it
            // does.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void LanguageImportUnicodeTextAsync(string apiKey, string languageID, string filePathOrData) {
            // A null userState is forwarded, so the completed event's UserState is null for calls
            // made through this overload.
            this.LanguageImportUnicodeTextAsync(apiKey, languageID, filePathOrData, null);
        }
        
        /// <remarks/>
        public void LanguageImportUnicodeTextAsync(string apiKey, string languageID, string filePathOrData, object userState) {
            // Lazy creation follows the same rule as the other operations but uses this
            // operation's own field, so its completions never go through another operation's
            // handler.
            if ((this.LanguageImportUnicodeTextOperationCompleted == null)) {
                this.LanguageImportUnicodeTextOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLanguageImportUnicodeTextOperationCompleted);
            }
            // The array order apiKey, languageID, filePathOrData must mirror the synchronous
            // method's parameters, since the serializer pairs them by position.
            this.InvokeAsync("LanguageImportUnicodeText", new object[] {
                        apiKey,
                        languageID,
                        filePathOrData}, this.LanguageImportUnicodeTextOperationCompleted, userState);
        }
        
        private void OnLanguageImportUnicodeTextOperationCompleted(object arg) {
            // Forwards to fa, not ez: each operation's handler is tied to its own member, and
            // swapping them would hand another operation's args type to that member's receivers.
            if ((this.fa != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Built only after the null check, so nothing is allocated when fa is null.
                this.fa(this, new LanguageImportUnicodeTextCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/LanguageSaveStrings", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string LanguageSaveStrings(string apiKey, string languageID, string stringXML) {
            // stringXML is typed as string, so the XML serializer writes its text escaped inside
            // the parameter element rather than as child elements, and the server receives the
            // markup as a plain string value.
            object[] results = this.Invoke("LanguageSaveStrings", new object[] {
                        apiKey,
                        languageID,
                        stringXML});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLanguageSaveStrings(string apiKey, string languageID, string stringXML, System.AsyncCallback callback, object asyncState) {
            // Begin and End here use the same "LanguageSaveStrings" name as the blocking call, so
            // a rename of the synchronous method must be carried into all three strings.
            return this.BeginInvoke("LanguageSaveStrings", new object[] {
                        apiKey,
                        languageID,
                        stringXML}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndLanguageSaveStrings(System.IAsyncResult asyncResult) {
            // Returns the same string the blocking LanguageSaveStrings would have returned for the
            // same arguments, or throws if the request failed.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void LanguageSaveStringsAsync(string apiKey, string languageID, string stringXML) {
            // Uses the null userState default, like the other shorter overloads.
            this.LanguageSaveStringsAsync(apiKey, languageID, stringXML, null);
        }
        
        /// <remarks/>
        public void LanguageSaveStringsAsync(string apiKey, string languageID, string stringXML, object userState) {
            // Creating the delegate once per proxy instance means handlers stay attached to this
            // instance; a second proxy builds its own.
            if ((this.LanguageSaveStringsOperationCompleted == null)) {
                this.LanguageSaveStringsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLanguageSaveStringsOperationCompleted);
            }
            // Passes stringXML as the third element, matching its place in the signature, so it is
            // serialized under that parameter's element name.
            this.InvokeAsync("LanguageSaveStrings", new object[] {
                        apiKey,
                        languageID,
                        stringXML}, this.LanguageSaveStringsOperationCompleted, userState);
        }
        
        private void OnLanguageSaveStringsOperationCompleted(object arg) {
            // Completions are forwarded only while fb is non-null; otherwise the result is
            // discarded without notice.
            if ((this.fb != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args receive the raw Results array, so element 0 of it holds the same string
                // the blocking call returns.
                this.fb(this, new LanguageSaveStringsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/LanguagesGetList", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string LanguagesGetList(string apiKey, bool includeSystemLanguages) {
            // The bool is boxed into the array and serialized as an xsd:boolean. For example,
            // LanguagesGetList(key, true) sends the two-element array {key, true}, and the single
            // return value comes back as results[0].
            object[] results = this.Invoke("LanguagesGetList", new object[] {
                        apiKey,
                        includeSystemLanguages});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLanguagesGetList(string apiKey, bool includeSystemLanguages, System.AsyncCallback callback, object asyncState) {
            // Two arguments plus the callback pair; includeSystemLanguages keeps its second
            // position so it maps to the matching parameter element.
            return this.BeginInvoke("LanguagesGetList", new object[] {
                        apiKey,
                        includeSystemLanguages}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndLanguagesGetList(System.IAsyncResult asyncResult) {
            // EndInvoke accepts only the IAsyncResult returned by BeginLanguagesGetList on this
            // instance.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void LanguagesGetListAsync(string apiKey, bool includeSystemLanguages) {
            // Keeps the bool argument unchanged and only adds the null userState.
            this.LanguagesGetListAsync(apiKey, includeSystemLanguages, null);
        }
        
        /// <remarks/>
        public void LanguagesGetListAsync(string apiKey, bool includeSystemLanguages, object userState) {
            // The field is filled on the first call; later calls skip creation and reuse the same
            // delegate.
            if ((this.LanguagesGetListOperationCompleted == null)) {
                this.LanguagesGetListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLanguagesGetListOperationCompleted);
            }
            // The boxed bool travels in the array exactly as in the blocking path, so all three
            // styles send identical requests for identical arguments.
            this.InvokeAsync("LanguagesGetList", new object[] {
                        apiKey,
                        includeSystemLanguages}, this.LanguagesGetListOperationCompleted, userState);
        }
        
        private void OnLanguagesGetListOperationCompleted(object arg) {
            // Forwarding depends on fc being non-null when the completion is posted, not when the
            // call was started.
            if ((this.fc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Carries Error through unchanged, so the receiver must inspect it before trusting
                // the Results copy.
                this.fc(this, new LanguagesGetListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/LockApiKey", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string LockApiKey(string apiKeyToLock) {
            // The only operation here without a leading apiKey argument: the array holds exactly
            // one element, apiKeyToLock, and the request element carries just that one child.
            object[] results = this.Invoke("LockApiKey", new object[] {
                        apiKeyToLock});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLockApiKey(string apiKeyToLock, System.AsyncCallback callback, object asyncState) {
            // Single-element array again; asyncState and callback are not serialized and affect
            // only the client side.
            return this.BeginInvoke("LockApiKey", new object[] {
                        apiKeyToLock}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndLockApiKey(System.IAsyncResult asyncResult) {
            // Blocks until the LockApiKey request started by the Begin call completes.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void LockApiKeyAsync(string apiKeyToLock) {
            // Single-argument overload; it adds only the null userState.
            this.LockApiKeyAsync(apiKeyToLock, null);
        }
        
        /// <remarks/>
        public void LockApiKeyAsync(string apiKeyToLock, object userState) {
            // Built on first use and shared by every later LockApiKeyAsync call on this instance.
            if ((this.LockApiKeyOperationCompleted == null)) {
                this.LockApiKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLockApiKeyOperationCompleted);
            }
            // The one-element array matches the blocking path, so the server sees the same request
            // whichever style is used.
            this.InvokeAsync("LockApiKey", new object[] {
                        apiKeyToLock}, this.LockApiKeyOperationCompleted, userState);
        }
        
        private void OnLockApiKeyOperationCompleted(object arg) {
            // The completion goes to fd only when that member is non-null; otherwise it is dropped
            // silently.
            if ((this.fd != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fd(this, new LockApiKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/MobileFeedGetDocumentList", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string MobileFeedGetDocumentList(string apiKey, string feedID, string deviceInfoXML) {
            // Three string arguments in the order apiKey, feedID, deviceInfoXML. deviceInfoXML is
            // a string, so any markup in it is sent escaped as text.
            object[] results = this.Invoke("MobileFeedGetDocumentList", new object[] {
                        apiKey,
                        feedID,
                        deviceInfoXML});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMobileFeedGetDocumentList(string apiKey, string feedID, string deviceInfoXML, System.AsyncCallback callback, object asyncState) {
            // Mirrors the blocking call's array; the returned IAsyncResult must reach
            // EndMobileFeedGetDocumentList.
            return this.BeginInvoke("MobileFeedGetDocumentList", new object[] {
                        apiKey,
                        feedID,
                        deviceInfoXML}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndMobileFeedGetDocumentList(System.IAsyncResult asyncResult) {
            // A failure of the request is rethrown here, not in the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void MobileFeedGetDocumentListAsync(string apiKey, string feedID, string deviceInfoXML) {
            // Short overload; the null userState leaves the completed event unable to tell
            // concurrent calls of this operation apart.
            this.MobileFeedGetDocumentListAsync(apiKey, feedID, deviceInfoXML, null);
        }
        
        /// <remarks/>
        public void MobileFeedGetDocumentListAsync(string apiKey, string feedID, string deviceInfoXML, object userState) {
            // This operation's own callback field, created once and then reused.
            if ((this.MobileFeedGetDocumentListOperationCompleted == null)) {
                this.MobileFeedGetDocumentListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMobileFeedGetDocumentListOperationCompleted);
            }
            // Argument order apiKey, feedID, deviceInfoXML matches the signature, which the
            // positional serialization requires.
            this.InvokeAsync("MobileFeedGetDocumentList", new object[] {
                        apiKey,
                        feedID,
                        deviceInfoXML}, this.MobileFeedGetDocumentListOperationCompleted, userState);
        }
        
        private void OnMobileFeedGetDocumentListOperationCompleted(object arg) {
            // Forwards only to fe, and only when it is non-null.
            if ((this.fe != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fe(this, new MobileFeedGetDocumentListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/MobileFeedGetDocumentXML", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string MobileFeedGetDocumentXML(string apiKey, string feedID, string deviceInfoXML, string documentID) {
            // Four arguments, with documentID after the three shared with
            // MobileFeedGetDocumentList. Reordering the array without reordering the signature
            // would send values under the wrong element names.
            object[] results = this.Invoke("MobileFeedGetDocumentXML", new object[] {
                        apiKey,
                        feedID,
                        deviceInfoXML,
                        documentID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMobileFeedGetDocumentXML(string apiKey, string feedID, string deviceInfoXML, string documentID, System.AsyncCallback callback, object asyncState) {
            // Carries the same four-element array as the blocking call, documentID last.
            return this.BeginInvoke("MobileFeedGetDocumentXML", new object[] {
                        apiKey,
                        feedID,
                        deviceInfoXML,
                        documentID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndMobileFeedGetDocumentXML(System.IAsyncResult asyncResult) {
            // Returns element 0 of the response once the request started by
            // BeginMobileFeedGetDocumentXML has finished.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void MobileFeedGetDocumentXMLAsync(string apiKey, string feedID, string deviceInfoXML, string documentID) {
            // Passes all four arguments through unchanged plus a null userState.
            this.MobileFeedGetDocumentXMLAsync(apiKey, feedID, deviceInfoXML, documentID, null);
        }
        
        /// <remarks/>
        public void MobileFeedGetDocumentXMLAsync(string apiKey, string feedID, string deviceInfoXML, string documentID, object userState) {
            // Created once per instance, separate from the MobileFeedGetDocumentList field despite
            // the similar arguments.
            if ((this.MobileFeedGetDocumentXMLOperationCompleted == null)) {
                this.MobileFeedGetDocumentXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMobileFeedGetDocumentXMLOperationCompleted);
            }
            // The four-element array, documentID last, is identical to the one in the blocking
            // path.
            this.InvokeAsync("MobileFeedGetDocumentXML", new object[] {
                        apiKey,
                        feedID,
                        deviceInfoXML,
                        documentID}, this.MobileFeedGetDocumentXMLOperationCompleted, userState);
        }
        
        private void OnMobileFeedGetDocumentXMLOperationCompleted(object arg) {
            // Tied to ff; a null ff means the completion is discarded.
            if ((this.ff != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ff(this, new MobileFeedGetDocumentXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ODTGetStyles", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ODTGetStyles(string apiKey, string fileData) {
            // Two string arguments, apiKey and fileData, sent as escaped text; whatever fileData
            // holds travels as one string value.
            object[] results = this.Invoke("ODTGetStyles", new object[] {
                        apiKey,
                        fileData});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginODTGetStyles(string apiKey, string fileData, System.AsyncCallback callback, object asyncState) {
            // Begin form of ODTGetStyles with the same two-element array.
            return this.BeginInvoke("ODTGetStyles", new object[] {
                        apiKey,
                        fileData}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndODTGetStyles(System.IAsyncResult asyncResult) {
            // Blocks until the ODTGetStyles request completes and then returns element 0 of the
            // response.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ODTGetStylesAsync(string apiKey, string fileData) {
            // Forwards with a null userState.
            this.ODTGetStylesAsync(apiKey, fileData, null);
        }
        
        /// <remarks/>
        public void ODTGetStylesAsync(string apiKey, string fileData, object userState) {
            // Created on first use and reused for later ODTGetStylesAsync calls.
            if ((this.ODTGetStylesOperationCompleted == null)) {
                this.ODTGetStylesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnODTGetStylesOperationCompleted);
            }
            // The two-element array mirrors the synchronous signature.
            this.InvokeAsync("ODTGetStyles", new object[] {
                        apiKey,
                        fileData}, this.ODTGetStylesOperationCompleted, userState);
        }
        
        private void OnODTGetStylesOperationCompleted(object arg) {
            // Forwards only to fg, and only when it is non-null.
            if ((this.fg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fg(this, new ODTGetStylesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ODTGetTextFlow", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ODTGetTextFlow(string apiKey, string fileData, string stylesMapping) {
            // Three strings in the order apiKey, fileData, stylesMapping; stylesMapping is third,
            // after the fileData argument that ODTGetStyles also takes.
            object[] results = this.Invoke("ODTGetTextFlow", new object[] {
                        apiKey,
                        fileData,
                        stylesMapping});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginODTGetTextFlow(string apiKey, string fileData, string stylesMapping, System.AsyncCallback callback, object asyncState) {
            // Same three-element array as the blocking ODTGetTextFlow.
            return this.BeginInvoke("ODTGetTextFlow", new object[] {
                        apiKey,
                        fileData,
                        stylesMapping}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndODTGetTextFlow(System.IAsyncResult asyncResult) {
            // Returns the response string once the Begin call's request completes.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ODTGetTextFlowAsync(string apiKey, string fileData, string stylesMapping) {
            // Adds only the null userState to the three arguments.
            this.ODTGetTextFlowAsync(apiKey, fileData, stylesMapping, null);
        }
        
        /// <remarks/>
        public void ODTGetTextFlowAsync(string apiKey, string fileData, string stylesMapping, object userState) {
            // Built on the first ODTGetTextFlowAsync call and reused afterwards.
            if ((this.ODTGetTextFlowOperationCompleted == null)) {
                this.ODTGetTextFlowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnODTGetTextFlowOperationCompleted);
            }
            // Array order apiKey, fileData, stylesMapping must match the signature, since values
            // are paired by position.
            this.InvokeAsync("ODTGetTextFlow", new object[] {
                        apiKey,
                        fileData,
                        stylesMapping}, this.ODTGetTextFlowOperationCompleted, userState);
        }
        
        private void OnODTGetTextFlowOperationCompleted(object arg) {
            // Tied to fh; with fh null, neither the result nor any error is passed on.
            if ((this.fh != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fh(this, new ODTGetTextFlowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ProfilingClearSnapshot", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ProfilingClearSnapshot(string apiKey) {
            // One-element array holding only apiKey, so the request element carries a single
            // child.
            object[] results = this.Invoke("ProfilingClearSnapshot", new object[] {
                        apiKey});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginProfilingClearSnapshot(string apiKey, System.AsyncCallback callback, object asyncState) {
            // Single-argument Begin form; the callback and state stay on the client.
            return this.BeginInvoke("ProfilingClearSnapshot", new object[] {
                        apiKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndProfilingClearSnapshot(System.IAsyncResult asyncResult) {
            // Returns element 0 of the response once ProfilingClearSnapshot has finished.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ProfilingClearSnapshotAsync(string apiKey) {
            // Null userState default.
            this.ProfilingClearSnapshotAsync(apiKey, null);
        }
        
        /// <remarks/>
        public void ProfilingClearSnapshotAsync(string apiKey, object userState) {
            // This operation's delegate, created once per proxy instance.
            if ((this.ProfilingClearSnapshotOperationCompleted == null)) {
                this.ProfilingClearSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProfilingClearSnapshotOperationCompleted);
            }
            // Same one-element array as the blocking call.
            this.InvokeAsync("ProfilingClearSnapshot", new object[] {
                        apiKey}, this.ProfilingClearSnapshotOperationCompleted, userState);
        }
        
        private void OnProfilingClearSnapshotOperationCompleted(object arg) {
            // Forwards only to fi when it is non-null.
            if ((this.fi != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fi(this, new ProfilingClearSnapshotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ProfilingSaveSnapshot", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ProfilingSaveSnapshot(string apiKey, string fileName, bool clear) {
            // Three arguments with the boxed bool clear last; for example
            // ProfilingSaveSnapshot(key, name, false) sends {key, name, false}.
            object[] results = this.Invoke("ProfilingSaveSnapshot", new object[] {
                        apiKey,
                        fileName,
                        clear});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginProfilingSaveSnapshot(string apiKey, string fileName, bool clear, System.AsyncCallback callback, object asyncState) {
            // Begin form carrying the same three-element array, clear at index 2.
            return this.BeginInvoke("ProfilingSaveSnapshot", new object[] {
                        apiKey,
                        fileName,
                        clear}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndProfilingSaveSnapshot(System.IAsyncResult asyncResult) {
            // Blocks until the ProfilingSaveSnapshot request completes.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ProfilingSaveSnapshotAsync(string apiKey, string fileName, bool clear) {
            // Passes fileName and clear through unchanged, with a null userState.
            this.ProfilingSaveSnapshotAsync(apiKey, fileName, clear, null);
        }
        
        /// <remarks/>
        public void ProfilingSaveSnapshotAsync(string apiKey, string fileName, bool clear, object userState) {
            // Created on first use and reused for every later ProfilingSaveSnapshotAsync call.
            if ((this.ProfilingSaveSnapshotOperationCompleted == null)) {
                this.ProfilingSaveSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProfilingSaveSnapshotOperationCompleted);
            }
            // The boxed clear value sits at index 2, matching its place in the signature.
            this.InvokeAsync("ProfilingSaveSnapshot", new object[] {
                        apiKey,
                        fileName,
                        clear}, this.ProfilingSaveSnapshotOperationCompleted, userState);
        }
        
        private void OnProfilingSaveSnapshotOperationCompleted(object arg) {
            // Tied to fj; a null fj drops the completion.
            if ((this.fj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fj(this, new ProfilingSaveSnapshotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceFolderAdd", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceFolderAdd(string apiKey, string resourceName, string newName, string parentPath) {
            // Four string arguments in the order apiKey, resourceName, newName, parentPath; each
            // is paired by position with the parameter of the same rank.
            object[] results = this.Invoke("ResourceFolderAdd", new object[] {
                        apiKey,
                        resourceName,
                        newName,
                        parentPath});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceFolderAdd(string apiKey, string resourceName, string newName, string parentPath, System.AsyncCallback callback, object asyncState) {
            // Same four-element array as the blocking ResourceFolderAdd.
            return this.BeginInvoke("ResourceFolderAdd", new object[] {
                        apiKey,
                        resourceName,
                        newName,
                        parentPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceFolderAdd(System.IAsyncResult asyncResult) {
            // Returns element 0 once the ResourceFolderAdd request started by the Begin call
            // completes.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceFolderAddAsync(string apiKey, string resourceName, string newName, string parentPath) {
            // Forwards all four arguments with a null userState.
            this.ResourceFolderAddAsync(apiKey, resourceName, newName, parentPath, null);
        }
        
        /// <remarks/>
        public void ResourceFolderAddAsync(string apiKey, string resourceName, string newName, string parentPath, object userState) {
            // This operation's callback field, built once and then reused.
            if ((this.ResourceFolderAddOperationCompleted == null)) {
                this.ResourceFolderAddOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceFolderAddOperationCompleted);
            }
            // The four-element array matches the blocking path exactly.
            this.InvokeAsync("ResourceFolderAdd", new object[] {
                        apiKey,
                        resourceName,
                        newName,
                        parentPath}, this.ResourceFolderAddOperationCompleted, userState);
        }
        
        private void OnResourceFolderAddOperationCompleted(object arg) {
            // Forwards only to fk when it is non-null.
            if ((this.fk != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fk(this, new ResourceFolderAddCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceFolderCopy", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceFolderCopy(string apiKey, string resourceName, string folderPath, string newFolderPath, bool includeSubFolders) {
            // The largest array here: five elements, with the boxed bool includeSubFolders at
            // index 4 after the three path-related strings.
            object[] results = this.Invoke("ResourceFolderCopy", new object[] {
                        apiKey,
                        resourceName,
                        folderPath,
                        newFolderPath,
                        includeSubFolders});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceFolderCopy(string apiKey, string resourceName, string folderPath, string newFolderPath, bool includeSubFolders, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same five-element array, includeSubFolders last.
            return this.BeginInvoke("ResourceFolderCopy", new object[] {
                        apiKey,
                        resourceName,
                        folderPath,
                        newFolderPath,
                        includeSubFolders}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceFolderCopy(System.IAsyncResult asyncResult) {
            // Blocks until the ResourceFolderCopy request completes, then returns element 0 of the
            // response.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceFolderCopyAsync(string apiKey, string resourceName, string folderPath, string newFolderPath, bool includeSubFolders) {
            // Passes all five arguments through with a null userState.
            this.ResourceFolderCopyAsync(apiKey, resourceName, folderPath, newFolderPath, includeSubFolders, null);
        }
        
        /// <remarks/>
        public void ResourceFolderCopyAsync(string apiKey, string resourceName, string folderPath, string newFolderPath, bool includeSubFolders, object userState) {
            // Created on the first ResourceFolderCopyAsync call and reused afterwards.
            if ((this.ResourceFolderCopyOperationCompleted == null)) {
                this.ResourceFolderCopyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceFolderCopyOperationCompleted);
            }
            // Five elements in signature order; the bool keeps index 4 so it maps to its own
            // parameter element.
            this.InvokeAsync("ResourceFolderCopy", new object[] {
                        apiKey,
                        resourceName,
                        folderPath,
                        newFolderPath,
                        includeSubFolders}, this.ResourceFolderCopyOperationCompleted, userState);
        }
        
        private void OnResourceFolderCopyOperationCompleted(object arg) {
            // Tied to fl, the last of the per-operation members; a null fl discards the
            // completion.
            if ((this.fl != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args get the same four values every handler here copies: Results, Error,
                // Cancelled and UserState.
                this.fl(this, new ResourceFolderCopyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
