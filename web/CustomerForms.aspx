<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="CustomerForms" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
</asp:Content>
