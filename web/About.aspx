<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="About" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="versionLabel" runat="server" />
</asp:Content>
