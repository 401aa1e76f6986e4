<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.PaymentUnsuccessful" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="UnsuccessfulLabel" runat="server" />
<asp:Label ID="ContinueShoppingLabel" runat="server" />
</asp:Content>
