namespace Printstation {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetPrintStationNameCompletedEventHandler(object sender, GetPrintStationNameCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void MovePrintstationCompletedEventHandler(object sender, MovePrintstationCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetPrintStationsCompletedEventHandler(object sender, GetPrintStationsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetPortalsViewCompletedEventHandler(object sender, GetPortalsViewCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetPrintStationsViewCompletedEventHandler(object sender, GetPrintStationsViewCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetStatusViewCompletedEventHandler(object sender, GetStatusViewCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetStataeCompletedEventHandler(object sender, GetStataeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetStatusesCompletedEventHandler(object sender, GetStatusesCompletedEventArgs e);
}
