public partial class ApprovalUsers
{
    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected global::System.Web.UI.WebControls.Label AdminTitle;
    protected global::System.Web.UI.WebControls.HiddenField SelectedApproverId;
    protected global::System.Web.UI.WebControls.Panel ApproverList;
    protected global::System.Web.UI.WebControls.Label UxLabelApprovers;
    protected global::Telerik.Web.UI.RadListBox UxListApprovers;
    protected global::Telerik.Web.UI.RadDropDownList UxDropdownApproverLevel;
    protected global::System.Web.UI.WebControls.Button UxButtonSet;
    protected global::System.Web.UI.WebControls.Label UxLabelAllocaltedUsers;
    protected global::System.Web.UI.WebControls.Label UxLabelAllocatedUserIsApprover;
    protected global::System.Web.UI.WebControls.TextBox UxTextBoxSearch2;
    protected global::System.Web.UI.WebControls.Button UxButtonSearch2;
    protected global::Telerik.Web.UI.RadListBox UxListBoxAllocated;
    protected global::System.Web.UI.WebControls.Label UxLabelNotAllocated;
    protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxHideAllocatedUsers;
    protected global::System.Web.UI.WebControls.TextBox UxTextBoxSearch3;
    protected global::System.Web.UI.WebControls.Button UxButtonSearch3;
    protected global::Telerik.Web.UI.RadListBox UxListBoxNotAllocated;
    protected global::System.Web.UI.WebControls.Button UxButtonSave;
    protected global::System.Web.UI.WebControls.Button UxButtonBack;

    // as the MasterType directive types it
    public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return (global::Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
    }
}
