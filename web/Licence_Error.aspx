<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.Licence_Error" %>
<form id="form1" runat="server">
<asp:Label ID="LicenceErrorLabel" runat="server" />
<asp:Label ID="ErrorMessageLabel" runat="server" />
</form>
