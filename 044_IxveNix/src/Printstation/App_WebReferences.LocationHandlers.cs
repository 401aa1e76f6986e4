namespace Printstation {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetPrintLocationsCompletedEventHandler(object sender, GetPrintLocationsCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetPrintLocationCompletedEventHandler(object sender, GetPrintLocationCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void AddPrintLocationCompletedEventHandler(object sender, AddPrintLocationCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void UpdatePrintLocationCompletedEventHandler(object sender, UpdatePrintLocationCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void DeletePrintLocationCompletedEventHandler(object sender, DeletePrintLocationCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void LogUnhandledExceptionCompletedEventHandler(object sender, LogUnhandledExceptionCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void ValidateUserCompletedEventHandler(object sender, ValidateUserCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetPrintStationIdCompletedEventHandler(object sender, GetPrintStationIdCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void DoesPSExistCompletedEventHandler(object sender, DoesPSExistCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.0.3705.0")]
    public delegate void GetNumberOfPrintStationsCompletedEventHandler(object sender, GetNumberOfPrintStationsCompletedEventArgs e);
}
