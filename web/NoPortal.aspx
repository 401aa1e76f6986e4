<%@ Page Language="C#" Inherits="NoPortal" %>
<form id="form1" runat="server">
<asp:Label ID="lbl_url" runat="server" />
<asp:Button ID="UxButtonRelaod" runat="server" Text="Reload" OnClick="UxButtonRelaod_Click" />
</form>
