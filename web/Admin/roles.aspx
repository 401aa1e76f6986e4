<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_Roles" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" SetRoleApplication="true" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadGrid ID="grdRoles" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdRoles_NeedDataSource" OnItemDataBound="grdRoles_ItemDataBound">
<MasterTableView DataKeyNames="RoleName">
<Columns>
<telerik:GridBoundColumn UniqueName="Name" DataField="RoleName" Display="false" />
<telerik:GridTemplateColumn UniqueName="Users" HeaderText="Roles">
<ItemTemplate><asp:HyperLink ID="RoleUsersLink" runat="server" Text='<%# Eval("RoleName") %>' NavigateUrl='<%# "~/Admin/RoleUsers.aspx?id=" + HttpUtility.UrlEncode((string)Eval("RoleName")) %>' /></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Description" HeaderText="Description">
<ItemTemplate><%# GetRoleDescription((string)Eval("RoleName")) %></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:ImageButton ID="btnDelete" runat="server" ImageUrl="~/images/Admin Icons/delete.png" AlternateText="Delete" CommandArgument='<%# Eval("RoleName") %>' OnCommand="grdRoles_Delete" OnClientClick="return confirm('Delete this role?');" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:HyperLink runat="server" NavigateUrl="~/Admin/ManageRoles.aspx" Text="Roles of a user" />
<asp:HyperLink runat="server" NavigateUrl="~/Admin/EditRoles.aspx" Text="Users of a role" />
<asp:HyperLink runat="server" NavigateUrl="~/Admin/RemoveRoles.aspx" Text="Remove users from a role" />
</asp:Content>
