public partial class Admin_UserGroups
{
    protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
    protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
    protected global::System.Web.UI.WebControls.HiddenField hfGroupId;
    protected global::Telerik.Web.UI.RadTreeView RadTreeView1;
    protected global::Telerik.Web.UI.RadTextBox UxTextBoxGroupName;
    protected global::System.Web.UI.WebControls.Label UxLabelError;
    protected global::Telerik.Web.UI.RadTextBox UxRadTextBoxSearchGroup;
    protected global::Telerik.Web.UI.RadTextBox UxRadTextBoxSearchUsers;
    protected global::System.Web.UI.WebControls.Label UxLabelUsersNotInGroup;
    protected global::Telerik.Web.UI.RadListBox UxListBoxUsersNotInGroup;
    protected global::System.Web.UI.WebControls.Label uxLabelUsers;
    protected global::Telerik.Web.UI.RadListBox UxListBoxUsersInGroup;
}
