namespace Printstation {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetCurrentJobsByStatusCompletedEventHandler(object sender, GetCurrentJobsByStatusCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetAllPrintedOrderDetailsCompletedEventHandler(object sender, GetAllPrintedOrderDetailsCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetJobTicketReportCompletedEventHandler(object sender, GetJobTicketReportCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetCompletedOrdersCompletedEventHandler(object sender, GetCompletedOrdersCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetCompletedOrderPricesCompletedEventHandler(object sender, GetCompletedOrderPricesCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetCompletedOrdersSummaryCompletedEventHandler(object sender, GetCompletedOrdersSummaryCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetCompletedJobsWithoutPriceCompletedEventHandler(object sender, GetCompletedJobsWithoutPriceCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetProductImageCompletedEventHandler(object sender, GetProductImageCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetOrderDetailsToPrintCompletedEventHandler(object sender, GetOrderDetailsToPrintCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetOrderToPrintPriceCompletedEventHandler(object sender, GetOrderToPrintPriceCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void AllowTransferToPrintStationsCompletedEventHandler(object sender, AllowTransferToPrintStationsCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void AddPrintedInformationToPrintedTrackingCompletedEventHandler(object sender, AddPrintedInformationToPrintedTrackingCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetDocumentThumbnailCompletedEventHandler(object sender, GetDocumentThumbnailCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void getpapersCompletedEventHandler(object sender, getpapersCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void getprintedsidesCompletedEventHandler(object sender, getprintedsidesCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void getproductsCompletedEventHandler(object sender, getproductsCompletedEventArgs e);
}
