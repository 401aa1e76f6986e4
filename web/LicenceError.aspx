<%@ Page Language="C#" Inherits="LicenceError" %>
<form id="form1" runat="server">
<asp:Label ID="errorMessageLabel" runat="server" />
</form>
