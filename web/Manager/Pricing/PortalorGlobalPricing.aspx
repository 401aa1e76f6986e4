<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Manager_Pricing_PortalorGlobalPricing" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="GlobalPricingPanel" runat="server">
<asp:Label ID="GlobalPricingLabel" runat="server" Text="Global pricing" />
<asp:Label ID="GlobalPricingMessageLabel" runat="server" Text="This portal uses the global prices." />
<asp:LinkButton ID="EditLocallyLink" runat="server" Text="Edit the prices for this portal" OnClick="EditLocallyLink_Click" />
<asp:Image ID="Image7" runat="server" />
<asp:LinkButton ID="UsePortalPricingWithoutCopyLink" runat="server" Text="Use this portal's own prices" OnClick="RevertToPortalPricingWithoutCopyLink_Click" />
<asp:Image ID="Image1" runat="server" />
</asp:Panel>
<asp:Panel ID="portalPricingPanel" runat="server">
<asp:Label ID="PortalPricingLabel" runat="server" Text="Portal pricing" />
<asp:Label ID="PortalPricingMessageLabel" runat="server" Text="This portal uses its own prices." />
<asp:LinkButton ID="RevertToGlobalPricingLink" runat="server" Text="Return to the global prices (the portal's own prices are deleted)" OnClick="RevertToGlobalPricingLink_Click" />
<asp:Image ID="Image2" runat="server" />
</asp:Panel>
</asp:Content>
