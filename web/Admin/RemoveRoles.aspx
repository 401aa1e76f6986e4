<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_RemoveRoles" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:ListBox ID="RolesListBox" runat="server" />
<asp:Button ID="ButtonDisplayRoles" runat="server" Text="Display users" />
<asp:Label ID="LabelCurrentUsersInRole" runat="server" />
<asp:GridView ID="UsersInRoleGrid" runat="server" AutoGenerateColumns="false" OnRowCommand="UsersInRoleGrid_RemoveFromRole">
<Columns>
<asp:TemplateField HeaderText="User"><ItemTemplate><%# Container.DataItem %></ItemTemplate></asp:TemplateField>
<asp:ButtonField CommandName="RemoveFromRole" Text="Remove" />
</Columns>
</asp:GridView>
<telerik:RadGrid ID="CurrentUsersGrid" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true">
<MasterTableView DataKeyNames="UserName">
<Columns>
<telerik:GridBoundColumn UniqueName="UserName" DataField="UserName" HeaderText="User name" />
<telerik:GridClientSelectColumn UniqueName="Select" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Button ID="Button1" runat="server" Text="Add to role" OnClick="Button1_Click" />
<asp:Label ID="SuccessLabel" runat="server" Text="Saved" Visible="false" />
</asp:Content>
