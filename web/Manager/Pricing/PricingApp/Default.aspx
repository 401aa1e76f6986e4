<%@ Page Language="C#" Inherits="Manager_Pricing_PricingApp_Default" %>
<form id="form1" runat="server"></form>
