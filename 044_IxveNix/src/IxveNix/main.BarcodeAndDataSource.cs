/*
 * Wraps twelve remote SOAP operations as methods on a client proxy that inherits the framework's
 * SoapHttpClientProtocol. Every operation takes an apiKey string first and returns one string.
 * Each operation can be called in three ways: a blocking method built on Invoke, a Begin/End pair
 * built on BeginInvoke and EndInvoke, and an Async overload pair built on InvokeAsync. The Async
 * path creates a SendOrPostCallback the first time it is used and keeps it in a per-operation
 * field. A private On…OperationCompleted method then unpacks the framework's
 * InvokeCompletedEventArgs and passes the outcome to a listener field, but only if that field is
 * not null.
 */
namespace IxveNix
{
#pragma warning disable 1591

    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/BarcodeCreateColored", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string BarcodeCreateColored(string apiKey, string barcodeTypeID, string barcodeText, string backColor, string barColor, string textColor) {
            // Invoke serializes the six arguments into a literal, wrapped SOAP body, sends it, and
            // blocks until the reply is parsed or an exception is thrown. The first argument must
            // match this method's own name, because the framework uses that name to find the
            // SoapDocumentMethodAttribute above. If the method is renamed without updating that
            // string, the lookup fails at runtime, not at compile time. The array order must also
            // follow the parameter order, because elements map to parameters by position.
            object[] results = this.Invoke("BarcodeCreateColored", new object[] {
                        apiKey,
                        barcodeTypeID,
                        barcodeText,
                        backColor,
                        barColor,
                        textColor});
            // The result array holds the method's return value at index 0, followed by any out
            // values, and this operation has none. The cast passes a null reply through as null.
            // It throws InvalidCastException only if the element is not a string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBarcodeCreateColored(string apiKey, string barcodeTypeID, string barcodeText, string backColor, string barColor, string textColor, System.AsyncCallback callback, object asyncState) {
            // Begins the same request without blocking and returns at once. The callback runs when
            // the reply arrives, and asyncState is handed back unchanged on the IAsyncResult. The
            // argument list must stay identical to the blocking version, or the two paths would
            // send different requests.
            return this.BeginInvoke("BarcodeCreateColored", new object[] {
                        apiKey,
                        barcodeTypeID,
                        barcodeText,
                        backColor,
                        barColor,
                        textColor}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndBarcodeCreateColored(System.IAsyncResult asyncResult) {
            // EndInvoke blocks if the request has not finished yet. Any SOAP fault or transport
            // error raised during the call is thrown here, not in BeginBarcodeCreateColored, so
            // callers must wrap this call and not only the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            // As in the blocking path, element 0 is the operation's only return value.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void BarcodeCreateColoredAsync(string apiKey, string barcodeTypeID, string barcodeText, string backColor, string barColor, string textColor) {
            // Passing null as userState means the framework files this call under a single shared
            // placeholder. A second call started this way before the first finishes is therefore
            // rejected by InvokeAsync. Callers that overlap requests should use the overload below
            // with a distinct state object.
            this.BarcodeCreateColoredAsync(apiKey, barcodeTypeID, barcodeText, backColor, barColor, textColor, null);
        }
        
        /// <remarks/>
        public void BarcodeCreateColoredAsync(string apiKey, string barcodeTypeID, string barcodeText, string backColor, string barColor, string textColor, object userState) {
            // The callback delegate is created only once, on the first Async call, and reused
            // afterwards. This saves an allocation per call and gives every call to this operation
            // the same completion target.
            if ((this.BarcodeCreateColoredOperationCompleted == null)) {
                this.BarcodeCreateColoredOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBarcodeCreateColoredOperationCompleted);
            }
            // InvokeAsync records the current SynchronizationContext and later posts the
            // completion callback through it. In a UI application the handler below therefore runs
            // on the thread that started the call. The userState is also the key that CancelAsync
            // uses to stop this particular request.
            this.InvokeAsync("BarcodeCreateColored", new object[] {
                        apiKey,
                        barcodeTypeID,
                        barcodeText,
                        backColor,
                        barColor,
                        textColor}, this.BarcodeCreateColoredOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an Async call of this operation completes, fails or is cancelled. The
        /// framework always supplies an InvokeCompletedEventArgs here, which is why the cast below
        /// is unchecked.
        /// </summary>
        private void OnBarcodeCreateColoredOperationCompleted(object arg) {
            // With no listener in bq, the result is dropped without notice, including any error,
            // so fire-and-forget calls never surface failures.
            if ((this.bq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into a type-specific args
                // object before bq is called with this proxy as sender. If Error is set or
                // Cancelled is true, Results holds no usable reply.
                this.bq(this, new BarcodeCreateColoredCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/CsvFileCreate", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CsvFileCreate(string apiKey, string xmlData, string fileName) {
            // The three strings go out in parameter order, so index 1 is the xmlData payload and
            // index 2 the file name. Swapping them here would still compile but would send each
            // value under the wrong element.
            object[] results = this.Invoke("CsvFileCreate", new object[] {
                        apiKey,
                        xmlData,
                        fileName});
            // The reply string is returned as-is, with no parsing; interpreting it is left to the
            // caller.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCsvFileCreate(string apiKey, string xmlData, string fileName, System.AsyncCallback callback, object asyncState) {
            // callback may be null, in which case the caller is expected to poll or wait on the
            // returned IAsyncResult before calling EndCsvFileCreate.
            return this.BeginInvoke("CsvFileCreate", new object[] {
                        apiKey,
                        xmlData,
                        fileName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCsvFileCreate(System.IAsyncResult asyncResult) {
            // Must be passed the IAsyncResult that BeginCsvFileCreate returned for this proxy.
            // Failures of the remote call surface here as exceptions.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CsvFileCreateAsync(string apiKey, string xmlData, string fileName) {
            // Forwards with a null userState. Only one such call can be outstanding on this proxy
            // at a time.
            this.CsvFileCreateAsync(apiKey, xmlData, fileName, null);
        }
        
        /// <remarks/>
        public void CsvFileCreateAsync(string apiKey, string xmlData, string fileName, object userState) {
            // The null check makes the delegate lazily created and shared. Every later
            // CsvFileCreateAsync call reuses this instance, so nothing is allocated per request.
            if ((this.CsvFileCreateOperationCompleted == null)) {
                this.CsvFileCreateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCsvFileCreateOperationCompleted);
            }
            // Returns before the request completes. The outcome arrives only through
            // OnCsvFileCreateOperationCompleted, so the caller cannot read a result from this
            // method.
            this.InvokeAsync("CsvFileCreate", new object[] {
                        apiKey,
                        xmlData,
                        fileName}, this.CsvFileCreateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the framework's generic completion data into the typed form that br is called
        /// with.
        /// </summary>
        private void OnCsvFileCreateOperationCompleted(object arg) {
            // When br is null, the finished call is discarded, errors included.
            if ((this.br != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array goes into the args object unchanged. Index 0 holds the
                // returned string only when Error is null and Cancelled is false.
                this.br(this, new CsvFileCreateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DataSourceAddSampleFile", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DataSourceAddSampleFile(string apiKey, string dataSourceID, string fileName, string fileOrData) {
            // Four strings are sent in order: key, data source ID, file name, then fileOrData. The
            // string "DataSourceAddSampleFile" has to equal this method's name so the framework
            // can find its SOAP attribute.
            object[] results = this.Invoke("DataSourceAddSampleFile", new object[] {
                        apiKey,
                        dataSourceID,
                        fileName,
                        fileOrData});
            // Index 0 carries the operation's single return value.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDataSourceAddSampleFile(string apiKey, string dataSourceID, string fileName, string fileOrData, System.AsyncCallback callback, object asyncState) {
            // The non-blocking variant sends exactly the same four arguments as the blocking call.
            // callback and asyncState only steer how completion is reported, and neither is sent
            // to the server.
            return this.BeginInvoke("DataSourceAddSampleFile", new object[] {
                        apiKey,
                        dataSourceID,
                        fileName,
                        fileOrData}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDataSourceAddSampleFile(System.IAsyncResult asyncResult) {
            // Blocks until the exchange ends if it is still running, and throws any fault captured
            // during it.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DataSourceAddSampleFileAsync(string apiKey, string dataSourceID, string fileName, string fileOrData) {
            // The three-argument form forwards null as userState, so overlapping calls through it
            // are not allowed.
            this.DataSourceAddSampleFileAsync(apiKey, dataSourceID, fileName, fileOrData, null);
        }
        
        /// <remarks/>
        public void DataSourceAddSampleFileAsync(string apiKey, string dataSourceID, string fileName, string fileOrData, object userState) {
            // The shared delegate is built once and then reused by every Async call of this
            // operation.
            if ((this.DataSourceAddSampleFileOperationCompleted == null)) {
                this.DataSourceAddSampleFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDataSourceAddSampleFileOperationCompleted);
            }
            // The completion callback is posted through the SynchronizationContext captured here,
            // not run on a background thread that the caller has to marshal from.
            this.InvokeAsync("DataSourceAddSampleFile", new object[] {
                        apiKey,
                        dataSourceID,
                        fileName,
                        fileOrData}, this.DataSourceAddSampleFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the generic completion data for DataSourceAddSampleFileAsync and raises the
        /// typed notification.
        /// </summary>
        private void OnDataSourceAddSampleFileOperationCompleted(object arg) {
            // bs is checked first so that a call finishing with no listener does not throw a
            // NullReferenceException on the posting thread.
            if ((this.bs != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are passed along with Results, so the listener
                // can tell which request finished and whether it succeeded.
                this.bs(this, new DataSourceAddSampleFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DataSourceDeleteSampleFile", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DataSourceDeleteSampleFile(string apiKey, string dataSourceID, string fileName) {
            // Three arguments are sent: key, data source ID and the file name to remove. Their
            // position in this array decides which SOAP element each fills.
            object[] results = this.Invoke("DataSourceDeleteSampleFile", new object[] {
                        apiKey,
                        dataSourceID,
                        fileName});
            // A null reply element becomes a null string instead of an exception.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDataSourceDeleteSampleFile(string apiKey, string dataSourceID, string fileName, System.AsyncCallback callback, object asyncState) {
            // Returns an IAsyncResult right away. Pass it to EndDataSourceDeleteSampleFile to
            // collect the reply.
            return this.BeginInvoke("DataSourceDeleteSampleFile", new object[] {
                        apiKey,
                        dataSourceID,
                        fileName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDataSourceDeleteSampleFile(System.IAsyncResult asyncResult) {
            // This is where a failed delete request is reported, as a thrown exception.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DataSourceDeleteSampleFileAsync(string apiKey, string dataSourceID, string fileName) {
            // Forwards a null userState. Use the other overload when more than one delete may be
            // in flight.
            this.DataSourceDeleteSampleFileAsync(apiKey, dataSourceID, fileName, null);
        }
        
        /// <remarks/>
        public void DataSourceDeleteSampleFileAsync(string apiKey, string dataSourceID, string fileName, object userState) {
            // The delegate is created only on first use and then kept, so every later call shares
            // it.
            if ((this.DataSourceDeleteSampleFileOperationCompleted == null)) {
                this.DataSourceDeleteSampleFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDataSourceDeleteSampleFileOperationCompleted);
            }
            // Starts the request and returns at once. The reply, or an error, is delivered only
            // through OnDataSourceDeleteSampleFileOperationCompleted.
            this.InvokeAsync("DataSourceDeleteSampleFile", new object[] {
                        apiKey,
                        dataSourceID,
                        fileName}, this.DataSourceDeleteSampleFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called through the SynchronizationContext captured when DataSourceDeleteSampleFileAsync
        /// started.
        /// </summary>
        private void OnDataSourceDeleteSampleFileOperationCompleted(object arg) {
            // Without a listener in bt, the result and any error are ignored.
            if ((this.bt != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args are built from the four framework values in the order the
                // constructor expects: results, error, cancelled, state.
                this.bt(this, new DataSourceDeleteSampleFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DataSourceDownloadSpreadsheets", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DataSourceDownloadSpreadsheets(string apiKey, string dataSourceID) {
            // Only two arguments travel with this request, the key and the data source ID. The
            // array must keep that order to match the parameters.
            object[] results = this.Invoke("DataSourceDownloadSpreadsheets", new object[] {
                        apiKey,
                        dataSourceID});
            // The single string at index 0 is handed back unchanged.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDataSourceDownloadSpreadsheets(string apiKey, string dataSourceID, System.AsyncCallback callback, object asyncState) {
            // The Begin form takes the same two arguments plus the callback and the state object,
            // which stays on the client.
            return this.BeginInvoke("DataSourceDownloadSpreadsheets", new object[] {
                        apiKey,
                        dataSourceID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDataSourceDownloadSpreadsheets(System.IAsyncResult asyncResult) {
            // Waits for completion if needed, then returns the reply or rethrows the call's
            // failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DataSourceDownloadSpreadsheetsAsync(string apiKey, string dataSourceID) {
            // Null userState: at most one such call can be outstanding on this proxy.
            this.DataSourceDownloadSpreadsheetsAsync(apiKey, dataSourceID, null);
        }
        
        /// <remarks/>
        public void DataSourceDownloadSpreadsheetsAsync(string apiKey, string dataSourceID, object userState) {
            // The callback is created once and cached for every later
            // DataSourceDownloadSpreadsheetsAsync call.
            if ((this.DataSourceDownloadSpreadsheetsOperationCompleted == null)) {
                this.DataSourceDownloadSpreadsheetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDataSourceDownloadSpreadsheetsOperationCompleted);
            }
            // InvokeAsync uses userState both to tell the completion apart from others and as the
            // key for CancelAsync.
            this.InvokeAsync("DataSourceDownloadSpreadsheets", new object[] {
                        apiKey,
                        dataSourceID}, this.DataSourceDownloadSpreadsheetsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the framework's completion data to the bu listener.
        /// </summary>
        private void OnDataSourceDownloadSpreadsheetsOperationCompleted(object arg) {
            // A missing listener silently swallows the outcome.
            if ((this.bu != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results stays an object array in the args object. The typed args class decides
                // how index 0 is exposed.
                this.bu(this, new DataSourceDownloadSpreadsheetsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DataSourceDownloadURL", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DataSourceDownloadURL(string apiKey, string dataSourceID, string urlType, string query, string forDocumentID, string editorQueryString) {
            // This operation sends the most arguments in this file, six strings. For example,
            // editorQueryString is element 5 and fills the last wrapped parameter. Inserting a
            // value in the middle would shift every later one.
            object[] results = this.Invoke("DataSourceDownloadURL", new object[] {
                        apiKey,
                        dataSourceID,
                        urlType,
                        query,
                        forDocumentID,
                        editorQueryString});
            // Index 0 is the string returned by the server, and there are no out values.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDataSourceDownloadURL(string apiKey, string dataSourceID, string urlType, string query, string forDocumentID, string editorQueryString, System.AsyncCallback callback, object asyncState) {
            // The same six-element array as the blocking call, followed by the callback and the
            // client-side state.
            return this.BeginInvoke("DataSourceDownloadURL", new object[] {
                        apiKey,
                        dataSourceID,
                        urlType,
                        query,
                        forDocumentID,
                        editorQueryString}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDataSourceDownloadURL(System.IAsyncResult asyncResult) {
            // The reply string, or the call's exception, is obtained here once the request is
            // done.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DataSourceDownloadURLAsync(string apiKey, string dataSourceID, string urlType, string query, string forDocumentID, string editorQueryString) {
            // Forwards all six values and a null userState. Overlapping calls need the other
            // overload with distinct state objects.
            this.DataSourceDownloadURLAsync(apiKey, dataSourceID, urlType, query, forDocumentID, editorQueryString, null);
        }
        
        /// <remarks/>
        public void DataSourceDownloadURLAsync(string apiKey, string dataSourceID, string urlType, string query, string forDocumentID, string editorQueryString, object userState) {
            // A single callback instance is created on first use and shared by every later Async
            // call of this operation.
            if ((this.DataSourceDownloadURLOperationCompleted == null)) {
                this.DataSourceDownloadURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDataSourceDownloadURLOperationCompleted);
            }
            // Control returns at once. The outcome arrives on the captured SynchronizationContext
            // through OnDataSourceDownloadURLOperationCompleted.
            this.InvokeAsync("DataSourceDownloadURL", new object[] {
                        apiKey,
                        dataSourceID,
                        urlType,
                        query,
                        forDocumentID,
                        editorQueryString}, this.DataSourceDownloadURLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished, failed or cancelled DataSourceDownloadURLAsync call.
        /// </summary>
        private void OnDataSourceDownloadURLOperationCompleted(object arg) {
            // bv is only called when it has been set. Otherwise the completion is dropped.
            if ((this.bv != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the four framework values in the operation's own args type before the call
                // to bv.
                this.bv(this, new DataSourceDownloadURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DataSourceFileGetXML", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DataSourceFileGetXML(string apiKey, string dataSourceID, string fileDataOrPath, string fileExtension) {
            // Four strings are sent: key, data source ID, fileDataOrPath and fileExtension, in
            // that order. The order must match the parameter list exactly.
            object[] results = this.Invoke("DataSourceFileGetXML", new object[] {
                        apiKey,
                        dataSourceID,
                        fileDataOrPath,
                        fileExtension});
            // Returns the first reply element as a string. A nil reply gives null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDataSourceFileGetXML(string apiKey, string dataSourceID, string fileDataOrPath, string fileExtension, System.AsyncCallback callback, object asyncState) {
            // Sends the same four values without waiting. Completion is signalled through callback
            // or the returned IAsyncResult.
            return this.BeginInvoke("DataSourceFileGetXML", new object[] {
                        apiKey,
                        dataSourceID,
                        fileDataOrPath,
                        fileExtension}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDataSourceFileGetXML(System.IAsyncResult asyncResult) {
            // Blocks until the request finishes if it has not yet, and throws if the server or
            // transport failed.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DataSourceFileGetXMLAsync(string apiKey, string dataSourceID, string fileDataOrPath, string fileExtension) {
            // A null userState allows just one such request at a time on this proxy.
            this.DataSourceFileGetXMLAsync(apiKey, dataSourceID, fileDataOrPath, fileExtension, null);
        }
        
        /// <remarks/>
        public void DataSourceFileGetXMLAsync(string apiKey, string dataSourceID, string fileDataOrPath, string fileExtension, object userState) {
            // The delegate is created lazily and then reused. It stays the same for the lifetime
            // of the proxy instance.
            if ((this.DataSourceFileGetXMLOperationCompleted == null)) {
                this.DataSourceFileGetXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDataSourceFileGetXMLOperationCompleted);
            }
            // Starts the request and returns. The reply is only visible through the completion
            // handler below.
            this.InvokeAsync("DataSourceFileGetXML", new object[] {
                        apiKey,
                        dataSourceID,
                        fileDataOrPath,
                        fileExtension}, this.DataSourceFileGetXMLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the generic completion data into a DataSourceFileGetXMLCompletedEventArgs and
        /// passes it to bw.
        /// </summary>
        private void OnDataSourceFileGetXMLOperationCompleted(object arg) {
            // Without a value in bw, nothing is reported, even if Error is set.
            if ((this.bw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The listener receives this proxy as sender, so one handler can serve several
                // proxy instances.
                this.bw(this, new DataSourceFileGetXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DataSourceListSampleFiles", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DataSourceListSampleFiles(string apiKey, string dataSourceID) {
            // Two arguments, key and data source ID, fill the wrapped request in parameter order.
            object[] results = this.Invoke("DataSourceListSampleFiles", new object[] {
                        apiKey,
                        dataSourceID});
            // The single returned string is at index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDataSourceListSampleFiles(string apiKey, string dataSourceID, System.AsyncCallback callback, object asyncState) {
            // Same request as the blocking form, but the caller's thread is not held while it
            // runs.
            return this.BeginInvoke("DataSourceListSampleFiles", new object[] {
                        apiKey,
                        dataSourceID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDataSourceListSampleFiles(System.IAsyncResult asyncResult) {
            // Pair this with the IAsyncResult from BeginDataSourceListSampleFiles. Errors from the
            // call surface here.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DataSourceListSampleFilesAsync(string apiKey, string dataSourceID) {
            // Forwards null state, so a second concurrent call through this overload is rejected.
            this.DataSourceListSampleFilesAsync(apiKey, dataSourceID, null);
        }
        
        /// <remarks/>
        public void DataSourceListSampleFilesAsync(string apiKey, string dataSourceID, object userState) {
            // The callback is built once and reused by all later calls of this operation.
            if ((this.DataSourceListSampleFilesOperationCompleted == null)) {
                this.DataSourceListSampleFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDataSourceListSampleFilesOperationCompleted);
            }
            // The request is sent and this method returns without a result.
            // OnDataSourceListSampleFilesOperationCompleted reports the outcome.
            this.InvokeAsync("DataSourceListSampleFiles", new object[] {
                        apiKey,
                        dataSourceID}, this.DataSourceListSampleFilesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives completion data for DataSourceListSampleFilesAsync on the captured context.
        /// </summary>
        private void OnDataSourceListSampleFilesOperationCompleted(object arg) {
            // bx must be set, or the finished call goes unreported.
            if ((this.bx != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The four framework values are forwarded unchanged into the typed args object.
                this.bx(this, new DataSourceListSampleFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DataSourceSalesForceGetXML", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DataSourceSalesForceGetXML(string apiKey, string dataSourceID) {
            // Sends only the key and the data source ID. The operation name string must equal this
            // method's name for the attribute lookup to work.
            object[] results = this.Invoke("DataSourceSalesForceGetXML", new object[] {
                        apiKey,
                        dataSourceID});
            // A null reply element yields null instead of an exception.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDataSourceSalesForceGetXML(string apiKey, string dataSourceID, System.AsyncCallback callback, object asyncState) {
            // Begins the call. asyncState is kept on the client and never sent to the server.
            return this.BeginInvoke("DataSourceSalesForceGetXML", new object[] {
                        apiKey,
                        dataSourceID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDataSourceSalesForceGetXML(System.IAsyncResult asyncResult) {
            // Finishes the call, waiting if needed, and rethrows any failure recorded during the
            // exchange.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DataSourceSalesForceGetXMLAsync(string apiKey, string dataSourceID) {
            // Null userState: only one of these calls can be pending per proxy.
            this.DataSourceSalesForceGetXMLAsync(apiKey, dataSourceID, null);
        }
        
        /// <remarks/>
        public void DataSourceSalesForceGetXMLAsync(string apiKey, string dataSourceID, object userState) {
            // The delegate field starts out null and is filled on first use. Later calls reuse it.
            if ((this.DataSourceSalesForceGetXMLOperationCompleted == null)) {
                this.DataSourceSalesForceGetXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDataSourceSalesForceGetXMLOperationCompleted);
            }
            // The outcome is delivered only through
            // OnDataSourceSalesForceGetXMLOperationCompleted, never as a return value here.
            this.InvokeAsync("DataSourceSalesForceGetXML", new object[] {
                        apiKey,
                        dataSourceID}, this.DataSourceSalesForceGetXMLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the generic completion data and calls bz.
        /// </summary>
        private void OnDataSourceSalesForceGetXMLOperationCompleted(object arg) {
            // With bz unset, the reply and any error are discarded.
            if ((this.bz != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied as-is into the
                // operation-specific args type.
                this.bz(this, new DataSourceSalesForceGetXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DataSourceSpreadsheetGetXML", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DataSourceSpreadsheetGetXML(string apiKey, string dataSourceID, string spreadsheetID) {
            // Three arguments are sent: key, data source ID and spreadsheet ID, in that order by
            // position.
            object[] results = this.Invoke("DataSourceSpreadsheetGetXML", new object[] {
                        apiKey,
                        dataSourceID,
                        spreadsheetID});
            // Returns the reply string from index 0 without further checks.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDataSourceSpreadsheetGetXML(string apiKey, string dataSourceID, string spreadsheetID, System.AsyncCallback callback, object asyncState) {
            // Identical payload to the blocking call, with completion routed to the callback or
            // polled through the IAsyncResult.
            return this.BeginInvoke("DataSourceSpreadsheetGetXML", new object[] {
                        apiKey,
                        dataSourceID,
                        spreadsheetID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDataSourceSpreadsheetGetXML(System.IAsyncResult asyncResult) {
            // Blocks if the request is still running, then returns the reply or throws its error.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DataSourceSpreadsheetGetXMLAsync(string apiKey, string dataSourceID, string spreadsheetID) {
            // Forwards null state, so overlapping calls must use the overload that takes
            // userState.
            this.DataSourceSpreadsheetGetXMLAsync(apiKey, dataSourceID, spreadsheetID, null);
        }
        
        /// <remarks/>
        public void DataSourceSpreadsheetGetXMLAsync(string apiKey, string dataSourceID, string spreadsheetID, object userState) {
            // Created once on demand, then reused by every later call of this operation.
            if ((this.DataSourceSpreadsheetGetXMLOperationCompleted == null)) {
                this.DataSourceSpreadsheetGetXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDataSourceSpreadsheetGetXMLOperationCompleted);
            }
            // Returns immediately. The completion is posted later through the context captured
            // here.
            this.InvokeAsync("DataSourceSpreadsheetGetXML", new object[] {
                        apiKey,
                        dataSourceID,
                        spreadsheetID}, this.DataSourceSpreadsheetGetXMLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of DataSourceSpreadsheetGetXMLAsync and forwards it to ca.
        /// </summary>
        private void OnDataSourceSpreadsheetGetXMLOperationCompleted(object arg) {
            // A null ca means the outcome of the call is lost.
            if ((this.ca != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry the raw results together with the error, cancellation flag
                // and caller state.
                this.ca(this, new DataSourceSpreadsheetGetXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCopyAnnotations", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCopyAnnotations(string apiKey, string fromItemID, string toItemID, bool replaceExistingAnnotations) {
            // The bool is boxed into the object array and sent as an XML boolean. The three
            // strings keep their positions: key, source item, target item.
            object[] results = this.Invoke("DocumentCopyAnnotations", new object[] {
                        apiKey,
                        fromItemID,
                        toItemID,
                        replaceExistingAnnotations});
            // Index 0 holds the string reply. The bool argument does not come back as an out
            // value.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDocumentCopyAnnotations(string apiKey, string fromItemID, string toItemID, bool replaceExistingAnnotations, System.AsyncCallback callback, object asyncState) {
            // The non-blocking form sends the same four values, bool included, in the same order.
            return this.BeginInvoke("DocumentCopyAnnotations", new object[] {
                        apiKey,
                        fromItemID,
                        toItemID,
                        replaceExistingAnnotations}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDocumentCopyAnnotations(System.IAsyncResult asyncResult) {
            // Completes the call, waiting if needed. Server faults and transport errors are thrown
            // from here.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DocumentCopyAnnotationsAsync(string apiKey, string fromItemID, string toItemID, bool replaceExistingAnnotations) {
            // Forwards null userState, so only one of these requests can be outstanding per proxy.
            this.DocumentCopyAnnotationsAsync(apiKey, fromItemID, toItemID, replaceExistingAnnotations, null);
        }
        
        /// <remarks/>
        public void DocumentCopyAnnotationsAsync(string apiKey, string fromItemID, string toItemID, bool replaceExistingAnnotations, object userState) {
            // The completion delegate is created lazily once and shared by all later calls.
            if ((this.DocumentCopyAnnotationsOperationCompleted == null)) {
                this.DocumentCopyAnnotationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCopyAnnotationsOperationCompleted);
            }
            // The call is queued and this method returns. The result reaches cb through the
            // completion handler.
            this.InvokeAsync("DocumentCopyAnnotations", new object[] {
                        apiKey,
                        fromItemID,
                        toItemID,
                        replaceExistingAnnotations}, this.DocumentCopyAnnotationsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called through the captured SynchronizationContext when a DocumentCopyAnnotationsAsync
        /// request ends.
        /// </summary>
        private void OnDocumentCopyAnnotationsOperationCompleted(object arg) {
            // When cb is null, nothing is reported, including failures.
            if ((this.cb != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Packs the framework's four completion values into the operation's args type and
                // passes them to cb, with this proxy as sender.
                this.cb(this, new DocumentCopyAnnotationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCopyDocumentEventActions", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCopyDocumentEventActions(string apiKey, string fromItemID, string toItemID, bool replaceExistingActions) {
            // Sends the key, the two item IDs and the boxed bool in parameter order. Changing the
            // order would send the IDs under each other's elements.
            object[] results = this.Invoke("DocumentCopyDocumentEventActions", new object[] {
                        apiKey,
                        fromItemID,
                        toItemID,
                        replaceExistingActions});
            // Returns the string at index 0 of the parsed reply.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDocumentCopyDocumentEventActions(string apiKey, string fromItemID, string toItemID, bool replaceExistingActions, System.AsyncCallback callback, object asyncState) {
            // Same four values as the blocking form, plus the client-side callback and state.
            return this.BeginInvoke("DocumentCopyDocumentEventActions", new object[] {
                        apiKey,
                        fromItemID,
                        toItemID,
                        replaceExistingActions}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDocumentCopyDocumentEventActions(System.IAsyncResult asyncResult) {
            // Rethrows any error from the exchange. Otherwise it yields the reply string.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DocumentCopyDocumentEventActionsAsync(string apiKey, string fromItemID, string toItemID, bool replaceExistingActions) {
            // A null userState limits this to one pending request per proxy.
            this.DocumentCopyDocumentEventActionsAsync(apiKey, fromItemID, toItemID, replaceExistingActions, null);
        }
        
        /// <remarks/>
        public void DocumentCopyDocumentEventActionsAsync(string apiKey, string fromItemID, string toItemID, bool replaceExistingActions, object userState) {
            // The callback delegate is built once on first use and reused afterwards.
            if ((this.DocumentCopyDocumentEventActionsOperationCompleted == null)) {
                this.DocumentCopyDocumentEventActionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCopyDocumentEventActionsOperationCompleted);
            }
            // Sends the request and returns at once. The outcome is posted through
            // OnDocumentCopyDocumentEventActionsOperationCompleted on the captured
            // SynchronizationContext.
            this.InvokeAsync("DocumentCopyDocumentEventActions", new object[] {
                        apiKey,
                        fromItemID,
                        toItemID,
                        replaceExistingActions}, this.DocumentCopyDocumentEventActionsOperationCompleted, userState);
        }
    }
}
