<%@ Control Language="C#" Inherits="WebControls_LanguagePicker" %>
<asp:PlaceHolder ID="plButtons" runat="server" />
