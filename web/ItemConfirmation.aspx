<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="ItemConfirmation" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="SuccessfulOrder" runat="server" Text="Your order has been placed." />
<asp:Label ID="OrderNumberDesc" runat="server" Text="Your order number is:" />
<asp:Label ID="OrderNumberLabel" runat="server" />
</asp:Content>
