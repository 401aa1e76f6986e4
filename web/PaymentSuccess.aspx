<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.PaymentSuccess" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="PaymentStatusLabel" runat="server" />
<asp:Label ID="OrderNumberDesc" runat="server" />
<asp:Label ID="OrderNumberLabel" runat="server" />
<img id="printConfirmationImage" runat="server" />
<asp:LinkButton ID="PrintReportLink" runat="server" />
<asp:Label ID="OrderSentToApproversLabel" runat="server" />
<asp:Label ID="EmailUpdateInfoLabel" runat="server" />
<asp:Label ID="PrintPaperOriginalsLabel" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource">
<MasterTableView DataKeyNames="OrderDetailId"><Columns>
<telerik:GridBoundColumn UniqueName="Document" DataField="Document" />
<telerik:GridBoundColumn UniqueName="Product" DataField="Product" />
<telerik:GridBoundColumn UniqueName="Pages" DataField="Pages" />
<telerik:GridBoundColumn UniqueName="Quantity" DataField="Quantity" />
<telerik:GridTemplateColumn UniqueName="Price"><ItemTemplate><asp:Label ID="PriceLabel" runat="server" Text='<%# GetItemPrice((Guid)Eval("OrderDetailId")) %>' /></ItemTemplate></telerik:GridTemplateColumn>
</Columns></MasterTableView></telerik:RadGrid>
<div id="PriceDiv" runat="server">
<asp:Label ID="Delivery" runat="server" />
<asp:Label ID="DeliveryCost" runat="server" />
<asp:Label ID="Priority" runat="server" />
<asp:Label ID="PriorityCost" runat="server" />
<asp:Label ID="Total" runat="server" />
<asp:Label ID="TotalOrderCost" runat="server" />
</div>
</asp:Content>
