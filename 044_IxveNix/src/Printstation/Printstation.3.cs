using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;

namespace Printstation {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PrintstationSoap", Namespace="http://printportal.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public partial class Printstation : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public System.Xml.XmlElement EndGetOrderStatusEntity(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlElement)(results[0]));
        }

        public void GetOrderStatusEntityAsync(System.Guid statusid) {
            this.GetOrderStatusEntityAsync(statusid, null);
        }

        public void GetOrderStatusEntityAsync(System.Guid statusid, object userState) {
            if ((this.GetOrderStatusEntityOperationCompleted == null)) {
                this.GetOrderStatusEntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderStatusEntityOperationCompleted);
            }
            this.InvokeAsync("GetOrderStatusEntity", new object[] {
                        statusid}, this.GetOrderStatusEntityOperationCompleted, userState);
        }

        private void OnGetOrderStatusEntityOperationCompleted(object arg) {
            if ((this.GetOrderStatusEntityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderStatusEntityCompleted(this, new GetOrderStatusEntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/GetPortalIDByOrderDetailID", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetPortalIDByOrderDetailID(System.Guid orderDetailID) {
            object[] results = this.Invoke("GetPortalIDByOrderDetailID", new object[] {
                        orderDetailID});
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
            this.InvokeAsync("GetPortalIDByOrderDetailID", new object[] {
                        orderDetailID}, this.GetPortalIDByOrderDetailIDOperationCompleted, userState);
        }

        private void OnGetPortalIDByOrderDetailIDOperationCompleted(object arg) {
            if ((this.GetPortalIDByOrderDetailIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPortalIDByOrderDetailIDCompleted(this, new GetPortalIDByOrderDetailIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/GetPortalIDByOrderDetailStatusID", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> GetPortalIDByOrderDetailStatusID(System.Guid orderDetailStatusID) {
            object[] results = this.Invoke("GetPortalIDByOrderDetailStatusID", new object[] {
                        orderDetailStatusID});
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
            if ((this.GetPortalIDByOrderDetailStatusIDOperationCompleted == null)) {
                this.GetPortalIDByOrderDetailStatusIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPortalIDByOrderDetailStatusIDOperationCompleted);
            }
            this.InvokeAsync("GetPortalIDByOrderDetailStatusID", new object[] {
                        orderDetailStatusID}, this.GetPortalIDByOrderDetailStatusIDOperationCompleted, userState);
        }

        private void OnGetPortalIDByOrderDetailStatusIDOperationCompleted(object arg) {
            if ((this.GetPortalIDByOrderDetailStatusIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPortalIDByOrderDetailStatusIDCompleted(this, new GetPortalIDByOrderDetailStatusIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/TranslateValue", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TranslateValue([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.Guid> portalId, string pageName, string name, string culture, string subculture, string type, string defaultvalue) {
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
            return this.BeginInvoke("TranslateValue", new object[] {
                        portalId,
                        pageName,
                        name,
                        culture,
                        subculture,
                        type,
                        defaultvalue}, callback, asyncState);
        }

        public string EndTranslateValue(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void TranslateValueAsync(System.Nullable<System.Guid> portalId, string pageName, string name, string culture, string subculture, string type, string defaultvalue) {
            this.TranslateValueAsync(portalId, pageName, name, culture, subculture, type, defaultvalue, null);
        }

        public void TranslateValueAsync(System.Nullable<System.Guid> portalId, string pageName, string name, string culture, string subculture, string type, string defaultvalue, object userState) {
            if ((this.TranslateValueOperationCompleted == null)) {
                this.TranslateValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTranslateValueOperationCompleted);
            }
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
            if ((this.TranslateValueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TranslateValueCompleted(this, new TranslateValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/ApplyEmailTemplateAndSendEmail", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ApplyEmailTemplateAndSendEmail(string toEmail, string subject, string body, System.Guid portalId) {
            this.Invoke("ApplyEmailTemplateAndSendEmail", new object[] {
                        toEmail,
                        subject,
                        body,
                        portalId});
        }

        public System.IAsyncResult BeginApplyEmailTemplateAndSendEmail(string toEmail, string subject, string body, System.Guid portalId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplyEmailTemplateAndSendEmail", new object[] {
                        toEmail,
                        subject,
                        body,
                        portalId}, callback, asyncState);
        }

        public void EndApplyEmailTemplateAndSendEmail(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void ApplyEmailTemplateAndSendEmailAsync(string toEmail, string subject, string body, System.Guid portalId) {
            this.ApplyEmailTemplateAndSendEmailAsync(toEmail, subject, body, portalId, null);
        }

        public void ApplyEmailTemplateAndSendEmailAsync(string toEmail, string subject, string body, System.Guid portalId, object userState) {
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
            if ((this.ApplyEmailTemplateAndSendEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplyEmailTemplateAndSendEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/sendAnEmail", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void sendAnEmail(string toEmail, string subject, string body, bool isHTML, System.Guid portalId) {
            this.Invoke("sendAnEmail", new object[] {
                        toEmail,
                        subject,
                        body,
                        isHTML,
                        portalId});
        }

        public System.IAsyncResult BeginsendAnEmail(string toEmail, string subject, string body, bool isHTML, System.Guid portalId, System.AsyncCallback callback, object asyncState) {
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
            if ((this.sendAnEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendAnEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/TranslateStatusEmailMessage", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TranslateStatusEmailMessage(System.Guid portalId, string culture, string subculture) {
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
            if ((this.TranslateStatusEmailMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TranslateStatusEmailMessageCompleted(this, new TranslateStatusEmailMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/TranslateStatusEmailSubject", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TranslateStatusEmailSubject(System.Guid portalId, string culture, string subculture) {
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
            if ((this.TranslateStatusEmailSubjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TranslateStatusEmailSubjectCompleted(this, new TranslateStatusEmailSubjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/GetFileNameOption", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetFileNameOption() {
            object[] results = this.Invoke("GetFileNameOption", new object[0]);
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginGetFileNameOption(System.AsyncCallback callback, object asyncState) {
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
            this.InvokeAsync("GetFileNameOption", new object[0], this.GetFileNameOptionOperationCompleted, userState);
        }

        private void OnGetFileNameOptionOperationCompleted(object arg) {
            if ((this.GetFileNameOptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileNameOptionCompleted(this, new GetFileNameOptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/OrderExists", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool OrderExists(System.Guid orderDetailId) {
            object[] results = this.Invoke("OrderExists", new object[] {
                        orderDetailId});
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
            if ((this.OrderExistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OrderExistsCompleted(this, new OrderExistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/GetUsersEmail", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUsersEmail(System.Guid orderDetailId) {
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
            if ((this.GetUsersEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUsersEmailCompleted(this, new GetUsersEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/StorePrintStationPreferences", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StorePrintStationPreferences(System.Guid PrintStationId, string Preferences) {
            this.Invoke("StorePrintStationPreferences", new object[] {
                        PrintStationId,
                        Preferences});
        }

        public System.IAsyncResult BeginStorePrintStationPreferences(System.Guid PrintStationId, string Preferences, System.AsyncCallback callback, object asyncState) {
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
            if ((this.StorePrintStationPreferencesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StorePrintStationPreferencesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/GetPrintStationPreferences", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPrintStationPreferences(System.Guid PrintStationId) {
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
            if ((this.GetPrintStationPreferencesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPrintStationPreferencesCompleted(this, new GetPrintStationPreferencesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://printportal.example/GetPrintStationCulture", RequestNamespace="http://printportal.example/", ResponseNamespace="http://printportal.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPrintStationCulture(System.Guid PrintStationId) {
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
            if ((this.GetPrintStationCultureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPrintStationCultureCompleted(this, new GetPrintStationCultureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
