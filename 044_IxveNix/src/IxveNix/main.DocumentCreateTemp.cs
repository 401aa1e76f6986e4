namespace IxveNix {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Threading;
    using System.ComponentModel;
    
    
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The call is document/literal wrapped, so each parameter name becomes an element name in
        /// the request. Renaming a parameter changes the message the service receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreatePDF", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreatePDF(string apiKey, string itemID, string settingsXML, int taskPriority) {
            // Invoke finds this method by name and serializes the array by position. The order
            // must match the parameter list: apiKey, itemID, settingsXML, taskPriority.
            object[] results = this.Invoke("DocumentCreatePDF", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        taskPriority});
            // The single return value is results[0]. A SOAP fault is thrown from Invoke as a
            // SoapException instead of being returned.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Pair this with EndDocumentCreatePDF. It raises no completion event, and any fault
        /// surfaces only when End is called.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreatePDF(string apiKey, string itemID, string settingsXML, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreatePDF", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        taskPriority}, callback, asyncState);
        }
        
        /// <summary>
        /// This must receive the IAsyncResult from the matching Begin call, and it waits for the
        /// response if the call has not finished.
        /// </summary>
        public string EndDocumentCreatePDF(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// This passes a null userState. Overlapping calls need distinct userState values, because
        /// the framework refuses a second pending call with the same one, null included.
        /// </summary>
        public void DocumentCreatePDFAsync(string apiKey, string itemID, string settingsXML, int taskPriority) {
            this.DocumentCreatePDFAsync(apiKey, itemID, settingsXML, taskPriority, null);
        }
        
        public void DocumentCreatePDFAsync(string apiKey, string itemID, string settingsXML, int taskPriority, object userState) {
            // The callback delegate is made once and reused for every later call of this
            // operation.
            if ((this.DocumentCreatePDFOperationCompleted == null)) {
                this.DocumentCreatePDFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreatePDFOperationCompleted);
            }
            // The completion is posted through the synchronization context current at this call,
            // so the handler runs there rather than on a network thread.
            this.InvokeAsync("DocumentCreatePDF", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        taskPriority}, this.DocumentCreatePDFOperationCompleted, userState);
        }
        
        /// <summary>
        /// Errors and cancellation arrive inside the event arguments instead of being thrown, so
        /// handlers must check Error before reading the result.
        /// </summary>
        private void OnDocumentCreatePDFOperationCompleted(object arg) {
            // When co is null, the result and any error are discarded.
            if ((this.co != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.co(this, new DocumentCreatePDFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike DocumentCreatePDF, this operation takes docXML and no settingsXML. The argument
        /// order below must still follow the signature.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateTempFolding", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateTempFolding(string apiKey, string itemID, string docXML, int taskPriority) {
            // The order is apiKey, itemID, docXML, taskPriority.
            object[] results = this.Invoke("DocumentCreateTempFolding", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        taskPriority});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Faults from this call surface only in EndDocumentCreateTempFolding.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreateTempFolding(string apiKey, string itemID, string docXML, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateTempFolding", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        taskPriority}, callback, asyncState);
        }
        
        public string EndDocumentCreateTempFolding(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The same userState rule as DocumentCreatePDFAsync applies: a second pending call with
        /// null state is refused.
        /// </summary>
        public void DocumentCreateTempFoldingAsync(string apiKey, string itemID, string docXML, int taskPriority) {
            this.DocumentCreateTempFoldingAsync(apiKey, itemID, docXML, taskPriority, null);
        }
        
        public void DocumentCreateTempFoldingAsync(string apiKey, string itemID, string docXML, int taskPriority, object userState) {
            // Each operation keeps its own callback field, so completions of different operations
            // never share a delegate.
            if ((this.DocumentCreateTempFoldingOperationCompleted == null)) {
                this.DocumentCreateTempFoldingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateTempFoldingOperationCompleted);
            }
            this.InvokeAsync("DocumentCreateTempFolding", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        taskPriority}, this.DocumentCreateTempFoldingOperationCompleted, userState);
        }
        
        private void OnDocumentCreateTempFoldingOperationCompleted(object arg) {
            // When cp is null, the result and any error are dropped.
            if ((this.cp != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cp(this, new DocumentCreateTempFoldingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This takes both docXML and settingsXML, docXML first. Swapping them in the array would
        /// send each under the other's element name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateTempHTML", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateTempHTML(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority) {
            object[] results = this.Invoke("DocumentCreateTempHTML", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        taskPriority});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// This array has the same order as the synchronous call, and the two must change together.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreateTempHTML(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateTempHTML", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        taskPriority}, callback, asyncState);
        }
        
        public string EndDocumentCreateTempHTML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentCreateTempHTMLAsync(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority) {
            this.DocumentCreateTempHTMLAsync(apiKey, itemID, docXML, settingsXML, taskPriority, null);
        }
        
        /// <summary>
        /// userState comes back unchanged in the completed event's UserState, which lets a handler
        /// tell overlapping calls apart.
        /// </summary>
        public void DocumentCreateTempHTMLAsync(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority, object userState) {
            if ((this.DocumentCreateTempHTMLOperationCompleted == null)) {
                this.DocumentCreateTempHTMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateTempHTMLOperationCompleted);
            }
            this.InvokeAsync("DocumentCreateTempHTML", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        taskPriority}, this.DocumentCreateTempHTMLOperationCompleted, userState);
        }
        
        private void OnDocumentCreateTempHTMLOperationCompleted(object arg) {
            // When cq is null, the result and any error are dropped.
            if ((this.cq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cq(this, new DocumentCreateTempHTMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This takes the same five arguments, in the same order, as DocumentCreateTempHTML; only
        /// the operation name and action differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateTempIDML", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateTempIDML(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority) {
            object[] results = this.Invoke("DocumentCreateTempIDML", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        taskPriority});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDocumentCreateTempIDML(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateTempIDML", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        taskPriority}, callback, asyncState);
        }
        
        public string EndDocumentCreateTempIDML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentCreateTempIDMLAsync(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority) {
            this.DocumentCreateTempIDMLAsync(apiKey, itemID, docXML, settingsXML, taskPriority, null);
        }
        
        public void DocumentCreateTempIDMLAsync(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority, object userState) {
            if ((this.DocumentCreateTempIDMLOperationCompleted == null)) {
                this.DocumentCreateTempIDMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateTempIDMLOperationCompleted);
            }
            this.InvokeAsync("DocumentCreateTempIDML", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        taskPriority}, this.DocumentCreateTempIDMLOperationCompleted, userState);
        }
        
        private void OnDocumentCreateTempIDMLOperationCompleted(object arg) {
            // When cr is null, the outcome of the call is discarded.
            if ((this.cr != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cr(this, new DocumentCreateTempIDMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// imageConversionProfileID sits between settingsXML and taskPriority, and all three are
        /// positional in the arrays below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateTempImages", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateTempImages(string apiKey, string itemID, string docXML, string settingsXML, string imageConversionProfileID, int taskPriority) {
            // This sends six arguments. Keep this array, the Begin array and the Async array in
            // the same order.
            object[] results = this.Invoke("DocumentCreateTempImages", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        imageConversionProfileID,
                        taskPriority});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDocumentCreateTempImages(string apiKey, string itemID, string docXML, string settingsXML, string imageConversionProfileID, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateTempImages", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        imageConversionProfileID,
                        taskPriority}, callback, asyncState);
        }
        
        public string EndDocumentCreateTempImages(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentCreateTempImagesAsync(string apiKey, string itemID, string docXML, string settingsXML, string imageConversionProfileID, int taskPriority) {
            this.DocumentCreateTempImagesAsync(apiKey, itemID, docXML, settingsXML, imageConversionProfileID, taskPriority, null);
        }
        
        public void DocumentCreateTempImagesAsync(string apiKey, string itemID, string docXML, string settingsXML, string imageConversionProfileID, int taskPriority, object userState) {
            if ((this.DocumentCreateTempImagesOperationCompleted == null)) {
                this.DocumentCreateTempImagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateTempImagesOperationCompleted);
            }
            this.InvokeAsync("DocumentCreateTempImages", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        imageConversionProfileID,
                        taskPriority}, this.DocumentCreateTempImagesOperationCompleted, userState);
        }
        
        private void OnDocumentCreateTempImagesOperationCompleted(object arg) {
            // When cs is null, the result and any error are dropped.
            if ((this.cs != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cs(this, new DocumentCreateTempImagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This shares its parameter list with DocumentCreateTempImages; only the action and the
        /// operation name tell the two requests apart.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateTempImagesAndPDF", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateTempImagesAndPDF(string apiKey, string itemID, string docXML, string settingsXML, string imageConversionProfileID, int taskPriority) {
            object[] results = this.Invoke("DocumentCreateTempImagesAndPDF", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        imageConversionProfileID,
                        taskPriority});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDocumentCreateTempImagesAndPDF(string apiKey, string itemID, string docXML, string settingsXML, string imageConversionProfileID, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateTempImagesAndPDF", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        imageConversionProfileID,
                        taskPriority}, callback, asyncState);
        }
        
        public string EndDocumentCreateTempImagesAndPDF(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentCreateTempImagesAndPDFAsync(string apiKey, string itemID, string docXML, string settingsXML, string imageConversionProfileID, int taskPriority) {
            this.DocumentCreateTempImagesAndPDFAsync(apiKey, itemID, docXML, settingsXML, imageConversionProfileID, taskPriority, null);
        }
        
        public void DocumentCreateTempImagesAndPDFAsync(string apiKey, string itemID, string docXML, string settingsXML, string imageConversionProfileID, int taskPriority, object userState) {
            if ((this.DocumentCreateTempImagesAndPDFOperationCompleted == null)) {
                this.DocumentCreateTempImagesAndPDFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateTempImagesAndPDFOperationCompleted);
            }
            this.InvokeAsync("DocumentCreateTempImagesAndPDF", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        imageConversionProfileID,
                        taskPriority}, this.DocumentCreateTempImagesAndPDFOperationCompleted, userState);
        }
        
        private void OnDocumentCreateTempImagesAndPDFOperationCompleted(object arg) {
            // When ct is null, the outcome of the call is discarded.
            if ((this.ct != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ct(this, new DocumentCreateTempImagesAndPDFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This takes the same parameters, in the same order, as DocumentCreateTempHTML and
        /// DocumentCreateTempPDF.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateTempODF", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateTempODF(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority) {
            object[] results = this.Invoke("DocumentCreateTempODF", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        taskPriority});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDocumentCreateTempODF(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateTempODF", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        taskPriority}, callback, asyncState);
        }
        
        public string EndDocumentCreateTempODF(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentCreateTempODFAsync(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority) {
            this.DocumentCreateTempODFAsync(apiKey, itemID, docXML, settingsXML, taskPriority, null);
        }
        
        public void DocumentCreateTempODFAsync(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority, object userState) {
            if ((this.DocumentCreateTempODFOperationCompleted == null)) {
                this.DocumentCreateTempODFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateTempODFOperationCompleted);
            }
            this.InvokeAsync("DocumentCreateTempODF", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        taskPriority}, this.DocumentCreateTempODFOperationCompleted, userState);
        }
        
        private void OnDocumentCreateTempODFOperationCompleted(object arg) {
            // When cu is null, the result and any error are dropped.
            if ((this.cu != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cu(this, new DocumentCreateTempODFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Like DocumentCreateTempFolding, this takes docXML without settingsXML.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateTempPackage", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateTempPackage(string apiKey, string itemID, string docXML, int taskPriority) {
            object[] results = this.Invoke("DocumentCreateTempPackage", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        taskPriority});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDocumentCreateTempPackage(string apiKey, string itemID, string docXML, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateTempPackage", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        taskPriority}, callback, asyncState);
        }
        
        public string EndDocumentCreateTempPackage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentCreateTempPackageAsync(string apiKey, string itemID, string docXML, int taskPriority) {
            this.DocumentCreateTempPackageAsync(apiKey, itemID, docXML, taskPriority, null);
        }
        
        public void DocumentCreateTempPackageAsync(string apiKey, string itemID, string docXML, int taskPriority, object userState) {
            if ((this.DocumentCreateTempPackageOperationCompleted == null)) {
                this.DocumentCreateTempPackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateTempPackageOperationCompleted);
            }
            this.InvokeAsync("DocumentCreateTempPackage", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        taskPriority}, this.DocumentCreateTempPackageOperationCompleted, userState);
        }
        
        private void OnDocumentCreateTempPackageOperationCompleted(object arg) {
            // When cv is null, the outcome of the call is discarded.
            if ((this.cv != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cv(this, new DocumentCreateTempPackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This takes docXML and then settingsXML, unlike DocumentCreatePDF, which takes
        /// settingsXML alone.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateTempPDF", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateTempPDF(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority) {
            object[] results = this.Invoke("DocumentCreateTempPDF", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        taskPriority});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDocumentCreateTempPDF(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateTempPDF", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        taskPriority}, callback, asyncState);
        }
        
        public string EndDocumentCreateTempPDF(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentCreateTempPDFAsync(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority) {
            this.DocumentCreateTempPDFAsync(apiKey, itemID, docXML, settingsXML, taskPriority, null);
        }
        
        public void DocumentCreateTempPDFAsync(string apiKey, string itemID, string docXML, string settingsXML, int taskPriority, object userState) {
            if ((this.DocumentCreateTempPDFOperationCompleted == null)) {
                this.DocumentCreateTempPDFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateTempPDFOperationCompleted);
            }
            this.InvokeAsync("DocumentCreateTempPDF", new object[] {
                        apiKey,
                        itemID,
                        docXML,
                        settingsXML,
                        taskPriority}, this.DocumentCreateTempPDFOperationCompleted, userState);
        }
        
        private void OnDocumentCreateTempPDFOperationCompleted(object arg) {
            // When cw is null, the result and any error are dropped.
            if ((this.cw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cw(this, new DocumentCreateTempPDFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This has no taskPriority; only apiKey and itemID are sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetAnnotations", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetAnnotations(string apiKey, string itemID) {
            object[] results = this.Invoke("DocumentGetAnnotations", new object[] {
                        apiKey,
                        itemID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDocumentGetAnnotations(string apiKey, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetAnnotations", new object[] {
                        apiKey,
                        itemID}, callback, asyncState);
        }
        
        public string EndDocumentGetAnnotations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentGetAnnotationsAsync(string apiKey, string itemID) {
            this.DocumentGetAnnotationsAsync(apiKey, itemID, null);
        }
        
        public void DocumentGetAnnotationsAsync(string apiKey, string itemID, object userState) {
            if ((this.DocumentGetAnnotationsOperationCompleted == null)) {
                this.DocumentGetAnnotationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetAnnotationsOperationCompleted);
            }
            this.InvokeAsync("DocumentGetAnnotations", new object[] {
                        apiKey,
                        itemID}, this.DocumentGetAnnotationsOperationCompleted, userState);
        }
        
        private void OnDocumentGetAnnotationsOperationCompleted(object arg) {
            // When cx is null, the outcome of the call is discarded.
            if ((this.cx != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cx(this, new DocumentGetAnnotationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// viewType, viewPrefsID and constraintID follow itemID in this order in every array below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetDefaultSettings", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetDefaultSettings(string apiKey, string itemID, string viewType, string viewPrefsID, string constraintID) {
            object[] results = this.Invoke("DocumentGetDefaultSettings", new object[] {
                        apiKey,
                        itemID,
                        viewType,
                        viewPrefsID,
                        constraintID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDocumentGetDefaultSettings(string apiKey, string itemID, string viewType, string viewPrefsID, string constraintID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetDefaultSettings", new object[] {
                        apiKey,
                        itemID,
                        viewType,
                        viewPrefsID,
                        constraintID}, callback, asyncState);
        }
        
        public string EndDocumentGetDefaultSettings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DocumentGetDefaultSettingsAsync(string apiKey, string itemID, string viewType, string viewPrefsID, string constraintID) {
            this.DocumentGetDefaultSettingsAsync(apiKey, itemID, viewType, viewPrefsID, constraintID, null);
        }
        
        public void DocumentGetDefaultSettingsAsync(string apiKey, string itemID, string viewType, string viewPrefsID, string constraintID, object userState) {
            if ((this.DocumentGetDefaultSettingsOperationCompleted == null)) {
                this.DocumentGetDefaultSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentGetDefaultSettingsOperationCompleted);
            }
            this.InvokeAsync("DocumentGetDefaultSettings", new object[] {
                        apiKey,
                        itemID,
                        viewType,
                        viewPrefsID,
                        constraintID}, this.DocumentGetDefaultSettingsOperationCompleted, userState);
        }
        
        private void OnDocumentGetDefaultSettingsOperationCompleted(object arg) {
            // When cy is null, the result and any error are dropped.
            if ((this.cy != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cy(this, new DocumentGetDefaultSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Like DocumentGetAnnotations, this sends only apiKey and itemID.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentGetDocumentEventActions", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentGetDocumentEventActions(string apiKey, string itemID) {
            object[] results = this.Invoke("DocumentGetDocumentEventActions", new object[] {
                        apiKey,
                        itemID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDocumentGetDocumentEventActions(string apiKey, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentGetDocumentEventActions", new object[] {
                        apiKey,
                        itemID}, callback, asyncState);
        }
        
        public string EndDocumentGetDocumentEventActions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
