// The controls of Admin/UserAccounts.aspx (fields only; its markup declares them).

public partial class Admin_UserAccounts
{
    protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
    protected global::System.Web.UI.WebControls.HiddenField hfPortalid;
    protected global::System.Web.UI.WebControls.CheckBox UxCheckBoxAllocate;
    protected global::System.Web.UI.WebControls.Panel UxPanelAccounts;
    protected global::Telerik.Web.UI.RadTextBox UxTextBoxSearch;
    protected global::Telerik.Web.UI.RadListBox UxListUsers;
    protected global::Telerik.Web.UI.RadListBox UxListAccounts;
    protected global::Telerik.Web.UI.RadListBox UxListSelected;
    protected global::Telerik.Web.UI.RadButton UxButtonSave;
    protected global::Telerik.Web.UI.RadButton UxButtonCancel;
}
