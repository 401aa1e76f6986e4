<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.Admin_PaymentProviderControls_Paypal" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server" />
<asp:TextBox ID="PayPalEmailTextbox" runat="server" />
<asp:Label ID="errorMessage" runat="server" />
<asp:DropDownList ID="CurrencyDropDown" runat="server">
<asp:ListItem Value="GBP">GBP</asp:ListItem>
<asp:ListItem Value="EUR">EUR</asp:ListItem>
<asp:ListItem Value="USD">USD</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="SubmitButton" runat="server" OnClick="SubmitButton_Click" />
