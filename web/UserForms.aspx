<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="UserForms" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Repeater ID="Repeater1" runat="server">
<ItemTemplate><a href='Forms.aspx?formid=<%# Eval("FormId") %>'><%# Eval("FormName") %></a> <%# Eval("FormDescription") %></ItemTemplate>
</asp:Repeater>
</asp:Content>
