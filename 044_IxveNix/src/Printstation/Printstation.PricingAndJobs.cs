/*
 * Client-side SOAP calls to a print service for order tracking, order and item pricing, and job
 * and order reports, built on SoapHttpClientProtocol. Most operations come in up to three calling
 * styles: a blocking method over Invoke, a Begin/End pair over BeginInvoke and EndInvoke, and an
 * event-style Async pair over InvokeAsync. Each style passes the operation name and an object
 * array in the method's own parameter order. The base class matches that name to the method
 * carrying the SoapDocumentMethod attribute and sends the array as a wrapped, literal document.
 * Event-style calls share lazily created per-operation callback fields, and their completion
 * methods repackage the InvokeCompletedEventArgs for a per-operation member. Replies come back as
 * an object array whose index 0 holds the return value, cast here to Guid or DataTable.
 */
namespace Printstation {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    public partial class Printstation : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void AddOrderDetailInfoToTrackinAsync(System.Guid orderDetailId, System.Guid orderDetailStatusId, System.Nullable<System.Guid> userId, System.Guid portalId, System.Guid orderId, string pdfName, string documentName, string descriptiveName, int numberOfPages, int documentQuantity, System.Nullable<System.DateTime> dateRequired, string documentBodyFrontCoating, string documentBodyBackCoating, string documentBodyPrinterType, string documentBodyMediaName, string documentBodyMediaType, string documentBodyMediaColour, string documentBodyMediaOpacity, string documentBodyMediaWeight, string documentBodyFinishedSize, string documentBodyNumUp, string documentBodyPrintedSides, string documentBodyProductionType, string documentBodyLaminated, string frontCoverMediaName, string frontCoverMediaType, string frontCoverMediaColour, string frontCoverMediaOpacity, string frontCoverMediaWeight, string frontCoverFinishedSize, string frontCoverNumUp, string frontCoverProductionType, string frontCoverLaminated, string frontCoverFrontCoating, string frontCoverBackCoating, string frontCoverPrintedSides, string frontCoverPrinterType, string backCoverFrontCoating, string backCoverBackCoating, string backCoverPrintedSides, string backCoverPrinterType, string backCoverMediaName, string backCoverMediaType, string backCoverMediaColour, string backCoverMediaOpacity, string backCoverMediaWeight, string backCoverFinishedSize, string backCoverNumUp, string backCoverProductionType, string backCoverLaminated, string holeType, string scaling, string folding, string stapling, string holepunch, string bindingType, string bindingSide, string bindingSaddleStitchStaples, string bindingSideStitchStaples, string serviceLevel, string deliveryMethod, string billingCode, string billingCodeName, string billingCodeDescription, string customerCompanyName, string documentUserNotes, decimal price, string changeNotes, string street, string city, string region, string postCode, string customerPrefix, string customerFirstName, string customerFamilyName, string customerPhone, string customerEmail, string documentBodyPrePunchedHoles, string frontCoverPrePunchedHoles, string backCoverPrePunchedHoles, string roleNames, string roleDescriptions) {
            // Passes a null userState, so the completion reports UserState as null. Callers that
            // start overlapping AddOrderDetailInfoToTrackin calls should use the longer overload
            // and give each call its own state object so completions can be matched to requests.
            this.AddOrderDetailInfoToTrackinAsync(orderDetailId, orderDetailStatusId, userId, portalId, orderId, pdfName, documentName, descriptiveName, numberOfPages, documentQuantity, dateRequired, documentBodyFrontCoating, documentBodyBackCoating, documentBodyPrinterType, documentBodyMediaName, documentBodyMediaType, documentBodyMediaColour, documentBodyMediaOpacity, documentBodyMediaWeight, documentBodyFinishedSize, documentBodyNumUp, documentBodyPrintedSides, documentBodyProductionType, documentBodyLaminated, frontCoverMediaName, frontCoverMediaType, frontCoverMediaColour, frontCoverMediaOpacity, frontCoverMediaWeight, frontCoverFinishedSize, frontCoverNumUp, frontCoverProductionType, frontCoverLaminated, frontCoverFrontCoating, frontCoverBackCoating, frontCoverPrintedSides, frontCoverPrinterType, backCoverFrontCoating, backCoverBackCoating, backCoverPrintedSides, backCoverPrinterType, backCoverMediaName, backCoverMediaType, backCoverMediaColour, backCoverMediaOpacity, backCoverMediaWeight, backCoverFinishedSize, backCoverNumUp, backCoverProductionType, backCoverLaminated, holeType, scaling, folding, stapling, holepunch, bindingType, bindingSide, bindingSaddleStitchStaples, bindingSideStitchStaples, serviceLevel, deliveryMethod, billingCode, billingCodeName, billingCodeDescription, customerCompanyName, documentUserNotes, price, changeNotes, street, city, region, postCode, customerPrefix, customerFirstName, customerFamilyName, customerPhone, customerEmail, documentBodyPrePunchedHoles, frontCoverPrePunchedHoles, backCoverPrePunchedHoles, roleNames, roleDescriptions, null);
        }
        
