<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader" %>
<asp:HyperLink ID="patchVersionLabel" runat="server" />
<asp:Label ID="LoggedInAsLabel" runat="server" />
<asp:Label ID="hostAdminLabel" runat="server" />
<asp:Label ID="And" runat="server" />
<asp:Label ID="PortalAdminLabel" runat="server" />
<asp:Label ID="LastUpgradeDate" runat="server" />
