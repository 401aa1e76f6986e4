<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.EditRoles" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ListBox ID="ListBoxRoles" runat="server" />
<asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
<asp:GridView ID="UsersInRoleGrid" runat="server" AutoGenerateColumns="false" OnRowCommand="UsersInRoleGrid_RemoveFromRole">
<Columns>
<asp:TemplateField><ItemTemplate><%# Container.DataItem %></ItemTemplate></asp:TemplateField>
<asp:ButtonField CommandName="RemoveFromRole" Text="Remove" />
</Columns>
</asp:GridView>
</asp:Content>
