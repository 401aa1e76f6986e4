<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Calviren_CalviRenEditor" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<input type="hidden" name="initialToken" value="<%= InitialToken %>" />
<input type="hidden" name="productId" value="<%= ProductId %>" />
<asp:Button ID="LaunchEditorButton" runat="server" />
<asp:Button ID="Button1" runat="server" />
</asp:Content>