        /// <remarks/>
        public void AddOrderDetailInfoToTrackinAsync(System.Guid orderDetailId, System.Guid orderDetailStatusId, System.Nullable<System.Guid> userId, System.Guid portalId, System.Guid orderId, string pdfName, string documentName, string descriptiveName, int numberOfPages, int documentQuantity, System.Nullable<System.DateTime> dateRequired, string documentBodyFrontCoating, string documentBodyBackCoating, string documentBodyPrinterType, string documentBodyMediaName, string documentBodyMediaType, string documentBodyMediaColour, string documentBodyMediaOpacity, string documentBodyMediaWeight, string documentBodyFinishedSize, string documentBodyNumUp, string documentBodyPrintedSides, string documentBodyProductionType, string documentBodyLaminated, string frontCoverMediaName, string frontCoverMediaType, string frontCoverMediaColour, string frontCoverMediaOpacity, string frontCoverMediaWeight, string frontCoverFinishedSize, string frontCoverNumUp, string frontCoverProductionType, string frontCoverLaminated, string frontCoverFrontCoating, string frontCoverBackCoating, string frontCoverPrintedSides, string frontCoverPrinterType, string backCoverFrontCoating, string backCoverBackCoating, string backCoverPrintedSides, string backCoverPrinterType, string backCoverMediaName, string backCoverMediaType, string backCoverMediaColour, string backCoverMediaOpacity, string backCoverMediaWeight, string backCoverFinishedSize, string backCoverNumUp, string backCoverProductionType, string backCoverLaminated, string holeType, string scaling, string folding, string stapling, string holepunch, string bindingType, string bindingSide, string bindingSaddleStitchStaples, string bindingSideStitchStaples, string serviceLevel, string deliveryMethod, string billingCode, string billingCodeName, string billingCodeDescription, string customerCompanyName, string documentUserNotes, decimal price, string changeNotes, string street, string city, string region, string postCode, string customerPrefix, string customerFirstName, string customerFamilyName, string customerPhone, string customerEmail, string documentBodyPrePunchedHoles, string frontCoverPrePunchedHoles, string backCoverPrePunchedHoles, string roleNames, string roleDescriptions, object userState) {
            // The callback delegate is created on the first event-style call and kept in the
            // field, so later calls on the same proxy reuse one delegate instead of allocating a
            // new one each time.
            if ((this.AddOrderDetailInfoToTrackinOperationCompleted == null)) {
                // InvokeAsync raises this callback through the synchronization context captured
                // when the call starts, so in a UI application the completion method runs on the
                // thread that started the call.
                this.AddOrderDetailInfoToTrackinOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddOrderDetailInfoToTrackinOperationCompleted);
            }
            // The array must keep the exact parameter order of the AddOrderDetailInfoToTrackin
            // operation, because the serializer pairs values with parameters by position, not by
            // name. For example, swapping street and city here would send each value under the
            // other element without any error. The nullable userId and dateRequired travel as
            // boxed values, or as null when they have no value.
            this.InvokeAsync("AddOrderDetailInfoToTrackin", new object[] {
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
                        roleDescriptions}, this.AddOrderDetailInfoToTrackinOperationCompleted, userState);
        }
        
        /// <summary>
        /// The operation returns nothing, so only Error, Cancelled and UserState are copied into a
        /// plain AsyncCompletedEventArgs, and the Results array is never read.
        /// </summary>
        private void OnAddOrderDetailInfoToTrackinOperationCompleted(object arg) {
            // When iv is null, nothing is raised, and a SOAP fault or transport error from the
            // call is dropped without reaching any caller.
            if ((this.iv != null)) {
                // The cast holds because InvokeAsync always hands its completion callback an
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The proxy itself is passed as the sender, so one handler can serve several proxy
                // instances and tell them apart.
                this.iv(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/SavePricing", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid SavePricing(System.Guid orderId, decimal deliveryCost, decimal priorityCost, decimal deliveryTaxAmount, decimal fullOrderCost, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.Guid> userId, object[] AdditionalPrices) {
            // Invoke blocks until the reply arrives, and a SOAP fault returned by the service is
            // thrown here as a SoapException. Because of the IsNullable setting on userId, a
            // userId without a value is sent as an element marked nil rather than left out. Each
            // entry of AdditionalPrices must be of a type the XML serializer can write as anyType,
            // or the request fails before it is sent.
            object[] results = this.Invoke("SavePricing", new object[] {
                        orderId,
                        deliveryCost,
                        priorityCost,
                        deliveryTaxAmount,
                        fullOrderCost,
                        userId,
                        AdditionalPrices});
            // The return value sits at index 0 of the reply array, and the cast unboxes it. For a
            // reply carrying a single Guid, results has length 1 and holds that Guid.
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSavePricing(System.Guid orderId, decimal deliveryCost, decimal priorityCost, decimal deliveryTaxAmount, decimal fullOrderCost, System.Nullable<System.Guid> userId, object[] AdditionalPrices, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke returns at once with an IAsyncResult. The callback, if given, runs when
            // the reply arrives, usually on a thread-pool thread, and asyncState comes back as the
            // AsyncState of the result.
            return this.BeginInvoke("SavePricing", new object[] {
                        orderId,
                        deliveryCost,
                        priorityCost,
                        deliveryTaxAmount,
                        fullOrderCost,
                        userId,
                        AdditionalPrices}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndSavePricing(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call has not finished and rethrows any fault from it. It must
            // receive the IAsyncResult returned by BeginSavePricing on this same proxy.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void SavePricingAsync(System.Guid orderId, decimal deliveryCost, decimal priorityCost, decimal deliveryTaxAmount, decimal fullOrderCost, System.Nullable<System.Guid> userId, object[] AdditionalPrices) {
            // Forwards with a null userState, so completions from overlapping SavePricing calls
            // cannot be told apart by UserState.
            this.SavePricingAsync(orderId, deliveryCost, priorityCost, deliveryTaxAmount, fullOrderCost, userId, AdditionalPrices, null);
        }
        
        /// <remarks/>
        public void SavePricingAsync(System.Guid orderId, decimal deliveryCost, decimal priorityCost, decimal deliveryTaxAmount, decimal fullOrderCost, System.Nullable<System.Guid> userId, object[] AdditionalPrices, object userState) {
            // The first event-style SavePricing call creates this delegate, and later calls reuse
            // it.
            if ((this.SavePricingOperationCompleted == null)) {
                this.SavePricingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSavePricingOperationCompleted);
            }
            // Same seven values, in the same order, as the blocking and Begin forms. The nullable
            // userId is still serialized as nil, because every form of the call uses the
            // serialization settings of the attributed SavePricing method.
            this.InvokeAsync("SavePricing", new object[] {
                        orderId,
                        deliveryCost,
                        priorityCost,
                        deliveryTaxAmount,
                        fullOrderCost,
                        userId,
                        AdditionalPrices}, this.SavePricingOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for the event-style SavePricing call. Unlike the void operations, the whole
        /// Results array is handed on so the returned Guid stays available to the handler.
        /// </summary>
        private void OnSavePricingOperationCompleted(object arg) {
            // With iw null, the returned Guid and any error are both discarded.
            if ((this.iw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed positionally to
                // SavePricingCompletedEventArgs, so that order must match its constructor.
                this.iw(this, new SavePricingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/SaveOrderItemPricing", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SaveOrderItemPricing(System.Guid orderPriceId, System.Guid orderDetailId, decimal bodyMediaCost, decimal bodyPrintingCost, decimal bodyLaminatingCost, decimal bodyLabourCost, decimal bodyAdditionalCost, decimal bodyTotalCost, decimal fCMediaCost, decimal fCPrintingCost, decimal fCLaminatingCost, decimal fCLabourCost, decimal fCAdditionalCost, decimal fCTotalCost, decimal bCMediaCost, decimal bCPrintingCost, decimal bCLaminatingCost, decimal bCLabourCost, decimal bCAdditionalCost, decimal bCTotalCost, decimal bindingCost, decimal additionalEach, decimal additional, decimal productMarkUp, decimal taxAmount, decimal totalItemCost, decimal productPrice, decimal scalingCost) {
            // The operation returns nothing, so the array returned by Invoke is ignored, but a
            // fault still surfaces as an exception thrown from this call. The 28 values go in the
            // declared parameter order. Decimal values are written as xs:decimal text, which does
            // not depend on the current culture.
            this.Invoke("SaveOrderItemPricing", new object[] {
                        orderPriceId,
                        orderDetailId,
                        bodyMediaCost,
                        bodyPrintingCost,
                        bodyLaminatingCost,
                        bodyLabourCost,
                        bodyAdditionalCost,
                        bodyTotalCost,
                        fCMediaCost,
                        fCPrintingCost,
                        fCLaminatingCost,
                        fCLabourCost,
                        fCAdditionalCost,
                        fCTotalCost,
                        bCMediaCost,
                        bCPrintingCost,
                        bCLaminatingCost,
                        bCLabourCost,
                        bCAdditionalCost,
                        bCTotalCost,
                        bindingCost,
                        additionalEach,
                        additional,
                        productMarkUp,
                        taxAmount,
                        totalItemCost,
                        productPrice,
                        scalingCost});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaveOrderItemPricing(System.Guid orderPriceId, System.Guid orderDetailId, decimal bodyMediaCost, decimal bodyPrintingCost, decimal bodyLaminatingCost, decimal bodyLabourCost, decimal bodyAdditionalCost, decimal bodyTotalCost, decimal fCMediaCost, decimal fCPrintingCost, decimal fCLaminatingCost, decimal fCLabourCost, decimal fCAdditionalCost, decimal fCTotalCost, decimal bCMediaCost, decimal bCPrintingCost, decimal bCLaminatingCost, decimal bCLabourCost, decimal bCAdditionalCost, decimal bCTotalCost, decimal bindingCost, decimal additionalEach, decimal additional, decimal productMarkUp, decimal taxAmount, decimal totalItemCost, decimal productPrice, decimal scalingCost, System.AsyncCallback callback, object asyncState) {
            // Begin form of SaveOrderItemPricing. Its array must list the same 28 values in the
            // same order as the blocking form, since both are serialized against the
            // SaveOrderItemPricing method's parameters.
            return this.BeginInvoke("SaveOrderItemPricing", new object[] {
                        orderPriceId,
                        orderDetailId,
                        bodyMediaCost,
                        bodyPrintingCost,
                        bodyLaminatingCost,
                        bodyLabourCost,
                        bodyAdditionalCost,
                        bodyTotalCost,
                        fCMediaCost,
                        fCPrintingCost,
                        fCLaminatingCost,
                        fCLabourCost,
                        fCAdditionalCost,
                        fCTotalCost,
                        bCMediaCost,
                        bCPrintingCost,
                        bCLaminatingCost,
                        bCLabourCost,
                        bCAdditionalCost,
                        bCTotalCost,
                        bindingCost,
                        additionalEach,
                        additional,
                        productMarkUp,
                        taxAmount,
                        totalItemCost,
                        productPrice,
                        scalingCost}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSaveOrderItemPricing(System.IAsyncResult asyncResult) {
            // There is no result to return, but EndInvoke must still be called: it is the only
            // point where the Begin/End style reports a fault from SaveOrderItemPricing.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SaveOrderItemPricingAsync(System.Guid orderPriceId, System.Guid orderDetailId, decimal bodyMediaCost, decimal bodyPrintingCost, decimal bodyLaminatingCost, decimal bodyLabourCost, decimal bodyAdditionalCost, decimal bodyTotalCost, decimal fCMediaCost, decimal fCPrintingCost, decimal fCLaminatingCost, decimal fCLabourCost, decimal fCAdditionalCost, decimal fCTotalCost, decimal bCMediaCost, decimal bCPrintingCost, decimal bCLaminatingCost, decimal bCLabourCost, decimal bCAdditionalCost, decimal bCTotalCost, decimal bindingCost, decimal additionalEach, decimal additional, decimal productMarkUp, decimal taxAmount, decimal totalItemCost, decimal productPrice, decimal scalingCost) {
            // Supplies a null userState, so the completion carries no caller state.
            this.SaveOrderItemPricingAsync(orderPriceId, orderDetailId, bodyMediaCost, bodyPrintingCost, bodyLaminatingCost, bodyLabourCost, bodyAdditionalCost, bodyTotalCost, fCMediaCost, fCPrintingCost, fCLaminatingCost, fCLabourCost, fCAdditionalCost, fCTotalCost, bCMediaCost, bCPrintingCost, bCLaminatingCost, bCLabourCost, bCAdditionalCost, bCTotalCost, bindingCost, additionalEach, additional, productMarkUp, taxAmount, totalItemCost, productPrice, scalingCost, null);
        }
        
        /// <remarks/>
        public void SaveOrderItemPricingAsync(System.Guid orderPriceId, System.Guid orderDetailId, decimal bodyMediaCost, decimal bodyPrintingCost, decimal bodyLaminatingCost, decimal bodyLabourCost, decimal bodyAdditionalCost, decimal bodyTotalCost, decimal fCMediaCost, decimal fCPrintingCost, decimal fCLaminatingCost, decimal fCLabourCost, decimal fCAdditionalCost, decimal fCTotalCost, decimal bCMediaCost, decimal bCPrintingCost, decimal bCLaminatingCost, decimal bCLabourCost, decimal bCAdditionalCost, decimal bCTotalCost, decimal bindingCost, decimal additionalEach, decimal additional, decimal productMarkUp, decimal taxAmount, decimal totalItemCost, decimal productPrice, decimal scalingCost, object userState) {
            // The delegate is built on the first call for this operation and stored for reuse.
            if ((this.SaveOrderItemPricingOperationCompleted == null)) {
                this.SaveOrderItemPricingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveOrderItemPricingOperationCompleted);
            }
            // Event-style send of the same 28 pricing values. The reply is delivered later through
            // OnSaveOrderItemPricingOperationCompleted on the captured synchronization context.
            this.InvokeAsync("SaveOrderItemPricing", new object[] {
                        orderPriceId,
                        orderDetailId,
                        bodyMediaCost,
                        bodyPrintingCost,
                        bodyLaminatingCost,
                        bodyLabourCost,
                        bodyAdditionalCost,
                        bodyTotalCost,
                        fCMediaCost,
                        fCPrintingCost,
                        fCLaminatingCost,
                        fCLabourCost,
                        fCAdditionalCost,
                        fCTotalCost,
                        bCMediaCost,
                        bCPrintingCost,
                        bCLaminatingCost,
                        bCLabourCost,
                        bCAdditionalCost,
                        bCTotalCost,
                        bindingCost,
                        additionalEach,
                        additional,
                        productMarkUp,
                        taxAmount,
                        totalItemCost,
                        productPrice,
                        scalingCost}, this.SaveOrderItemPricingOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void operation, so like the tracking call it forwards only the error, cancel flag and
        /// user state, without any result.
        /// </summary>
        private void OnSaveOrderItemPricingOperationCompleted(object arg) {
            // Without a value in ix, a failed SaveOrderItemPricing call started in event style
            // goes unreported.
            if ((this.ix != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds a fresh AsyncCompletedEventArgs for each completion, carrying the
                // caller's userState back unchanged.
                this.ix(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetCurrentJobsByStatus", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetCurrentJobsByStatus(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate) {
            // The date parameters are written as xs:dateTime, and the DateTime Kind decides
            // whether a zone offset is included. A Local value carries the machine's offset, while
            // an Unspecified value carries none, so the service may read the same clock time
            // differently.
            object[] results = this.Invoke("GetCurrentJobsByStatus", new object[] {
                        portalId,
                        fromDate,
                        toDate});
            // A DataTable in a SOAP reply comes with its schema, so it is rebuilt with its
            // columns. If the entry at index 0 is null, the reference cast passes it through as
            // null instead of throwing.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCurrentJobsByStatus(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate, System.AsyncCallback callback, object asyncState) {
            // Begin form of GetCurrentJobsByStatus, taking the same three values in the same order
            // as the blocking call.
            return this.BeginInvoke("GetCurrentJobsByStatus", new object[] {
                        portalId,
                        fromDate,
                        toDate}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataTable EndGetCurrentJobsByStatus(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows any fault. The table is taken from index 0 of the reply just as
            // in the blocking form.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetCurrentJobsByStatusAsync(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate) {
            // Forwards with a null userState.
            this.GetCurrentJobsByStatusAsync(portalId, fromDate, toDate, null);
        }
        
        /// <remarks/>
        public void GetCurrentJobsByStatusAsync(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate, object userState) {
            // The callback delegate for this operation is created once and reused by later calls.
            if ((this.GetCurrentJobsByStatusOperationCompleted == null)) {
                this.GetCurrentJobsByStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCurrentJobsByStatusOperationCompleted);
            }
            // The request is sent without blocking the caller. The table arrives later inside the
            // completion's Results.
            this.InvokeAsync("GetCurrentJobsByStatus", new object[] {
                        portalId,
                        fromDate,
                        toDate}, this.GetCurrentJobsByStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for GetCurrentJobsByStatus. The Results array is passed on whole, so the
        /// handler can reach the returned DataTable.
        /// </summary>
        private void OnGetCurrentJobsByStatusOperationCompleted(object arg) {
            // When iy is null, the fetched table is discarded along with any error.
            if ((this.iy != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The proxy is the sender, and the four InvokeCompletedEventArgs values go to
                // GetCurrentJobsByStatusCompletedEventArgs in constructor order.
                this.iy(this, new GetCurrentJobsByStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetAllPrintedOrderDetails", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetAllPrintedOrderDetails(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate) {
            // Sends portalId, fromDate and toDate under the GetAllPrintedOrderDetails wrapper
            // element, then blocks until the reply or a fault arrives.
            object[] results = this.Invoke("GetAllPrintedOrderDetails", new object[] {
                        portalId,
                        fromDate,
                        toDate});
            // Casts the first reply entry to DataTable, and a null entry stays null.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllPrintedOrderDetails(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate, System.AsyncCallback callback, object asyncState) {
            // Begins GetAllPrintedOrderDetails without blocking. The IAsyncResult returned must
            // later go to EndGetAllPrintedOrderDetails.
            return this.BeginInvoke("GetAllPrintedOrderDetails", new object[] {
                        portalId,
                        fromDate,
                        toDate}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataTable EndGetAllPrintedOrderDetails(System.IAsyncResult asyncResult) {
            // Waits for completion if needed and rethrows a fault before the table is read.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllPrintedOrderDetailsAsync(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate) {
            // Short overload with a null userState.
            this.GetAllPrintedOrderDetailsAsync(portalId, fromDate, toDate, null);
        }
        
        /// <remarks/>
        public void GetAllPrintedOrderDetailsAsync(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate, object userState) {
            // The completion delegate for this operation is stored on first use.
            if ((this.GetAllPrintedOrderDetailsOperationCompleted == null)) {
                this.GetAllPrintedOrderDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllPrintedOrderDetailsOperationCompleted);
            }
            // Parameter order here must match the blocking GetAllPrintedOrderDetails method,
            // because serialization follows that method's signature.
            this.InvokeAsync("GetAllPrintedOrderDetails", new object[] {
                        portalId,
                        fromDate,
                        toDate}, this.GetAllPrintedOrderDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the Results array from GetAllPrintedOrderDetails to
        /// GetAllPrintedOrderDetailsCompletedEventArgs, together with the error, cancel flag and
        /// user state.
        /// </summary>
        private void OnGetAllPrintedOrderDetailsOperationCompleted(object arg) {
            // Nothing is raised when iz is null, so the fetched table and any error are dropped.
            if ((this.iz != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The proxy instance is passed as the sender.
                this.iz(this, new GetAllPrintedOrderDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetJobTicketReport", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetJobTicketReport(System.Guid orderDetailId) {
            // The only input is the order detail Guid, sent as a one-element array.
            object[] results = this.Invoke("GetJobTicketReport", new object[] {
                        orderDetailId});
            // The report arrives as a DataTable at index 0 of the reply.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetJobTicketReport(System.Guid orderDetailId, System.AsyncCallback callback, object asyncState) {
            // Begin form with the single orderDetailId value. The callback and asyncState go
            // straight to BeginInvoke.
            return this.BeginInvoke("GetJobTicketReport", new object[] {
                        orderDetailId}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataTable EndGetJobTicketReport(System.IAsyncResult asyncResult) {
            // EndInvoke raises any fault from GetJobTicketReport before the table is taken from
            // the reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetJobTicketReportAsync(System.Guid orderDetailId) {
            // Passes a null userState to the full overload.
            this.GetJobTicketReportAsync(orderDetailId, null);
        }
        
        /// <remarks/>
        public void GetJobTicketReportAsync(System.Guid orderDetailId, object userState) {
            // Creates the GetJobTicketReport completion delegate on first use and keeps it.
            if ((this.GetJobTicketReportOperationCompleted == null)) {
                this.GetJobTicketReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetJobTicketReportOperationCompleted);
            }
            // Starts the report request in event style, and returns before the reply arrives.
            this.InvokeAsync("GetJobTicketReport", new object[] {
                        orderDetailId}, this.GetJobTicketReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for GetJobTicketReport. The Results array is handed on whole, so the report
        /// table stays available to the handler.
        /// </summary>
        private void OnGetJobTicketReportOperationCompleted(object arg) {
            // If ja is null, the report and any error are lost.
            if ((this.ja != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the completion data in GetJobTicketReportCompletedEventArgs and passes the
                // proxy as the sender.
                this.ja(this, new GetJobTicketReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetCompletedOrders", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetCompletedOrders(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate) {
            // Same three-value request shape as the other date-range reports, sent under the
            // GetCompletedOrders operation name.
            object[] results = this.Invoke("GetCompletedOrders", new object[] {
                        portalId,
                        fromDate,
                        toDate});
            // Unwraps the DataTable at index 0, and null stays null.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCompletedOrders(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate, System.AsyncCallback callback, object asyncState) {
            // Begins GetCompletedOrders and returns its IAsyncResult at once.
            return this.BeginInvoke("GetCompletedOrders", new object[] {
                        portalId,
                        fromDate,
                        toDate}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataTable EndGetCompletedOrders(System.IAsyncResult asyncResult) {
            // Waits if needed, rethrows a fault, then reads the table at index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompletedOrdersAsync(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate) {
            // Forwards with a null userState.
            this.GetCompletedOrdersAsync(portalId, fromDate, toDate, null);
        }
        
        /// <remarks/>
        public void GetCompletedOrdersAsync(System.Guid portalId, System.DateTime fromDate, System.DateTime toDate, object userState) {
            // The completion delegate for GetCompletedOrders is created once per proxy and then
            // reused.
            if ((this.GetCompletedOrdersOperationCompleted == null)) {
                this.GetCompletedOrdersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompletedOrdersOperationCompleted);
            }
            // Sends the three values in event style. The reply is raised through the delegate
            // stored in GetCompletedOrdersOperationCompleted.
            this.InvokeAsync("GetCompletedOrders", new object[] {
                        portalId,
                        fromDate,
                        toDate}, this.GetCompletedOrdersOperationCompleted, userState);
        }
    }
}
