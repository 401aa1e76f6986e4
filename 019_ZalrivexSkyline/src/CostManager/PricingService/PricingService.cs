namespace Zalrivex.Skyline.CostManager.PricingService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The client of the site's PricingService.asmx: the operations CostManager calls. The login sets Url from the portal
    /// address.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PricingServiceSoap", Namespace="http://tempuri.org/")]
    public partial class PricingService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public PricingService() {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAssemblyVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAssemblyVersion() {
            object[] results = this.Invoke("GetAssemblyVersion", new object[] {});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValidateUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid ValidateUser(string username, string password, out bool validUser, out bool globalUser) {
            object[] results = this.Invoke("ValidateUser", new object[] {username,
                        password});
            validUser = ((bool)(results[1]));
            globalUser = ((bool)(results[2]));
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortalGuidFromUrl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetPortalGuidFromUrl(string url) {
            object[] results = this.Invoke("GetPortalGuidFromUrl", new object[] {url});
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UseHttps", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UseHttps(System.Guid portalId) {
            object[] results = this.Invoke("UseHttps", new object[] {portalId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckGloalProducts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckGloalProducts() {
            object[] results = this.Invoke("CheckGloalProducts", new object[] {});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddExistingPorducts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddExistingPorducts(System.Guid portalId) {
            object[] results = this.Invoke("AddExistingPorducts", new object[] {portalId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProductsByPortal", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProductCost[] GetProductsByPortal(System.Guid portalId) {
            object[] results = this.Invoke("GetProductsByPortal", new object[] {portalId});
            return ((ProductCost[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePricingProduct", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdatePricingProduct(System.Guid pricingProductId, bool calcPrice, bool fixedPrice, decimal priceEach, double markUp, double taxRate) {
            object[] results = this.Invoke("UpdatePricingProduct", new object[] {pricingProductId,
                        calcPrice,
                        fixedPrice,
                        priceEach,
                        markUp,
                        taxRate});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMediaByPortal", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MediaCosting[] GetMediaByPortal(System.Guid portalId, int printerId) {
            object[] results = this.Invoke("GetMediaByPortal", new object[] {portalId,
                        printerId});
            return ((MediaCosting[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PricingAddEditSingleMediaItem", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool PricingAddEditSingleMediaItem(System.Guid mediaId, decimal colourSingleSided, decimal colourDoubleSided, decimal monoSingleSided, decimal monoDoubleSided, decimal mediaCost, decimal laminatingCost) {
            object[] results = this.Invoke("PricingAddEditSingleMediaItem", new object[] {mediaId,
                        colourSingleSided,
                        colourDoubleSided,
                        monoSingleSided,
                        monoDoubleSided,
                        mediaCost,
                        laminatingCost});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMediaItem", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PricingMedia[] GetMediaItem(System.Guid mediaItemId, int printerType) {
            object[] results = this.Invoke("GetMediaItem", new object[] {mediaItemId,
                        printerType});
            return ((PricingMedia[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddMediaBandingItem", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddMediaBandingItem(System.Guid mediaId, System.Guid portalId, int @from, int to, decimal colourSingleSided, decimal colourDoubleSided, decimal monoSingleSided, decimal monoDoubleSided, decimal mediaCost, decimal laminatingCost, int printerType) {
            object[] results = this.Invoke("AddMediaBandingItem", new object[] {mediaId,
                        portalId,
                        @from,
                        to,
                        colourSingleSided,
                        colourDoubleSided,
                        monoSingleSided,
                        monoDoubleSided,
                        mediaCost,
                        laminatingCost,
                        printerType});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMediaItems", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteMediaItems(System.Guid mediaId, int printerType) {
            object[] results = this.Invoke("DeleteMediaItems", new object[] {mediaId,
                        printerType});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOptionsByPortal", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PricingOptions[] GetOptionsByPortal(System.Guid portalId) {
            object[] results = this.Invoke("GetOptionsByPortal", new object[] {portalId});
            return ((PricingOptions[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustomOptionTitles", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CustomOptionTitle[] GetCustomOptionTitles(System.Guid portalId) {
            object[] results = this.Invoke("GetCustomOptionTitles", new object[] {portalId});
            return ((CustomOptionTitle[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateOptionPrice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateOptionPrice(System.Guid elementId, decimal price) {
            object[] results = this.Invoke("UpdateOptionPrice", new object[] {elementId,
                        price});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOptionItems", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OptionCost[] GetOptionItems(System.Guid elementId, System.Guid portalId) {
            object[] results = this.Invoke("GetOptionItems", new object[] {elementId,
                        portalId});
            return ((OptionCost[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddBandingItem", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddBandingItem(System.Guid elementId, System.Guid portalId, string name, string value, string type, decimal price, int order, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> @from, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> to) {
            object[] results = this.Invoke("AddBandingItem", new object[] {elementId,
                        portalId,
                        name,
                        value,
                        type,
                        price,
                        order,
                        @from,
                        to});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteItems", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DeleteItems(System.Guid elementId) {
            object[] results = this.Invoke("DeleteItems", new object[] {elementId});
            return ((int)(results[0]));
        }
    }
}
