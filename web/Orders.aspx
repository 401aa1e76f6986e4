<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Orders" %>
<%@ Register TagPrefix="uc" TagName="orders" Src="~/WebControls/orders.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="ShowBalanceDiv" runat="server" visible="false"><asp:Label ID="UxLabelMessage" runat="server" /></div>
<uc:orders ID="OrdersGrid" runat="server" />
</asp:Content>
