<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Terms" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Button ID="UxButtonBack" runat="server" OnClick="UxButtonBack_Click" />
</asp:Content>
