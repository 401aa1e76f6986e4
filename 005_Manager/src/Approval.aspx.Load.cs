using System;

/// <summary>The first request of the approval overview fills its summary counts (CreateUi).</summary>
public partial class Manager_Approval
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            CreateUi();
        }
    }
}
