namespace Printstation {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PrintstationSoap", Namespace="http://printservice.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public partial class Printstation : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetXpathsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVersionNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTempThumbnailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrdersByPrintstationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrdersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDocumentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrintLocationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrintLocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddPrintLocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePrintLocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePrintLocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogUnhandledExceptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrintStationIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoesPSExistOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNumberOfPrintStationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNumberOfPrintStationLicencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrintStationNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback MovePrintstationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrintStationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortalsViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrintStationsViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStatusViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStataeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStatusesOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddOrderStatusTrackingOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOrderStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderStatusEntityOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortalIDByOrderDetailIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortalIDByOrderDetailStatusIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback TranslateValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplyEmailTemplateAndSendEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback sendAnEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback TranslateStatusEmailMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback TranslateStatusEmailSubjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileNameOptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback OrderExistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsersEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback StorePrintStationPreferencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrintStationPreferencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrintStationCultureOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePrintStationCultureOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetJDFPropertyTranslationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLatestOrderDetailTrackingInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLatestPriceTrackingInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderStatusChangesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllProductElementsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProductSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllProductsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllMediaControlsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddOrderDetailInfoToTrackinOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePricingOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveOrderItemPricingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCurrentJobsByStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllPrintedOrderDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetJobTicketReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompletedOrdersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompletedOrderPricesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompletedOrdersSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompletedJobsWithoutPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProductImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderDetailsToPrintOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderToPrintPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback AllowTransferToPrintStationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddPrintedInformationToPrintedTrackingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDocumentThumbnailOperationCompleted;
        
        private System.Threading.SendOrPostCallback getpapersOperationCompleted;
        
        private System.Threading.SendOrPostCallback getprintedsidesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getproductsOperationCompleted;
        
        /// <remarks/>
        public Printstation() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["Printstation.printstation"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://localhost/printstation/printstation.asmx";
            }
        }

        /// <remarks/>
        public event GetXpathsCompletedEventHandler GetXpathsCompleted;
            
        /// <remarks/>
        public event GetOrderDetailCompletedEventHandler GetOrderDetailCompleted;
            
        /// <remarks/>
        public event GetVersionNumberCompletedEventHandler GetVersionNumberCompleted;
            
        /// <remarks/>
        public event DeleteTempThumbnailsCompletedEventHandler DeleteTempThumbnailsCompleted;
            
        /// <remarks/>
        public event GetOrdersByPrintstationCompletedEventHandler GetOrdersByPrintstationCompleted;
            
        /// <remarks/>
        public event GetOrdersCompletedEventHandler GetOrdersCompleted;
            
        /// <remarks/>
        public event GetOrderDetailsCompletedEventHandler GetOrderDetailsCompleted;
            
        /// <remarks/>
        public event GetDocumentCompletedEventHandler GetDocumentCompleted;
            
        /// <remarks/>
        public event GetPrintLocationsCompletedEventHandler GetPrintLocationsCompleted;
            
        /// <remarks/>
        public event GetPrintLocationCompletedEventHandler GetPrintLocationCompleted;
            
        /// <remarks/>
        public event AddPrintLocationCompletedEventHandler AddPrintLocationCompleted;
            
        /// <remarks/>
        public event UpdatePrintLocationCompletedEventHandler UpdatePrintLocationCompleted;
            
        /// <remarks/>
        public event DeletePrintLocationCompletedEventHandler DeletePrintLocationCompleted;
            
        /// <remarks/>
        public event LogUnhandledExceptionCompletedEventHandler LogUnhandledExceptionCompleted;
            
        /// <remarks/>
        public event ValidateUserCompletedEventHandler ValidateUserCompleted;
            
        /// <remarks/>
        public event GetPrintStationIdCompletedEventHandler GetPrintStationIdCompleted;
            
        /// <remarks/>
        public event DoesPSExistCompletedEventHandler DoesPSExistCompleted;
            
        /// <remarks/>
        public event GetNumberOfPrintStationsCompletedEventHandler GetNumberOfPrintStationsCompleted;
            
        /// <remarks/>
        public event getproductsCompletedEventHandler getproductsCompleted;
    }
}
