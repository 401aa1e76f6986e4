namespace Printstation {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void AddOrderStatusTrackingCompletedEventHandler(object sender, AddOrderStatusTrackingCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void UpdateOrderStatusCompletedEventHandler(object sender, UpdateOrderStatusCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetOrderStatusEntityCompletedEventHandler(object sender, GetOrderStatusEntityCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetPortalIDByOrderDetailIDCompletedEventHandler(object sender, GetPortalIDByOrderDetailIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetPortalIDByOrderDetailStatusIDCompletedEventHandler(object sender, GetPortalIDByOrderDetailStatusIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void TranslateValueCompletedEventHandler(object sender, TranslateValueCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void ApplyEmailTemplateAndSendEmailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void sendAnEmailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void TranslateStatusEmailMessageCompletedEventHandler(object sender, TranslateStatusEmailMessageCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void TranslateStatusEmailSubjectCompletedEventHandler(object sender, TranslateStatusEmailSubjectCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetFileNameOptionCompletedEventHandler(object sender, GetFileNameOptionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void OrderExistsCompletedEventHandler(object sender, OrderExistsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetUsersEmailCompletedEventHandler(object sender, GetUsersEmailCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void StorePrintStationPreferencesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetPrintStationPreferencesCompletedEventHandler(object sender, GetPrintStationPreferencesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetPrintStationCultureCompletedEventHandler(object sender, GetPrintStationCultureCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void SavePrintStationCultureCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetJDFPropertyTranslationsCompletedEventHandler(object sender, GetJDFPropertyTranslationsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetLatestOrderDetailTrackingInfoCompletedEventHandler(object sender, GetLatestOrderDetailTrackingInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetLatestPriceTrackingInfoCompletedEventHandler(object sender, GetLatestPriceTrackingInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetOrderStatusChangesCompletedEventHandler(object sender, GetOrderStatusChangesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetAllProductElementsCompletedEventHandler(object sender, GetAllProductElementsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetProductSettingCompletedEventHandler(object sender, GetProductSettingCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetAllProductsCompletedEventHandler(object sender, GetAllProductsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetAllMediaControlsCompletedEventHandler(object sender, GetAllMediaControlsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void AddOrderDetailInfoToTrackinCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void SavePricingCompletedEventHandler(object sender, SavePricingCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void SaveOrderItemPricingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
