/*
 * Client calls for remote document operations: copying variable definitions between items,
 * creating documents from a blank template, a package, an ODT or a PDF, and producing HTML, IDML,
 * images, images plus PDF, ODF and package output from an item. Each operation has a blocking
 * call, a Begin/End pair and an event-style Async call with an optional userState, and all of them
 * use one operation name string. Every form packs its arguments into an object array in parameter
 * order and hands it to the SoapHttpClientProtocol base class, which builds the request from the
 * attribute on the blocking method, sends it and deserializes the reply. The Async form creates a
 * SendOrPostCallback once per operation, keeps it in a field for later calls, and on completion
 * repackages the base class's InvokeCompletedEventArgs into an operation-specific args object,
 * which it passes on through a two-letter member only when that member is not null.
 */
namespace IxveNix {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Runs as the completion callback for an asynchronous DocumentCopyDocumentEventActions
        /// call. The base class passes its InvokeCompletedEventArgs typed as object, so the cast
        /// below relies on this method being used only as that operation's callback. When cc is
        /// null, the outcome is discarded, including any Error it carries.
        /// </summary>
        private void OnDocumentCopyDocumentEventActionsOperationCompleted(object arg)
        {
            if ((this.cc != null))
            {
                // The cast throws InvalidCastException if arg is any other type, which is one more
                // reason to register this method only for this operation.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed along unchanged. UserState is
                // the object given to the Async call, so the receiver can tell overlapping calls
                // apart.
                this.cc(this, new DocumentCopyDocumentEventActionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The attribute sets the wire format for all four forms of this operation: the SOAPAction
        /// header, the namespaces of the request and response wrapper elements, literal
        /// schema-typed bodies rather than SOAP encoding, and wrapped style, where each argument
        /// becomes a child element of a single element named after the operation. The Begin and
        /// Async forms reach this metadata through the name string, not by calling this method.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCopyVariableDefinitions", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCopyVariableDefinitions(string apiKey, string fromItemID, string toItemID, bool replaceExistingVariables) {
            // The name passed to Invoke must equal this method's name, because the base class
            // looks up the serialization metadata by that name. The array must list apiKey,
            // fromItemID, toItemID and replaceExistingVariables in parameter order, because
            // position, not name, maps each value to its element. The call blocks until the reply
            // arrives, and a SOAP fault is thrown as SoapException.
            object[] results = this.Invoke("DocumentCopyVariableDefinitions", new object[] {
                        apiKey,
                        fromItemID,
                        toItemID,
                        replaceExistingVariables});
            // results holds the deserialized return value first, followed by any out or ref
            // values; none are declared here, so index 0 is the only entry. A reference cast lets
            // a null entry come back as null rather than throwing.
            return ((string)(results[0]));
        }
        

        /// <summary>
        /// Starts the same request without blocking and returns at once. callback runs when the
        /// reply arrives, and asyncState reaches it through IAsyncResult.AsyncState. Every Begin
        /// needs the matching EndDocumentCopyVariableDefinitions with this IAsyncResult to collect
        /// the result.
        /// </summary>
        public System.IAsyncResult BeginDocumentCopyVariableDefinitions(string apiKey, string fromItemID, string toItemID, bool replaceExistingVariables, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCopyVariableDefinitions", new object[] {
                        apiKey,
                        fromItemID,
                        toItemID,
                        replaceExistingVariables}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if the call is still running, then unpacks the reply the same way as the blocking
        /// form. A failure of the remote call is thrown from here, not from Begin.
        /// </summary>
        public string EndDocumentCopyVariableDefinitions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, which suits callers that never run more than one of these calls
        /// at once on this instance.
        /// </summary>
        public void DocumentCopyVariableDefinitionsAsync(string apiKey, string fromItemID, string toItemID, bool replaceExistingVariables) {
            this.DocumentCopyVariableDefinitionsAsync(apiKey, fromItemID, toItemID, replaceExistingVariables, null);
        }
        
        /// <summary>
        /// The event-style form returns at once and reports through
        /// OnDocumentCopyVariableDefinitionsOperationCompleted. The base class captures the
        /// caller's synchronization context when the call starts, so on a UI thread the completion
        /// runs back on that thread.
        /// </summary>
        public void DocumentCopyVariableDefinitionsAsync(string apiKey, string fromItemID, string toItemID, bool replaceExistingVariables, object userState) {
            // The delegate is created on first use and then reused. If two threads race here, each
            // may create one, which does no harm because both wrap the same method.
            if ((this.DocumentCopyVariableDefinitionsOperationCompleted == null)) {
                this.DocumentCopyVariableDefinitionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCopyVariableDefinitionsOperationCompleted);
            }
            // The name and argument order must match the blocking method's, as in Invoke above.
            this.InvokeAsync("DocumentCopyVariableDefinitions", new object[] {
                        apiKey,
                        fromItemID,
                        toItemID,
                        replaceExistingVariables}, this.DocumentCopyVariableDefinitionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for DocumentCopyVariableDefinitions. It builds the args only when cd
        /// is not null, so with cd null any result or error from the call goes unseen.
        /// </summary>
        private void OnDocumentCopyVariableDefinitionsOperationCompleted(object arg) {
            if ((this.cd != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args object carries the raw Results array and leaves unpacking to
                // DocumentCopyVariableDefinitionsCompletedEventArgs.
                this.cd(this, new DocumentCopyVariableDefinitionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The wire format is the same as the other operations in this file. Only the action and
        /// wrapper element name differ, and both come from this method's name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateFromBlankDocTemplate", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateFromBlankDocTemplate(string apiKey, string documentName, string folderPath, string blankDocTemplateID) {
            // All four arguments are strings, so a swap of documentName, folderPath or
            // blankDocTemplateID in this array would still compile and send, with each value under
            // the wrong element. Keep the parameter order.
            object[] results = this.Invoke("DocumentCreateFromBlankDocTemplate", new object[] {
                        apiKey,
                        documentName,
                        folderPath,
                        blankDocTemplateID});
            // Index 0 is the return value, as in the other blocking calls here.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// callback and asyncState are not sent. Only the four leading arguments go into the
        /// request array.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreateFromBlankDocTemplate(string apiKey, string documentName, string folderPath, string blankDocTemplateID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateFromBlankDocTemplate", new object[] {
                        apiKey,
                        documentName,
                        folderPath,
                        blankDocTemplateID}, callback, asyncState);
        }
        
        /// <summary>
        /// Any error from the remote call is thrown here.
        /// </summary>
        public string EndDocumentCreateFromBlankDocTemplate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same as the five-argument overload, with no userState.
        /// </summary>
        public void DocumentCreateFromBlankDocTemplateAsync(string apiKey, string documentName, string folderPath, string blankDocTemplateID) {
            this.DocumentCreateFromBlankDocTemplateAsync(apiKey, documentName, folderPath, blankDocTemplateID, null);
        }
        
        /// <summary>
        /// Completion is posted through the captured synchronization context to
        /// OnDocumentCreateFromBlankDocTemplateOperationCompleted.
        /// </summary>
        public void DocumentCreateFromBlankDocTemplateAsync(string apiKey, string documentName, string folderPath, string blankDocTemplateID, object userState) {
            if ((this.DocumentCreateFromBlankDocTemplateOperationCompleted == null)) {
                // The first call on an instance builds the delegate, and later calls reuse it.
                this.DocumentCreateFromBlankDocTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateFromBlankDocTemplateOperationCompleted);
            }
            // Same name and argument order as the blocking form above.
            this.InvokeAsync("DocumentCreateFromBlankDocTemplate", new object[] {
                        apiKey,
                        documentName,
                        folderPath,
                        blankDocTemplateID}, this.DocumentCreateFromBlankDocTemplateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for DocumentCreateFromBlankDocTemplate. It does nothing when ce is
        /// null.
        /// </summary>
        private void OnDocumentCreateFromBlankDocTemplateOperationCompleted(object arg) {
            if ((this.ce != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // DocumentCreateFromBlankDocTemplateCompletedEventArgs receives the four values
                // from the base class unchanged.
                this.ce(this, new DocumentCreateFromBlankDocTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This operation has the widest argument list in the file, six strings. The attribute
        /// still governs its Begin and Async forms through the name string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateFromChiliPackage", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateFromChiliPackage(string apiKey, string documentName, string folderPath, string packagePathOrData, string newAssetLocation, string newFontLocation) {
            // The six values must stay in parameter order. newAssetLocation and newFontLocation
            // are both strings in the fifth and sixth slots, so swapping them would silently send
            // each value under the other's element. packagePathOrData is sent as one string
            // whatever it holds.
            object[] results = this.Invoke("DocumentCreateFromChiliPackage", new object[] {
                        apiKey,
                        documentName,
                        folderPath,
                        packagePathOrData,
                        newAssetLocation,
                        newFontLocation});
            // The reply is unpacked like the other blocking calls.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Only the first six arguments go on the wire; callback and asyncState stay on the client.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreateFromChiliPackage(string apiKey, string documentName, string folderPath, string packagePathOrData, string newAssetLocation, string newFontLocation, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateFromChiliPackage", new object[] {
                        apiKey,
                        documentName,
                        folderPath,
                        packagePathOrData,
                        newAssetLocation,
                        newFontLocation}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BeginDocumentCreateFromChiliPackage and throws any failure from that call.
        /// </summary>
        public string EndDocumentCreateFromChiliPackage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DocumentCreateFromChiliPackageAsync(string apiKey, string documentName, string folderPath, string packagePathOrData, string newAssetLocation, string newFontLocation) {
            this.DocumentCreateFromChiliPackageAsync(apiKey, documentName, folderPath, packagePathOrData, newAssetLocation, newFontLocation, null);
        }
        
        /// <summary>
        /// Async form with userState; it returns before the request completes.
        /// </summary>
        public void DocumentCreateFromChiliPackageAsync(string apiKey, string documentName, string folderPath, string packagePathOrData, string newAssetLocation, string newFontLocation, object userState) {
            if ((this.DocumentCreateFromChiliPackageOperationCompleted == null)) {
                // The delegate is created once and reused for every later call on this instance.
                this.DocumentCreateFromChiliPackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateFromChiliPackageOperationCompleted);
            }
            // The array repeats the blocking form's six-slot order exactly.
            this.InvokeAsync("DocumentCreateFromChiliPackage", new object[] {
                        apiKey,
                        documentName,
                        folderPath,
                        packagePathOrData,
                        newAssetLocation,
                        newFontLocation}, this.DocumentCreateFromChiliPackageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for DocumentCreateFromChiliPackage, active only when cf is not null.
        /// </summary>
        private void OnDocumentCreateFromChiliPackageOperationCompleted(object arg) {
            if ((this.cf != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cf(this, new DocumentCreateFromChiliPackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same format as the other operations. settingsXML is typed as string, so the serializer
        /// escapes it as element text rather than inserting it as XML nodes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateFromODT", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateFromODT(string apiKey, string documentName, string folderPath, string odtPathOrData, string settingsXML) {
            // Five strings in parameter order, with settingsXML last.
            object[] results = this.Invoke("DocumentCreateFromODT", new object[] {
                        apiKey,
                        documentName,
                        folderPath,
                        odtPathOrData,
                        settingsXML});
            // A null entry at index 0 comes back as null.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts DocumentCreateFromODT without blocking; EndDocumentCreateFromODT collects it.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreateFromODT(string apiKey, string documentName, string folderPath, string odtPathOrData, string settingsXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateFromODT", new object[] {
                        apiKey,
                        documentName,
                        folderPath,
                        odtPathOrData,
                        settingsXML}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion and throws any error from the call.
        /// </summary>
        public string EndDocumentCreateFromODT(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DocumentCreateFromODTAsync(string apiKey, string documentName, string folderPath, string odtPathOrData, string settingsXML) {
            this.DocumentCreateFromODTAsync(apiKey, documentName, folderPath, odtPathOrData, settingsXML, null);
        }
        
        /// <summary>
        /// Event-style form; its outcome arrives through OnDocumentCreateFromODTOperationCompleted.
        /// </summary>
        public void DocumentCreateFromODTAsync(string apiKey, string documentName, string folderPath, string odtPathOrData, string settingsXML, object userState) {
            if ((this.DocumentCreateFromODTOperationCompleted == null)) {
                // The delegate is built on first use and reused afterwards.
                this.DocumentCreateFromODTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateFromODTOperationCompleted);
            }
            // Keep this array in step with the one in DocumentCreateFromODT.
            this.InvokeAsync("DocumentCreateFromODT", new object[] {
                        apiKey,
                        documentName,
                        folderPath,
                        odtPathOrData,
                        settingsXML}, this.DocumentCreateFromODTOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for DocumentCreateFromODT. It does nothing unless cg is not null.
        /// </summary>
        private void OnDocumentCreateFromODTOperationCompleted(object arg) {
            if ((this.cg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cg(this, new DocumentCreateFromODTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The format is shared with the other operations. backgroundAssetLocation is the fifth
        /// element of the wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateFromPDF", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateFromPDF(string apiKey, string documentName, string folderPath, string pdfPathOrData, string backgroundAssetLocation) {
            // pdfPathOrData and backgroundAssetLocation are adjacent strings, so their order in
            // this array decides which element each value lands in.
            object[] results = this.Invoke("DocumentCreateFromPDF", new object[] {
                        apiKey,
                        documentName,
                        folderPath,
                        pdfPathOrData,
                        backgroundAssetLocation});
            // Returns index 0, the deserialized string result.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin form: callback and asyncState stay local, and five values are sent.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreateFromPDF(string apiKey, string documentName, string folderPath, string pdfPathOrData, string backgroundAssetLocation, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateFromPDF", new object[] {
                        apiKey,
                        documentName,
                        folderPath,
                        pdfPathOrData,
                        backgroundAssetLocation}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion and throws any failure from the call.
        /// </summary>
        public string EndDocumentCreateFromPDF(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DocumentCreateFromPDFAsync(string apiKey, string documentName, string folderPath, string pdfPathOrData, string backgroundAssetLocation) {
            this.DocumentCreateFromPDFAsync(apiKey, documentName, folderPath, pdfPathOrData, backgroundAssetLocation, null);
        }
        
        /// <summary>
        /// Async form; completion is posted through the caller's synchronization context.
        /// </summary>
        public void DocumentCreateFromPDFAsync(string apiKey, string documentName, string folderPath, string pdfPathOrData, string backgroundAssetLocation, object userState) {
            if ((this.DocumentCreateFromPDFOperationCompleted == null)) {
                // The delegate is created once per instance.
                this.DocumentCreateFromPDFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateFromPDFOperationCompleted);
            }
            // Same order as the blocking DocumentCreateFromPDF call.
            this.InvokeAsync("DocumentCreateFromPDF", new object[] {
                        apiKey,
                        documentName,
                        folderPath,
                        pdfPathOrData,
                        backgroundAssetLocation}, this.DocumentCreateFromPDFOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for DocumentCreateFromPDF, used only when ch is not null.
        /// </summary>
        private void OnDocumentCreateFromPDFOperationCompleted(object arg) {
            if ((this.ch != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ch(this, new DocumentCreateFromPDFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The operations from here on take an existing itemID instead of creating a document.
        /// taskPriority is an int, so it is boxed into the object array and written as an integer
        /// element, with no range check on the client.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateHTML", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateHTML(string apiKey, string itemID, string settingsXML, int taskPriority) {
            // DocumentCreateHTML, DocumentCreateIDML and DocumentCreateODF take identical argument
            // lists, so the name string is the only thing that separates them. A wrong name here
            // would send a valid request for another operation.
            object[] results = this.Invoke("DocumentCreateHTML", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        taskPriority});
            // A null result passes through as null.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin form: four values are sent, and callback and asyncState are kept for completion.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreateHTML(string apiKey, string itemID, string settingsXML, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateHTML", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        taskPriority}, callback, asyncState);
        }
        
        /// <summary>
        /// Throws any error from the matching Begin call.
        /// </summary>
        public string EndDocumentCreateHTML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DocumentCreateHTMLAsync(string apiKey, string itemID, string settingsXML, int taskPriority) {
            this.DocumentCreateHTMLAsync(apiKey, itemID, settingsXML, taskPriority, null);
        }
        
        /// <summary>
        /// Async form reporting through OnDocumentCreateHTMLOperationCompleted.
        /// </summary>
        public void DocumentCreateHTMLAsync(string apiKey, string itemID, string settingsXML, int taskPriority, object userState) {
            if ((this.DocumentCreateHTMLOperationCompleted == null)) {
                // The delegate is created on first use and reused afterwards.
                this.DocumentCreateHTMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateHTMLOperationCompleted);
            }
            // The int argument is boxed here just as in the blocking form.
            this.InvokeAsync("DocumentCreateHTML", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        taskPriority}, this.DocumentCreateHTMLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for DocumentCreateHTML. Nothing is raised when ci is null.
        /// </summary>
        private void OnDocumentCreateHTMLOperationCompleted(object arg) {
            if ((this.ci != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ci(this, new DocumentCreateHTMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wire format and arguments as DocumentCreateHTML; only the action and wrapper name
        /// differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateIDML", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateIDML(string apiKey, string itemID, string settingsXML, int taskPriority) {
            // The name string must read DocumentCreateIDML. Copying the HTML block with its name
            // unchanged would still compile and send an HTML request.
            object[] results = this.Invoke("DocumentCreateIDML", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        taskPriority});
            // Returns the first result entry.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin form for IDML; the same name rule applies to this string.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreateIDML(string apiKey, string itemID, string settingsXML, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateIDML", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        taskPriority}, callback, asyncState);
        }
        
        /// <summary>
        /// Throws any failure from the call.
        /// </summary>
        public string EndDocumentCreateIDML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DocumentCreateIDMLAsync(string apiKey, string itemID, string settingsXML, int taskPriority) {
            this.DocumentCreateIDMLAsync(apiKey, itemID, settingsXML, taskPriority, null);
        }
        
        /// <summary>
        /// Completion is posted to OnDocumentCreateIDMLOperationCompleted.
        /// </summary>
        public void DocumentCreateIDMLAsync(string apiKey, string itemID, string settingsXML, int taskPriority, object userState) {
            if ((this.DocumentCreateIDMLOperationCompleted == null)) {
                // The delegate is cached after the first call.
                this.DocumentCreateIDMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateIDMLOperationCompleted);
            }
            // The name and order must match DocumentCreateIDML.
            this.InvokeAsync("DocumentCreateIDML", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        taskPriority}, this.DocumentCreateIDMLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for DocumentCreateIDML, active only when cj is not null.
        /// </summary>
        private void OnDocumentCreateIDMLOperationCompleted(object arg) {
            if ((this.cj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cj(this, new DocumentCreateIDMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds imageConversionProfileID between settingsXML and taskPriority, giving five wrapper
        /// elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateImages", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateImages(string apiKey, string itemID, string settingsXML, string imageConversionProfileID, int taskPriority) {
            // settingsXML and imageConversionProfileID are adjacent strings, so reordering them
            // would still send, with each value under the wrong element.
            object[] results = this.Invoke("DocumentCreateImages", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        imageConversionProfileID,
                        taskPriority});
            // Index 0 holds the string result.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin form; the five request values come before callback and asyncState.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreateImages(string apiKey, string itemID, string settingsXML, string imageConversionProfileID, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateImages", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        imageConversionProfileID,
                        taskPriority}, callback, asyncState);
        }
        
        /// <summary>
        /// Throws any error from the call.
        /// </summary>
        public string EndDocumentCreateImages(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DocumentCreateImagesAsync(string apiKey, string itemID, string settingsXML, string imageConversionProfileID, int taskPriority) {
            this.DocumentCreateImagesAsync(apiKey, itemID, settingsXML, imageConversionProfileID, taskPriority, null);
        }
        
        /// <summary>
        /// Async form reporting through OnDocumentCreateImagesOperationCompleted.
        /// </summary>
        public void DocumentCreateImagesAsync(string apiKey, string itemID, string settingsXML, string imageConversionProfileID, int taskPriority, object userState) {
            if ((this.DocumentCreateImagesOperationCompleted == null)) {
                // The delegate is built once per instance.
                this.DocumentCreateImagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateImagesOperationCompleted);
            }
            // Same five-slot order as DocumentCreateImages.
            this.InvokeAsync("DocumentCreateImages", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        imageConversionProfileID,
                        taskPriority}, this.DocumentCreateImagesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for DocumentCreateImages. It does nothing when ck is null.
        /// </summary>
        private void OnDocumentCreateImagesOperationCompleted(object arg) {
            if ((this.ck != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ck(this, new DocumentCreateImagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same arguments as DocumentCreateImages, so this attribute and the name string
        /// below are what make it a separate operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateImagesAndPDF", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateImagesAndPDF(string apiKey, string itemID, string settingsXML, string imageConversionProfileID, int taskPriority) {
            // The name must read DocumentCreateImagesAndPDF. The arguments cannot tell it apart
            // from DocumentCreateImages.
            object[] results = this.Invoke("DocumentCreateImagesAndPDF", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        imageConversionProfileID,
                        taskPriority});
            // Returns the first result entry.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin form with the same five values.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreateImagesAndPDF(string apiKey, string itemID, string settingsXML, string imageConversionProfileID, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateImagesAndPDF", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        imageConversionProfileID,
                        taskPriority}, callback, asyncState);
        }
        
        /// <summary>
        /// Throws any failure from the call.
        /// </summary>
        public string EndDocumentCreateImagesAndPDF(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DocumentCreateImagesAndPDFAsync(string apiKey, string itemID, string settingsXML, string imageConversionProfileID, int taskPriority) {
            this.DocumentCreateImagesAndPDFAsync(apiKey, itemID, settingsXML, imageConversionProfileID, taskPriority, null);
        }
        
        /// <summary>
        /// Async form reporting through OnDocumentCreateImagesAndPDFOperationCompleted.
        /// </summary>
        public void DocumentCreateImagesAndPDFAsync(string apiKey, string itemID, string settingsXML, string imageConversionProfileID, int taskPriority, object userState) {
            if ((this.DocumentCreateImagesAndPDFOperationCompleted == null)) {
                // The delegate is created on first use.
                this.DocumentCreateImagesAndPDFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateImagesAndPDFOperationCompleted);
            }
            // Must match the blocking call's name and order.
            this.InvokeAsync("DocumentCreateImagesAndPDF", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        imageConversionProfileID,
                        taskPriority}, this.DocumentCreateImagesAndPDFOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for DocumentCreateImagesAndPDF, used only when cl is not null.
        /// </summary>
        private void OnDocumentCreateImagesAndPDFOperationCompleted(object arg) {
            if ((this.cl != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cl(this, new DocumentCreateImagesAndPDFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Third operation with the HTML argument list; only the action and wrapper name differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreateODF", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreateODF(string apiKey, string itemID, string settingsXML, int taskPriority) {
            // The name string is the only thing telling this request apart from DocumentCreateHTML
            // and DocumentCreateIDML.
            object[] results = this.Invoke("DocumentCreateODF", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        taskPriority});
            // A null result comes back as null.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin form; four values are sent.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreateODF(string apiKey, string itemID, string settingsXML, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreateODF", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        taskPriority}, callback, asyncState);
        }
        
        /// <summary>
        /// Throws any error from the call.
        /// </summary>
        public string EndDocumentCreateODF(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DocumentCreateODFAsync(string apiKey, string itemID, string settingsXML, int taskPriority) {
            this.DocumentCreateODFAsync(apiKey, itemID, settingsXML, taskPriority, null);
        }
        
        /// <summary>
        /// Async form reporting through OnDocumentCreateODFOperationCompleted.
        /// </summary>
        public void DocumentCreateODFAsync(string apiKey, string itemID, string settingsXML, int taskPriority, object userState) {
            if ((this.DocumentCreateODFOperationCompleted == null)) {
                // The delegate is cached after the first call.
                this.DocumentCreateODFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreateODFOperationCompleted);
            }
            // Same name and order as DocumentCreateODF.
            this.InvokeAsync("DocumentCreateODF", new object[] {
                        apiKey,
                        itemID,
                        settingsXML,
                        taskPriority}, this.DocumentCreateODFOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for DocumentCreateODF, active only when cm is not null.
        /// </summary>
        private void OnDocumentCreateODFOperationCompleted(object arg) {
            if ((this.cm != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cm(this, new DocumentCreateODFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The shortest request in the file: three elements, with no settingsXML.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/DocumentCreatePackage", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DocumentCreatePackage(string apiKey, string itemID, int taskPriority) {
            // apiKey, itemID and taskPriority in parameter order; the int is boxed.
            object[] results = this.Invoke("DocumentCreatePackage", new object[] {
                        apiKey,
                        itemID,
                        taskPriority});
            // Index 0 is the only result entry.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin form; three values are sent.
        /// </summary>
        public System.IAsyncResult BeginDocumentCreatePackage(string apiKey, string itemID, int taskPriority, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DocumentCreatePackage", new object[] {
                        apiKey,
                        itemID,
                        taskPriority}, callback, asyncState);
        }
        
        /// <summary>
        /// Throws any failure from the call.
        /// </summary>
        public string EndDocumentCreatePackage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DocumentCreatePackageAsync(string apiKey, string itemID, int taskPriority) {
            this.DocumentCreatePackageAsync(apiKey, itemID, taskPriority, null);
        }
        
        /// <summary>
        /// Async form reporting through OnDocumentCreatePackageOperationCompleted.
        /// </summary>
        public void DocumentCreatePackageAsync(string apiKey, string itemID, int taskPriority, object userState) {
            if ((this.DocumentCreatePackageOperationCompleted == null)) {
                // The delegate is built once per instance.
                this.DocumentCreatePackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDocumentCreatePackageOperationCompleted);
            }
            // The array must keep the blocking form's three-slot order.
            this.InvokeAsync("DocumentCreatePackage", new object[] {
                        apiKey,
                        itemID,
                        taskPriority}, this.DocumentCreatePackageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for DocumentCreatePackage. When cn is null, the result and any error
        /// go unseen.
        /// </summary>
        private void OnDocumentCreatePackageOperationCompleted(object arg) {
            if ((this.cn != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // DocumentCreatePackageCompletedEventArgs receives the four values from the base
                // class unchanged.
                this.cn(this, new DocumentCreatePackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
