<%@ Control Language="C#" Inherits="WebControls_ChiliFolder" %>
<asp:Panel ID="UxBackgroundPanel" runat="server">
<img id="UxChiliFolderImage" runat="server" alt="" />
<asp:Label ID="UxChiliFolderTitle" runat="server" />
<asp:Label ID="UxSubTitle" runat="server" />
<asp:Label ID="UxChiliFolderDescription" runat="server" />
<asp:Panel ID="OfferTextBlock" runat="server"><asp:Label ID="UxLabelOfferText" runat="server" /></asp:Panel>
</asp:Panel>
