<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_TemplatePermissions" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserSearch" Src="~/WebControls/UserSearch.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<telerik:RadAjaxLoadingPanel ID="LoadingPanel" runat="server" />
<telerik:RadAjaxPanel ID="AjaxPanel" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<asp:Label ID="PermissionsLabel" runat="server" />
<asp:RadioButton ID="AllUsersSeeaAllRB" runat="server" GroupName="TemplatePermissions" AutoPostBack="true" OnCheckedChanged="TemplatePermissions_CheckedChanged" />
<asp:RadioButton ID="PermissionsSetRB" runat="server" GroupName="TemplatePermissions" AutoPostBack="true" OnCheckedChanged="TemplatePermissions_CheckedChanged" />
<asp:Panel ID="PermissionsPanel" runat="server">
<asp:Label ID="TemplatesHeaderLabel" runat="server" />
<asp:Label ID="FoldersLabel" runat="server" />
<telerik:RadTreeView ID="TemplateLibraryTreeView" runat="server" OnNodeClick="TemplateLibraryTreeView_OnNodeClick" />
<asp:Label ID="RolesLabel" runat="server" />
<asp:HyperLink ID="AddButtonHider" runat="server" />
<telerik:RadListBox ID="RolesListBox" runat="server" />
<asp:Button ID="AddRoleButton" runat="server" OnClick="AddRoleButton_Click" />
<asp:Button ID="RemoveRoleButton" runat="server" OnClick="RemoveRoleButton_Click" />
<asp:Label ID="UsersLabel" runat="server" />
<telerik:RadListBox ID="UsersListBox" runat="server" />
<asp:Button ID="AddUserButton" runat="server" OnClick="AddUserButton_Click" />
<asp:Button ID="RemoveUserButton" runat="server" OnClick="RemoveUserButton_Click" />
<asp:Label ID="TemplatesLabel" runat="server" />
<telerik:RadGrid ID="MediaTemplateGrid" runat="server" />
<asp:HiddenField ID="HiddenSelectedTemplateLibraries" runat="server" />
</asp:Panel>
<asp:Panel ID="UserSearchPanel" runat="server">
<uc:UserSearch ID="UserSearch1" runat="server" OnAddClicked="UserSearch1_OnAddClicked" />
<uc:UserSearch ID="RoleSearch" runat="server" OnAddClicked="UserSearch1_OnAddClicked" />
<asp:Button ID="CancelButton" runat="server" OnClick="CancelButton_Click" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="UserModalPopup" runat="server" TargetControlID="AddButtonHider" PopupControlID="UserSearchPanel" />
</telerik:RadAjaxPanel>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
