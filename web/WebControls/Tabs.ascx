<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.Tabs" %>
<ul id="nav" runat="server">
<asp:Literal ID="LiteralTabs" runat="server" />
<asp:Repeater ID="rptCustomPages" runat="server">
<ItemTemplate><li><a href='<%# GetCustomUrl((Guid)Eval("MenuId")) %>' class='<%# getCSS((Guid)Eval("MenuId")) %>'><span><%# HttpUtility.HtmlEncode(Eval("Name")) %></span></a></li></ItemTemplate>
</asp:Repeater>
</ul>
