<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.PaymentControls_PayPalPost" %>
<html>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
