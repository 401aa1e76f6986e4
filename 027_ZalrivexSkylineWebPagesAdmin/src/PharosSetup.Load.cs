namespace Zalrivex.Skyline.Web.Pages.Admin {
    using System;

    /// <summary>
    /// The load of the Pharos setup page: the portal list and the captions are filled on the
    /// first request (the portal combo, the reset box and the save button do the rest).
    /// </summary>
    public partial class Admin_Pharos_PharosSetup {
        protected override void Page_Load(object sender, EventArgs e) {
            base.Page_Load(sender, e);

            if(!IsPostBack) {
                Translate();
                CreateUi();
            }
        }
    }
}
