<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin.User" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<telerik:RadAjaxPanel ID="pnl" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" SetRoleApplication="true" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadButton ID="UxButtonAddUser" runat="server" OnClick="UxButtonAddUser_Click" />
<telerik:RadComboBox ID="UxLoad" runat="server" DataSourceID="UxLoadFilters" DataTextField="Text" DataValueField="Value" />
<asp:XmlDataSource ID="UxLoadFilters" runat="server" XPath="filters/filter"><Data><filters><filter Value="All" Text="All users" /><filter Value="NotApproved" Text="Not approved" /><filter Value="Duplicate" Text="Duplicate user names" /><filter Value="NoEmail" Text="No e-mail address" /><filter Value="DatabaseError" Text="Database errors" /></filters></Data></asp:XmlDataSource>
<telerik:RadButton ID="UxButtonLoad" runat="server" Text="Load" OnClick="UxButtonLoad_Click" />
<telerik:RadButton ID="UxDeleteSelected" runat="server" Text="Delete selected" OnClick="UxDeleteSelected_Click" />
<telerik:RadButton ID="UxButtonExport" runat="server" Text="Export" OnClick="UxButtonExport_Click" />
<asp:Label ID="notDeleteCurrentUserLabel" runat="server" Visible="false" />
<asp:Label ID="CannotDeleteHostAdminErrorLabel" runat="server" Visible="false" />
<telerik:RadGrid ID="userGrid" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="grdUsers_NeedDataSource" OnDeleteCommand="userGrid_DeleteCommand" OnUpdateCommand="userGrid_UpdateCommand" OnEditCommand="userGrid_EditCommand" OnItemDataBound="userGrid_ItemDataBound" OnPreRender="userGrid_PreRender">
<MasterTableView DataKeyNames="userID">
<Columns>
<telerik:GridClientSelectColumn UniqueName="Select" />
<telerik:GridBoundColumn UniqueName="UserName" DataField="UserName" HeaderText="User name" ReadOnly="true" />
<telerik:GridTemplateColumn UniqueName="Email" HeaderText="E-mail">
<ItemTemplate><%# Eval("Email") %></ItemTemplate>
<EditItemTemplate>
<telerik:RadTextBox ID="EmailTextBox" runat="server" Text='<%# Eval("Email") %>' />
<asp:CheckBox ID="NotApprovedCheckbox" runat="server" Text="Not approved" Checked='<%# Eval("Inactive") %>' />
<asp:CheckBox ID="UxCheckboxLockedUser" runat="server" Text="Locked" Checked='<%# Eval("Locked") %>' />
<asp:CheckBox ID="SendUserNewPasswordCheckbox" runat="server" Text="Send a password reset link" />
<asp:Label ID="PortalURLLabel" runat="server" Text="Site" />
<telerik:RadComboBox ID="URLDropDown" runat="server" />
</EditItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Roles" HeaderText="Roles">
<ItemTemplate><%# GetRoles((string)Eval("UserName")) %></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridCheckBoxColumn UniqueName="Inactive" DataField="Inactive" Display="false" />
<telerik:GridCheckBoxColumn UniqueName="Locked" DataField="Locked" Display="false" />
<telerik:GridButtonColumn UniqueName="InactiveUser" ButtonType="ImageButton" CommandName="Edit" Text="Not approved" />
<telerik:GridButtonColumn UniqueName="LockedUser" ButtonType="ImageButton" CommandName="Edit" Text="Locked" />
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Delete" ConfirmText="Delete this user?" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="UxLabelError" runat="server" />
</telerik:RadAjaxPanel>
</asp:Content>
