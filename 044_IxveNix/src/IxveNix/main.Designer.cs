#pragma warning disable 1591

namespace IxveNix {
    using System;
    
    
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void ResourceItemCopyAsync(string apiKey, string resourceName, string itemID, string newName, string folderPath, object userState) {
            if ((this.ResourceItemCopyOperationCompleted == null)) {
                this.ResourceItemCopyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemCopyOperationCompleted);
            }
            this.InvokeAsync("ResourceItemCopy", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        newName,
                        folderPath}, this.ResourceItemCopyOperationCompleted, userState);
        }
        
        private void OnResourceItemCopyOperationCompleted(object arg) {
            if ((this.fw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fw(this, new ResourceItemCopyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemDelete", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemDelete(string apiKey, string resourceName, string itemID) {
            object[] results = this.Invoke("ResourceItemDelete", new object[] {
                        apiKey,
                        resourceName,
                        itemID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemDelete(string apiKey, string resourceName, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemDelete", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemDelete(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemDeleteAsync(string apiKey, string resourceName, string itemID) {
            this.ResourceItemDeleteAsync(apiKey, resourceName, itemID, null);
        }
        
        /// <remarks/>
        public void ResourceItemDeleteAsync(string apiKey, string resourceName, string itemID, object userState) {
            if ((this.ResourceItemDeleteOperationCompleted == null)) {
                this.ResourceItemDeleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemDeleteOperationCompleted);
            }
            this.InvokeAsync("ResourceItemDelete", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, this.ResourceItemDeleteOperationCompleted, userState);
        }
        
        private void OnResourceItemDeleteOperationCompleted(object arg) {
            if ((this.fx != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fx(this, new ResourceItemDeleteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemGetByIdOrPath", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemGetByIdOrPath(string apiKey, string resourceName, string itemIdOrPath) {
            object[] results = this.Invoke("ResourceItemGetByIdOrPath", new object[] {
                        apiKey,
                        resourceName,
                        itemIdOrPath});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemGetByIdOrPath(string apiKey, string resourceName, string itemIdOrPath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemGetByIdOrPath", new object[] {
                        apiKey,
                        resourceName,
                        itemIdOrPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemGetByIdOrPath(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemGetByIdOrPathAsync(string apiKey, string resourceName, string itemIdOrPath) {
            this.ResourceItemGetByIdOrPathAsync(apiKey, resourceName, itemIdOrPath, null);
        }
        
        /// <remarks/>
        public void ResourceItemGetByIdOrPathAsync(string apiKey, string resourceName, string itemIdOrPath, object userState) {
            if ((this.ResourceItemGetByIdOrPathOperationCompleted == null)) {
                this.ResourceItemGetByIdOrPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemGetByIdOrPathOperationCompleted);
            }
            this.InvokeAsync("ResourceItemGetByIdOrPath", new object[] {
                        apiKey,
                        resourceName,
                        itemIdOrPath}, this.ResourceItemGetByIdOrPathOperationCompleted, userState);
        }
        
        private void OnResourceItemGetByIdOrPathOperationCompleted(object arg) {
            if ((this.fy != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fy(this, new ResourceItemGetByIdOrPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemGetByName", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemGetByName(string apiKey, string resourceName, string itemName) {
            object[] results = this.Invoke("ResourceItemGetByName", new object[] {
                        apiKey,
                        resourceName,
                        itemName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemGetByName(string apiKey, string resourceName, string itemName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemGetByName", new object[] {
                        apiKey,
                        resourceName,
                        itemName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemGetByName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemGetByNameAsync(string apiKey, string resourceName, string itemName) {
            this.ResourceItemGetByNameAsync(apiKey, resourceName, itemName, null);
        }
        
        /// <remarks/>
        public void ResourceItemGetByNameAsync(string apiKey, string resourceName, string itemName, object userState) {
            if ((this.ResourceItemGetByNameOperationCompleted == null)) {
                this.ResourceItemGetByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemGetByNameOperationCompleted);
            }
            this.InvokeAsync("ResourceItemGetByName", new object[] {
                        apiKey,
                        resourceName,
                        itemName}, this.ResourceItemGetByNameOperationCompleted, userState);
        }
        
        private void OnResourceItemGetByNameOperationCompleted(object arg) {
            if ((this.fz != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fz(this, new ResourceItemGetByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemGetByPath", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemGetByPath(string apiKey, string resourceName, string itemPath) {
            object[] results = this.Invoke("ResourceItemGetByPath", new object[] {
                        apiKey,
                        resourceName,
                        itemPath});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemGetByPath(string apiKey, string resourceName, string itemPath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemGetByPath", new object[] {
                        apiKey,
                        resourceName,
                        itemPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemGetByPath(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemGetByPathAsync(string apiKey, string resourceName, string itemPath) {
            this.ResourceItemGetByPathAsync(apiKey, resourceName, itemPath, null);
        }
        
        /// <remarks/>
        public void ResourceItemGetByPathAsync(string apiKey, string resourceName, string itemPath, object userState) {
            if ((this.ResourceItemGetByPathOperationCompleted == null)) {
                this.ResourceItemGetByPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemGetByPathOperationCompleted);
            }
            this.InvokeAsync("ResourceItemGetByPath", new object[] {
                        apiKey,
                        resourceName,
                        itemPath}, this.ResourceItemGetByPathOperationCompleted, userState);
        }
        
        private void OnResourceItemGetByPathOperationCompleted(object arg) {
            if ((this.ga != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ga(this, new ResourceItemGetByPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemGetCacheInfo", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemGetCacheInfo(string apiKey, string resourceName, string itemID) {
            object[] results = this.Invoke("ResourceItemGetCacheInfo", new object[] {
                        apiKey,
                        resourceName,
                        itemID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemGetCacheInfo(string apiKey, string resourceName, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemGetCacheInfo", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemGetCacheInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemGetCacheInfoAsync(string apiKey, string resourceName, string itemID) {
            this.ResourceItemGetCacheInfoAsync(apiKey, resourceName, itemID, null);
        }
        
        /// <remarks/>
        public void ResourceItemGetCacheInfoAsync(string apiKey, string resourceName, string itemID, object userState) {
            if ((this.ResourceItemGetCacheInfoOperationCompleted == null)) {
                this.ResourceItemGetCacheInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemGetCacheInfoOperationCompleted);
            }
            this.InvokeAsync("ResourceItemGetCacheInfo", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, this.ResourceItemGetCacheInfoOperationCompleted, userState);
        }
        
        private void OnResourceItemGetCacheInfoOperationCompleted(object arg) {
            if ((this.gb != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.gb(this, new ResourceItemGetCacheInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemGetCustomMetaData", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemGetCustomMetaData(string apiKey, string resourceName, string id, string setName) {
            object[] results = this.Invoke("ResourceItemGetCustomMetaData", new object[] {
                        apiKey,
                        resourceName,
                        id,
                        setName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemGetCustomMetaData(string apiKey, string resourceName, string id, string setName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemGetCustomMetaData", new object[] {
                        apiKey,
                        resourceName,
                        id,
                        setName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemGetCustomMetaData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemGetCustomMetaDataAsync(string apiKey, string resourceName, string id, string setName) {
            this.ResourceItemGetCustomMetaDataAsync(apiKey, resourceName, id, setName, null);
        }
        
        /// <remarks/>
        public void ResourceItemGetCustomMetaDataAsync(string apiKey, string resourceName, string id, string setName, object userState) {
            if ((this.ResourceItemGetCustomMetaDataOperationCompleted == null)) {
                this.ResourceItemGetCustomMetaDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemGetCustomMetaDataOperationCompleted);
            }
            this.InvokeAsync("ResourceItemGetCustomMetaData", new object[] {
                        apiKey,
                        resourceName,
                        id,
                        setName}, this.ResourceItemGetCustomMetaDataOperationCompleted, userState);
        }
        
        private void OnResourceItemGetCustomMetaDataOperationCompleted(object arg) {
            if ((this.gc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.gc(this, new ResourceItemGetCustomMetaDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemGetDefinitionXML", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemGetDefinitionXML(string apiKey, string resourceName, string itemID) {
            object[] results = this.Invoke("ResourceItemGetDefinitionXML", new object[] {
                        apiKey,
                        resourceName,
                        itemID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemGetDefinitionXML(string apiKey, string resourceName, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemGetDefinitionXML", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemGetDefinitionXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemGetDefinitionXMLAsync(string apiKey, string resourceName, string itemID) {
            this.ResourceItemGetDefinitionXMLAsync(apiKey, resourceName, itemID, null);
        }
        
        /// <remarks/>
        public void ResourceItemGetDefinitionXMLAsync(string apiKey, string resourceName, string itemID, object userState) {
            if ((this.ResourceItemGetDefinitionXMLOperationCompleted == null)) {
                this.ResourceItemGetDefinitionXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemGetDefinitionXMLOperationCompleted);
            }
            this.InvokeAsync("ResourceItemGetDefinitionXML", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, this.ResourceItemGetDefinitionXMLOperationCompleted, userState);
        }
        
        private void OnResourceItemGetDefinitionXMLOperationCompleted(object arg) {
            if ((this.gd != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.gd(this, new ResourceItemGetDefinitionXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemGetHistory", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemGetHistory(string apiKey, string resourceName, string itemID) {
            object[] results = this.Invoke("ResourceItemGetHistory", new object[] {
                        apiKey,
                        resourceName,
                        itemID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemGetHistory(string apiKey, string resourceName, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemGetHistory", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemGetHistory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemGetHistoryAsync(string apiKey, string resourceName, string itemID) {
            this.ResourceItemGetHistoryAsync(apiKey, resourceName, itemID, null);
        }
        
        /// <remarks/>
        public void ResourceItemGetHistoryAsync(string apiKey, string resourceName, string itemID, object userState) {
            if ((this.ResourceItemGetHistoryOperationCompleted == null)) {
                this.ResourceItemGetHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemGetHistoryOperationCompleted);
            }
            this.InvokeAsync("ResourceItemGetHistory", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, this.ResourceItemGetHistoryOperationCompleted, userState);
        }
        
        private void OnResourceItemGetHistoryOperationCompleted(object arg) {
            if ((this.ge != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ge(this, new ResourceItemGetHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemGetPrivateInfo", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemGetPrivateInfo(string apiKey, string resourceName, string itemID) {
            object[] results = this.Invoke("ResourceItemGetPrivateInfo", new object[] {
                        apiKey,
                        resourceName,
                        itemID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemGetPrivateInfo(string apiKey, string resourceName, string itemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemGetPrivateInfo", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemGetPrivateInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemGetPrivateInfoAsync(string apiKey, string resourceName, string itemID) {
            this.ResourceItemGetPrivateInfoAsync(apiKey, resourceName, itemID, null);
        }
        
        /// <remarks/>
        public void ResourceItemGetPrivateInfoAsync(string apiKey, string resourceName, string itemID, object userState) {
            if ((this.ResourceItemGetPrivateInfoOperationCompleted == null)) {
                this.ResourceItemGetPrivateInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemGetPrivateInfoOperationCompleted);
            }
            this.InvokeAsync("ResourceItemGetPrivateInfo", new object[] {
                        apiKey,
                        resourceName,
                        itemID}, this.ResourceItemGetPrivateInfoOperationCompleted, userState);
        }
        
        private void OnResourceItemGetPrivateInfoOperationCompleted(object arg) {
            if ((this.gf != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.gf(this, new ResourceItemGetPrivateInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemGetTransformedURL", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemGetTransformedURL(string apiKey, string resourceName, string itemID, string type, string transformationID, int pageNum) {
            object[] results = this.Invoke("ResourceItemGetTransformedURL", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        type,
                        transformationID,
                        pageNum});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemGetTransformedURL(string apiKey, string resourceName, string itemID, string type, string transformationID, int pageNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemGetTransformedURL", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        type,
                        transformationID,
                        pageNum}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemGetTransformedURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemGetTransformedURLAsync(string apiKey, string resourceName, string itemID, string type, string transformationID, int pageNum) {
            this.ResourceItemGetTransformedURLAsync(apiKey, resourceName, itemID, type, transformationID, pageNum, null);
        }
        
        /// <remarks/>
        public void ResourceItemGetTransformedURLAsync(string apiKey, string resourceName, string itemID, string type, string transformationID, int pageNum, object userState) {
            if ((this.ResourceItemGetTransformedURLOperationCompleted == null)) {
                this.ResourceItemGetTransformedURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemGetTransformedURLOperationCompleted);
            }
            this.InvokeAsync("ResourceItemGetTransformedURL", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        type,
                        transformationID,
                        pageNum}, this.ResourceItemGetTransformedURLOperationCompleted, userState);
        }
        
        private void OnResourceItemGetTransformedURLOperationCompleted(object arg) {
            if ((this.gg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.gg(this, new ResourceItemGetTransformedURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemGetTransformedURLWithDebugInfo", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemGetTransformedURLWithDebugInfo(string apiKey, string resourceName, string itemID, string type, string transformationID, int pageNum) {
            object[] results = this.Invoke("ResourceItemGetTransformedURLWithDebugInfo", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        type,
                        transformationID,
                        pageNum});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemGetTransformedURLWithDebugInfo(string apiKey, string resourceName, string itemID, string type, string transformationID, int pageNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemGetTransformedURLWithDebugInfo", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        type,
                        transformationID,
                        pageNum}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemGetTransformedURLWithDebugInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemGetTransformedURLWithDebugInfoAsync(string apiKey, string resourceName, string itemID, string type, string transformationID, int pageNum) {
            this.ResourceItemGetTransformedURLWithDebugInfoAsync(apiKey, resourceName, itemID, type, transformationID, pageNum, null);
        }
        
        /// <remarks/>
        public void ResourceItemGetTransformedURLWithDebugInfoAsync(string apiKey, string resourceName, string itemID, string type, string transformationID, int pageNum, object userState) {
            if ((this.ResourceItemGetTransformedURLWithDebugInfoOperationCompleted == null)) {
                this.ResourceItemGetTransformedURLWithDebugInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemGetTransformedURLWithDebugInfoOperationCompleted);
            }
            this.InvokeAsync("ResourceItemGetTransformedURLWithDebugInfo", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        type,
                        transformationID,
                        pageNum}, this.ResourceItemGetTransformedURLWithDebugInfoOperationCompleted, userState);
        }
        
        private void OnResourceItemGetTransformedURLWithDebugInfoOperationCompleted(object arg) {
            if ((this.gh != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.gh(this, new ResourceItemGetTransformedURLWithDebugInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemGetURL", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResourceItemGetURL(string apiKey, string resourceName, string itemID, string type, int pageNum) {
            object[] results = this.Invoke("ResourceItemGetURL", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        type,
                        pageNum});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResourceItemGetURL(string apiKey, string resourceName, string itemID, string type, int pageNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResourceItemGetURL", new object[] {
                        apiKey,
                        resourceName,
                        itemID,
                        type,
                        pageNum}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndResourceItemGetURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ResourceItemGetURLAsync(string apiKey, string resourceName, string itemID, string type, int pageNum) {
            this.ResourceItemGetURLAsync(apiKey, resourceName, itemID, type, pageNum, null);
        }
    }
}

#pragma warning restore 1591
