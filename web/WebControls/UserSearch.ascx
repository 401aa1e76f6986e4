<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.UserSearch" %>
<asp:RadioButtonList ID="radType" runat="server" OnSelectedIndexChanged="radType_SelectedIndexChanged" AutoPostBack="true">
<asp:ListItem Value="users" />
<asp:ListItem Value="roles" />
</asp:RadioButtonList>
<asp:TextBox ID="txtSearch" runat="server" />
<asp:Button ID="btnSearch" runat="server" OnClick="btnSearch_Click" />
<asp:ListBox ID="lstResults" runat="server" OnSelectedIndexChanged="lstResults_SelectedIndexChanged" AutoPostBack="true" />
<asp:Button ID="btnAdd" runat="server" OnClick="btnAdd_Click" />
