/*
 * Wraps remote SOAP operations on an HTTP SOAP client: reading completed orders, prices,
 * summaries, unpriced jobs, product images and print details, checking whether transfer to print
 * stations is allowed, and recording a printed job. Most operations come in three shapes, and each
 * shape passes the same ordered argument array to the base protocol under the operation's name: a
 * blocking call, a Begin/End pair, and an event-style Async call. The blocking method's
 * SoapDocumentMethod attribute supplies the action and namespaces, and the Begin and Async forms
 * reach that metadata through the name string they pass. Async calls share a per-operation
 * completion callback that is created on first use. That callback wraps the base class's
 * InvokeCompletedEventArgs in an operation-specific args object and calls a short-named field with
 * it only when that field is non-null. A Begin call must be paired with its matching End call to
 * collect the result or the error.
 */
namespace Printstation {
    public partial class Printstation : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion callback for the GetCompletedOrders async call, run by the base protocol once
        /// the request finishes; it repackages the framework's completion data as
        /// GetCompletedOrdersCompletedEventArgs.
        /// </summary>
        private void OnGetCompletedOrdersOperationCompleted(object arg) {
            // When jb is null nothing further happens, so the result and any error of the call are
            // dropped here rather than thrown.
            if ((this.jb != null)) {
                // The cast holds because InvokeAsync hands its callback an
                // InvokeCompletedEventArgs; any other argument type would throw
                // InvalidCastException.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through unchanged, so a
                // failed call shows up as a non-null Error rather than an exception, and the
                // caller's userState lets it match this completion to its request.
                this.jb(this, new GetCompletedOrdersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking call to GetCompletedOrderPrices. The attribute fixes the SOAP action and the
        /// request and response namespaces, and in literal wrapped style the three arguments travel
        /// as child elements of one element named after the operation. The Begin and Async forms
        /// below use this attribute through the name string, so renaming this method or its
        /// parameters changes what all three send.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetCompletedOrderPrices", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetCompletedOrderPrices(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate) {
            // Array order must match this method's parameter order, because the base protocol
            // pairs elements by position with the parameters declared here. A SOAP fault or
            // transport failure comes out of this call as an exception.
            object[] results = this.Invoke("GetCompletedOrderPrices", new object[] {
                        portalId,
                        fromDate,
                        toDate});
            // The first result element is the return value; the cast gives null if that element is
            // null, and throws if it holds anything other than a DataTable.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns the IAsyncResult that must later be
        /// passed to EndGetCompletedOrderPrices; callback and asyncState go straight to the base
        /// BeginInvoke.
        /// </summary>
        public System.IAsyncResult BeginGetCompletedOrderPrices(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate, System.AsyncCallback callback, object asyncState) {
            // The array repeats the blocking method's order because serialization follows that
            // method's metadata, found through the name string.
            return this.BeginInvoke("GetCompletedOrderPrices", new object[] {
                        portalId,
                        fromDate,
                        toDate}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a call started by BeginGetCompletedOrderPrices, and blocks until the response
        /// arrives if it has not come yet.
        /// </summary>
        public System.Data.DataTable EndGetCompletedOrderPrices(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows any failure of the remote call, so errors of the Begin form
            // surface here and not at the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that starts the event-style call with a null user state, so
        /// overlapping calls made through it cannot be told apart by UserState in their
        /// completions.
        /// </summary>
        public void GetCompletedOrderPricesAsync(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate) {
            this.GetCompletedOrderPricesAsync(portalId, fromDate, toDate, null);
        }
        
        /// <summary>
        /// Event-style form: it returns at once and reports through
        /// OnGetCompletedOrderPricesOperationCompleted, which the base protocol posts to the
        /// synchronization context current when the call starts, such as a UI thread if one is
        /// current.
        /// </summary>
        public void GetCompletedOrderPricesAsync(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate, object userState) {
            // The callback delegate is built on the first call and stored, so every later call of
            // this operation reuses that instance instead of allocating a new one.
            if ((this.GetCompletedOrderPricesOperationCompleted == null)) {
                this.GetCompletedOrderPricesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompletedOrderPricesOperationCompleted);
            }
            // userState is carried with the request and comes back unchanged in the completion
            // args.
            this.InvokeAsync("GetCompletedOrderPrices", new object[] {
                        portalId,
                        fromDate,
                        toDate}, this.GetCompletedOrderPricesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the GetCompletedOrderPrices async call finishes and turns the generic
        /// completion data into GetCompletedOrderPricesCompletedEventArgs before passing it to jc.
        /// </summary>
        private void OnGetCompletedOrderPricesOperationCompleted(object arg) {
            // With jc null the completion is ignored, errors included.
            if ((this.jc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jc(this, new GetCompletedOrderPricesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call to GetCompletedOrdersSummary; it has the same portal and date-range
        /// arguments and literal wrapped encoding as GetCompletedOrderPrices, and its attribute
        /// differs only in the action name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetCompletedOrdersSummary", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetCompletedOrdersSummary(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate) {
            // The two DateTime values are written as xs:dateTime, and their Kind decides whether a
            // zone suffix is added (Utc gives Z, Local an offset, Unspecified none), so mixing
            // kinds can shift the window the service receives.
            object[] results = this.Invoke("GetCompletedOrdersSummary", new object[] {
                        portalId,
                        fromDate,
                        toDate});
            // The first result follows the same null-or-DataTable rule as the other calls that
            // return a table.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; the returned IAsyncResult is the handle needed to collect the table
        /// later.
        /// </summary>
        public System.IAsyncResult BeginGetCompletedOrdersSummary(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCompletedOrdersSummary", new object[] {
                        portalId,
                        fromDate,
                        toDate}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if the call is still running, then returns the first result element cast to
        /// DataTable; remote errors are thrown here.
        /// </summary>
        public System.Data.DataTable EndGetCompletedOrdersSummary(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Starts the event-style call with a null user state.
        /// </summary>
        public void GetCompletedOrdersSummaryAsync(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate) {
            this.GetCompletedOrdersSummaryAsync(portalId, fromDate, toDate, null);
        }
        
        /// <summary>
        /// Event-style GetCompletedOrdersSummary; the result arrives later through
        /// OnGetCompletedOrdersSummaryOperationCompleted.
        /// </summary>
        public void GetCompletedOrdersSummaryAsync(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate, object userState) {
            // Lazy creation of the stored callback keeps a single delegate per operation across
            // calls.
            if ((this.GetCompletedOrdersSummaryOperationCompleted == null)) {
                this.GetCompletedOrdersSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompletedOrdersSummaryOperationCompleted);
            }
            this.InvokeAsync("GetCompletedOrdersSummary", new object[] {
                        portalId,
                        fromDate,
                        toDate}, this.GetCompletedOrdersSummaryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the summary call; it wraps the base completion data in
        /// GetCompletedOrdersSummaryCompletedEventArgs and calls jd with it.
        /// </summary>
        private void OnGetCompletedOrdersSummaryOperationCompleted(object arg) {
            // Skipped entirely when jd is null.
            if ((this.jd != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jd(this, new GetCompletedOrdersSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call to GetCompletedJobsWithoutPrice, taking the same portal and date-range
        /// arguments as the price and summary calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetCompletedJobsWithoutPrice", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetCompletedJobsWithoutPrice(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate) {
            // Arguments are sent in declared order: portal id first, then the start and end of the
            // range.
            object[] results = this.Invoke("GetCompletedJobsWithoutPrice", new object[] {
                        portalId,
                        fromDate,
                        toDate});
            // A null first element comes back as a null table rather than an exception.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Begin form; pass its IAsyncResult to EndGetCompletedJobsWithoutPrice to get the table or
        /// the error.
        /// </summary>
        public System.IAsyncResult BeginGetCompletedJobsWithoutPrice(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCompletedJobsWithoutPrice", new object[] {
                        portalId,
                        fromDate,
                        toDate}, callback, asyncState);
        }
        
        public System.Data.DataTable EndGetCompletedJobsWithoutPrice(System.IAsyncResult asyncResult) {
            // Any exception from the remote call is raised at this point.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Overload that passes null as userState.
        /// </summary>
        public void GetCompletedJobsWithoutPriceAsync(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate) {
            this.GetCompletedJobsWithoutPriceAsync(portalId, fromDate, toDate, null);
        }
        
        /// <summary>
        /// Event-style form; completion is reported through
        /// OnGetCompletedJobsWithoutPriceOperationCompleted.
        /// </summary>
        public void GetCompletedJobsWithoutPriceAsync(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate, object userState) {
            // The callback field is filled once and then reused for every later call.
            if ((this.GetCompletedJobsWithoutPriceOperationCompleted == null)) {
                this.GetCompletedJobsWithoutPriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompletedJobsWithoutPriceOperationCompleted);
            }
            this.InvokeAsync("GetCompletedJobsWithoutPrice", new object[] {
                        portalId,
                        fromDate,
                        toDate}, this.GetCompletedJobsWithoutPriceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler that builds GetCompletedJobsWithoutPriceCompletedEventArgs from the
        /// base data and calls je with it.
        /// </summary>
        private void OnGetCompletedJobsWithoutPriceOperationCompleted(object arg) {
            // Nothing is raised when je is null.
            if ((this.je != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.je(this, new GetCompletedJobsWithoutPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call to GetProductImage for one order detail; the reply is a single string
        /// rather than a table.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetProductImage", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetProductImage(System.Guid orderDetailId) {
            // The Guid is written in its standard hyphenated text form inside the wrapped request
            // element.
            object[] results = this.Invoke("GetProductImage", new object[] {
                        orderDetailId});
            // A null first element passes through the string cast as null.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin form taking only the order detail id plus callback and state.
        /// </summary>
        public System.IAsyncResult BeginGetProductImage(System.Guid orderDetailId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProductImage", new object[] {
                        orderDetailId}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string result of a BeginGetProductImage call, and throws here if the remote
        /// call failed.
        /// </summary>
        public string EndGetProductImage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the event-style call with a null user state.
        /// </summary>
        public void GetProductImageAsync(System.Guid orderDetailId) {
            this.GetProductImageAsync(orderDetailId, null);
        }
        
        /// <summary>
        /// Event-style form; the string result arrives through OnGetProductImageOperationCompleted.
        /// </summary>
        public void GetProductImageAsync(System.Guid orderDetailId, object userState) {
            if ((this.GetProductImageOperationCompleted == null)) {
                this.GetProductImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProductImageOperationCompleted);
            }
            this.InvokeAsync("GetProductImage", new object[] {
                        orderDetailId}, this.GetProductImageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler that builds GetProductImageCompletedEventArgs and calls jf with it.
        /// </summary>
        private void OnGetProductImageOperationCompleted(object arg) {
            // Only runs the call when jf is non-null.
            if ((this.jf != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jf(this, new GetProductImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call to GetOrderDetailsToPrint, keyed by one order id rather than a portal and
        /// date range.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetOrderDetailsToPrint", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetOrderDetailsToPrint(System.Guid orderId) {
            object[] results = this.Invoke("GetOrderDetailsToPrint", new object[] {
                        orderId});
            // Returns the first result as a DataTable, or null if that element is null.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Begin form; the IAsyncResult must be handed to EndGetOrderDetailsToPrint.
        /// </summary>
        public System.IAsyncResult BeginGetOrderDetailsToPrint(System.Guid orderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOrderDetailsToPrint", new object[] {
                        orderId}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion if needed; errors from the remote call are rethrown here.
        /// </summary>
        public System.Data.DataTable EndGetOrderDetailsToPrint(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Starts the event-style call with a null user state.
        /// </summary>
        public void GetOrderDetailsToPrintAsync(System.Guid orderId) {
            this.GetOrderDetailsToPrintAsync(orderId, null);
        }
        
        /// <summary>
        /// Event-style form that reports through OnGetOrderDetailsToPrintOperationCompleted.
        /// </summary>
        public void GetOrderDetailsToPrintAsync(System.Guid orderId, object userState) {
            if ((this.GetOrderDetailsToPrintOperationCompleted == null)) {
                this.GetOrderDetailsToPrintOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderDetailsToPrintOperationCompleted);
            }
            this.InvokeAsync("GetOrderDetailsToPrint", new object[] {
                        orderId}, this.GetOrderDetailsToPrintOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler that builds GetOrderDetailsToPrintCompletedEventArgs and calls jg
        /// with it when jg is non-null.
        /// </summary>
        private void OnGetOrderDetailsToPrintOperationCompleted(object arg) {
            if ((this.jg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jg(this, new GetOrderDetailsToPrintCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call to GetOrderToPrintPrice for one order, returning a DataTable as
        /// GetOrderDetailsToPrint does.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetOrderToPrintPrice", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetOrderToPrintPrice(System.Guid orderId) {
            // The single order id makes up the whole argument array.
            object[] results = this.Invoke("GetOrderToPrintPrice", new object[] {
                        orderId});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Begin form; pair it with EndGetOrderToPrintPrice.
        /// </summary>
        public System.IAsyncResult BeginGetOrderToPrintPrice(System.Guid orderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOrderToPrintPrice", new object[] {
                        orderId}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the table from the finished call, or throws its error.
        /// </summary>
        public System.Data.DataTable EndGetOrderToPrintPrice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Starts the event-style call with a null user state.
        /// </summary>
        public void GetOrderToPrintPriceAsync(System.Guid orderId) {
            this.GetOrderToPrintPriceAsync(orderId, null);
        }
        
        /// <summary>
        /// Event-style form that reports through OnGetOrderToPrintPriceOperationCompleted.
        /// </summary>
        public void GetOrderToPrintPriceAsync(System.Guid orderId, object userState) {
            if ((this.GetOrderToPrintPriceOperationCompleted == null)) {
                this.GetOrderToPrintPriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderToPrintPriceOperationCompleted);
            }
            this.InvokeAsync("GetOrderToPrintPrice", new object[] {
                        orderId}, this.GetOrderToPrintPriceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler that builds GetOrderToPrintPriceCompletedEventArgs and calls jh with
        /// it when jh is non-null.
        /// </summary>
        private void OnGetOrderToPrintPriceOperationCompleted(object arg) {
            if ((this.jh != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jh(this, new GetOrderToPrintPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call to AllowTransferToPrintStations; it sends no arguments and returns a flag.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/AllowTransferToPrintStations", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AllowTransferToPrintStations() {
            // An empty array matches the method's empty parameter list, so the request element
            // carries no children.
            object[] results = this.Invoke("AllowTransferToPrintStations", new object[0]);
            // Unboxing the first result to bool needs a boxed boolean there; a null element would
            // throw NullReferenceException and any other type InvalidCastException.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form with no operation arguments, only callback and state.
        /// </summary>
        public System.IAsyncResult BeginAllowTransferToPrintStations(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AllowTransferToPrintStations", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Applies the same unboxing rule to the first result of the finished call, after
        /// rethrowing any remote error.
        /// </summary>
        public bool EndAllowTransferToPrintStations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the event-style call with a null user state.
        /// </summary>
        public void AllowTransferToPrintStationsAsync() {
            this.AllowTransferToPrintStationsAsync(null);
        }
        
        /// <summary>
        /// Event-style form; the flag arrives through
        /// OnAllowTransferToPrintStationsOperationCompleted.
        /// </summary>
        public void AllowTransferToPrintStationsAsync(object userState) {
            if ((this.AllowTransferToPrintStationsOperationCompleted == null)) {
                this.AllowTransferToPrintStationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAllowTransferToPrintStationsOperationCompleted);
            }
            // An empty argument array is sent here as well, matching the blocking call.
            this.InvokeAsync("AllowTransferToPrintStations", new object[0], this.AllowTransferToPrintStationsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler that builds AllowTransferToPrintStationsCompletedEventArgs and calls
        /// ji with it.
        /// </summary>
        private void OnAllowTransferToPrintStationsOperationCompleted(object arg) {
            // A null ji means the flag and any error are discarded.
            if ((this.ji != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ji(this, new AllowTransferToPrintStationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call to AddPrintedInformationToPrintedTracking, which sends one flat record of
        /// a print job and returns nothing. The record holds order and document identity, copy and
        /// page counts, price, printer details, finishing options, paper settings for the body,
        /// front cover and back cover, and the requester's contact and role details. Both nullable
        /// parameters carry IsNullable=true, so a null dateRequired or collated is sent as an
        /// element marked xsi:nil instead of being left out.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/AddPrintedInformationToPrintedTracking", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddPrintedInformationToPrintedTracking(System.Guid orderDetailId, string orderId, string productName, string documentName, int requestedCopies, int printedCopies, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> dateRequired, string priority, string deliveryMethod, string accountCode, string accountCodeName, string accountCodeDescription, decimal price, string printerName, string printerPDL, string printerType, int printedPages, int totalPages, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<bool> collated, string scaling, string binding, string folding, string holePunchin, string stapling, string bodyPaperName, string bodyPaperType, string bodyPaperSize, string bodyPaperColour, string bodyPaperWeight, string bodyPrePunchedHoles, string bodyPrintedSides, string bodyNumUp, string bodyLaminated, string frontCoverPaperName, string frontCoverPaperType, string frontCoverPaperSize, string frontCoverPaperColour, string frontCoverPaperWeight, string frontCoverPrePunchedHoles, string frontCoverPrintedSides, string frontCoverNumUp, string frontCoverLaminated, string backCoverPaperName, string backCoverPaperType, string backCoverPaperSize, string backCoverPaperColour, string backCoverPaperWeight, string backCoverPrePunchedHoles, string backCoverPrintedSides, string backCoverNumUp, string backCoverLaminated, string username, string namePrefix, string firstName, string familyName, string emailAddress, string phoneNumber, string organisationName, string street, string city, string region, string postCode, string roleNames, string roleDescriptions) {
            // Every value must stay in exactly this order, because the base protocol pairs them by
            // position with the parameter list above. Swapping two same-typed strings such as
            // street and city would send each under the other's element name with no error. The
            // result array is discarded, but failures are still thrown.
            this.Invoke("AddPrintedInformationToPrintedTracking", new object[] {
                        orderDetailId,
                        orderId,
                        productName,
                        documentName,
                        requestedCopies,
                        printedCopies,
                        dateRequired,
                        priority,
                        deliveryMethod,
                        accountCode,
                        accountCodeName,
                        accountCodeDescription,
                        price,
                        printerName,
                        printerPDL,
                        printerType,
                        printedPages,
                        totalPages,
                        collated,
                        scaling,
                        binding,
                        folding,
                        holePunchin,
                        stapling,
                        bodyPaperName,
                        bodyPaperType,
                        bodyPaperSize,
                        bodyPaperColour,
                        bodyPaperWeight,
                        bodyPrePunchedHoles,
                        bodyPrintedSides,
                        bodyNumUp,
                        bodyLaminated,
                        frontCoverPaperName,
                        frontCoverPaperType,
                        frontCoverPaperSize,
                        frontCoverPaperColour,
                        frontCoverPaperWeight,
                        frontCoverPrePunchedHoles,
                        frontCoverPrintedSides,
                        frontCoverNumUp,
                        frontCoverLaminated,
                        backCoverPaperName,
                        backCoverPaperType,
                        backCoverPaperSize,
                        backCoverPaperColour,
                        backCoverPaperWeight,
                        backCoverPrePunchedHoles,
                        backCoverPrintedSides,
                        backCoverNumUp,
                        backCoverLaminated,
                        username,
                        namePrefix,
                        firstName,
                        familyName,
                        emailAddress,
                        phoneNumber,
                        organisationName,
                        street,
                        city,
                        region,
                        postCode,
                        roleNames,
                        roleDescriptions});
        }
        
        /// <summary>
        /// Non-blocking start of the same tracking call. Its parameters lack the IsNullable
        /// attributes, but serialization follows the blocking method's metadata found through the
        /// name string, so nulls are written the same way.
        /// </summary>
        public System.IAsyncResult BeginAddPrintedInformationToPrintedTracking(System.Guid orderDetailId, string orderId, string productName, string documentName, int requestedCopies, int printedCopies, System.Nullable<System.DateTime> dateRequired, string priority, string deliveryMethod, string accountCode, string accountCodeName, string accountCodeDescription, decimal price, string printerName, string printerPDL, string printerType, int printedPages, int totalPages, System.Nullable<bool> collated, string scaling, string binding, string folding, string holePunchin, string stapling, string bodyPaperName, string bodyPaperType, string bodyPaperSize, string bodyPaperColour, string bodyPaperWeight, string bodyPrePunchedHoles, string bodyPrintedSides, string bodyNumUp, string bodyLaminated, string frontCoverPaperName, string frontCoverPaperType, string frontCoverPaperSize, string frontCoverPaperColour, string frontCoverPaperWeight, string frontCoverPrePunchedHoles, string frontCoverPrintedSides, string frontCoverNumUp, string frontCoverLaminated, string backCoverPaperName, string backCoverPaperType, string backCoverPaperSize, string backCoverPaperColour, string backCoverPaperWeight, string backCoverPrePunchedHoles, string backCoverPrintedSides, string backCoverNumUp, string backCoverLaminated, string username, string namePrefix, string firstName, string familyName, string emailAddress, string phoneNumber, string organisationName, string street, string city, string region, string postCode, string roleNames, string roleDescriptions, System.AsyncCallback callback, object asyncState) {
            // callback and asyncState come after the argument array, in the order BeginInvoke
            // expects.
            return this.BeginInvoke("AddPrintedInformationToPrintedTracking", new object[] {
                        orderDetailId,
                        orderId,
                        productName,
                        documentName,
                        requestedCopies,
                        printedCopies,
                        dateRequired,
                        priority,
                        deliveryMethod,
                        accountCode,
                        accountCodeName,
                        accountCodeDescription,
                        price,
                        printerName,
                        printerPDL,
                        printerType,
                        printedPages,
                        totalPages,
                        collated,
                        scaling,
                        binding,
                        folding,
                        holePunchin,
                        stapling,
                        bodyPaperName,
                        bodyPaperType,
                        bodyPaperSize,
                        bodyPaperColour,
                        bodyPaperWeight,
                        bodyPrePunchedHoles,
                        bodyPrintedSides,
                        bodyNumUp,
                        bodyLaminated,
                        frontCoverPaperName,
                        frontCoverPaperType,
                        frontCoverPaperSize,
                        frontCoverPaperColour,
                        frontCoverPaperWeight,
                        frontCoverPrePunchedHoles,
                        frontCoverPrintedSides,
                        frontCoverNumUp,
                        frontCoverLaminated,
                        backCoverPaperName,
                        backCoverPaperType,
                        backCoverPaperSize,
                        backCoverPaperColour,
                        backCoverPaperWeight,
                        backCoverPrePunchedHoles,
                        backCoverPrintedSides,
                        backCoverNumUp,
                        backCoverLaminated,
                        username,
                        namePrefix,
                        firstName,
                        familyName,
                        emailAddress,
                        phoneNumber,
                        organisationName,
                        street,
                        city,
                        region,
                        postCode,
                        roleNames,
                        roleDescriptions}, callback, asyncState);
        }
        
        /// <summary>
        /// Nothing is returned, but this must still be called with the Begin result to complete the
        /// call and to see any remote error.
        /// </summary>
        public void EndAddPrintedInformationToPrintedTracking(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Overload without user state; it forwards every argument unchanged and adds null as
        /// userState.
        /// </summary>
        public void AddPrintedInformationToPrintedTrackingAsync(System.Guid orderDetailId, string orderId, string productName, string documentName, int requestedCopies, int printedCopies, System.Nullable<System.DateTime> dateRequired, string priority, string deliveryMethod, string accountCode, string accountCodeName, string accountCodeDescription, decimal price, string printerName, string printerPDL, string printerType, int printedPages, int totalPages, System.Nullable<bool> collated, string scaling, string binding, string folding, string holePunchin, string stapling, string bodyPaperName, string bodyPaperType, string bodyPaperSize, string bodyPaperColour, string bodyPaperWeight, string bodyPrePunchedHoles, string bodyPrintedSides, string bodyNumUp, string bodyLaminated, string frontCoverPaperName, string frontCoverPaperType, string frontCoverPaperSize, string frontCoverPaperColour, string frontCoverPaperWeight, string frontCoverPrePunchedHoles, string frontCoverPrintedSides, string frontCoverNumUp, string frontCoverLaminated, string backCoverPaperName, string backCoverPaperType, string backCoverPaperSize, string backCoverPaperColour, string backCoverPaperWeight, string backCoverPrePunchedHoles, string backCoverPrintedSides, string backCoverNumUp, string backCoverLaminated, string username, string namePrefix, string firstName, string familyName, string emailAddress, string phoneNumber, string organisationName, string street, string city, string region, string postCode, string roleNames, string roleDescriptions) {
            this.AddPrintedInformationToPrintedTrackingAsync(orderDetailId, orderId, productName, documentName, requestedCopies, printedCopies, dateRequired, priority, deliveryMethod, accountCode, accountCodeName, accountCodeDescription, price, printerName, printerPDL, printerType, printedPages, totalPages, collated, scaling, binding, folding, holePunchin, stapling, bodyPaperName, bodyPaperType, bodyPaperSize, bodyPaperColour, bodyPaperWeight, bodyPrePunchedHoles, bodyPrintedSides, bodyNumUp, bodyLaminated, frontCoverPaperName, frontCoverPaperType, frontCoverPaperSize, frontCoverPaperColour, frontCoverPaperWeight, frontCoverPrePunchedHoles, frontCoverPrintedSides, frontCoverNumUp, frontCoverLaminated, backCoverPaperName, backCoverPaperType, backCoverPaperSize, backCoverPaperColour, backCoverPaperWeight, backCoverPrePunchedHoles, backCoverPrintedSides, backCoverNumUp, backCoverLaminated, username, namePrefix, firstName, familyName, emailAddress, phoneNumber, organisationName, street, city, region, postCode, roleNames, roleDescriptions, null);
        }
        
        /// <summary>
        /// Event-style form of the tracking call; it returns immediately and reports completion
        /// through OnAddPrintedInformationToPrintedTrackingOperationCompleted.
        /// </summary>
        public void AddPrintedInformationToPrintedTrackingAsync(System.Guid orderDetailId, string orderId, string productName, string documentName, int requestedCopies, int printedCopies, System.Nullable<System.DateTime> dateRequired, string priority, string deliveryMethod, string accountCode, string accountCodeName, string accountCodeDescription, decimal price, string printerName, string printerPDL, string printerType, int printedPages, int totalPages, System.Nullable<bool> collated, string scaling, string binding, string folding, string holePunchin, string stapling, string bodyPaperName, string bodyPaperType, string bodyPaperSize, string bodyPaperColour, string bodyPaperWeight, string bodyPrePunchedHoles, string bodyPrintedSides, string bodyNumUp, string bodyLaminated, string frontCoverPaperName, string frontCoverPaperType, string frontCoverPaperSize, string frontCoverPaperColour, string frontCoverPaperWeight, string frontCoverPrePunchedHoles, string frontCoverPrintedSides, string frontCoverNumUp, string frontCoverLaminated, string backCoverPaperName, string backCoverPaperType, string backCoverPaperSize, string backCoverPaperColour, string backCoverPaperWeight, string backCoverPrePunchedHoles, string backCoverPrintedSides, string backCoverNumUp, string backCoverLaminated, string username, string namePrefix, string firstName, string familyName, string emailAddress, string phoneNumber, string organisationName, string street, string city, string region, string postCode, string roleNames, string roleDescriptions, object userState) {
            // The callback is created once and kept, as for the other operations.
            if ((this.AddPrintedInformationToPrintedTrackingOperationCompleted == null)) {
                this.AddPrintedInformationToPrintedTrackingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddPrintedInformationToPrintedTrackingOperationCompleted);
            }
            // The same positional order as the blocking call applies here, followed by the stored
            // callback and userState.
            this.InvokeAsync("AddPrintedInformationToPrintedTracking", new object[] {
                        orderDetailId,
                        orderId,
                        productName,
                        documentName,
                        requestedCopies,
                        printedCopies,
                        dateRequired,
                        priority,
                        deliveryMethod,
                        accountCode,
                        accountCodeName,
                        accountCodeDescription,
                        price,
                        printerName,
                        printerPDL,
                        printerType,
                        printedPages,
                        totalPages,
                        collated,
                        scaling,
                        binding,
                        folding,
                        holePunchin,
                        stapling,
                        bodyPaperName,
                        bodyPaperType,
                        bodyPaperSize,
                        bodyPaperColour,
                        bodyPaperWeight,
                        bodyPrePunchedHoles,
                        bodyPrintedSides,
                        bodyNumUp,
                        bodyLaminated,
                        frontCoverPaperName,
                        frontCoverPaperType,
                        frontCoverPaperSize,
                        frontCoverPaperColour,
                        frontCoverPaperWeight,
                        frontCoverPrePunchedHoles,
                        frontCoverPrintedSides,
                        frontCoverNumUp,
                        frontCoverLaminated,
                        backCoverPaperName,
                        backCoverPaperType,
                        backCoverPaperSize,
                        backCoverPaperColour,
                        backCoverPaperWeight,
                        backCoverPrePunchedHoles,
                        backCoverPrintedSides,
                        backCoverNumUp,
                        backCoverLaminated,
                        username,
                        namePrefix,
                        firstName,
                        familyName,
                        emailAddress,
                        phoneNumber,
                        organisationName,
                        street,
                        city,
                        region,
                        postCode,
                        roleNames,
                        roleDescriptions}, this.AddPrintedInformationToPrintedTrackingOperationCompleted, userState);
        }
    }
}
