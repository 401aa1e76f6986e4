using System;
using Zalrivex.Skyline.Web.Pages;

/// <summary>
/// The load of the tabs page: the first request fills the portal list (shown to hosts only; a
/// portal administrator edits the own portal's tabs), the portal's languages and the tabs of the
/// chosen portal and language.
/// </summary>
public partial class Admin_Tabs
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            ddlPortal.Visible = Global.IsHost();
            BindPortals();
            BindDefaults();
            BindList();
        }
    }
}
