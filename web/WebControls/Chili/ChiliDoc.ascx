<%@ Control Language="C#" Inherits="WebControls_Chili_ChiliDoc" %>
<img id="UxChiliDocImage" runat="server" alt="" />
<asp:Label ID="UxTitle" runat="server" />
<div id="DivSelect" runat="server"><asp:Label ID="UxSelect" runat="server" /></div>
