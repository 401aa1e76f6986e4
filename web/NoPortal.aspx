<%@ Page Language="C#" Inherits="NoPortal" %>
<form id="form1" runat="server">
<asp:Label ID="lbl_url" runat="server" />
</form>
