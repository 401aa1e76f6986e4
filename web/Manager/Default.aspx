<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Manager_Default" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="SubscriptionPanel" runat="server" Visible="false">
<telerik:RadLabel ID="UxLabelSubscrition" runat="server" />
<telerik:RadLabel ID="UxLabelSubscritionExpriryDate" runat="server" />
</asp:Panel>
<asp:Panel ID="SubscriptionPanelWarning" runat="server" Visible="false">
<telerik:RadLabel ID="UxLabelSubscritionExpired" runat="server" />
<telerik:RadLabel ID="UxLabelSubscritionExpriedDate" runat="server" />
</asp:Panel>
<asp:Literal ID="ReportsHeaderLabel" runat="server" />
<asp:HyperLink ID="OrderReportsLink" runat="server" NavigateUrl="Reports/OrderReports.aspx" />
<span id="Span4" runat="server"></span>
<asp:HyperLink ID="tablereportslink" runat="server" NavigateUrl="Reports/Reports.aspx" />
<span id="Span2" runat="server"></span>
<asp:HyperLink ID="approvalLink" runat="server" NavigateUrl="Approval.aspx" Text="Approval" />
<span id="Span5" runat="server"></span>
<asp:Literal ID="OrderSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="OrdersLabel" runat="server" NavigateUrl="Orders.aspx" />
<asp:Literal ID="OrdersDescriptionLabel" runat="server" />
<asp:HyperLink ID="ArchiveLabel" runat="server" NavigateUrl="Archive.aspx" />
<asp:HyperLink ID="MissingOrders" runat="server" NavigateUrl="HiddenStatuses.aspx" Text="Missing orders" />
<asp:Literal ID="MissingOrdersDescriptionLabel" runat="server" Text="Order lines whose status the print station does not show" />
<asp:HyperLink ID="PricingLink" runat="server" NavigateUrl="Pricing/Default.aspx" Text="Price Manager" />
<asp:HyperLink ID="PortalPricingLink" runat="server" NavigateUrl="Pricing/PortalorGlobalPricing.aspx" Text="Portal or global pricing" />
<asp:HyperLink ID="QuoteRequestsLink" runat="server" NavigateUrl="Pricing/QuoteRequests.aspx" Text="Quote requests" />
<asp:HyperLink ID="PaymentStatusLink" runat="server" NavigateUrl="OrderPaymentStatus.aspx" Text="Order payment status" />
</asp:Content>
