<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="DocumentOptions" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
</asp:Content>
