namespace ASP {
    using System;
    
    
    /// <summary>
    ///Admin_Maintenance - the load: the texts are translated, and the first request lists the
    ///retention periods and shows the selected portal's maintenance settings.
    ///</summary>
    public partial class Admin_Maintenance {
        
        protected override void Page_Load(object sender, EventArgs e) {
            base.Page_Load(sender, e);
            
            this.Translate();
            
            if(!this.IsPostBack) {
                this.UxDropDownMaintenencePeriod.DataBind();
                this.SetMaintenaceValue();
            }
        }
    }
}
