using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;

namespace Printstation {
    using System.Xml.Serialization;

    public partial class Printstation : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public System.Xml.XmlElement EndGetOrderStatusEntity(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginGetOrderStatusEntity. Any fault raised
            // during the call surfaces here as an exception, not at Begin time.
            object[] results = this.EndInvoke(asyncResult);
            // The reply comes back as a raw XmlElement rather than a typed object, so callers read
            // its content themselves.
            return ((System.Xml.XmlElement)(results[0]));
        }

        public void GetOrderStatusEntityAsync(System.Guid statusid) {
            // Delegates to the overload below with a null userState. The call then cannot be
            // singled out later by CancelAsync.
            this.GetOrderStatusEntityAsync(statusid, null);
        }

        public void GetOrderStatusEntityAsync(System.Guid statusid, object userState) {
            // The callback delegate is built on the first call and cached in this field. Every
            // later GetOrderStatusEntityAsync call reuses the same instance instead of allocating
            // a new one.
            if ((this.GetOrderStatusEntityOperationCompleted == null)) {
                this.GetOrderStatusEntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderStatusEntityOperationCompleted);
            }
            // InvokeAsync captures the caller's SynchronizationContext when it starts. The
            // callback therefore runs on that context, such as the UI thread of a desktop client,
            // rather than on the thread that read the response.
            this.InvokeAsync("GetOrderStatusEntity", new object[] {
                        statusid}, this.GetOrderStatusEntityOperationCompleted, userState);
        }

        private void OnGetOrderStatusEntityOperationCompleted(object arg) {
            // The completion is forwarded only when the field tested here is non-null. Otherwise
            // the results and any Error from the call are dropped without being thrown, so a
            // failed asynchronous call leaves no trace.
            if ((this.hu != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.hu(this, new GetOrderStatusEntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetPortalIDByOrderDetailID", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetPortalIDByOrderDetailID(System.Guid orderDetailID) {
            // This string must equal the name of the attributed method in this class. Invoke uses
            // it to find the SOAP action and parameter metadata, so renaming one without the other
            // fails at run time.
            object[] results = this.Invoke("GetPortalIDByOrderDetailID", new object[] {
                        orderDetailID});
            // With the wrapped style the single return value is always results[0]. The cast is to
            // a non-nullable Guid, unlike GetPortalIDByOrderDetailStatusID, which maps a nil reply
            // to null.
            return ((System.Guid)(results[0]));
        }

        public System.IAsyncResult BeginGetPortalIDByOrderDetailID(System.Guid orderDetailID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPortalIDByOrderDetailID", new object[] {
                        orderDetailID}, callback, asyncState);
        }

        public System.Guid EndGetPortalIDByOrderDetailID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }

        public void GetPortalIDByOrderDetailIDAsync(System.Guid orderDetailID) {
            this.GetPortalIDByOrderDetailIDAsync(orderDetailID, null);
        }

        public void GetPortalIDByOrderDetailIDAsync(System.Guid orderDetailID, object userState) {
            if ((this.GetPortalIDByOrderDetailIDOperationCompleted == null)) {
                this.GetPortalIDByOrderDetailIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPortalIDByOrderDetailIDOperationCompleted);
            }
            // The argument array and the callback cached above are handed to InvokeAsync together.
            // The callback fires once per call, whether the call succeeds, fails or is cancelled.
            this.InvokeAsync("GetPortalIDByOrderDetailID", new object[] {
                        orderDetailID}, this.GetPortalIDByOrderDetailIDOperationCompleted, userState);
        }

        private void OnGetPortalIDByOrderDetailIDOperationCompleted(object arg) {
            if ((this.hv != null)) {
                // The Guid is read from invokeArgs.Results by the args class. Any Error is carried
                // alongside it rather than thrown here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.hv(this, new GetPortalIDByOrderDetailIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// IsNullable=true on the return value, together with Nullable&lt;Guid&gt;, lets a reply
        /// marked xsi:nil come back as null. Callers must check HasValue before reading Value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetPortalIDByOrderDetailStatusID", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> GetPortalIDByOrderDetailStatusID(System.Guid orderDetailStatusID) {
            object[] results = this.Invoke("GetPortalIDByOrderDetailStatusID", new object[] {
                        orderDetailStatusID});
            // Casting to Nullable<Guid> accepts both a boxed Guid and null, so a missing portal
            // does not throw here.
            return ((System.Nullable<System.Guid>)(results[0]));
        }

        public System.IAsyncResult BeginGetPortalIDByOrderDetailStatusID(System.Guid orderDetailStatusID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPortalIDByOrderDetailStatusID", new object[] {
                        orderDetailStatusID}, callback, asyncState);
        }

        public System.Nullable<System.Guid> EndGetPortalIDByOrderDetailStatusID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Nullable<System.Guid>)(results[0]));
        }

        public void GetPortalIDByOrderDetailStatusIDAsync(System.Guid orderDetailStatusID) {
            this.GetPortalIDByOrderDetailStatusIDAsync(orderDetailStatusID, null);
        }

        public void GetPortalIDByOrderDetailStatusIDAsync(System.Guid orderDetailStatusID, object userState) {
            // The callback is created lazily, as for the other operations, and reused for every
            // later call.
            if ((this.GetPortalIDByOrderDetailStatusIDOperationCompleted == null)) {
                this.GetPortalIDByOrderDetailStatusIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPortalIDByOrderDetailStatusIDOperationCompleted);
            }
            this.InvokeAsync("GetPortalIDByOrderDetailStatusID", new object[] {
                        orderDetailStatusID}, this.GetPortalIDByOrderDetailStatusIDOperationCompleted, userState);
        }

        private void OnGetPortalIDByOrderDetailStatusIDOperationCompleted(object arg) {
            if ((this.hw != null)) {
                // The args receive the raw Results array. A null portal reaches the handler as a
                // null entry rather than as an exception.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.hw(this, new GetPortalIDByOrderDetailStatusIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// IsNullable=true on portalId makes a null value go out as an element marked xsi:nil
        /// instead of being left out of the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/TranslateValue", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TranslateValue([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.Guid> portalId, string pageName, string name, string culture, string subculture, string type, string defaultvalue) {
            // The seven values are bound by position to the method's parameters. Their order here
            // must match the signature and must be kept the same in BeginTranslateValue and
            // TranslateValueAsync.
            object[] results = this.Invoke("TranslateValue", new object[] {
                        portalId,
                        pageName,
                        name,
                        culture,
                        subculture,
                        type,
                        defaultvalue});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginTranslateValue(System.Nullable<System.Guid> portalId, string pageName, string name, string culture, string subculture, string type, string defaultvalue, System.AsyncCallback callback, object asyncState) {
            // This array must list the same values in the same order as the one in TranslateValue.
            // A reordering in only one path would send the values under the wrong element names.
            return this.BeginInvoke("TranslateValue", new object[] {
                        portalId,
                        pageName,
                        name,
                        culture,
                        subculture,
                        type,
                        defaultvalue}, callback, asyncState);
        }

        /// <summary>
        /// EndInvoke blocks until the call finishes and rethrows any SOAP fault or transport error
        /// raised during it. The IAsyncResult must be the one returned by BeginTranslateValue.
        /// </summary>
        public string EndTranslateValue(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void TranslateValueAsync(System.Nullable<System.Guid> portalId, string pageName, string name, string culture, string subculture, string type, string defaultvalue) {
            // With a null userState there is nothing to pass to CancelAsync for this call. Use the
            // overload that takes userState when the call must be cancellable or told apart from
            // other calls in the completion args.
            this.TranslateValueAsync(portalId, pageName, name, culture, subculture, type, defaultvalue, null);
        }

        public void TranslateValueAsync(System.Nullable<System.Guid> portalId, string pageName, string name, string culture, string subculture, string type, string defaultvalue, object userState) {
            if ((this.TranslateValueOperationCompleted == null)) {
                this.TranslateValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTranslateValueOperationCompleted);
            }
            // Same positional order as the synchronous call. For example, swapping culture and
            // subculture here would swap them on the wire for asynchronous callers only.
            this.InvokeAsync("TranslateValue", new object[] {
                        portalId,
                        pageName,
                        name,
                        culture,
                        subculture,
                        type,
                        defaultvalue}, this.TranslateValueOperationCompleted, userState);
        }

        private void OnTranslateValueOperationCompleted(object arg) {
            if ((this.hx != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.hx(this, new TranslateValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/ApplyEmailTemplateAndSendEmail", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ApplyEmailTemplateAndSendEmail(string toEmail, string subject, string body, System.Guid portalId) {
            // The results of Invoke are ignored because the operation returns nothing. A
            // SoapException is still thrown to the caller on a fault.
            this.Invoke("ApplyEmailTemplateAndSendEmail", new object[] {
                        toEmail,
                        subject,
                        body,
                        portalId});
        }

        public System.IAsyncResult BeginApplyEmailTemplateAndSendEmail(string toEmail, string subject, string body, System.Guid portalId, System.AsyncCallback callback, object asyncState) {
            // The positional order toEmail, subject, body, portalId must stay the same as in
            // ApplyEmailTemplateAndSendEmail.
            return this.BeginInvoke("ApplyEmailTemplateAndSendEmail", new object[] {
                        toEmail,
                        subject,
                        body,
                        portalId}, callback, asyncState);
        }

        /// <summary>
        /// Even with no return value, EndInvoke must still be called. It is the point where a fault
        /// from the send is rethrown.
        /// </summary>
        public void EndApplyEmailTemplateAndSendEmail(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void ApplyEmailTemplateAndSendEmailAsync(string toEmail, string subject, string body, System.Guid portalId) {
            this.ApplyEmailTemplateAndSendEmailAsync(toEmail, subject, body, portalId, null);
        }

        public void ApplyEmailTemplateAndSendEmailAsync(string toEmail, string subject, string body, System.Guid portalId, object userState) {
            // The callback is cached on the first asynchronous send and shared by all later sends.
            if ((this.ApplyEmailTemplateAndSendEmailOperationCompleted == null)) {
                this.ApplyEmailTemplateAndSendEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyEmailTemplateAndSendEmailOperationCompleted);
            }
            this.InvokeAsync("ApplyEmailTemplateAndSendEmail", new object[] {
                        toEmail,
                        subject,
                        body,
                        portalId}, this.ApplyEmailTemplateAndSendEmailOperationCompleted, userState);
        }

        private void OnApplyEmailTemplateAndSendEmailOperationCompleted(object arg) {
            // This operation returns nothing, so only Error, Cancelled and UserState are passed
            // on. The handler must check Error itself, because a failed send is reported there and
            // never thrown.
            if ((this.hy != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.hy(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The lower-case name is part of the SOAP action and the wrapped element name. Renaming
        /// the method, or the string passed to Invoke, breaks the match with the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/sendAnEmail", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void sendAnEmail(string toEmail, string subject, string body, bool isHTML, System.Guid portalId) {
            // isHTML sits between body and portalId. The array is positional, so inserting or
            // moving a parameter needs the same change in all three invoke paths.
            this.Invoke("sendAnEmail", new object[] {
                        toEmail,
                        subject,
                        body,
                        isHTML,
                        portalId});
        }

        public System.IAsyncResult BeginsendAnEmail(string toEmail, string subject, string body, bool isHTML, System.Guid portalId, System.AsyncCallback callback, object asyncState) {
            // This array must stay in step with sendAnEmail, including the position of isHTML.
            return this.BeginInvoke("sendAnEmail", new object[] {
                        toEmail,
                        subject,
                        body,
                        isHTML,
                        portalId}, callback, asyncState);
        }

        public void EndsendAnEmail(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void sendAnEmailAsync(string toEmail, string subject, string body, bool isHTML, System.Guid portalId) {
            this.sendAnEmailAsync(toEmail, subject, body, isHTML, portalId, null);
        }

        public void sendAnEmailAsync(string toEmail, string subject, string body, bool isHTML, System.Guid portalId, object userState) {
            // The callback is cached after the first use, as with the other operations.
            if ((this.sendAnEmailOperationCompleted == null)) {
                this.sendAnEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendAnEmailOperationCompleted);
            }
            this.InvokeAsync("sendAnEmail", new object[] {
                        toEmail,
                        subject,
                        body,
                        isHTML,
                        portalId}, this.sendAnEmailOperationCompleted, userState);
        }

        private void OnsendAnEmailOperationCompleted(object arg) {
            // sendAnEmail has no result either, so a failed send only shows up in the Error of
            // these args.
            if ((this.hz != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.hz(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/TranslateStatusEmailMessage", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TranslateStatusEmailMessage(System.Guid portalId, string culture, string subculture) {
            // portalId, culture and subculture are sent in this order. The same order must be kept
            // in the Begin and Async versions.
            object[] results = this.Invoke("TranslateStatusEmailMessage", new object[] {
                        portalId,
                        culture,
                        subculture});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginTranslateStatusEmailMessage(System.Guid portalId, string culture, string subculture, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TranslateStatusEmailMessage", new object[] {
                        portalId,
                        culture,
                        subculture}, callback, asyncState);
        }

        public string EndTranslateStatusEmailMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void TranslateStatusEmailMessageAsync(System.Guid portalId, string culture, string subculture) {
            this.TranslateStatusEmailMessageAsync(portalId, culture, subculture, null);
        }

        public void TranslateStatusEmailMessageAsync(System.Guid portalId, string culture, string subculture, object userState) {
            if ((this.TranslateStatusEmailMessageOperationCompleted == null)) {
                this.TranslateStatusEmailMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTranslateStatusEmailMessageOperationCompleted);
            }
            this.InvokeAsync("TranslateStatusEmailMessage", new object[] {
                        portalId,
                        culture,
                        subculture}, this.TranslateStatusEmailMessageOperationCompleted, userState);
        }

        private void OnTranslateStatusEmailMessageOperationCompleted(object arg) {
            // The translated message is carried in Results. When Error is set, the handler should
            // treat the message as unavailable.
            if ((this.ia != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ia(this, new TranslateStatusEmailMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/TranslateStatusEmailSubject", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TranslateStatusEmailSubject(System.Guid portalId, string culture, string subculture) {
            // Same argument order as TranslateStatusEmailMessage. A change to one operation's
            // signature does not carry over to the other.
            object[] results = this.Invoke("TranslateStatusEmailSubject", new object[] {
                        portalId,
                        culture,
                        subculture});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginTranslateStatusEmailSubject(System.Guid portalId, string culture, string subculture, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TranslateStatusEmailSubject", new object[] {
                        portalId,
                        culture,
                        subculture}, callback, asyncState);
        }

        public string EndTranslateStatusEmailSubject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void TranslateStatusEmailSubjectAsync(System.Guid portalId, string culture, string subculture) {
            this.TranslateStatusEmailSubjectAsync(portalId, culture, subculture, null);
        }

        public void TranslateStatusEmailSubjectAsync(System.Guid portalId, string culture, string subculture, object userState) {
            if ((this.TranslateStatusEmailSubjectOperationCompleted == null)) {
                this.TranslateStatusEmailSubjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTranslateStatusEmailSubjectOperationCompleted);
            }
            this.InvokeAsync("TranslateStatusEmailSubject", new object[] {
                        portalId,
                        culture,
                        subculture}, this.TranslateStatusEmailSubjectOperationCompleted, userState);
        }

        private void OnTranslateStatusEmailSubjectOperationCompleted(object arg) {
            // The subject is delivered through Results, under the same null check as the message
            // callback above.
            if ((this.ib != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ib(this, new TranslateStatusEmailSubjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetFileNameOption", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetFileNameOption() {
            // An operation without parameters is given an empty array, not null.
            object[] results = this.Invoke("GetFileNameOption", new object[0]);
            // The reply is unboxed straight to bool, so the slot must hold a boxed bool.
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginGetFileNameOption(System.AsyncCallback callback, object asyncState) {
            // The same empty array applies on the Begin path.
            return this.BeginInvoke("GetFileNameOption", new object[0], callback, asyncState);
        }

        public bool EndGetFileNameOption(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        public void GetFileNameOptionAsync() {
            this.GetFileNameOptionAsync(null);
        }

        public void GetFileNameOptionAsync(object userState) {
            if ((this.GetFileNameOptionOperationCompleted == null)) {
                this.GetFileNameOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileNameOptionOperationCompleted);
            }
            // An empty argument array is passed here too, matching the synchronous call.
            this.InvokeAsync("GetFileNameOption", new object[0], this.GetFileNameOptionOperationCompleted, userState);
        }

        private void OnGetFileNameOptionOperationCompleted(object arg) {
            // The bool is carried in Results. When the field tested here is null, the option value
            // is lost.
            if ((this.ic != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ic(this, new GetFileNameOptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/OrderExists", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool OrderExists(System.Guid orderDetailId) {
            object[] results = this.Invoke("OrderExists", new object[] {
                        orderDetailId});
            // The existence check is the unboxed bool in results[0].
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginOrderExists(System.Guid orderDetailId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("OrderExists", new object[] {
                        orderDetailId}, callback, asyncState);
        }

        public bool EndOrderExists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        public void OrderExistsAsync(System.Guid orderDetailId) {
            this.OrderExistsAsync(orderDetailId, null);
        }

        public void OrderExistsAsync(System.Guid orderDetailId, object userState) {
            if ((this.OrderExistsOperationCompleted == null)) {
                this.OrderExistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOrderExistsOperationCompleted);
            }
            this.InvokeAsync("OrderExists", new object[] {
                        orderDetailId}, this.OrderExistsOperationCompleted, userState);
        }

        private void OnOrderExistsOperationCompleted(object arg) {
            // As with the other completions, a null field here discards the outcome, including a
            // fault. A caller waiting on OrderExistsAsync with nothing attached never learns
            // whether the order was found or the call failed.
            if ((this.ie != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ie(this, new OrderExistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetUsersEmail", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUsersEmail(System.Guid orderDetailId) {
            // The address is returned as the string in results[0]. It is passed on as received.
            object[] results = this.Invoke("GetUsersEmail", new object[] {
                        orderDetailId});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginGetUsersEmail(System.Guid orderDetailId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUsersEmail", new object[] {
                        orderDetailId}, callback, asyncState);
        }

        public string EndGetUsersEmail(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void GetUsersEmailAsync(System.Guid orderDetailId) {
            this.GetUsersEmailAsync(orderDetailId, null);
        }

        public void GetUsersEmailAsync(System.Guid orderDetailId, object userState) {
            if ((this.GetUsersEmailOperationCompleted == null)) {
                this.GetUsersEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsersEmailOperationCompleted);
            }
            this.InvokeAsync("GetUsersEmail", new object[] {
                        orderDetailId}, this.GetUsersEmailOperationCompleted, userState);
        }

        private void OnGetUsersEmailOperationCompleted(object arg) {
            // The address reaches the handler only when the field tested here is set.
            if ((this.ig != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ig(this, new GetUsersEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/StorePrintStationPreferences", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StorePrintStationPreferences(System.Guid PrintStationId, string Preferences) {
            // Both values are sent in this order, and there is no reply to read. Completion or a
            // thrown exception is the only outcome.
            this.Invoke("StorePrintStationPreferences", new object[] {
                        PrintStationId,
                        Preferences});
        }

        public System.IAsyncResult BeginStorePrintStationPreferences(System.Guid PrintStationId, string Preferences, System.AsyncCallback callback, object asyncState) {
            // Keep PrintStationId before Preferences, as in StorePrintStationPreferences.
            return this.BeginInvoke("StorePrintStationPreferences", new object[] {
                        PrintStationId,
                        Preferences}, callback, asyncState);
        }

        public void EndStorePrintStationPreferences(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void StorePrintStationPreferencesAsync(System.Guid PrintStationId, string Preferences) {
            this.StorePrintStationPreferencesAsync(PrintStationId, Preferences, null);
        }

        public void StorePrintStationPreferencesAsync(System.Guid PrintStationId, string Preferences, object userState) {
            if ((this.StorePrintStationPreferencesOperationCompleted == null)) {
                this.StorePrintStationPreferencesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStorePrintStationPreferencesOperationCompleted);
            }
            this.InvokeAsync("StorePrintStationPreferences", new object[] {
                        PrintStationId,
                        Preferences}, this.StorePrintStationPreferencesOperationCompleted, userState);
        }

        private void OnStorePrintStationPreferencesOperationCompleted(object arg) {
            // A failed store of preferences is reported only through Error here. Nothing is thrown
            // back to the code that started StorePrintStationPreferencesAsync.
            if ((this.ih != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ih(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetPrintStationPreferences", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPrintStationPreferences(System.Guid PrintStationId) {
            // The preferences come back as one string, read from results[0].
            object[] results = this.Invoke("GetPrintStationPreferences", new object[] {
                        PrintStationId});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginGetPrintStationPreferences(System.Guid PrintStationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPrintStationPreferences", new object[] {
                        PrintStationId}, callback, asyncState);
        }

        public string EndGetPrintStationPreferences(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void GetPrintStationPreferencesAsync(System.Guid PrintStationId) {
            this.GetPrintStationPreferencesAsync(PrintStationId, null);
        }

        public void GetPrintStationPreferencesAsync(System.Guid PrintStationId, object userState) {
            if ((this.GetPrintStationPreferencesOperationCompleted == null)) {
                this.GetPrintStationPreferencesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPrintStationPreferencesOperationCompleted);
            }
            this.InvokeAsync("GetPrintStationPreferences", new object[] {
                        PrintStationId}, this.GetPrintStationPreferencesOperationCompleted, userState);
        }

        private void OnGetPrintStationPreferencesOperationCompleted(object arg) {
            // The preferences string is passed on through Results under the same null check.
            if ((this.ii != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ii(this, new GetPrintStationPreferencesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printservice.example/GetPrintStationCulture", RequestNamespace="http://printservice.example/", ResponseNamespace="http://printservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPrintStationCulture(System.Guid PrintStationId) {
            // The culture comes back as a string in results[0]. It is passed on unchanged, with no
            // parsing here.
            object[] results = this.Invoke("GetPrintStationCulture", new object[] {
                        PrintStationId});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginGetPrintStationCulture(System.Guid PrintStationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPrintStationCulture", new object[] {
                        PrintStationId}, callback, asyncState);
        }

        public string EndGetPrintStationCulture(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void GetPrintStationCultureAsync(System.Guid PrintStationId) {
            this.GetPrintStationCultureAsync(PrintStationId, null);
        }

        public void GetPrintStationCultureAsync(System.Guid PrintStationId, object userState) {
            if ((this.GetPrintStationCultureOperationCompleted == null)) {
                this.GetPrintStationCultureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPrintStationCultureOperationCompleted);
            }
            this.InvokeAsync("GetPrintStationCulture", new object[] {
                        PrintStationId}, this.GetPrintStationCultureOperationCompleted, userState);
        }

        private void OnGetPrintStationCultureOperationCompleted(object arg) {
            // The culture string is forwarded only when the field tested here is non-null.
            if ((this.ij != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ij(this, new GetPrintStationCultureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
