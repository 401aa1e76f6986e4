<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Manager_Pricing_PortalorGlobalPricing" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="GlobalPricingPanel" runat="server">
<asp:Label ID="GlobalPricingLabel" runat="server" />
<asp:Label ID="GlobalPricingMessageLabel" runat="server" />
<asp:LinkButton ID="EditLocallyLink" runat="server" OnClick="EditLocallyLink_Click" />
<asp:Image ID="Image7" runat="server" />
<asp:LinkButton ID="UsePortalPricingWithoutCopyLink" runat="server" OnClick="RevertToPortalPricingWithoutCopyLink_Click" />
<asp:Image ID="Image1" runat="server" />
</asp:Panel>
<asp:Panel ID="portalPricingPanel" runat="server">
<asp:Label ID="PortalPricingLabel" runat="server" />
<asp:Label ID="PortalPricingMessageLabel" runat="server" />
<asp:LinkButton ID="RevertToGlobalPricingLink" runat="server" OnClick="RevertToGlobalPricingLink_Click" />
<asp:Image ID="Image2" runat="server" />
</asp:Panel>
</asp:Content>
