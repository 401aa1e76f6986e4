<%@ Control Language="C#" Inherits="WebControls_ManagerHeader" %>
<asp:HyperLink ID="BackButton" runat="server" />
