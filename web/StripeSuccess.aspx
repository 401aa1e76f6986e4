<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="StripeSuccess" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hidOrderId" runat="server" />
<asp:HiddenField ID="hidStripePrice" runat="server" />
<asp:HiddenField ID="hidTotalPrice" runat="server" />
<telerik:RadLabel ID="UxLabelOrderNumber" runat="server" />
<asp:Panel ID="uxPanelPrices" runat="server">
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnDataBound="RadGrid1_DataBound">
<MasterTableView DataKeyNames="ItemId"><Columns>
<telerik:GridBoundColumn UniqueName="DocumentName" DataField="DocumentName" />
<telerik:GridBoundColumn UniqueName="Price" DataField="Price" />
</Columns></MasterTableView></telerik:RadGrid>
<telerik:RadLabel ID="UxTotalPrice" runat="server" />
<div id="UxDeliveryRow" runat="server"><telerik:RadLabel ID="UxLabelDeliveryCaption" runat="server" /><telerik:RadLabel ID="UxLabelDelivery" runat="server" /></div>
<div id="UxPriorityRow" runat="server"><telerik:RadLabel ID="UxLabelPriorityCaption" runat="server" /><telerik:RadLabel ID="UxLabelPriority" runat="server" /></div>
<telerik:RadLabel ID="UxOrderTotalCaption" runat="server" />
<telerik:RadLabel ID="UxOrderTotal" runat="server" />
<telerik:RadLabel ID="UxLabelTotalAfterDiscount" runat="server" Visible="false" />
<telerik:RadLabel ID="UxDiscountTotal" runat="server" Visible="false" />
</asp:Panel>
</asp:Content>
