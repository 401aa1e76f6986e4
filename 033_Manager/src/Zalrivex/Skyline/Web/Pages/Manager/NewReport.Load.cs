using System;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    /// <summary>
    /// The loading of the report designer: the portal the report is
    /// built for (?PortalID=, as the report list passes it; the page's own portal without one),
    /// and on the first request the captions and, with ?QueryID=, the saved report to edit.
    /// </summary>
    public partial class Manager_NewReport
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            Guid selected;
            portalId = Guid.TryParse(Request.QueryString["PortalID"], out selected) ? selected : this.PortalId;
            if (IsPostBack)
                return;
            Translate();
            CreateUi();
            if (Request.QueryString["QueryID"] != null)
                LoadQuery(Request.QueryString["QueryID"]);
        }
    }
}
