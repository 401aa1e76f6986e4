using System;

/// <summary>
/// The load of the assign-forms page: the portal's forms are listed on the first request, with
/// nothing assigned shown (selecting a form, the options and Save do the rest).
/// </summary>
public partial class Admin_AssignUserForms
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            Translate();
            LoadForms(PortalId);
            SetUnassigned();
        }
    }
}
