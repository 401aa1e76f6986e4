<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader" %>
<asp:HyperLink ID="patchVersionLabel" runat="server" />
<asp:Label ID="LoggedInAsLabel" runat="server" />
<asp:Label ID="hostAdminLabel" runat="server" Text="host administrator" />
<asp:Label ID="And" runat="server" Text="and" />
<asp:Label ID="PortalAdminLabel" runat="server" Text="portal administrator" />
<asp:Label ID="LastUpgradeDate" runat="server" />
