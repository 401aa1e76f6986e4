namespace Printstation {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class Printstation : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The SOAPAction header and both namespaces must match the service contract exactly,
        /// because a mismatch makes the server reject or misroute the request. Invoke finds this
        /// method's serialization settings by the name string it is given, so that string must stay
        /// equal to the C# method name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/SavePrintStationCulture", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SavePrintStationCulture(System.Guid PrintStationId, string culture) {
            // The response has no return value, so the result array is dropped. A SOAP fault or
            // transport failure comes back as an exception thrown from Invoke.
            this.Invoke("SavePrintStationCulture", new object[] {
                        PrintStationId,
                        culture});
        }
        
        /// <summary>
        /// The request is sent on a background operation. The caller must later pass the returned
        /// IAsyncResult to EndSavePrintStationCulture to see any error.
        /// </summary>
        public System.IAsyncResult BeginSavePrintStationCulture(System.Guid PrintStationId, string culture, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SavePrintStationCulture", new object[] {
                        PrintStationId,
                        culture}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke blocks until the call finishes and then rethrows any failure from the request.
        /// It only accepts the IAsyncResult produced by the matching Begin call.
        /// </summary>
        public void EndSavePrintStationCulture(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes a null userState, so a completion handler cannot tell one of these calls from
        /// another by state.
        /// </summary>
        public void SavePrintStationCultureAsync(System.Guid PrintStationId, string culture) {
            this.SavePrintStationCultureAsync(PrintStationId, culture, null);
        }
        
        public void SavePrintStationCultureAsync(System.Guid PrintStationId, string culture, object userState) {
            // The callback delegate is built on first use and then reused for every later call
            // through this instance.
            if ((this.SavePrintStationCultureOperationCompleted == null)) {
                this.SavePrintStationCultureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSavePrintStationCultureOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context, so the completion method
            // runs on that context, for example the UI thread, and not on a pool thread.
            this.InvokeAsync("SavePrintStationCulture", new object[] {
                        PrintStationId,
                        culture}, this.SavePrintStationCultureOperationCompleted, userState);
        }
        
        private void OnSavePrintStationCultureOperationCompleted(object arg) {
            // When ik is null the completion is silently dropped. The request itself has still
            // been sent and has taken effect on the server.
            if ((this.ik != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A plain AsyncCompletedEventArgs is used because there is no result to carry. Any
                // error or cancellation reaches the handler only through these args and is never
                // thrown.
                this.ik(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetJDFPropertyTranslations", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EntityCollection GetJDFPropertyTranslations(string culture, string subCulture) {
            // Both strings go out as child elements of the wrapper element, in this order. With
            // the default XmlElement settings, a null string is left out of the message rather
            // than sent as an empty element.
            object[] results = this.Invoke("GetJDFPropertyTranslations", new object[] {
                        culture,
                        subCulture});
            // results[0] holds the deserialized return value. A missing element gives null here,
            // and a value of another type makes the cast throw InvalidCastException.
            return ((EntityCollection)(results[0]));
        }
        
        public System.IAsyncResult BeginGetJDFPropertyTranslations(string culture, string subCulture, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetJDFPropertyTranslations", new object[] {
                        culture,
                        subCulture}, callback, asyncState);
        }
        
        /// <summary>
        /// Any fault from the request is rethrown by EndInvoke before the cast runs.
        /// </summary>
        public EntityCollection EndGetJDFPropertyTranslations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityCollection)(results[0]));
        }
        
        public void GetJDFPropertyTranslationsAsync(string culture, string subCulture) {
            this.GetJDFPropertyTranslationsAsync(culture, subCulture, null);
        }
        
        public void GetJDFPropertyTranslationsAsync(string culture, string subCulture, object userState) {
            if ((this.GetJDFPropertyTranslationsOperationCompleted == null)) {
                this.GetJDFPropertyTranslationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetJDFPropertyTranslationsOperationCompleted);
            }
            this.InvokeAsync("GetJDFPropertyTranslations", new object[] {
                        culture,
                        subCulture}, this.GetJDFPropertyTranslationsOperationCompleted, userState);
        }
        
        private void OnGetJDFPropertyTranslationsOperationCompleted(object arg) {
            // When il is null the result is discarded even though the response was received and
            // deserialized.
            if ((this.il != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is handed over. Reading the result is left to the args
                // type, so an error in invokeArgs.Error does not throw here.
                this.il(this, new GetJDFPropertyTranslationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetLatestOrderDetailTrackingInfo", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EntityCollection GetLatestOrderDetailTrackingInfo(System.Guid orderDetailId) {
            // orderDetailId is a value type, so it is always written into the request. No null
            // check is possible or needed.
            object[] results = this.Invoke("GetLatestOrderDetailTrackingInfo", new object[] {
                        orderDetailId});
            // The same cast rule applies: null passes through, and a different runtime type
            // throws.
            return ((EntityCollection)(results[0]));
        }
        
        public System.IAsyncResult BeginGetLatestOrderDetailTrackingInfo(System.Guid orderDetailId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLatestOrderDetailTrackingInfo", new object[] {
                        orderDetailId}, callback, asyncState);
        }
        
        public EntityCollection EndGetLatestOrderDetailTrackingInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityCollection)(results[0]));
        }
        
        public void GetLatestOrderDetailTrackingInfoAsync(System.Guid orderDetailId) {
            this.GetLatestOrderDetailTrackingInfoAsync(orderDetailId, null);
        }
        
        public void GetLatestOrderDetailTrackingInfoAsync(System.Guid orderDetailId, object userState) {
            if ((this.GetLatestOrderDetailTrackingInfoOperationCompleted == null)) {
                this.GetLatestOrderDetailTrackingInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestOrderDetailTrackingInfoOperationCompleted);
            }
            this.InvokeAsync("GetLatestOrderDetailTrackingInfo", new object[] {
                        orderDetailId}, this.GetLatestOrderDetailTrackingInfoOperationCompleted, userState);
        }
        
        private void OnGetLatestOrderDetailTrackingInfoOperationCompleted(object arg) {
            // When im is null the completion is dropped.
            if ((this.im != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // userState is handed back unchanged, so callers can match the event to the
                // request they started.
                this.im(this, new GetLatestOrderDetailTrackingInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetLatestPriceTrackingInfo", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EntityCollection GetLatestPriceTrackingInfo(System.Guid orderDetailId) {
            // This has the same shape as GetLatestOrderDetailTrackingInfo, but it targets a
            // different operation. The name string and SOAPAction must be kept paired when either
            // is edited.
            object[] results = this.Invoke("GetLatestPriceTrackingInfo", new object[] {
                        orderDetailId});
            return ((EntityCollection)(results[0]));
        }
        
        public System.IAsyncResult BeginGetLatestPriceTrackingInfo(System.Guid orderDetailId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLatestPriceTrackingInfo", new object[] {
                        orderDetailId}, callback, asyncState);
        }
        
        public EntityCollection EndGetLatestPriceTrackingInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityCollection)(results[0]));
        }
        
        public void GetLatestPriceTrackingInfoAsync(System.Guid orderDetailId) {
            this.GetLatestPriceTrackingInfoAsync(orderDetailId, null);
        }
        
        public void GetLatestPriceTrackingInfoAsync(System.Guid orderDetailId, object userState) {
            if ((this.GetLatestPriceTrackingInfoOperationCompleted == null)) {
                this.GetLatestPriceTrackingInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestPriceTrackingInfoOperationCompleted);
            }
            this.InvokeAsync("GetLatestPriceTrackingInfo", new object[] {
                        orderDetailId}, this.GetLatestPriceTrackingInfoOperationCompleted, userState);
        }
        
        private void OnGetLatestPriceTrackingInfoOperationCompleted(object arg) {
            // When io is null the completion is dropped.
            if ((this.io != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.io(this, new GetLatestPriceTrackingInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetOrderStatusChanges", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EntityCollection GetOrderStatusChanges(System.Guid orderDetailId) {
            // A single Guid argument is sent as one child element of the wrapper.
            object[] results = this.Invoke("GetOrderStatusChanges", new object[] {
                        orderDetailId});
            return ((EntityCollection)(results[0]));
        }
        
        public System.IAsyncResult BeginGetOrderStatusChanges(System.Guid orderDetailId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOrderStatusChanges", new object[] {
                        orderDetailId}, callback, asyncState);
        }
        
        public EntityCollection EndGetOrderStatusChanges(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityCollection)(results[0]));
        }
        
        public void GetOrderStatusChangesAsync(System.Guid orderDetailId) {
            this.GetOrderStatusChangesAsync(orderDetailId, null);
        }
        
        public void GetOrderStatusChangesAsync(System.Guid orderDetailId, object userState) {
            if ((this.GetOrderStatusChangesOperationCompleted == null)) {
                this.GetOrderStatusChangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderStatusChangesOperationCompleted);
            }
            this.InvokeAsync("GetOrderStatusChanges", new object[] {
                        orderDetailId}, this.GetOrderStatusChangesOperationCompleted, userState);
        }
        
        private void OnGetOrderStatusChangesOperationCompleted(object arg) {
            // When ip is null the completion is dropped.
            if ((this.ip != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ip(this, new GetOrderStatusChangesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetAllProductElements", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EntityCollection GetAllProductElements() {
            // An empty argument array still produces a wrapper element, just with no children.
            // Passing null instead of new object[0] is not the same request.
            object[] results = this.Invoke("GetAllProductElements", new object[0]);
            return ((EntityCollection)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllProductElements(System.AsyncCallback callback, object asyncState) {
            // The empty array here must stay in step with the synchronous call so both send the
            // same message.
            return this.BeginInvoke("GetAllProductElements", new object[0], callback, asyncState);
        }
        
        public EntityCollection EndGetAllProductElements(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityCollection)(results[0]));
        }
        
        public void GetAllProductElementsAsync() {
            this.GetAllProductElementsAsync(null);
        }
        
        public void GetAllProductElementsAsync(object userState) {
            if ((this.GetAllProductElementsOperationCompleted == null)) {
                this.GetAllProductElementsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllProductElementsOperationCompleted);
            }
            this.InvokeAsync("GetAllProductElements", new object[0], this.GetAllProductElementsOperationCompleted, userState);
        }
        
        private void OnGetAllProductElementsOperationCompleted(object arg) {
            // When iq is null the completion is dropped.
            if ((this.iq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.iq(this, new GetAllProductElementsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetProductSetting", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProductSetting() {
            object[] results = this.Invoke("GetProductSetting", new object[0]);
            // Unboxing requires results[0] to be a boxed bool. If it is null this throws
            // NullReferenceException, and it never silently yields false.
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginGetProductSetting(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProductSetting", new object[0], callback, asyncState);
        }
        
        public bool EndGetProductSetting(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The same unboxing rule applies after EndInvoke has rethrown any fault.
            return ((bool)(results[0]));
        }
        
        public void GetProductSettingAsync() {
            this.GetProductSettingAsync(null);
        }
        
        public void GetProductSettingAsync(object userState) {
            if ((this.GetProductSettingOperationCompleted == null)) {
                this.GetProductSettingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProductSettingOperationCompleted);
            }
            this.InvokeAsync("GetProductSetting", new object[0], this.GetProductSettingOperationCompleted, userState);
        }
        
        private void OnGetProductSettingOperationCompleted(object arg) {
            // When ir is null the completion is dropped.
            if ((this.ir != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The bool result is carried inside the Results array and is not unboxed here, so
                // a bad value only fails once a handler reads it.
                this.ir(this, new GetProductSettingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetAllProducts", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EntityCollection GetAllProducts() {
            // Returns every product the service sends in one response. No paging is applied on
            // this side.
            object[] results = this.Invoke("GetAllProducts", new object[0]);
            return ((EntityCollection)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllProducts(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllProducts", new object[0], callback, asyncState);
        }
        
        public EntityCollection EndGetAllProducts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityCollection)(results[0]));
        }
        
        public void GetAllProductsAsync() {
            this.GetAllProductsAsync(null);
        }
        
        public void GetAllProductsAsync(object userState) {
            if ((this.GetAllProductsOperationCompleted == null)) {
                this.GetAllProductsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllProductsOperationCompleted);
            }
            this.InvokeAsync("GetAllProducts", new object[0], this.GetAllProductsOperationCompleted, userState);
        }
        
        private void OnGetAllProductsOperationCompleted(object arg) {
            // When it is null the completion is dropped.
            if ((this.it != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.it(this, new GetAllProductsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetAllMediaControls", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EntityCollection GetAllMediaControls() {
            // This takes no arguments, like GetAllProducts, and follows the same empty-array rule.
            object[] results = this.Invoke("GetAllMediaControls", new object[0]);
            return ((EntityCollection)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllMediaControls(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllMediaControls", new object[0], callback, asyncState);
        }
        
        public EntityCollection EndGetAllMediaControls(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityCollection)(results[0]));
        }
        
        public void GetAllMediaControlsAsync() {
            this.GetAllMediaControlsAsync(null);
        }
        
        public void GetAllMediaControlsAsync(object userState) {
            if ((this.GetAllMediaControlsOperationCompleted == null)) {
                this.GetAllMediaControlsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllMediaControlsOperationCompleted);
            }
            this.InvokeAsync("GetAllMediaControls", new object[0], this.GetAllMediaControlsOperationCompleted, userState);
        }
        
        private void OnGetAllMediaControlsOperationCompleted(object arg) {
            // When iu is null the completion is dropped.
            if ((this.iu != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.iu(this, new GetAllMediaControlsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// userId and dateRequired carry IsNullable=true, so a null value is sent as an element
        /// marked xsi:nil instead of being omitted. The reference-type strings have no such
        /// attribute, and a null string is left out of the message. Value-type arguments such as
        /// numberOfPages, documentQuantity and price are always sent, so zero is sent as zero.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/AddOrderDetailInfoToTrackin", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddOrderDetailInfoToTrackin(System.Guid orderDetailId, System.Guid orderDetailStatusId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.Guid> userId, System.Guid portalId, System.Guid orderId, string pdfName, string documentName, string descriptiveName, int numberOfPages, int documentQuantity, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> dateRequired, string documentBodyFrontCoating, string documentBodyBackCoating, string documentBodyPrinterType, string documentBodyMediaName, string documentBodyMediaType, string documentBodyMediaColour, string documentBodyMediaOpacity, string documentBodyMediaWeight, string documentBodyFinishedSize, string documentBodyNumUp, string documentBodyPrintedSides, string documentBodyProductionType, string documentBodyLaminated, string frontCoverMediaName, string frontCoverMediaType, string frontCoverMediaColour, string frontCoverMediaOpacity, string frontCoverMediaWeight, string frontCoverFinishedSize, string frontCoverNumUp, string frontCoverProductionType, string frontCoverLaminated, string frontCoverFrontCoating, string frontCoverBackCoating, string frontCoverPrintedSides, string frontCoverPrinterType, string backCoverFrontCoating, string backCoverBackCoating, string backCoverPrintedSides, string backCoverPrinterType, string backCoverMediaName, string backCoverMediaType, string backCoverMediaColour, string backCoverMediaOpacity, string backCoverMediaWeight, string backCoverFinishedSize, string backCoverNumUp, string backCoverProductionType, string backCoverLaminated, string holeType, string scaling, string folding, string stapling, string holepunch, string bindingType, string bindingSide, string bindingSaddleStitchStaples, string bindingSideStitchStaples, string serviceLevel, string deliveryMethod, string billingCode, string billingCodeName, string billingCodeDescription, string customerCompanyName, string documentUserNotes, decimal price, string changeNotes, string street, string city, string region, string postCode, string customerPrefix, string customerFirstName, string customerFamilyName, string customerPhone, string customerEmail, string documentBodyPrePunchedHoles, string frontCoverPrePunchedHoles, string backCoverPrePunchedHoles, string roleNames, string roleDescriptions) {
            // Invoke binds array entries to parameters by position, with one entry per parameter
            // in declaration order. Reordering, adding or removing an entry without the same
            // change to the parameter list shifts every later value into the wrong element or
            // fails serialization.
            this.Invoke("AddOrderDetailInfoToTrackin", new object[] {
                        orderDetailId,
                        orderDetailStatusId,
                        userId,
                        portalId,
                        orderId,
                        pdfName,
                        documentName,
                        descriptiveName,
                        numberOfPages,
                        documentQuantity,
                        dateRequired,
                        documentBodyFrontCoating,
                        documentBodyBackCoating,
                        documentBodyPrinterType,
                        documentBodyMediaName,
                        documentBodyMediaType,
                        documentBodyMediaColour,
                        documentBodyMediaOpacity,
                        documentBodyMediaWeight,
                        documentBodyFinishedSize,
                        documentBodyNumUp,
                        documentBodyPrintedSides,
                        documentBodyProductionType,
                        documentBodyLaminated,
                        frontCoverMediaName,
                        frontCoverMediaType,
                        frontCoverMediaColour,
                        frontCoverMediaOpacity,
                        frontCoverMediaWeight,
                        frontCoverFinishedSize,
                        frontCoverNumUp,
                        frontCoverProductionType,
                        frontCoverLaminated,
                        frontCoverFrontCoating,
                        frontCoverBackCoating,
                        frontCoverPrintedSides,
                        frontCoverPrinterType,
                        backCoverFrontCoating,
                        backCoverBackCoating,
                        backCoverPrintedSides,
                        backCoverPrinterType,
                        backCoverMediaName,
                        backCoverMediaType,
                        backCoverMediaColour,
                        backCoverMediaOpacity,
                        backCoverMediaWeight,
                        backCoverFinishedSize,
                        backCoverNumUp,
                        backCoverProductionType,
                        backCoverLaminated,
                        holeType,
                        scaling,
                        folding,
                        stapling,
                        holepunch,
                        bindingType,
                        bindingSide,
                        bindingSaddleStitchStaples,
                        bindingSideStitchStaples,
                        serviceLevel,
                        deliveryMethod,
                        billingCode,
                        billingCodeName,
                        billingCodeDescription,
                        customerCompanyName,
                        documentUserNotes,
                        price,
                        changeNotes,
                        street,
                        city,
                        region,
                        postCode,
                        customerPrefix,
                        customerFirstName,
                        customerFamilyName,
                        customerPhone,
                        customerEmail,
                        documentBodyPrePunchedHoles,
                        frontCoverPrePunchedHoles,
                        backCoverPrePunchedHoles,
                        roleNames,
                        roleDescriptions});
        }
        
        /// <summary>
        /// This signature does not repeat the XmlElementAttribute markers. Serialization settings
        /// come from the attributed synchronous method named in BeginInvoke, so null handling for
        /// userId and dateRequired is the same on both paths.
        /// </summary>
        public System.IAsyncResult BeginAddOrderDetailInfoToTrackin(System.Guid orderDetailId, System.Guid orderDetailStatusId, System.Nullable<System.Guid> userId, System.Guid portalId, System.Guid orderId, string pdfName, string documentName, string descriptiveName, int numberOfPages, int documentQuantity, System.Nullable<System.DateTime> dateRequired, string documentBodyFrontCoating, string documentBodyBackCoating, string documentBodyPrinterType, string documentBodyMediaName, string documentBodyMediaType, string documentBodyMediaColour, string documentBodyMediaOpacity, string documentBodyMediaWeight, string documentBodyFinishedSize, string documentBodyNumUp, string documentBodyPrintedSides, string documentBodyProductionType, string documentBodyLaminated, string frontCoverMediaName, string frontCoverMediaType, string frontCoverMediaColour, string frontCoverMediaOpacity, string frontCoverMediaWeight, string frontCoverFinishedSize, string frontCoverNumUp, string frontCoverProductionType, string frontCoverLaminated, string frontCoverFrontCoating, string frontCoverBackCoating, string frontCoverPrintedSides, string frontCoverPrinterType, string backCoverFrontCoating, string backCoverBackCoating, string backCoverPrintedSides, string backCoverPrinterType, string backCoverMediaName, string backCoverMediaType, string backCoverMediaColour, string backCoverMediaOpacity, string backCoverMediaWeight, string backCoverFinishedSize, string backCoverNumUp, string backCoverProductionType, string backCoverLaminated, string holeType, string scaling, string folding, string stapling, string holepunch, string bindingType, string bindingSide, string bindingSaddleStitchStaples, string bindingSideStitchStaples, string serviceLevel, string deliveryMethod, string billingCode, string billingCodeName, string billingCodeDescription, string customerCompanyName, string documentUserNotes, decimal price, string changeNotes, string street, string city, string region, string postCode, string customerPrefix, string customerFirstName, string customerFamilyName, string customerPhone, string customerEmail, string documentBodyPrePunchedHoles, string frontCoverPrePunchedHoles, string backCoverPrePunchedHoles, string roleNames, string roleDescriptions, System.AsyncCallback callback, object asyncState) {
            // This array must list exactly the same values in exactly the same order as the
            // synchronous call. Any edit to one list has to be mirrored here, or the two paths
            // send different messages.
            return this.BeginInvoke("AddOrderDetailInfoToTrackin", new object[] {
                        orderDetailId,
                        orderDetailStatusId,
                        userId,
                        portalId,
                        orderId,
                        pdfName,
                        documentName,
                        descriptiveName,
                        numberOfPages,
                        documentQuantity,
                        dateRequired,
                        documentBodyFrontCoating,
                        documentBodyBackCoating,
                        documentBodyPrinterType,
                        documentBodyMediaName,
                        documentBodyMediaType,
                        documentBodyMediaColour,
                        documentBodyMediaOpacity,
                        documentBodyMediaWeight,
                        documentBodyFinishedSize,
                        documentBodyNumUp,
                        documentBodyPrintedSides,
                        documentBodyProductionType,
                        documentBodyLaminated,
                        frontCoverMediaName,
                        frontCoverMediaType,
                        frontCoverMediaColour,
                        frontCoverMediaOpacity,
                        frontCoverMediaWeight,
                        frontCoverFinishedSize,
                        frontCoverNumUp,
                        frontCoverProductionType,
                        frontCoverLaminated,
                        frontCoverFrontCoating,
                        frontCoverBackCoating,
                        frontCoverPrintedSides,
                        frontCoverPrinterType,
                        backCoverFrontCoating,
                        backCoverBackCoating,
                        backCoverPrintedSides,
                        backCoverPrinterType,
                        backCoverMediaName,
                        backCoverMediaType,
                        backCoverMediaColour,
                        backCoverMediaOpacity,
                        backCoverMediaWeight,
                        backCoverFinishedSize,
                        backCoverNumUp,
                        backCoverProductionType,
                        backCoverLaminated,
                        holeType,
                        scaling,
                        folding,
                        stapling,
                        holepunch,
                        bindingType,
                        bindingSide,
                        bindingSaddleStitchStaples,
                        bindingSideStitchStaples,
                        serviceLevel,
                        deliveryMethod,
                        billingCode,
                        billingCodeName,
                        billingCodeDescription,
                        customerCompanyName,
                        documentUserNotes,
                        price,
                        changeNotes,
                        street,
                        city,
                        region,
                        postCode,
                        customerPrefix,
                        customerFirstName,
                        customerFamilyName,
                        customerPhone,
                        customerEmail,
                        documentBodyPrePunchedHoles,
                        frontCoverPrePunchedHoles,
                        backCoverPrePunchedHoles,
                        roleNames,
                        roleDescriptions}, callback, asyncState);
        }
        
        /// <summary>
        /// No value comes back, but EndInvoke must still be called to observe a fault. An exception
        /// is the only sign that the tracking record was not stored.
        /// </summary>
        public void EndAddOrderDetailInfoToTrackin(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
}
