<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="ChooseProduct" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
</asp:Content>
