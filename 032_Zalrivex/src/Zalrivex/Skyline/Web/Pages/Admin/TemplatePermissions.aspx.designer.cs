namespace Zalrivex.Skyline.Web.Pages.Admin {
    
    
    public partial class Admin_TemplatePermissions {
        
        /// <summary>
        /// adminheader control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        
        /// <summary>
        /// LoadingPanel control.
        /// </summary>
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel LoadingPanel;
        
        /// <summary>
        /// PortalSelector1 control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        
        /// <summary>
        /// PermissionsLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label PermissionsLabel;
        
        /// <summary>
        /// AllUsersSeeaAllRB control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RadioButton AllUsersSeeaAllRB;
        
        /// <summary>
        /// PermissionsSetRB control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RadioButton PermissionsSetRB;
        
        /// <summary>
        /// TemplatesHeaderLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label TemplatesHeaderLabel;
        
        /// <summary>
        /// FoldersLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label FoldersLabel;
        
        /// <summary>
        /// TemplateLibraryTreeView control.
        /// </summary>
        protected global::Telerik.Web.UI.RadTreeView TemplateLibraryTreeView;
        
        /// <summary>
        /// RolesLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label RolesLabel;
        
        /// <summary>
        /// AddButtonHider control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink AddButtonHider;
        
        /// <summary>
        /// RolesListBox control.
        /// </summary>
        protected global::Telerik.Web.UI.RadListBox RolesListBox;
        
        /// <summary>
        /// AddRoleButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button AddRoleButton;
        
        /// <summary>
        /// RemoveRoleButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button RemoveRoleButton;
        
        /// <summary>
        /// UsersLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label UsersLabel;
        
        /// <summary>
        /// UsersListBox control.
        /// </summary>
        protected global::Telerik.Web.UI.RadListBox UsersListBox;
        
        /// <summary>
        /// AddUserButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button AddUserButton;
        
        /// <summary>
        /// RemoveUserButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button RemoveUserButton;
        
        /// <summary>
        /// TemplatesLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label TemplatesLabel;
        
        /// <summary>
        /// MediaTemplateGrid control.
        /// </summary>
        protected global::Telerik.Web.UI.RadGrid MediaTemplateGrid;
        
        /// <summary>
        /// HiddenSelectedTemplateLibraries control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField HiddenSelectedTemplateLibraries;
        
        /// <summary>
        /// UserSearch1 control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.UserSearch UserSearch1;
        
        /// <summary>
        /// RoleSearch control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.UserSearch RoleSearch;
        
        /// <summary>
        /// CancelButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button CancelButton;
        
        /// <summary>
        /// UserSearchPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel UserSearchPanel;
        
        /// <summary>
        /// UserModalPopup control.
        /// </summary>
        protected global::AjaxControlToolkit.ModalPopupExtender UserModalPopup;
        
        /// <summary>
        /// PermissionsPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel PermissionsPanel;
        
        /// <summary>
        /// AjaxPanel control.
        /// </summary>
        protected global::Telerik.Web.UI.RadAjaxPanel AjaxPanel;
        
        /// <summary>
        /// AdminFooter1 control.
        /// </summary>
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
    }
}
