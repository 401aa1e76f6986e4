<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="ProductDeleted" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
</asp:Content>
