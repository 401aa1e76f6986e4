<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="ItemConfirmation" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="SuccessfulOrder" runat="server" />
<asp:Label ID="OrderNumberDesc" runat="server" />
<asp:Label ID="OrderNumberLabel" runat="server" />
</asp:Content>
